/*
 * Entity holding one license row: identifier, owner email, product, issue date, a duration in days
 * and an encoded payload.
 */
namespace DorreNex
{
    using System;
    
    public class License
    {
        public string UID { get; set; }
        public int DurationInDays { get; set; }
        public string Email { get; set; }
        public System.DateTime GenerateDate { get; set; }
        public string Product { get; set; }
        public string LicBase64 { get; set; }
        public int ID { get; set; }
    }
}
