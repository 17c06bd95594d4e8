/*
 * One stored row of a yacht's numbered revision: a category and item, with their weight and LCG,
 * TCG and VCG.
 */
namespace DorreNex
{
    public class Revision
    {
        public int ID { get; set; }
        public int YachtID { get; set; }
        public int RevNumber { get; set; }
        public string Category { get; set; }
        public string Item { get; set; }
        public double Weight { get; set; }
        public double LCG { get; set; }
        public double TCG { get; set; }
        public double VCG { get; set; }
    }
}
