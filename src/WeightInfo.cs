/*
 * Holds one weight record for a yacht: a weight with three position values, descriptive text and
 * optional measurements, tied to its Yacht through YachtID and to any number of TankInfoRelation
 * entries.
 */
namespace DorreNex
{
    using System;
    using System.Collections.Generic;
    
    public partial class WeightInfo
    {
        public WeightInfo()
        {
            // The set starts empty rather than null, so a new instance can take TankInfoRelation
            // entries at once without a null check.
            this.TankInfoRelation = new HashSet<TankInfoRelation>();
        }
    
        public int YachtID { get; set; }
        public double Weight { get; set; }
        public string Location { get; set; }
        public double LCG { get; set; }
        public double TCG { get; set; }
        public double VCG { get; set; }
        public string Category { get; set; }
        public string Item { get; set; }
        public string Brand { get; set; }
        public Nullable<System.DateTime> LastEdit { get; set; }
        public Nullable<double> Area { get; set; }
        public Nullable<double> Density { get; set; }
        public int ID { get; set; }
        public Nullable<double> Margin { get; set; }
        public Nullable<double> OnboardRatio { get; set; }
        public Nullable<double> ActualWeight { get; set; }
    
        public virtual ICollection<TankInfoRelation> TankInfoRelation { get; set; }
        public virtual Yacht Yacht { get; set; }
    }
    
}
