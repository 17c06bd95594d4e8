using System.Configuration;

namespace DorreNex
{
    /// <summary>
    /// The user's company, from App.config's appSettings, and the yacht that is open.
    /// </summary>
    internal static class csAppConfig
    {
        internal static int CompanyID { get; set; } = int.Parse(ConfigurationManager.AppSettings["CompanyID"]);
        internal static int yachtId { get; set; }
    }
}
