/*
 * Maps each command name to a lambda that parses its string arguments, calls the repository,
 * calculator or report code and prints the results through Print, PrintWeights or PrintLoadCase.
 * The static csAppConfig.yachtId is shared state: loadcases and Report set it before calling code
 * that is not given a yacht. The report commands go through Report, which turns every category's
 * weights into a summary row with csDataHandler.GetAverageValues, draws a bar chart image from
 * those rows, and then calls the PDF or Excel builder. Main picks the command by its first
 * argument and returns 1 for the usage text, otherwise 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DorreNex.DataAccessLayer;
using DorreNex.Logic.Extensions;
using DorreNex.Logic.Handlers;

namespace DorreNex
{
    /// <summary>
    /// The start: runs one typed command (mono DorreNex.exe COMMAND ARGS...) through the data jobs
    /// of the company in App.config and prints what they return, one tab-separated line a record.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Names are matched case-sensitively. A lambda reads a[n] without checking a.Length, so a
        /// command given too few arguments ends with an IndexOutOfRangeException rather than the
        /// usage text. Optional arguments choose the overload by a.Length: "weights 7 Hull" calls
        /// GetRecords(7, "Hull").
        /// </summary>
        static readonly Dictionary<string, Action<string[]>> commands = new Dictionary<string, Action<string[]>>
        {
            ["categories"] = a => repoCategory.GetRecords().ForEach(c => Print(c.ID, c.Name, c.Order)),
            ["category-add"] = a => Print(repoCategory.Create(a[0])),
            ["category-rename"] = a => Print(repoCategory.UpdateCategoryName(a[0].ToInt(), a[1])),
            ["category-order"] = a => Print(repoCategory.UpdateCategoryOrder(a[0].ToInt(), a[1].ToInt())),
            ["category-delete"] = a => Print(repoCategory.DeleteRecord(a[0].ToInt(), out string msg), msg),
            ["items"] = a => repoItem.GetRecords().ForEach(i => Print(i.ID, i.Name)),
            ["item-add"] = a => Print(repoItem.Create(a[0])),
            ["item-delete"] = a => Print(repoItem.DeleteRecord(a[0].ToInt(), out string msg), msg),
            ["locations"] = a => repoLocation.GetRecords().ForEach(l => Print(l.ID, l.Name)),
            ["location-add"] = a => Print(repoLocation.Create(a[0])),
            ["materials"] = a => repoMaterial.GetRecords().ForEach(m => Print(m.ID, m.Name)),
            ["material-add"] = a => Print(repoMaterial.Create(a[0])),
            ["material-delete"] = a => Print(repoMaterial.DeleteRecord(a[0].ToInt(), out string msg), msg),
            ["material-defaults"] = a => Print(repoMaterial.CreateDefaultMaterials()),
            ["weights"] = a => PrintWeights(a.Length > 1 ? repoWeightInfo.GetRecords(a[0].ToInt(), a[1]) : repoWeightInfo.GetRecords(a[0].ToInt())),
            ["weights-of"] = a => PrintWeights(a.Length > 1 ? repoWeightInfo.GetRecords(a[0], a[1]) : repoWeightInfo.GetRecords(a[0])),
            ["weights-delete"] = a => repoWeightInfo.Delete(a.Select(id => new WeightInfo { ID = id.ToInt() }).ToList()),
            ["weights-defaults"] = a =>
            {
                // The context made here is handed to appendDefaultWeightItems and is disposed when
                // that call returns.
                using (analyticsEntities db = new analyticsEntities())
                    repoWeightInfo.appendDefaultWeightItems(a[0].ToInt(), db);
            },
            ["conditions"] = a => repoLoadCondition.GetByYachtId(a[0].ToInt()).ForEach(c => Print(c.ID, c.Type, c.Weight.ToF3(), c.LCG.ToF3(), c.TCG.ToF3(), c.VCG.ToF3())),
            ["condition-save"] = a => Print(repoLoadCondition.Create(a[0], a[1], a[2].ToNum(), a[3].ToNum(), a[4].ToNum(), a[5].ToNum())),
            ["loadcases"] = a =>
            {
                // GetWeightLoadCases is given no yacht, so the yacht is stored in
                // csAppConfig.yachtId before it runs.
                csAppConfig.yachtId = a[0].ToInt();
                repoLoadCase.GetWeightLoadCases().ForEach(PrintLoadCase);
            },
            ["loadcase"] = a =>
            {
                // A missing load case prints no header line, but item lines for the same ID are
                // still looked up and printed.
                LoadCase loadCase = repoLoadCase.GetById(a[0].ToInt());
                if (loadCase != null) PrintLoadCase(loadCase);
                repoLoadCaseItem.GetLoadCaseItemsByLoadCaseId(a[0].ToInt()).ForEach(i => Print(i.ID, i.CustomItemName, i.CompartmentID, i.Quantity?.ToF3(), i.Percentage?.ToF3(),
                    i.UnitMassTonne?.ToF3(), i.TotalMassTonne, i.LongitudinalArm?.ToF3(), i.TransversalArm?.ToF3(), i.VerticalArm?.ToF3(), i.TotalFSMTonne?.ToF3(), i.FSMType));
            },
            ["lightship"] = a => repoLoadCase.SaveOrUpdateLightShip(a[0].ToInt(), a[1].ToNum(), a[2].ToNum(), a[3].ToNum(), a[4].ToNum()),
            ["loadcase-delete"] = a => repoLoadCase.DeleteLoadCase(a[0].ToInt()),
            ["revision"] = a => Print(repoRevision.GetNewRevNumber(a[0].ToInt())),
            ["loads"] = a =>
            {
                var loads = a.Length > 1 ? csLoadCalculator.CalculateRevision(a[0].ToInt(), a[1].ToInt()) : csLoadCalculator.Calculate(a[0].ToInt());
                foreach (var load in loads)
                {
                    LoadCondVals v = load.Value;
                    // The last three fields are each moment divided by the weight: weight 10 with
                    // LCGM 25 gives an LCG of 2.5.
                    Print(load.Key, v.Weight.ToF3(), v.LCGM.ToF3(), v.TCGM.ToF3(), v.VCGM.ToF3(), (v.LCGM / v.Weight).ToF3(), (v.TCGM / v.Weight).ToF3(), (v.VCGM / v.Weight).ToF3());
                }
            },
            ["report-pdf"] = a => Report(a, csPdfGenerator.generatePdf),
            ["report-excel"] = a => Report(a, csExcelHandler.GenerateReport),
        };

        const string usage = @"Commands:
  categories | category-add NAME | category-rename ID NAME | category-order ID ORDER | category-delete ID
  items | item-add NAME | item-delete ID
  locations | location-add NAME
  materials | material-add NAME | material-delete ID | material-defaults
  weights YACHT_ID [CATEGORY] | weights-of YACHT_NAME [CATEGORY] | weights-delete ID... | weights-defaults YACHT_ID
  conditions YACHT_ID | condition-save YACHT_NAME TYPE WEIGHT LCG TCG VCG
  loadcases YACHT_ID | loadcase ID | lightship YACHT_ID TONNE LCG TCG VCG | loadcase-delete ID
  revision YACHT_ID
  loads YACHT_ID [REVISION]
  report-pdf YACHT_NAME MARGIN PERSON_KG [detailed] | report-excel YACHT_NAME MARGIN PERSON_KG [detailed]";

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0 || !commands.TryGetValue(args[0], out Action<string[]> command))
            {
                Console.WriteLine(usage);
                return 1;
            }
            // The command name is dropped, so a[0] is the first argument after it. Exceptions from
            // a command are not caught here and end the process instead of returning 0.
            command(args.Skip(1).ToArray());
            return 0;
        }

        /// <summary>
        /// Opens the company's yacht of that name, fills the summary the report builders read (one row
        /// a category; they leave out its last three columns, the moments), draws the chart they read
        /// beside the program, and hands both to the builder.
        /// </summary>
        internal static void Report(string[] a, Action<reportData> build)
        {
            // First throws InvalidOperationException when the company has no yacht with this name.
            // The context is disposed straight after the lookup, and only the yacht's ID and Name
            // are read later.
            string yachtName = a[0];
            Yacht yacht;
            using (analyticsEntities db = new analyticsEntities())
                yacht = db.Yacht.First(y => y.Name == yachtName && y.CompanyID == csAppConfig.CompanyID);
            csAppConfig.yachtId = yacht.ID;

            // The ListView is not placed on any form here; it only carries the column headers and
            // rows to the builders.
            var summary = new ListView();
            foreach (string column in new[] { "Category", "Weight (Kg)", "Margin (%)", "Margin Weight (Kg)", "Weight With Margin (Kg)", "LCG", "TCG", "VCG", "LCG Moment", "TCG Moment", "VCG Moment" })
                summary.Columns.Add(column);
            // In each row, weight is the plain sum and total is the margin-inclusive sum from
            // GetAverageValues. For example, 100 kg with a 10 % margin plus 200 kg with no margin
            // give weight 300, total 310, a margin weight of 10 and a margin of about 3.33 %. Each
            // moment is total times the averaged centre. A category with no entries gets a row of
            // zeros, and its margin is 0 instead of a division by zero.
            foreach (Category category in repoCategory.GetRecords())
            {
                List<WeightInfo> records = repoWeightInfo.GetRecords(yacht.ID, category.Name);
                var (lcg, tcg, vcg, _, total) = csDataHandler.GetAverageValues(records);
                double weight = records.Sum(r => r.Weight);
                summary.Items.Add(new ListViewItem(new[] { category.Name, weight.ToF3(), (weight == 0 ? 0 : (total - weight) / weight * 100).ToF3(), (total - weight).ToF3(), total.ToF3(),
                    lcg.ToF3(), tcg.ToF3(), vcg.ToF3(), (total * lcg).ToF3(), (total * tcg).ToF3(), (total * vcg).ToF3() }));
            }
            // SubItems[4] is the Weight With Margin column, because SubItems[0] holds the category
            // text; its formatted text is parsed back into a number for the bar heights.
            DrawChart(summary.Items.Cast<ListViewItem>().Select(row => (row.Text, row.SubItems[4].Text.ToNum())).ToList());

            // margin and personKg are passed on as the typed text; isDetailed is true only when a
            // fourth argument is exactly "detailed".
            build(new reportData { yachtName = yacht.Name, yachtID = yacht.ID, listView = summary, margin = a[1], personKg = a[2], isDetailed = a.Length > 3 && a[3] == "detailed" });
        }

        /// <summary>A bar a category: its weight with margin.</summary>
        static void DrawChart(List<(string category, double weight)> bars)
        {
            using (var chart = new Bitmap(500, 340))
            using (Graphics graphics = Graphics.FromImage(chart))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("Weight With Margin (Kg)", font, Brushes.Black, 20, 10);
                // The floor of 1 means an all-zero chart divides by 1 rather than 0. An empty
                // category list makes Max throw InvalidOperationException.
                double highest = Math.Max(1, bars.Max(b => b.weight));
                // 460 pixels are shared by integer division: 4 bars get 115 each and are drawn 105
                // wide from x 25, 140, 255 and 370.
                int barWidth = 460 / bars.Count;
                for (int i = 0; i < bars.Count; i++)
                {
                    // The heaviest bar is 250 pixels high and every bar stands on the baseline at
                    // y 300. With a highest weight of 500, a weight of 250 gives height 125 and a
                    // top at y 175. The value label is drawn 15 pixels above the top and the
                    // category name just below the baseline.
                    int height = (int)(bars[i].weight / highest * 250);
                    graphics.FillRectangle(Brushes.SteelBlue, 25 + i * barWidth, 300 - height, barWidth - 10, height);
                    graphics.DrawString(bars[i].weight.ToF3(), font, Brushes.Black, 20 + i * barWidth, 285 - height);
                    graphics.DrawString(bars[i].category, font, Brushes.Black, 20 + i * barWidth, 305);
                }
                chart.Save(AppDomain.CurrentDomain.BaseDirectory + "\\chart.png", ImageFormat.Png);
            }
        }

        /// <summary>
        /// string.Join writes a null field, such as a missing margin, as empty text, so the later
        /// fields keep their tab positions.
        /// </summary>
        static void Print(params object[] fields) => Console.WriteLine(string.Join("\t", fields));

        static void PrintWeights(IEnumerable<WeightInfo> weights)
        {
            foreach (WeightInfo w in weights)
                Print(w.ID, w.Category, w.Item, w.Brand, w.Location, w.Weight.ToF3(), w.Margin?.ToF3(), w.LCG.ToF3(), w.TCG.ToF3(), w.VCG.ToF3());
        }

        static void PrintLoadCase(LoadCase c) =>
            Print(c.ID, c.Name, c.Source, c.TotalMassTonne?.ToF3(), c.Longitudinal_Arm?.ToF3(), c.Transversal_Arm?.ToF3(), c.Vertical_Arm?.ToF3());
    }
}
