// Stand-in for iText 7's layout (not served here): the elements and properties csPdfGenerator and
// csPageNumberHandler use, each turned into its iTextSharp.LGPLv2.Core counterpart when added.
using System.Collections.Generic;
using System.Linq;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfDocument = iText.Kernel.Pdf.PdfDocument;
using Image = iText.Layout.Element.Image;

namespace iText.Layout
{
    public class Document
    {
        readonly PdfDocument pdf;

        public Document(PdfDocument pdfDoc) { pdf = pdfDoc; }

        public Document Add(AbstractElement element)
        {
            element.AddTo(pdf);
            return this;
        }

        public void Close() => pdf.Document.Close();
    }

    /// <summary>Places fixed-position images on a canvas.</summary>
    public class Canvas
    {
        readonly PdfCanvas canvas;

        /// <summary>
        /// The PDF document and root area are ignored, and only images can be added, each drawn at
        /// its fixed position; iText 7's Canvas instead lays out any block element inside the root
        /// area.
        /// </summary>
        public Canvas(PdfCanvas pdfCanvas, PdfDocument pdfDocument, iText.Kernel.Geom.Rectangle rootArea) { canvas = pdfCanvas; }

        public Canvas Add(Image image)
        {
            image.DrawOn(canvas.Content);
            return this;
        }
    }
}

namespace iText.Layout.Borders
{
    public abstract class Border
    {
        public static readonly Border NO_BORDER = null;
    }
}

namespace iText.Layout.Properties
{
    // The values are iTextSharp's iTextSharp.text.Element.ALIGN_* constants.
    public enum TextAlignment { LEFT = 0, CENTER = 1, RIGHT = 2 }
    public enum HorizontalAlignment { LEFT = 0, CENTER = 1 }
    public enum VerticalAlignment { MIDDLE = 5 }
    public enum AreaBreakType { NEXT_PAGE }

    public class UnitValue
    {
        internal readonly float Value;
        internal readonly bool IsPercent;

        UnitValue(float value, bool isPercent)
        {
            Value = value;
            IsPercent = isPercent;
        }

        internal static UnitValue CreatePointValue(float value) => new UnitValue(value, false);
        public static UnitValue CreatePercentValue(float value) => new UnitValue(value, true);
        public static UnitValue[] CreatePercentArray(float[] values) => values.Select(CreatePercentValue).ToArray();
    }
}

namespace iText.Layout.Element
{
    using iText.IO.Image;
    using iText.Kernel.Colors;
    using iText.Kernel.Font;
    using iText.Kernel.Pdf.Canvas.Draw;
    using iText.Layout.Borders;
    using iText.Layout.Properties;

    public abstract class AbstractElement
    {
        internal BaseColor fontColor, backgroundColor;
        internal float? fontSize, height, padding;
        internal BaseFont font;
        internal bool bold, noBorder;
        internal TextAlignment? textAlignment;
        internal int? horizontalAlignment;
        internal VerticalAlignment? verticalAlignment;
        internal float marginTop, marginBottom, opacity = 1;
        internal UnitValue width;
        internal float[] fixedPosition;

        /// <summary>Adds the element to the page being written.</summary>
        internal virtual void AddTo(PdfDocument pdf) { }

        /// <summary>The element in iTextSharp, taking the text alignment of its cell where it has none.</summary>
        internal virtual IElement ToElement(TextAlignment? alignment) => null;
    }

    /// <summary>The properties the report builders set, each returning the element for chaining.</summary>
    public abstract class ElementPropertyContainer<T> : AbstractElement where T : ElementPropertyContainer<T>
    {
        public T SetFontColor(Color color) { fontColor = color.Value; return (T)this; }
        public T SetFontSize(float size) { fontSize = size; return (T)this; }
        public T SetFont(PdfFont pdfFont) { font = pdfFont.Value; return (T)this; }
        public T SetBold() { bold = true; return (T)this; }
        public T SetTextAlignment(TextAlignment alignment) { textAlignment = alignment; return (T)this; }
        public T SetHorizontalAlignment(HorizontalAlignment alignment) { horizontalAlignment = (int)alignment; return (T)this; }
        public T SetVerticalAlignment(VerticalAlignment alignment) { verticalAlignment = alignment; return (T)this; }
        public T SetMarginTop(float value) { marginTop = value; return (T)this; }
        public T SetMarginBottom(float value) { marginBottom = value; return (T)this; }
        public T SetWidth(float value) { width = UnitValue.CreatePointValue(value); return (T)this; }
        public T SetWidth(UnitValue value) { width = value; return (T)this; }
        public T SetHeight(float value) { height = value; return (T)this; }
        public T SetBorder(Border border) { noBorder = border == Border.NO_BORDER; return (T)this; }
        public T SetBackgroundColor(Color color) { backgroundColor = color.Value; return (T)this; }
        public T SetPadding(float value) { padding = value; return (T)this; }
        /// <summary>
        /// Opacity takes effect only when an Image is drawn at a fixed position and other elements
        /// ignore it, unlike iText 7, which applies it to any element.
        /// </summary>
        public T SetOpacity(float value) { opacity = value; return (T)this; }
        public T SetFixedPosition(float left, float bottom) { fixedPosition = new[] { left, bottom }; return (T)this; }
        public T SetFixedPosition(float left, float bottom, float width) { fixedPosition = new[] { left, bottom, width }; return (T)this; }
    }

    public class Text : ElementPropertyContainer<Text>
    {
        internal readonly string Content;

        public Text(string text) { Content = text; }

        /// <summary>The text in its own font, size and colour, else its paragraph's (Helvetica, 12, black).</summary>
        internal Chunk ToChunk(Paragraph paragraph)
        {
            // Bold only selects Helvetica Bold when neither the text nor its paragraph has a font,
            // so with a font set SetBold has no effect here, unlike iText 7, which emboldens the
            // set font.
            BaseFont baseFont = font ?? paragraph.font ?? BaseFont.CreateFont(bold || paragraph.bold ? BaseFont.HELVETICA_BOLD : BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            return new Chunk(Content, new iTextSharp.text.Font(baseFont, fontSize ?? paragraph.fontSize ?? 12, iTextSharp.text.Font.NORMAL, fontColor ?? paragraph.fontColor ?? BaseColor.Black));
        }
    }

    public class Paragraph : ElementPropertyContainer<Paragraph>
    {
        readonly List<Text> texts = new List<Text>();

        public Paragraph() { }
        public Paragraph(string text) { texts.Add(new Text(text)); }
        public Paragraph(Text text) { texts.Add(text); }

        public Paragraph Add(Text text)
        {
            texts.Add(text);
            return this;
        }

        Phrase ToPhrase(iTextSharp.text.Phrase phrase)
        {
            foreach (Text text in texts) phrase.Add(text.ToChunk(this));
            return phrase;
        }

        internal override IElement ToElement(TextAlignment? alignment)
        {
            var paragraph = new iTextSharp.text.Paragraph { SpacingBefore = marginTop, SpacingAfter = marginBottom };
            paragraph.Alignment = (int)(textAlignment ?? texts.Select(t => t.textAlignment).FirstOrDefault(a => a != null) ?? alignment ?? TextAlignment.LEFT);
            return ToPhrase(paragraph);
        }

        internal override void AddTo(PdfDocument pdf)
        {
            // A fixed-position paragraph becomes one unwrapped line and any width passed to
            // SetFixedPosition is ignored, whereas iText 7 wraps the text within that width.
            if (fixedPosition == null)
                pdf.Document.Add(ToElement(null));
            else // one line whose box starts at the given bottom
                ColumnText.ShowTextAligned(pdf.Writer.DirectContent, (int)(textAlignment ?? TextAlignment.LEFT), ToPhrase(new Phrase()),
                    fixedPosition[0], fixedPosition[1] + (fontSize ?? 12) * 0.3f, 0);
        }
    }

    public class Table : ElementPropertyContainer<Table>
    {
        readonly float[] relativeWidths;
        readonly List<Cell> cells = new List<Cell>();
        int headerCells;

        public Table(UnitValue[] columnWidths) { relativeWidths = columnWidths.Select(w => w.Value).ToArray(); }
        public Table(int numColumns) : this(numColumns, false) { }
        /// <summary>
        /// largeTable is ignored, so the whole table is built and written in one piece when added;
        /// iText 7 can instead flush a large table in parts as it grows.
        /// </summary>
        public Table(int numColumns, bool largeTable) { relativeWidths = Enumerable.Repeat(1f, numColumns).ToArray(); }

        public Table AddCell(Cell cell)
        {
            cells.Add(cell);
            return this;
        }

        public Table AddHeaderCell(Cell cell)
        {
            cells.Insert(headerCells++, cell);
            return this;
        }

        public Table UseAllAvailableWidth() => SetWidth(UnitValue.CreatePercentValue(100));

        internal override void AddTo(PdfDocument pdf)
        {
            var table = new PdfPTable(relativeWidths)
            {
                HeaderRows = (headerCells + relativeWidths.Length - 1) / relativeWidths.Length,
                HorizontalAlignment = horizontalAlignment ?? iTextSharp.text.Element.ALIGN_LEFT,
                SpacingAfter = marginBottom,
            };
            if (width != null && width.IsPercent)
                table.WidthPercentage = width.Value;
            else if (width != null)
            {
                table.TotalWidth = width.Value;
                table.LockedWidth = true;
            }
            foreach (Cell cell in cells) table.AddCell(cell.ToPdfPCell());
            table.CompleteRow();
            pdf.Document.Add(table);
        }
    }

    public class Cell : ElementPropertyContainer<Cell>
    {
        readonly int rowspan, colspan;
        readonly List<AbstractElement> content = new List<AbstractElement>();

        public Cell() : this(1, 1) { }

        public Cell(int rowspan, int colspan)
        {
            this.rowspan = rowspan;
            this.colspan = colspan;
        }

        public Cell Add(AbstractElement element)
        {
            content.Add(element);
            return this;
        }

        internal PdfPCell ToPdfPCell()
        {
            var cell = new PdfPCell { Rowspan = rowspan, Colspan = colspan, BackgroundColor = backgroundColor, VerticalAlignment = (int?)verticalAlignment ?? iTextSharp.text.Element.ALIGN_TOP };
            if (noBorder) cell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            if (padding != null) cell.Padding = padding.Value;
            foreach (AbstractElement element in content) cell.AddElement(element.ToElement(textAlignment));
            return cell;
        }
    }

    public class Image : ElementPropertyContainer<Image>
    {
        readonly ImageData data;
        float[] fit;

        public Image(ImageData imageData) { data = imageData; }

        public Image ScaleToFit(float fitWidth, float fitHeight)
        {
            fit = new[] { fitWidth, fitHeight };
            return this;
        }

        internal override IElement ToElement(TextAlignment? alignment)
        {
            var image = iTextSharp.text.Image.GetInstance(data.Bytes);
            if (fit != null)
                image.ScaleToFit(fit[0], fit[1]);
            else if (width != null)
                image.ScaleAbsolute(width.Value, height ?? width.Value * image.Height / image.Width);
            image.Alignment = horizontalAlignment ?? (int)(textAlignment ?? alignment ?? TextAlignment.LEFT);
            return image;
        }

        internal void DrawOn(PdfContentByte content)
        {
            var image = (iTextSharp.text.Image)ToElement(null);
            image.SetAbsolutePosition(fixedPosition[0], fixedPosition[1]);
            content.SaveState();
            content.SetGState(new PdfGState { FillOpacity = opacity });
            content.AddImage(image);
            content.RestoreState();
        }

        internal override void AddTo(PdfDocument pdf)
        {
            if (fixedPosition == null)
                pdf.Document.Add(ToElement(null));
            else
                DrawOn(pdf.Writer.DirectContent);
        }
    }

    public class LineSeparator : ElementPropertyContainer<LineSeparator>
    {
        readonly SolidLine line;

        public LineSeparator(SolidLine lineDrawer) { line = lineDrawer; }

        internal override void AddTo(PdfDocument pdf) =>
            pdf.Document.Add(new iTextSharp.text.Paragraph(new Chunk(new iTextSharp.text.pdf.draw.LineSeparator(line.LineWidth, 100, BaseColor.Black, iTextSharp.text.Element.ALIGN_CENTER, 0)))
            { SpacingAfter = marginBottom });
    }

    public class AreaBreak : AbstractElement
    {
        public AreaBreak(AreaBreakType areaBreakType) { }

        internal override void AddTo(PdfDocument pdf) => pdf.Document.NewPage();
    }
}
