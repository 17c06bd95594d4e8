/*
 * A compartment of one yacht, with links to that Yacht and to its load case items; the item
 * collection starts as an empty HashSet.
 */
namespace DorreNex
{
    using System.Collections.Generic;
    
    public class Compartment
    {
        public Compartment()
        {
            this.LoadCaseItem = new HashSet<LoadCaseItem>();
        }
    
        public int ID { get; set; }
        public int YachtID { get; set; }
    
        public virtual Yacht Yacht { get; set; }
        public virtual ICollection<LoadCaseItem> LoadCaseItem { get; set; }
    }
}
