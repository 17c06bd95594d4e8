/*
 * An item entity: a name and its owning company's ID.
 */
namespace DorreNex
{
    public class Item
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int CompanyID { get; set; }
    }
}
