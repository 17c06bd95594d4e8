/*
 * Runs the PDF and Excel reports through Program.Report for a yacht Aurora seeded in the
 * constructor. Aurora gets a 9000 kg Hull keel at LCG 12, a Main engine weighing nothing, 0.5 of
 * Consumables water and one 150.5-tonne load case. The PDF is turned into text by an external
 * pdftotext process, and the workbook is opened with ClosedXML. Each test first deletes the files
 * at today's dated paths, so a file left by an earlier run cannot pass an assertion.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DorreNex;
using DorreNex.Logic.Handlers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Both reports through the start's report path, read back from where the builders write them.
    /// </summary>
    public class ReportTests : DatabaseTest
    {
        static readonly string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// The desktop file name carries the date as two-digit day and month followed by the
        /// four-digit year, separated by periods.
        /// </summary>
        static string PdfPath => desktop + $"\\Aurora_WeightCalculation_{DateTime.Now:dd.MM.yyyy}.pdf";
        static string ExcelPath => desktop + string.Format("\\Aurora_WeightReport_{0:dd.MM.yyyy}.xlsx", DateTime.Now);

        public ReportTests()
        {
            File.Delete(PdfPath);
            File.Delete(ExcelPath);
            var yacht = AddYacht("Aurora");
            Weight(yacht.ID, "Hull", "Keel", 9000, 12);
            Weight(yacht.ID, "Main", "Engine", 0);
            Add(new WeightInfo { YachtID = yacht.ID, Category = "Consumables Vb", Item = "Water", Weight = 0.5 });
            Add(new LoadCase { YachtID = yacht.ID, Name = "Departure", Source = "Weight", TotalMassTonne = 150.5, CreateDate = DateTime.Now });
        }

        static string PdfText()
        {
            // pdftotext must be on the PATH; the "-" output argument sends the extracted text to
            // standard output.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"\"{PdfPath}\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // The output is read to the end before waiting, so a full output pipe cannot leave the
            // process blocked while the test waits for it to exit.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Fact]
        public void PdfHoldsTheYachtItsLoadCasesInTonnesAndAPagePerCategory()
        {
            Program.Report(new[] { "Aurora", "5", "75", "detailed" }, csPdfGenerator.generatePdf);

            string text = PdfText();
            Assert.Contains("Aurora WEIGHT CALCULATION", text);
            Assert.Contains("LOAD CONDITIONS", text);
            Assert.Contains("Weight(Tonne)", text);
            // The load case's 150.5 tonnes appears with three decimals.
            Assert.Contains("150.500", text);
            // Hull's only item is the 9000 kg keel, so that is its total.
            Assert.Contains("Total Weight: 9000 Kg", text);
            Assert.Contains("Keel", text);
            Assert.Contains("Water", text);
        }

        [Fact]
        public void ACategoryWhoseItemsAllWeighNothingGetsNoPage()
        {
            Program.Report(new[] { "Aurora", "5", "75", "detailed" }, csPdfGenerator.generatePdf);

            // Main holds only the Engine at weight 0, so no page for it is written and the name
            // appears nowhere in the text.
            Assert.DoesNotContain("Engine", PdfText());
        }

        [Fact]
        public void ExcelHasTheSummaryFirstWithACategoryRowFrom15AndASheetPerCategory()
        {
            // Borealis and its own Hull category belong to company 2 and must add neither a sheet
            // nor a summary row.
            AddYacht("Borealis", 2);
            Add(new Category { Name = "Hull", CompanyID = 2 });
            Program.Report(new[] { "Aurora", "5", "75", "detailed" }, csExcelHandler.GenerateReport);

            using (var book = new XLWorkbook(ExcelPath))
            {
                // Main gets a sheet here even though its only item weighs nothing, unlike in the
                // PDF.
                Assert.Equal(new[] { "Summary", "Main", "Hull", "Consumables Vb" }, book.Worksheets.OrderBy(s => s.Position).Select(s => s.Name));
                IXLWorksheet summary = book.Worksheet(1);
                // From row 15 the summary lists the categories in column 2, in the order
                // Consumables Vb, Hull, Main, so Hull sits at row 16 with its 9000 in column 3.
                Assert.Equal(new[] { "Consumables Vb", "Hull", "Main" }, new[] { 15, 16, 17 }.Select(row => summary.Cell(row, 2).GetString()));
                Assert.Equal(9000, summary.Cell(16, 3).GetDouble());
                // Item rows on a category sheet start at row 8, with the item name in column 4 and
                // the weight in column 8.
                Assert.Equal("Keel", book.Worksheet("Hull").Cell(8, 4).GetString());
                Assert.Equal(0.5, book.Worksheet("Consumables Vb").Cell(8, 8).GetDouble());
                Assert.Equal("Weight (Tonne)", summary.Cell(40, 15).GetString());
            }
        }
    }
}
