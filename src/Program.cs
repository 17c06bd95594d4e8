using System;
using System.Collections.Generic;
using System.Linq;
using DorreNex.DataAccessLayer;
using DorreNex.Logic.Extensions;

namespace DorreNex
{
    /// <summary>
    /// The start: runs one typed command (mono DorreNex.exe COMMAND ARGS...) through the data jobs
    /// of the company in App.config and prints what they return, one tab-separated line a record.
    /// </summary>
    static class Program
    {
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
                using (analyticsEntities db = new analyticsEntities())
                    repoWeightInfo.appendDefaultWeightItems(a[0].ToInt(), db);
            },
            ["conditions"] = a => repoLoadCondition.GetByYachtId(a[0].ToInt()).ForEach(c => Print(c.ID, c.Type, c.Weight.ToF3(), c.LCG.ToF3(), c.TCG.ToF3(), c.VCG.ToF3())),
            ["condition-save"] = a => Print(repoLoadCondition.Create(a[0], a[1], a[2].ToNum(), a[3].ToNum(), a[4].ToNum(), a[5].ToNum())),
            ["loadcases"] = a =>
            {
                csAppConfig.yachtId = a[0].ToInt();
                repoLoadCase.GetWeightLoadCases().ForEach(PrintLoadCase);
            },
            ["loadcase"] = a =>
            {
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
                    Print(load.Key, v.Weight.ToF3(), v.LCGM.ToF3(), v.TCGM.ToF3(), v.VCGM.ToF3(), (v.LCGM / v.Weight).ToF3(), (v.TCGM / v.Weight).ToF3(), (v.VCGM / v.Weight).ToF3());
                }
            },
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
  loads YACHT_ID [REVISION]";

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0 || !commands.TryGetValue(args[0], out Action<string[]> command))
            {
                Console.WriteLine(usage);
                return 1;
            }
            command(args.Skip(1).ToArray());
            return 0;
        }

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
