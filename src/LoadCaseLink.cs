/*
 * Pairs two load cases through HydroStabLoadCaseID and WeightLoadCaseID; LoadCase and LoadCase1
 * navigate to them.
 */
namespace DorreNex
{
    public class LoadCaseLink
    {
        public int ID { get; set; }
        public int HydroStabLoadCaseID { get; set; }
        public int WeightLoadCaseID { get; set; }
    
        public virtual LoadCase LoadCase { get; set; }
        public virtual LoadCase LoadCase1 { get; set; }
    }
}
