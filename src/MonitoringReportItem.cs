/*
 * Entity for one weighed item in a monitoring report, keeping expected, actual and estimated final
 * weights plus an on-board ratio.
 */
namespace DorreNex
{
    public class MonitoringReportItem
    {
        public int ID { get; set; }
        public int MonitoringReportID { get; set; }
        public double ExpectedWeight { get; set; }
        public double ActualWeight { get; set; }
        public double OnBoardRatio { get; set; }
        public double EstimatedFinalWeight { get; set; }
        public string ItemName { get; set; }
        public string ItemCategory { get; set; }
    
        public virtual MonitoringReport MonitoringReport { get; set; }
    }
}
