// Stand-in for iTextSharp 5: the iTextSharp.text and iTextSharp.text.pdf names the program calls,
// handed on to iTextSharp.LGPLv2.Core (referenced under the alias lgpl).
extern alias lgpl;

using System.Drawing.Imaging;
using System.IO;
using L = lgpl::iTextSharp.text;
using LP = lgpl::iTextSharp.text.pdf;

namespace iTextSharp.text
{
    public static class PageSize
    {
        public static readonly L.Rectangle LETTER = L.PageSize.Letter;
    }

    public static class BaseColor
    {
        public static readonly L.BaseColor WHITE = L.BaseColor.White;
        public static readonly L.BaseColor LIGHT_GRAY = L.BaseColor.LightGray;
    }

    public static class Element
    {
        public const int ALIGN_CENTER = L.Element.ALIGN_CENTER;
    }

    public class Document : L.Document
    {
        public Document(L.Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
            : base(pageSize, marginLeft, marginRight, marginTop, marginBottom)
        {
        }
    }

    public class Font : L.Font
    {
        public enum FontFamily
        {
            HELVETICA = L.Font.HELVETICA
        }

        public Font(FontFamily family, float size, int style = NORMAL) : base((int)family, size, style)
        {
        }
    }

    public class FontFactory
    {
        public static L.Font GetFont(string fontname, float size)
        {
            return L.FontFactory.GetFont(fontname, size);
        }
    }

    public class Chunk : L.Chunk
    {
        public static readonly L.Chunk NEWLINE = L.Chunk.Newline;

        public Chunk(string content, L.Font font) : base(content, font)
        {
        }
    }

    public class Phrase : L.Phrase
    {
        public Phrase(L.Chunk chunk) : base(chunk)
        {
        }

        public Phrase(string text, L.Font font) : base(text, font)
        {
        }
    }

    public class Paragraph : L.Paragraph
    {
        public Paragraph(L.Chunk chunk) : base(chunk)
        {
        }
    }

    /// <summary>Wraps an LGPLv2 image built from the bytes of a System.Drawing image.</summary>
    public class Image
    {
        public const int ALIGN_RIGHT = L.Element.ALIGN_RIGHT;
        private readonly L.Image image;

        private Image(L.Image image)
        {
            this.image = image;
        }

        public int Alignment
        {
            get { return image.Alignment; }
            set { image.Alignment = value; }
        }

        public static Image GetInstance(System.Drawing.Image drawing, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                drawing.Save(stream, format);
                return new Image(L.Image.GetInstance(stream.ToArray()));
            }
        }

        public void ScaleToFit(float fitWidth, float fitHeight)
        {
            image.ScaleToFit(fitWidth, fitHeight);
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfPTable : LP.PdfPTable
    {
        public PdfPTable(int numColumns) : base(numColumns)
        {
        }
    }

    public class ColumnText : LP.ColumnText
    {
        /// <summary>
        /// The constructor is private, so only the static members inherited from the LGPLv2 class
        /// can be used. iTextSharp 5 lets callers build a ColumnText on a content byte.
        /// </summary>
        private ColumnText() : base(null)
        {
        }
    }

    /// <summary>Wraps an LGPLv2 writer; page events get this wrapper and the program's Document.</summary>
    public class PdfWriter
    {
        public const int PageModeUseThumbs = LP.PdfWriter.PageModeUseThumbs;
        public const int PageLayoutOneColumn = LP.PdfWriter.PageLayoutOneColumn;
        private readonly LP.PdfWriter writer;
        private readonly Document document;

        private PdfWriter(LP.PdfWriter writer, Document document)
        {
            this.writer = writer;
            this.document = document;
        }

        public static PdfWriter GetInstance(Document document, Stream stream)
        {
            return new PdfWriter(LP.PdfWriter.GetInstance(document, stream), document);
        }

        public int ViewerPreferences
        {
            set { writer.ViewerPreferences = value; }
        }

        public int PageNumber
        {
            get { return writer.PageNumber; }
        }

        public LP.PdfContentByte DirectContent
        {
            get { return writer.DirectContent; }
        }

        public PdfPageEventHelper PageEvent
        {
            set { writer.PageEvent = new PageEventAdapter(this, value); }
        }

        private class PageEventAdapter : LP.PdfPageEventHelper
        {
            private readonly PdfWriter writer;
            private readonly PdfPageEventHelper handler;

            public PageEventAdapter(PdfWriter writer, PdfPageEventHelper handler)
            {
                this.writer = writer;
                this.handler = handler;
            }

            public override void OnEndPage(LP.PdfWriter lgplWriter, L.Document lgplDocument)
            {
                handler.OnEndPage(writer, writer.document);
            }
        }
    }

    /// <summary>
    /// Only OnEndPage exists here, and the adapter forwards only that event. The iTextSharp 5
    /// helper also offers OnStartPage, OnOpenDocument, OnCloseDocument and other events.
    /// </summary>
    public class PdfPageEventHelper
    {
        public virtual void OnEndPage(PdfWriter writer, Document document)
        {
        }
    }
}
