/*
 * Describes one yacht: its dimensions, capacities, material and company IDs and a raw HullData
 * byte array, plus six collections of the records that belong to it. Each WeightInfo, for example,
 * points back here through its YachtID and Yacht members, and Company is paired with CompanyID.
 */
namespace DorreNex
{
    using System.Collections.Generic;
    
    public partial class Yacht
    {
        public Yacht()
        {
            // All six collections start empty rather than null, so compartments, load cases,
            // conditions, reports or weights can be added to a new Yacht directly; adding the same
            // object twice leaves one entry.
            this.Compartment = new HashSet<Compartment>();
            this.LoadCase = new HashSet<LoadCase>();
            this.LoadCaseRevision = new HashSet<LoadCaseRevision>();
            this.LoadCondition = new HashSet<LoadCondition>();
            this.MonitoringReport = new HashSet<MonitoringReport>();
            this.WeightInfo = new HashSet<WeightInfo>();
        }
    
        public string Name { get; set; }
        public double Beam { get; set; }
        public double Draught { get; set; }
        public int Mastori { get; set; }
        public int BlockCount { get; set; }
        public int FrameSpacing { get; set; }
        public int DeckNumber { get; set; }
        public string YachtType { get; set; }
        public string HullType { get; set; }
        public int MaxPassengers { get; set; }
        public int MaxCrew { get; set; }
        public int HullMaterialID { get; set; }
        public int SSMaterialID { get; set; }
        public int ID { get; set; }
        public double LengthWaterline { get; set; }
        public double LengthOverall { get; set; }
        public double Depth { get; set; }
        public double FuelCapacity { get; set; }
        public double GrossTonnage { get; set; }
        public int CompanyID { get; set; }
        /// <summary>
        /// Kept as raw bytes with no parsing or checks in this class, and null until something sets
        /// it.
        /// </summary>
        public byte[] HullData { get; set; }
    
        public virtual Company Company { get; set; }
        public virtual ICollection<Compartment> Compartment { get; set; }
        public virtual ICollection<LoadCase> LoadCase { get; set; }
        public virtual ICollection<LoadCaseRevision> LoadCaseRevision { get; set; }
        public virtual ICollection<LoadCondition> LoadCondition { get; set; }
        public virtual ICollection<MonitoringReport> MonitoringReport { get; set; }
        public virtual ICollection<WeightInfo> WeightInfo { get; set; }
    }
    
}
