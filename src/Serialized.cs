/*
 * An entity type that carries only its ID key.
 */
namespace DorreNex
{
    public class Serialized
    {
        public int ID { get; set; }
    }
}
