// Stand-in for iText 7's kernel (not served here): the members csPdfGenerator and csPageNumberHandler
// call, handing the work on to iTextSharp.LGPLv2.Core.
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace iText.IO.Image
{
    public class ImageData
    {
        internal readonly byte[] Bytes;

        internal ImageData(byte[] bytes) { Bytes = bytes; }
    }

    public static class ImageDataFactory
    {
        public static ImageData Create(byte[] bytes) => new ImageData(bytes);

        /// <summary>
        /// Here any bytes are accepted as they are, whereas iText 7 parses the image on creation
        /// and throws when it cannot recognise the format.
        /// </summary>
        public static ImageData Create(string filename) => new ImageData(File.ReadAllBytes(filename));
    }
}

namespace iText.Kernel.Colors
{
    public class Color
    {
        internal readonly BaseColor Value;

        internal Color(BaseColor value) { Value = value; }
    }

    public class DeviceRgb : Color
    {
        public DeviceRgb(int red, int green, int blue) : base(new BaseColor(red, green, blue)) { }
    }

    public static class ColorConstants
    {
        public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
        public static readonly Color WHITE = new DeviceRgb(255, 255, 255);
    }
}

namespace iText.Kernel.Font
{
    public class PdfFont
    {
        internal readonly BaseFont Value;

        internal PdfFont(BaseFont value) { Value = value; }
    }

    public static class PdfFontFactory
    {
        /// <summary>One of the standard fonts by name, such as "Helvetica" or "Helvetica-Bold".</summary>
        public static PdfFont CreateFont(string fontName) => new PdfFont(BaseFont.CreateFont(fontName, BaseFont.CP1252, BaseFont.NOT_EMBEDDED));
    }
}

namespace iText.Kernel.Geom
{
    public class Rectangle
    {
        internal readonly float X, Y, Width, Height;

        public Rectangle(float x, float y, float width, float height)
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public float GetLeft() => X;
        public float GetBottom() => Y;
        public float GetRight() => X + Width;
        public float GetWidth() => Width;
    }
}

namespace iText.Kernel.Pdf
{
    using iText.Kernel.Events;
    using Rectangle = iText.Kernel.Geom.Rectangle;

    public class PdfWriter
    {
        internal readonly Stream Stream;

        public PdfWriter(string filename) { Stream = new FileStream(filename, FileMode.Create); }
    }

    /// <summary>
    /// An A4 document that is written page by page; END_PAGE handlers run as each page ends.
    /// </summary>
    public class PdfDocument
    {
        internal readonly Document Document = new Document(PageSize.A4, 36, 36, 36, 36);
        internal readonly iTextSharp.text.pdf.PdfWriter Writer;
        readonly List<IEventHandler> endPageHandlers = new List<IEventHandler>();

        public PdfDocument(PdfWriter writer)
        {
            Writer = iTextSharp.text.pdf.PdfWriter.GetInstance(Document, writer.Stream);
            Writer.PageEvent = new EndPageEvents(this);
            Document.Open();
        }

        /// <summary>
        /// The type is ignored and every handler runs at each page end, whereas iText 7 calls a
        /// handler only for the event type it was registered for.
        /// </summary>
        public void AddEventHandler(string type, IEventHandler handler) => endPageHandlers.Add(handler);

        /// <summary>
        /// Here the page is only the number 1, and canvases made from it draw on whichever page is
        /// being written; in iText 7 they draw on the document's real first page.
        /// </summary>
        public PdfPage GetFirstPage() => new PdfPage(this, 1);

        public Rectangle GetDefaultPageSize() => new Rectangle(0, 0, PageSize.A4.Width, PageSize.A4.Height);

        public int GetPageNumber(PdfPage page) => page.Number;

        class EndPageEvents : PdfPageEventHelper
        {
            readonly PdfDocument pdf;

            internal EndPageEvents(PdfDocument pdf) { this.pdf = pdf; }

            public override void OnEndPage(iTextSharp.text.pdf.PdfWriter writer, Document document)
            {
                foreach (IEventHandler handler in pdf.endPageHandlers)
                    handler.HandleEvent(new PdfDocumentEvent(pdf, new PdfPage(pdf, writer.PageNumber)));
            }
        }
    }

    public class PdfPage
    {
        internal readonly PdfDocument Document;
        internal readonly int Number;

        internal PdfPage(PdfDocument document, int number)
        {
            Document = document;
            Number = number;
        }

        /// <summary>The content drawn over the page being written.</summary>
        public PdfStream NewContentStreamAfter() => new PdfStream(Document.Writer.DirectContent);

        public PdfResources GetResources() => new PdfResources();

        /// <summary>
        /// Every page reports A4 here, whereas iText 7 gives the page's own size.
        /// </summary>
        public Rectangle GetPageSize() => Document.GetDefaultPageSize();
    }

    public class PdfStream
    {
        internal readonly PdfContentByte Content;

        internal PdfStream(PdfContentByte content) { Content = content; }
    }

    public class PdfResources { }

    /// <summary>Here, not in iText.Kernel.Events, as csPdfGenerator names it with iText.Kernel.Pdf alone.</summary>
    public class PdfDocumentEvent : Event
    {
        public const string END_PAGE = "EndPdfPage";

        readonly PdfDocument document;
        readonly PdfPage page;

        internal PdfDocumentEvent(PdfDocument document, PdfPage page)
        {
            this.document = document;
            this.page = page;
        }

        public PdfDocument GetDocument() => document;
        public PdfPage GetPage() => page;
    }
}

namespace iText.Kernel.Events
{
    public interface IEventHandler
    {
        void HandleEvent(Event @event);
    }

    public abstract class Event { }
}

namespace iText.Kernel.Pdf.Canvas
{
    using iText.Kernel.Colors;
    using iText.Kernel.Font;

    public class PdfCanvas
    {
        internal readonly PdfContentByte Content;

        /// <summary>
        /// Here resources and document are ignored and drawing goes onto the writer's direct
        /// content; in iText 7 the canvas draws into the given stream using the given resources.
        /// </summary>
        public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document) { Content = contentStream.Content; }

        /// <summary>
        /// The page being written (the only one that can still be drawn on), under its layout content.
        /// </summary>
        public PdfCanvas(PdfPage page) { Content = page.Document.Writer.DirectContentUnder; }

        public PdfCanvas SetLineWidth(float width) { Content.SetLineWidth(width); return this; }
        public PdfCanvas MoveTo(double x, double y) { Content.MoveTo((float)x, (float)y); return this; }
        public PdfCanvas LineTo(double x, double y) { Content.LineTo((float)x, (float)y); return this; }
        public PdfCanvas Stroke() { Content.Stroke(); return this; }
        public PdfCanvas BeginText() { Content.BeginText(); return this; }
        public PdfCanvas SetFontAndSize(PdfFont font, float size) { Content.SetFontAndSize(font.Value, size); return this; }
        public PdfCanvas MoveText(double x, double y) { Content.MoveText((float)x, (float)y); return this; }
        public PdfCanvas ShowText(string text) { Content.ShowText(text); return this; }
        public PdfCanvas EndText() { Content.EndText(); return this; }
        public void Release() { }
        public PdfCanvas SaveState() { Content.SaveState(); return this; }
        public PdfCanvas RestoreState() { Content.RestoreState(); return this; }
        public PdfCanvas SetFillColor(Color color) { Content.SetColorFill(color.Value); return this; }
        public PdfCanvas Fill() { Content.Fill(); return this; }

        public PdfCanvas Rectangle(iText.Kernel.Geom.Rectangle rectangle)
        {
            Content.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            return this;
        }
    }
}

namespace iText.Kernel.Pdf.Canvas.Draw
{
    public class SolidLine
    {
        internal readonly float LineWidth;

        public SolidLine(float lineWidth) { LineWidth = lineWidth; }
    }
}
