using iText.IO.Image;
using iText.Kernel.Events;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Element;
using System;

namespace DorreNex
{
    /// <summary>
    /// iText page event handler that, on every page after the first, draws a thin rule near the
    /// bottom, the page number below it and a logo at the bottom left. The rule and number go
    /// first, so they still appear if the logo fails.
    /// </summary>
    public class csPageNumberHandler : IEventHandler
    {
        public void HandleEvent(Event @event)
        {
            // Assumes the registered event is a PdfDocumentEvent; any other type throws
            // InvalidCastException here.
            PdfDocumentEvent docEvent = (PdfDocumentEvent)@event;
            PdfDocument pdfDoc = docEvent.GetDocument();
            PdfPage page = docEvent.GetPage();


            int pageNumber = pdfDoc.GetPageNumber(page);
            if (pageNumber == 1)
                return;

            PdfCanvas canvas = new PdfCanvas(page.NewContentStreamAfter(), page.GetResources(), pdfDoc);
            Rectangle pageSize = page.GetPageSize();

            // On an A4 page (595 by 842 points) the half-point rule runs from x 30 to x 565 at y
            // 40.
            canvas.SetLineWidth(0.5f)
                .MoveTo(pageSize.GetLeft() + 30, pageSize.GetBottom() + 40)
                .LineTo(pageSize.GetRight() - 30, pageSize.GetBottom() + 40)
                .Stroke();

            // Text starts 10 points left of centre and 25 points up; on A4 that is x 287.5.
            canvas.BeginText()
                .SetFontAndSize(PdfFontFactory.CreateFont("Helvetica"), 12)
                .MoveText(pageSize.GetWidth() / 2 - 10, pageSize.GetBottom() + 25)
                .ShowText(String.Format("{0}", pageNumber))
                .EndText()
                .Release();


            // Logoyu sol alta yerleştir
            
            try
            {
                var converter = new System.Drawing.ImageConverter();
                var imageBytes = converter.ConvertTo(Properties.Resources.logo_valvivel, typeof(byte[])) as byte[];

                ImageData logoData = ImageDataFactory.Create(imageBytes);
                // ScaleToFit keeps the logo's aspect ratio within a 70 by 70 box, with its
                // lower-left corner at 30, 10.
                iText.Layout.Element.Image logo = new iText.Layout.Element.Image(logoData)
                    .ScaleToFit(70, 70)
                    .SetFixedPosition(pageSize.GetLeft() + 30, pageSize.GetBottom() + 10);

                Canvas canvasElement = new Canvas(new PdfCanvas(page), pdfDoc, pageSize);
                canvasElement.Add(logo);
            }
            catch (Exception ex)
            {
                // A missing or unreadable logo is only logged, so the page keeps its rule and
                // number.
                Console.WriteLine("Logo eklenemedi: " + ex.Message);
            }
            
        }
    }
}
