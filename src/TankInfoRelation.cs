/*
 * Links one weight entry to a compartment by their IDs, with navigation to WeightInfo.
 */
namespace DorreNex
{
    public class TankInfoRelation
    {
        public int ID { get; set; }
        public int WeightInfoID { get; set; }
        public int CompartmentID { get; set; }
    
        public virtual WeightInfo WeightInfo { get; set; }
    }
}
