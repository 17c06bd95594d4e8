/*
 * Plain holder for a weight and three further settable double values, all starting at zero.
 */
namespace DorreNex
{
    public class LoadCondVals
    {
        public double Weight { get; set; }
        public double LCGM { get; set; }
        public double TCGM { get; set; }
        public double VCGM { get; set; }

        public LoadCondVals()
        {

        }
    }
}
