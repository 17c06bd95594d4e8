/*
 * A company whose Yacht collection starts as an empty HashSet, ready for adding yachts at once.
 */
namespace DorreNex
{
    using System.Collections.Generic;
    
    public class Company
    {
        public Company()
        {
            this.Yacht = new HashSet<Yacht>();
        }
    
        public int ID { get; set; }
    
        public virtual ICollection<Yacht> Yacht { get; set; }
    }
}
