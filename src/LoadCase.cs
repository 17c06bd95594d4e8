/*
 * Entity for a named load case of a yacht, with optional total mass and arms, owning its items,
 * revisions and the links that pair it with other load cases.
 */
namespace DorreNex
{
    using System;
    using System.Collections.Generic;
    
    public class LoadCase
    {
        /// <summary>
        /// Starts every navigation collection as an empty HashSet, so a new load case can take
        /// items and revisions before it is saved, with no null checks.
        /// </summary>
        public LoadCase()
        {
            this.LoadCaseItem = new HashSet<LoadCaseItem>();
            this.LoadCaseLink = new HashSet<LoadCaseLink>();
            this.LoadCaseLink1 = new HashSet<LoadCaseLink>();
            this.LoadCaseRevision = new HashSet<LoadCaseRevision>();
        }
    
        public int ID { get; set; }
        public string Name { get; set; }
        public int YachtID { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string Note { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// Nullable, so a case with no computed totals stores null rather than zero.
        /// </summary>
        public Nullable<double> TotalMassTonne { get; set; }
        public Nullable<double> Longitudinal_Arm { get; set; }
        public Nullable<double> Transversal_Arm { get; set; }
        public Nullable<double> Vertical_Arm { get; set; }
    
        public virtual Yacht Yacht { get; set; }
        public virtual ICollection<LoadCaseItem> LoadCaseItem { get; set; }
        public virtual ICollection<LoadCaseLink> LoadCaseLink { get; set; }
        public virtual ICollection<LoadCaseLink> LoadCaseLink1 { get; set; }
        public virtual ICollection<LoadCaseRevision> LoadCaseRevision { get; set; }
    }
}
