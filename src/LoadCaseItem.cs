/*
 * Entity for one line of a load case, either a compartment or a custom-named item, with quantity,
 * mass, arms, volumes and FSM values.
 */
namespace DorreNex
{
    using System;
    
    public class LoadCaseItem
    {
        public int ID { get; set; }
        /// <summary>
        /// Null when the item is not tied to a compartment.
        /// </summary>
        public Nullable<int> CompartmentID { get; set; }
        public string CustomItemName { get; set; }
        public Nullable<double> Quantity { get; set; }
        public Nullable<double> Percentage { get; set; }
        public Nullable<double> UnitMassTonne { get; set; }
        /// <summary>
        /// Held as text, unlike the numeric unit mass, so callers must parse it before any
        /// arithmetic.
        /// </summary>
        public string TotalMassTonne { get; set; }
        public Nullable<double> LongitudinalArm { get; set; }
        public Nullable<double> TransversalArm { get; set; }
        public Nullable<double> VerticalArm { get; set; }
        public Nullable<double> UnitVolume { get; set; }
        public Nullable<double> TotalVolume { get; set; }
        public Nullable<double> TotalFSMTonne { get; set; }
        public string FSMType { get; set; }
        public int LoadCaseID { get; set; }
    
        public virtual Compartment Compartment { get; set; }
        public virtual LoadCase LoadCase { get; set; }
    }
}
