/*
 * Builds an Excel weight report for one yacht through Office Interop and saves it to the desktop
 * as an .xlsx file. GenerateReport starts a hidden Excel instance and fills a Summary sheet with a
 * logo, a title row, a category table copied from a ListView, a chart image and a load-case table.
 * When a detailed report is asked for, it adds one sheet per category that has records, then
 * reorders those sheets. Most writes go through addTableRow, which takes a row counter by
 * reference and advances it, so successive calls stack rows downward. Images are placed by copying
 * them to the Windows clipboard and pasting, so this must run on an STA thread.
 */
using Microsoft.Office.Interop.Excel;
using DorreNex.DataAccessLayer;
using DorreNex.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace DorreNex.Logic.Handlers
{
    /// <summary>
    /// Static helpers only, with no shared fields; all state passes through the workbook and the
    /// reportData argument.
    /// </summary>
    class csExcelHandler
    {
        /// <summary>
        /// Only entry point. Builds the summary first, so it holds sheet index 1, then the optional
        /// category sheets, reorders them, saves, and closes the workbook.
        /// </summary>
        internal static void GenerateReport(reportData data)
        {
            // Each call starts its own Excel process, which the finally block below quits even if
            // building or saving the report throws.
            Excel.Application excelApp = new Excel.Application();

            // Hide Excel
            excelApp.Visible = false;
            // With alerts off, Excel does not prompt during the run, so SaveAs replaces an
            // existing file of the same name without asking.
            excelApp.DisplayAlerts = false;


            try
            {
                // Create a new workbook
                Excel.Workbook excelBook = excelApp.Workbooks.Add(Type.Missing);

                // Create Summary Sheet as Active
                CreateSummarySheet(excelBook, data);

                //if detailed select, create each category in seperated sheets
                if (data.isDetailed) AppendCategorySheets(excelBook, data);

                //Keep summary sheet at first index, category sheets after it in their order
                int lastIndex = excelBook.Worksheets.Count;

                // Each pass moves the sheet at index i to just after the current last sheet. Only the
                // sheets that were at indices 2..lastIndex-1 get moved, so the summary stays first and
                // the category sheets behind it are reversed back: [Summary, C, B, A] becomes
                // [Summary, A, B, C].
                for (int i = lastIndex - 1; i > 1; i--)
                {
                    // Index lastIndex is read again on every pass because each move puts a
                    // different sheet in that last position.
                    Excel.Worksheet LastSheet = (Excel.Worksheet)excelBook.Worksheets[lastIndex];
                    Excel.Worksheet MovedSheet = (Excel.Worksheet)excelBook.Worksheets[i];
                    MovedSheet.Move(Type.Missing, LastSheet);
                }


                // Save the workbook to the desktop
                Excel.Worksheet summarySheet = (Excel.Worksheet)excelBook.Worksheets[1];
                // Makes the summary the sheet shown first when the saved file is opened.
                summarySheet.Activate();

                // The file name is the yacht name, "_WeightReport_" and today's date as
                // day.month.year, so a second report for the same yacht on the same day reuses the
                // path.
                excelBook.SaveAs(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + String.Format("\\{0}_WeightReport_{1:dd.MM.yyyy}.xlsx", data.yachtName,DateTime.Now),
                                              Excel.XlFileFormat.xlOpenXMLWorkbook,
                                              Type.Missing,
                                              Type.Missing,
                                              false,
                                              false,
                                              Excel.XlSaveAsAccessMode.xlNoChange,
                                              Type.Missing,
                                              Type.Missing,
                                              Type.Missing,
                                              Type.Missing,
                                              Type.Missing);


                // Close the workbook
                excelBook.Close(Type.Missing, Type.Missing, Type.Missing);
            }
            finally
            {
                // Close the Excel
                excelApp.Quit();
            }
        }

        /// <summary>
        /// One database context serves every category query, and it is disposed once all category
        /// sheets are written.
        /// </summary>
        private static void AppendCategorySheets(Workbook excelworkBook, reportData data)
        {
            using (analyticsEntities db = new analyticsEntities())
            {
                // Only categories of the configured company are looped, and records are matched to
                // a category by its name, not by an ID.
                foreach (Category catRec in db.Category.Where(c => c.CompanyID == csAppConfig.CompanyID))
                {
                    List<WeightInfo> RecordList = db.WeightInfo.Where(r => r.YachtID == data.yachtID && r.Category == catRec.Name).ToList();
                    appendCategorySheet(RecordList, catRec, excelworkBook);
                }
            }
        }
        /// <summary>
        /// Writes one category's block starting at column D. Row 2 holds the name, row 4 "Average",
        /// row 5 the LCG/TCG/VCG averages, row 7 the column header, and the records start at row 8.
        /// </summary>
        private static void appendCategorySheet(List<WeightInfo> recordList, Category catRec, Workbook excelworkBook)
        {
            // A category with no records for this yacht gets no sheet at all.
            if (recordList.Count == 0) return;

            // Each new sheet is inserted right after sheet 1, pushing earlier category sheets
            // back, which is why GenerateReport has to reverse them afterwards.
            Excel.Worksheet excelCatSheet = excelworkBook.Sheets.Add(After: excelworkBook.Sheets[1]);
            // Excel rejects the characters \ / ? * [ ] : in sheet names and limits names to 31
            // characters. The name is cleaned here first, but two categories that clean or
            // truncate to the same name would still collide.
            excelCatSheet.Name = getSheetName(catRec.Name);

            int RowCount = 2;

            addTableRow(ref excelCatSheet, new List<string>() { catRec.Name ?? "" }, ref RowCount, 4, 14, true, false);
            // The extra increments leave blank rows 3 and 6: the call above moves the counter from
            // 2 to 3, and this line moves it to 4.
            RowCount++;

            addTableRow(ref excelCatSheet, new List<string>() { "Average" }, ref RowCount, 4, 12, true, false);

            var avgResult = csDataHandler.GetAverageValues(recordList);
            addTableRow(ref excelCatSheet, new List<string>() { "LCG: " + avgResult.avgLCG, "TCG: " + avgResult.avgTCG, "VCG: " + avgResult.avgVCG }, ref RowCount, 4, 12, true, false);

            RowCount++;

            // The header and every data row are built from the same column list in the same fixed
            // order, so each value lines up under its heading.
            List<string> columns = csDataHandler.getSelectedColumns();
            addTableRow(ref excelCatSheet, GetCategoryTableHeader(columns), ref RowCount, 4, 10, true, true);

            foreach (WeightInfo weightInfo in recordList)
            {
                addTableRow(ref excelCatSheet, FilterCategoryTableRow(weightInfo,columns), ref RowCount, 4, 10, false, true);
            }
        }
        /// <summary>
        /// Strips every character Excel forbids in sheet names, then cuts the result to 31
        /// characters. For example, "Hull/Deck [Main]" becomes "HullDeck Main".
        /// </summary>
        private static string getSheetName(string name)
        {
            name = name.Replace("\\", "").Replace("/", "").Replace("?", "").Replace("*", "").Replace("[", "").Replace("]", "").Replace(":", "");
            
            //31 character sheet name limit on Excel
            if (name.Length > 31) return name.Substring(0, 31);

            return name;
        }
        /// <summary>
        /// Keeps the order Item, Brand, Location, Margin, Weight, AreaDensity, LCG, TCG, VCG, the
        /// same order GetCategoryTableHeader uses. Numbers are written with two decimals.
        /// </summary>
        private static List<string> FilterCategoryTableRow(WeightInfo weightInfo, List<string> columns)
        {
            var list = new List<string>();

            if (columns.Contains("Item")) list.Add(weightInfo.Item);
            if (columns.Contains("Brand")) list.Add(weightInfo.Brand);
            if (columns.Contains("Location")) list.Add(weightInfo.Location);
            // An empty Margin, Area or Density is written as 0, as GetAverageValues counts it.
            if (columns.Contains("Margin")) list.Add((weightInfo.Margin ?? 0).ToString("F2"));
            // Weight is reported with the margin added: Weight + Weight × Margin / 100. For
            // example, 200 kg with a 10% margin gives 200 + 20 = 220.00.
            if (columns.Contains("Weight")) list.Add(
                                (weightInfo.Weight + (weightInfo.Weight * ((weightInfo.Margin ?? 0) / 100))).ToString("F2"));
            // Area and density share one cell as "area/density". For example, an area of 12.5 and
            // a density of 3 give "12.50/3.00".
            if (columns.Contains("AreaDensity")) list.Add((weightInfo.Area ?? 0).ToString("F2")+'/'+ (weightInfo.Density ?? 0).ToString("F2"));
            if (columns.Contains("LCG")) list.Add(weightInfo.LCG.ToString("F2"));
            if (columns.Contains("TCG")) list.Add(weightInfo.TCG.ToString("F2"));
            if (columns.Contains("VCG")) list.Add(weightInfo.VCG.ToString("F2"));

            return list;
        }

        /// <summary>
        /// Must match FilterCategoryTableRow entry for entry; adding a column to one method and not
        /// the other shifts every following value under the wrong heading.
        /// </summary>
        private static List<string> GetCategoryTableHeader(List<string> columns)
        {
            var list = new List<string>();

            if (columns.Contains("Item")) list.Add("Item");
            if (columns.Contains("Brand")) list.Add("Brand");
            if (columns.Contains("Location")) list.Add("Location");
            if (columns.Contains("Margin")) list.Add("Margin(%)");
            if (columns.Contains("Weight")) list.Add("Weight(Kg)");
            if (columns.Contains("AreaDensity")) list.Add("AreaDensity");
            if (columns.Contains("LCG")) list.Add("LCG");
            if (columns.Contains("TCG")) list.Add("TCG");
            if (columns.Contains("VCG")) list.Add("VCG");

            return list;
        }

        private static void CreateSummarySheet(Workbook excelworkBook, reportData data)
        {
            // In a freshly added workbook the active sheet is its first one, so the summary
            // becomes sheet index 1.
            Excel.Worksheet excelSummary = excelworkBook.ActiveSheet;

            //Name of Worksheet
            excelSummary.Name = "Summary";

            //Insert Logo
            Bitmap bmMyLogoImage = Resources.ValvivelDesign_Logo_2;

            // Replaces whatever the user had on the clipboard. The clipboard is only cleared after
            // the chart paste in InsertDistributionGraph.
            System.Windows.Forms.Clipboard.SetImage(bmMyLogoImage);
            Excel.Range cellrangeLogo = excelSummary.Cells[2, 2];

            excelSummary.Paste(cellrangeLogo);

            //Put Yacht Name and Date for Report Header
            Excel.Range cellrange = excelSummary.Range[excelSummary.Cells[12, 2], excelSummary.Cells[12, 4]];
            // Row 12, columns B to D, takes the title, the revision string from
            // repoRevision.GetNewRevNumber for this yacht, and the date as day.month.year.
            cellrange.Value2 = new string[,] { { data.yachtName + " WEIGHT CALCULATION" , String.Format("Revision {0}",repoRevision.GetNewRevNumber(data.yachtID)), String.Format("{0:dd.MM.yyyy}", DateTime.Now) } };
            cellrange.Font.Size = 20;
            cellrange.Font.Bold = true;

            // Set Columns Header
            SetSummaryColumnHeaders(ref excelSummary);

            //Set Summary Category Table Values
            SetSummaryCategoryTableValues(ref excelSummary, data);

            //Insert Distribution Graph
            InsertDistributionGraph(ref excelSummary, data);

            //Add LoadConditions
            AddLoadConditions(ref excelSummary, data);
        }

        /// <summary>
        /// Load conditions sit in column N, below the chart pasted at N1: the heading at row 36,
        /// the margin and personal-effect line at row 38, and the table from row 40.
        /// </summary>
        private static void AddLoadConditions(ref Excel.Worksheet excelSheet, reportData data)
        {
            // Header
            Excel.Range cellrange = excelSheet.Range[excelSheet.Cells[36, 14], excelSheet.Cells[36, 14]];
            cellrange.Value2 = new string[,] { { "LOAD CONDITIONS" } };
            cellrange.Font.Size = 12;
            cellrange.Font.Bold = true;

            // MarginandPersonel Effect
            cellrange = excelSheet.Range[excelSheet.Cells[38, 14], excelSheet.Cells[38, 15]];
            cellrange.Value2 = new string[,] { { "Margin (%): " + data.margin , "Personal Effect (Kg): " + data.personKg } };
            cellrange.Font.Size = 10;
            cellrange.Font.Bold = true;

            // Set Table Header
            AddLoadConditionsTable(ref excelSheet, data);

        }
        /// <summary>
        /// The header goes in row 40 and the load cases fill the rows below it, one per case.
        /// </summary>
        private static void AddLoadConditionsTable(ref Excel.Worksheet excelSheet, reportData data)
        {
            int rowCount = 40;
            int columnIndex = 14;

            addTableRow(ref excelSheet, new List<string>() { "Load Type", "Weight (Tonne)", "LCG", "TCG", "VCG" }, ref rowCount, columnIndex, 10, true, true);

            using (analyticsEntities db = new analyticsEntities())
            {
                // Only load cases whose Source is "Weight" are listed, in ID order, which keeps
                // the table order the same from run to run.
                var loadCaseList = db.LoadCase.Where(x => x.YachtID == data.yachtID && x.Source == "Weight").OrderBy(x => x.ID).ToList();

                if (loadCaseList.Count == 0)
                {
                    addTableRow(ref excelSheet, new List<string>() { "No load case data found." }, ref rowCount, columnIndex, 10, false, true);

                    return;
                }

                   foreach (LoadCase lcItem in loadCaseList)
                {
                    // Empty values become blank cells, and the others get three decimals, so a
                    // mass of 12.3456 shows as "12.346".
                    addTableRow(ref excelSheet, new List<string> {
                                                            lcItem.Name??"",
                                                            lcItem.TotalMassTonne.HasValue? lcItem.TotalMassTonne.Value.ToString("F3"):"",
                                                            lcItem.Longitudinal_Arm.HasValue? lcItem.Longitudinal_Arm.Value.ToString("F3"):"",
                                                            lcItem.Transversal_Arm.HasValue? lcItem.Transversal_Arm.Value.ToString("F3"):"",
                                                            lcItem.Vertical_Arm.HasValue?lcItem.Vertical_Arm.Value.ToString("F3"):""
                                                            }, ref rowCount, columnIndex, 10, false, true);
                }
            }
        }
        /// <summary>
        /// Writes the values into one row, from columnIndex across to columnIndex + Count - 1. For
        /// example, five values at column 14 fill N to R. The caller's row counter then moves down
        /// by one.
        /// </summary>
        private static void addTableRow(ref Excel.Worksheet excelSheet, List<string> values, ref int rowIndex, int columnIndex, int fontSize, bool IsBold, bool HasBorder)
        {
            //Populate Row
            Excel.Range cellrange = excelSheet.Range[excelSheet.Cells[rowIndex, columnIndex], excelSheet.Cells[rowIndex, columnIndex + (values.Count - 1)]];
            cellrange.Value2 = values.ToArray();

            if (HasBorder)
            {
                Excel.Borders border = cellrange.Borders;
                border.LineStyle = Excel.XlLineStyle.xlContinuous;
                border.Weight = 2d;
            }

            if (IsBold)
            {
                // Bolding applies to the entire sheet row, not only the written cells, so anything
                // else already on that row also turns bold.
                cellrange.EntireRow.Font.Bold = true;
            }

            cellrange.Font.Size = fontSize;
            // Autofit works on whole columns, so a wide cell here also widens that column for
            // every other block sharing it.
            cellrange.EntireColumn.AutoFit();

            rowIndex++;
        }
        /// <summary>
        /// Reads chart.png from the application's base directory, so that file must already exist.
        /// If it is missing, the Bitmap constructor throws and the report is not saved.
        /// </summary>
        private static void InsertDistributionGraph(ref Excel.Worksheet excelSheet, reportData data)
        {
            ///////INSERT CHART IMAGE

            Bitmap bmChartImage = new Bitmap(AppDomain.CurrentDomain.BaseDirectory + "\\chart.png");
            System.Windows.Forms.Clipboard.SetImage(bmChartImage);
            Excel.Range cellrangeChart = excelSheet.Cells[1, 14];
            excelSheet.Paste(cellrangeChart);
            // Clearing the clipboard and disposing the bitmap release the image once Excel holds
            // its own pasted copy.
            System.Windows.Forms.Clipboard.Clear();
            bmChartImage.Dispose();
        }
        /// <summary>
        /// Writes one bordered row per ListView item, starting at row 15 directly under the headers
        /// of row 14, always into columns B to I.
        /// </summary>
        private static void SetSummaryCategoryTableValues(ref Excel.Worksheet excelSheet, reportData data)
        {
            int columnCount = data.listView.Columns.Count;
            int rowIndex = 15;

            //Fill Values 
            foreach (ListViewItem item in data.listView.Items)
            {
                //Select the ListView Sub Items except the last three columns
                var values = new List<string>();
                // The last three ListView columns are dropped. For example, 11 columns give 8
                // values, which matches the 8 headers in B to I.
                for (int i = 0; i < columnCount - 3; i++) values.Add(item.SubItems[i].Text);

                //Populate Row
                Excel.Range cellrange = excelSheet.Range[excelSheet.Cells[rowIndex, 2], excelSheet.Cells[rowIndex, 9]];
                cellrange.Value2 = values.ToArray();

                Excel.Borders border = cellrange.Borders;
                border.LineStyle = Excel.XlLineStyle.xlContinuous;
                border.Weight = 2d;

                cellrange.EntireColumn.AutoFit();

                rowIndex++;

            }
        }
        private static void SetSummaryColumnHeaders(ref Excel.Worksheet excelSheet)
        {
            // Eight headings go in row 14, columns B to I, matching the range that
            // SetSummaryCategoryTableValues fills for each row below.
            Excel.Range cellrange = excelSheet.Range[excelSheet.Cells[14, 2], excelSheet.Cells[14, 9]];
            cellrange.Value2 = new string[,] { { "Category", "Weight (Kg)", "Margin (%)", "Margin Weight (Kg)", "Weight With Margin (Kg)", "LCG", "TCG", "VCG" } };
            cellrange.EntireRow.Font.Bold = true;

            Excel.Borders border = cellrange.Borders;
            border.LineStyle = Excel.XlLineStyle.xlContinuous;
            border.Weight = 2d;

            cellrange.EntireColumn.AutoFit();
        }
    }
}
