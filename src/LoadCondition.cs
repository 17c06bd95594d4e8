/*
 * A saved load condition of a yacht: its Type label, Weight and LCG, TCG and VCG values, with a
 * navigation link to the Yacht.
 */
namespace DorreNex
{
    public class LoadCondition
    {
        public int ID { get; set; }
        /// <summary>
        /// Holds the yacht's ID.
        /// </summary>
        public int ProjectID { get; set; }
        public string Type { get; set; }
        public double Weight { get; set; }
        public double LCG { get; set; }
        public double TCG { get; set; }
        public double VCG { get; set; }
    
        public virtual Yacht Yacht { get; set; }
    }
}
