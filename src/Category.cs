/*
 * A named category that belongs to a company, with an order number.
 */
namespace DorreNex
{
    public class Category
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int CompanyID { get; set; }
        public int Order { get; set; }
    }
}
