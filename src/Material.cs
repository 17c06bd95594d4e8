/*
 * Entity pairing a material name with its density, which defaults to zero.
 */
namespace DorreNex
{
    public class Material
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double Density { get; set; }
    }
}
