/*
 * Entity describing a project with its shipyard and server, main dimensions, deck and frame data,
 * hull details, crew and passenger limits and material references.
 */
namespace DorreNex
{
    using System;
    
    public class Project
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int ServerID { get; set; }
        public int ShipyardID { get; set; }
        /// <summary>
        /// Nullable dimensions and counts hold null when a value was never entered, rather than
        /// zero.
        /// </summary>
        public Nullable<double> Length { get; set; }
        public Nullable<double> Beam { get; set; }
        public Nullable<double> Draught { get; set; }
        public Nullable<int> Mastori { get; set; }
        public Nullable<int> BlockCount { get; set; }
        public Nullable<int> FrameSpacing { get; set; }
        public Nullable<int> DeckNumber { get; set; }
        public string YachtType { get; set; }
        public string HullType { get; set; }
        public Nullable<int> MaxPassengers { get; set; }
        public Nullable<int> MaxCrew { get; set; }
        /// <summary>
        /// Plain IDs only; no navigation property links them to a Material row.
        /// </summary>
        public Nullable<int> HullMaterialID { get; set; }
        public Nullable<int> SSMaterialID { get; set; }
        public string UiName { get; set; }
    }
}
