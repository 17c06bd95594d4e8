using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using DorreNex.Logic.Extensions;

namespace DorreNex.Logic.Handlers
{
    class csDataHandler
    {
        /// <summary>
        /// The category-table columns chosen for reports (App.config's ReportColumns, comma-separated).
        /// </summary>
        internal static List<string> getSelectedColumns()
        {
            return ConfigurationManager.AppSettings["ReportColumns"].Split(',').Select(c => c.Trim()).ToList();
        }

        /// <summary>
        /// The centres averaged by the items' weights with their margins, and the total of those
        /// weights; the centres are 0 and totalWeightString is "" when the total is 0.
        /// </summary>
        internal static (double avgLCG, double avgTCG, double avgVCG, string totalWeightString, double totalWeight) GetAverageValues(List<WeightInfo> list)
        {
            double WithMargin(WeightInfo w) => w.Weight + w.Weight * (w.Margin ?? 0) / 100;
            double totalWeight = list.Sum(WithMargin);
            if (totalWeight == 0)
                return (0, 0, 0, "", 0);

            double Average(System.Func<WeightInfo, double> centre) =>
                System.Math.Round(list.Sum(w => WithMargin(w) * centre(w)) / totalWeight, 3);

            return (Average(w => w.LCG), Average(w => w.TCG), Average(w => w.VCG), totalWeight.ToF3(), System.Math.Round(totalWeight, 3));
        }
    }
}
