using iTextSharp.text;
using iTextSharp.text.pdf;

namespace MELTETIX.ADM
{
    /// <summary>
    /// Page event of the PDF reports: writes the page number centred at the foot of the page.
    /// </summary>
    public class Footer : PdfPageEventHelper
    {
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            Phrase pie = new Phrase("Página " + writer.PageNumber, FontFactory.GetFont("Arial", 8));
            ColumnText.ShowTextAligned(writer.DirectContent, Element.ALIGN_CENTER, pie, (document.Left + document.Right) / 2, document.Bottom / 3, 0);
        }
    }
}
