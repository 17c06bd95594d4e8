/*
 * An entity type that has no member other than its ID.
 */
namespace DorreNex
{
    public class SuperYachtData
    {
        public int ID { get; set; }
    }
}
