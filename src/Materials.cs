/*
 * Same shape as Material, a name and a density, exposed through its own set.
 */
namespace DorreNex
{
    public class Materials
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double Density { get; set; }
    }
}
