/*
 * Builds a yacht weight-calculation report as a PDF with iText and saves it to the user's desktop.
 * generatePdf drives the whole run in a fixed page order: a cover page, a page of list-view rows,
 * a chart page, a load-conditions page, and then one page per category when the report is
 * detailed. Each page after the cover starts with an AreaBreak and then AddCustomHeader, which
 * draws the logo, ship name, date and revision above a blue title bar. The pages share state
 * through two static fields. generatePdf must set RevisionNumber before the first header is drawn
 * and yachtName before the category pages are built, because the helpers read these fields instead
 * of taking them as parameters.
 */
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using DorreNex.DataAccessLayer;
using DorreNex.Logic.Extensions;
using DorreNex.Logic.Handlers;
using DorreNex.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Color = iText.Kernel.Colors.Color;
using Image = iText.Layout.Element.Image;
using Rectangle = iText.Kernel.Geom.Rectangle;
using HorizontalAlignment = iText.Layout.Properties.HorizontalAlignment;
namespace DorreNex
{
    /// <summary>
    /// Holds only static helpers. Two static fields carry the revision and yacht name between
    /// generatePdf and the page builders, so two reports built at the same time would overwrite
    /// each other's values.
    /// </summary>
    internal class csPdfGenerator
    {
        /// <summary>
        /// Assigned by generatePdf before any header is drawn. AddCustomHeader prints it after
        /// "Revision ", so a header drawn before it is set shows the previous run's value, or
        /// nothing on the first run.
        /// </summary>
        internal static string RevisionNumber;
        /// <summary>
        /// Set by generatePdf just before appendCategories runs. appendCategoryTable passes it to
        /// AddCustomHeader as the ship name on each category page.
        /// </summary>
        internal static string yachtName;

        /// <summary>
        /// Adds flowing content at the document's current position, so callers add a page break
        /// first to put the header at the top of a page. The parts stack downward: a borderless
        /// three-column row (logo, centred ship name, date and revision), a thin rule, a full-width
        /// blue bar with headerText in white bold, and a spacer. An empty headerText still draws
        /// the bar, as on the list-view page.
        /// </summary>
        internal static void AddCustomHeader(Document document, string headerText, string shipName)
        {
            // Same blue as the cover band in generatePdf, so the title bars and the cover match.
            Color backgroundColor = new DeviceRgb(48, 84, 148);

            // Column shares are 15/70/15 percent of the full width: logo on the left, ship name in
            // the wide middle cell, date and revision on the right.
            Table headerTable = new Table(UnitValue.CreatePercentArray(new float[] { 15, 70, 15 }))
                .SetWidth(UnitValue.CreatePercentValue(100))
                .SetMarginBottom(10);

            PdfFont boldFont = PdfFontFactory.CreateFont("Helvetica-Bold");

            var imageConverter = new ImageConverter();
            // ImageConverter turns the System.Drawing resource image into encoded bytes, which is
            // the form ImageDataFactory.Create accepts.
            var logoData = imageConverter.ConvertTo(Resources.LogoBig, typeof(byte[])) as byte[];

            // 🔹 Logo
            Image logoImage = new Image(ImageDataFactory.Create(logoData))
                .SetWidth(80)
                .SetHorizontalAlignment(HorizontalAlignment.LEFT);

            Cell logoCell = new Cell()
                .Add(logoImage)
                .SetBorder(Border.NO_BORDER)
                .SetTextAlignment(TextAlignment.LEFT)
                .SetVerticalAlignment(VerticalAlignment.MIDDLE);

            headerTable.AddCell(logoCell);

            // 🔹 Boat name
            Paragraph shipParagraph = new Paragraph(shipName)
                .SetFontColor(ColorConstants.BLACK)
                .SetFontSize(14)
                .SetTextAlignment(TextAlignment.CENTER)
                .SetFont(boldFont);

            Cell shipCell = new Cell()
                .Add(shipParagraph)
                .SetBorder(Border.NO_BORDER)
                .SetVerticalAlignment(VerticalAlignment.MIDDLE);

            headerTable.AddCell(shipCell);

            // 🔹 Date and revision
            Paragraph dateParagraph = new Paragraph()
                .Add(new Text(DateTime.Now.ToString("dd.MM.yyyy"))
                    .SetFontColor(ColorConstants.BLACK)
                    .SetFontSize(10)
                    .SetTextAlignment(TextAlignment.RIGHT))
                .Add(new Text("\n" + "Revision " + RevisionNumber)
                    .SetFontColor(ColorConstants.BLACK)
                    .SetFontSize(10)
                    .SetTextAlignment(TextAlignment.RIGHT));

            Cell dateCell = new Cell()
                .Add(dateParagraph)
                .SetBorder(Border.NO_BORDER)
                .SetVerticalAlignment(VerticalAlignment.MIDDLE);

            headerTable.AddCell(dateCell);

            // 🔹 Add header block
            document.Add(headerTable);

            // 🔹 Add thin gray line under header
            LineSeparator line = new LineSeparator(new SolidLine(0.5f));
            line.SetMarginBottom(5);
            document.Add(line);

            // 🔹 Add colored table row (under the line)
            Table colorRowTable = new Table(1)
                .SetWidth(UnitValue.CreatePercentValue(100));

            // Padding of 5 keeps the blue bar thin around 10-point text.
            Cell colorCell = new Cell()
                .SetBackgroundColor(backgroundColor)
                .SetBorder(Border.NO_BORDER)
                .Add(new Paragraph(headerText)
                    .SetFontColor(ColorConstants.WHITE)
                    .SetFontSize(10) // Smaller text
                    .SetTextAlignment(TextAlignment.LEFT)
                    .SetFont(boldFont))
                .SetPadding(5); // Reduce padding

            colorRowTable.AddCell(colorCell);
            document.Add(colorRowTable);

            // 🔹 Optional spacing
            Paragraph spacing = new Paragraph().SetMarginTop(7);
            document.Add(spacing);
        }

        /// <summary>
        /// Places a large faint logo at a fixed position on the page that is current when it is
        /// called, behind normal flow. generatePdf calls it while still on the first page, so only
        /// the cover gets this watermark.
        /// </summary>
        internal static void AddLogoAsBackground(Document document)
        {
            var imageConverter = new ImageConverter();
            var logoData = imageConverter.ConvertTo(Resources.arka_plan_logo, typeof(byte[])) as byte[];

            // Veri kaynağından resim oluşturuluyor
            Image backgroundLogo = new Image(ImageDataFactory.Create(logoData))
                .SetWidth(650) // Genişlik
                .SetHeight(550) // Yükseklik
                .SetOpacity(0.15f) // Şeffaflık (0.15 = %15 görünürlük)
                .SetFixedPosition(170, 100); // Sol alt köşeden ne kadar boşlukla başlayacağını ayarla

            document.Add(backgroundLogo);
        }

        /// <summary>
        /// Writes the whole report in one pass and closes it. The path is the desktop plus
        /// "&lt;yachtName&gt;_WeightCalculation_&lt;dd.MM.yyyy&gt;.pdf", so two runs for the same
        /// yacht on the same day target the same file.
        /// </summary>
        internal static void generatePdf(reportData data)
        {
            Color backgroundColor = new DeviceRgb(48, 84, 148);
            // Masaüstü yolu
            var docPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // PDF dosyasının kaydedileceği tam yol
            var pdfPath = $"{docPath}\\{data.yachtName}_WeightCalculation_{DateTime.Now.ToString("dd.MM.yyyy")}.pdf";

            // PDF yazıcısı oluşturulur
            PdfWriter writer = new PdfWriter(pdfPath);

            // PDF dokümanı oluşturulur
            PdfDocument pdfDoc = new PdfDocument(writer);

            // The page-number handler is registered before any content is added, so it receives
            // the end-of-page event for every page, including the cover.
            pdfDoc.AddEventHandler(PdfDocumentEvent.END_PAGE, new csPageNumberHandler());

            // Document sınıfı, PdfDocument nesnesini kullanarak oluşturuluyor
            Document document = new Document(pdfDoc);

            // These blank paragraphs push the flowing content down the cover. They also make the
            // document create its first page, which the canvas code below reads with GetFirstPage.
            document.Add(new Paragraph(new Text("\n")));

            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            AddLogoAsBackground(document);

            var imageConverter = new ImageConverter();
            var logoData = imageConverter.ConvertTo(Resources.Logo, typeof(byte[])) as byte[];

            // Fixed at x 0, y 500 on the cover and 300 points wide, independent of the blank
            // paragraphs around it.
            Image image = new Image(ImageDataFactory.Create(logoData))
            .SetWidth(300)
            .SetHorizontalAlignment(HorizontalAlignment.LEFT)
            .SetFixedPosition(0, 500);

            document.Add(image);

            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));

            // The band spans the full page width from y 130 to y 190. The three text lines below
            // are fixed at 166, 150 and 134, so all of them fall inside its 60-point height.
            float bandHeight = 60; // Bant yüksekliği
            float yPosition = 130;

            // Draws straight onto the first page's content with a raw canvas rather than the
            // layout flow. SaveState and RestoreState keep the blue fill colour from leaking into
            // later drawing on that page.
            PdfCanvas canvas = new PdfCanvas(pdfDoc.GetFirstPage());
            Rectangle band = new Rectangle(0, yPosition, pdfDoc.GetDefaultPageSize().GetWidth(), bandHeight);

            canvas.SaveState()
                .SetFillColor(backgroundColor)
                .Rectangle(band)
                .Fill()
                .RestoreState();

            // Bant üzerine metin ekleme
            document.Add(new Paragraph(data.yachtName + " " + "WEIGHT CALCULATION")
                .SetFontColor(ColorConstants.WHITE)
                .SetFontSize(12)
                .SetBold()
                .SetFixedPosition(20, yPosition + 36, 500));

            // Must run before the first AddCustomHeader call at the next page break, because every
            // header reads this field.
            RevisionNumber = repoRevision.GetNewRevNumber(data.yachtID).ToString();

            document.Add(new Paragraph("Revision " + repoRevision.GetNewRevNumber(data.yachtID).ToString())
            .SetFontColor(ColorConstants.WHITE)
            .SetFontSize(12)
                .SetFixedPosition(20, yPosition + 20, 500));
            // The cover date uses the same format as the header and the file name.
            document.Add(new Paragraph($"{DateTime.Now.ToString("dd.MM.yyyy")}")
                .SetFontColor(ColorConstants.WHITE)
                .SetFontSize(12)
                .SetFixedPosition(20, yPosition + 4, 500));

            // Ten blank paragraphs add more flowing space on the cover before the page break.
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));
            document.Add(new Paragraph(new Text("\n")));

            // Starts page two. The empty header text gives that page a bar with no title above the
            // list-view table.
            document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            AddCustomHeader(document, "", data.yachtName);

            // The table rows come straight from the on-screen ListView, not from the database.
            appendTableToDoc(document, data.listView);

            document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));

            // Chart eklendiği yer
            image = new Image(ImageDataFactory.Create(AppDomain.CurrentDomain.BaseDirectory + "\\chart.png"))
                .SetTextAlignment(TextAlignment.RIGHT);
            document.Add(image);

            document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));

            // 🔹 Header
            AddCustomHeader(document, "LOAD CONDITIONS", data.yachtName);

            // Shows the report-wide margin and personal-effect weight above the load-case table,
            // separated by a tab.
            Paragraph loadCondsParagraph = new Paragraph("Margin(%) : " + data.margin.ToString() + " \t  " +
                                                         "Personal Effect(Kg) : " + data.personKg.ToString())
                .SetTextAlignment(TextAlignment.CENTER)
                .SetFontSize(12);

            document.Add(loadCondsParagraph);
            document.Add(new Paragraph(new Text("\n")));

            // appendCategoryTable reads this static field for its headers, so it must be assigned
            // before appendCategories is called.
            yachtName = data.yachtName;
            appendLoadCondsTable(document, data);

            appendCategories(data.isDetailed, data.yachtID, document);




            // PDF dosyasını kapatma
            document.Close();

            csLogger.showMB("PDF saved to desktop."); // PDF dosyası kaydedildi mesajı
        }

        /// <summary>
        /// Adds nothing for a non-detailed report. Otherwise it walks the categories sorted by
        /// their Order value and loads the yacht's weight records for each category by name. A
        /// category is skipped when none of its records has a weight above zero, for example when
        /// every weight is 0.
        /// </summary>
        private static void appendCategories(bool isDetailed, int yachtID, Document document)
        {

            if (!isDetailed)
                return;

            List<Category> categories = repoCategory.GetRecords().OrderBy(x => x.Order).ToList();

            foreach (Category item in categories)
            {
                List<WeightInfo> records = repoWeightInfo.GetRecords(yachtID, item.Name);

                if (!records.Any(r => r.Weight > 0)) continue;

                appendCategoryTable(records, document);
            }
        }

        /// <summary>
        /// Computes the averages and total first, then returns without output for an empty list, or
        /// for a single record whose total-weight string is empty. Otherwise it starts a new page
        /// whose title bar uses the first record's category name. It then adds a two-cell summary
        /// row and a table with one column per selected column name.
        /// </summary>
        private static void appendCategoryTable(List<WeightInfo> list, Document document)
        {
            var (averageLCG, averageTCG, averageVCG, totalWeightString, totalWeight) = csDataHandler.GetAverageValues(list);

            if (list.Count == 0) return;

            if (totalWeightString == "" && list.Count == 1)
                return;

            document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            AddCustomHeader(document, list[0].Category, yachtName);

            Table initialInfo = new Table(2).UseAllAvailableWidth();

            // The averages are printed exactly as GetAverageValues returns them; this method
            // applies no rounding.
            Cell initialInfoCell1 = new Cell()
                .Add(new Paragraph("Average").SetFontSize(15).SetTextAlignment(TextAlignment.CENTER))
                .Add(new Paragraph($"LCG: {averageLCG}   TCG: {averageTCG}   VCG: {averageVCG}").SetFontSize(10).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER);
            initialInfo.AddCell(initialInfoCell1);

            Cell initialInfoCell2 = new Cell()
                .Add(new Paragraph("Weight").SetFontSize(15).SetTextAlignment(TextAlignment.CENTER))
                .Add(new Paragraph($"Total Weight: {totalWeight} Kg").SetFontSize(10).SetTextAlignment(TextAlignment.CENTER))
                .SetBorder(Border.NO_BORDER);
            initialInfo.AddCell(initialInfoCell2);

            document.Add(initialInfo);
            document.Add(new Paragraph(new Text("\n")));

            // Header cells are added in the fixed order of the checks below (Item, Location,
            // Margin, Weight, AreaDensity, LCG, TCG, VCG, Brand), not in the order of this list.
            // Each row below follows the same order, so data stays under the matching header.
            List<string> selectedColumns = csDataHandler.getSelectedColumns();

            Table categoryTable = new Table(selectedColumns.Count, false)
                .SetHorizontalAlignment(HorizontalAlignment.CENTER);

            // A fixed width of 500 points, centred, the same as the load-case table.
            categoryTable.SetWidth(500);

            if (selectedColumns.Contains("Item"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Item")));

            if (selectedColumns.Contains("Location"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Location")));

            if (selectedColumns.Contains("Margin"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Margin(%)")));

            if (selectedColumns.Contains("Weight"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Weight With Margin(Kg)")));

            if (selectedColumns.Contains("AreaDensity"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("AreaDensity")));

            if (selectedColumns.Contains("LCG"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("LCG")));

            if (selectedColumns.Contains("TCG"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("TCG")));

            if (selectedColumns.Contains("VCG"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("VCG")));
            if (selectedColumns.Contains("Brand"))
                categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Brand")));



            foreach (WeightInfo w in list)
            {
                // A row is skipped only when weight and all three centres are zero. A row with
                // zero weight but a nonzero LCG is still printed.
                if (w.Weight == 0 &&
                    w.LCG == 0 &&
                    w.TCG == 0 &&
                    w.VCG == 0)
                    continue;

                if (selectedColumns.Contains("Item"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.Item)));

                if (selectedColumns.Contains("Location"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.Location)));

                if (selectedColumns.Contains("Margin"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph((w.Margin ?? 0).ToString("F2"))));

                // The printed weight includes the margin: a weight of 200 with a margin of 5 gives
                // 200 + 200 × 0.05 = 210.00. No margin counts as 0, as in GetAverageValues.
                if (selectedColumns.Contains("Weight"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph((w.Weight + w.Weight * ((w.Margin ?? 0) / 100)).ToString("F2"))));

                if (selectedColumns.Contains("AreaDensity"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph((w.Area ?? 0).ToString("F2") + "/" + (w.Density ?? 0).ToString("F2"))));

                if (selectedColumns.Contains("LCG"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.LCG.ToString("F2"))));

                if (selectedColumns.Contains("TCG"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.TCG.ToString("F2"))));

                if (selectedColumns.Contains("VCG"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.VCG.ToString("F2"))));

                if (selectedColumns.Contains("Brand"))
                    categoryTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(w.Brand)));
            }

            document.Add(categoryTable);

        }

        /// <summary>
        /// Builds a five-column table of the yacht's load cases whose Source is "Weight", ordered
        /// by ID. With no matching rows, a single cell spanning all five columns holds a message,
        /// and the table is added before returning early. Missing numeric values print as empty
        /// cells; present ones use three decimals, so 12.3456 prints as 12.346.
        /// </summary>
        private static void appendLoadCondsTable(Document document, reportData data)
        {
            Table loadTable = new Table(5, false)
                .SetHorizontalAlignment(HorizontalAlignment.CENTER);

            loadTable.SetWidth(500);

            // Tablo başlıkları
            loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Load Type")));
            loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("Weight(Tonne)")));
            loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("LCG")));
            loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("TCG")));
            loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph("VCG")));

            using (analyticsEntities ctx = new analyticsEntities())
            {
                // ToList runs the query while the context is still open. The list is used only
                // inside the using block.
                List<LoadCase> loadCases = ctx.LoadCase
                    .Where(x => x.YachtID == data.yachtID && x.Source == "Weight")
                    .OrderBy(x => x.ID)
                    .ToList();

                if (loadCases.Count == 0)
                {
                    loadTable.AddCell(new Cell(1, 5).SetTextAlignment(TextAlignment.CENTER)
                        .Add(new Paragraph("No load case data found.")));
                    document.Add(loadTable);
                    return;
                }

                foreach (LoadCase lc in loadCases)
                {
                    loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(lc.Name ?? "")));
                    loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(lc.TotalMassTonne.HasValue ? lc.TotalMassTonne.Value.ToString("F3") : "")));
                    loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(lc.Longitudinal_Arm.HasValue ? lc.Longitudinal_Arm.Value.ToString("F3") : "")));
                    loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(lc.Transversal_Arm.HasValue ? lc.Transversal_Arm.Value.ToString("F3") : "")));
                    loadTable.AddCell(new Cell(1, 1).SetTextAlignment(TextAlignment.CENTER).Add(new Paragraph(lc.Vertical_Arm.HasValue ? lc.Vertical_Arm.Value.ToString("F3") : "")));
                }
            }


            document.Add(loadTable);
        }

        /// <summary>
        /// Copies the ListView into a PDF table, leaving out its last three columns, for both the
        /// headers and the cells. The width array creates an eight-column table with those relative
        /// widths. Cells are laid out left to right and wrap to a new row after every eight.
        /// </summary>
        private static void appendTableToDoc(Document document, ListView listView)
        {
            int columnCount = listView.Columns.Count - 3;
            float[] columnWidths = { 22f, 10f, 8f, 15f, 20f, 12f, 10f, 11f };
            Table table = new Table(UnitValue.CreatePercentArray(columnWidths))
                .UseAllAvailableWidth();

            for (int i = 0; i < columnCount; i++) // Son 3 sütun hariç
            {
                // Because these are header cells, iText repeats them at the top of each page when
                // the table runs onto more than one page.
                table.AddHeaderCell(
                    new Cell()
                        .SetTextAlignment(TextAlignment.CENTER) // Yatay ortalama
                        .SetVerticalAlignment(VerticalAlignment.MIDDLE) // Dikey ortalama
                        .Add(new Paragraph(listView.Columns[i].Text).SetFontSize(10))
                );
            }

            foreach (ListViewItem item in listView.Items)
            {
                // SubItems[1] is read as the weight column; rows whose weight text is empty or
                // reads as zero are left out, while a weight such as "0.5" is kept.
                string weightCell = item.SubItems[1].Text.Trim();

                if (string.IsNullOrWhiteSpace(weightCell) || DoubleExtensions.ToInvariantF3(weightCell) == "0.000")
                    continue;

                for (int i = 0; i < columnCount; i++) // Son 3 sütun hariç
                {
                    // Cells come from SubItems by column index, so each row needs at least
                    // columnCount sub-items.
                    table.AddCell(
                        new Cell()
                            .SetTextAlignment(TextAlignment.CENTER) // Yatay ortalama
                            .SetVerticalAlignment(VerticalAlignment.MIDDLE) // Dikey ortalama
                            .Add(new Paragraph(item.SubItems[i].Text).SetFontSize(10))
                    );
                }
            }

            document.Add(table);
        }

    }
}
