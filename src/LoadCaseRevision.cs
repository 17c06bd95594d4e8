/*
 * Entity storing a numbered snapshot of a load case's name, note, source, total mass and arms,
 * tied back to the case by LoadCaseID and to a yacht.
 */
namespace DorreNex
{
    using System;
    
    public class LoadCaseRevision
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int YachtID { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string Note { get; set; }
        public string Source { get; set; }
        public Nullable<double> TotalMassTonne { get; set; }
        public Nullable<double> Longitudinal_Arm { get; set; }
        public Nullable<double> Transversal_Arm { get; set; }
        public Nullable<double> Vertical_Arm { get; set; }
        /// <summary>
        /// Distinguishes snapshots that share the same LoadCaseID.
        /// </summary>
        public int RevNumber { get; set; }
        public int LoadCaseID { get; set; }
    
        public virtual LoadCase LoadCase { get; set; }
        public virtual Yacht Yacht { get; set; }
    }
}
