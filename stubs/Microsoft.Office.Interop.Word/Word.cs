// Stand-in for Microsoft Word and its interop assembly, which can't be had off Windows.
// It holds only what AudioDocs calls: open a .docx or .pdf, select all its text, copy it to the clipboard, quit.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using UglyToad.PdfPig;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }

        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);

        void Quit(object SaveChanges, object OriginalFormat, object RouteDocument);
    }

    public class Application : _Application
    {
        public Documents Documents { get; } = new Documents();

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Quit(SaveChanges, OriginalFormat, RouteDocument);
        }

        public void Quit(object SaveChanges, object OriginalFormat, object RouteDocument)
        {
        }
    }

    public class Documents
    {
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object f, ref object g, ref object h,
            ref object i, ref object j, ref object k, ref object l, ref object m, ref object n, ref object o, ref object p,
            ref object q, ref object r, ref object s, ref object t)
        {
            return Open(FileName);
        }

        public Document Open(object FileName)
        {
            string path = FileName.ToString();
            if (Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                using (PdfDocument pdf = PdfDocument.Open(path))
                {
                    return new Document(string.Join(Environment.NewLine,
                        pdf.GetPages().Select(page => string.Join(" ", page.GetWords().Select(word => word.Text)))));
                }
            }
            using (ZipArchive docx = ZipFile.OpenRead(path))
            {
                ZipArchiveEntry body = docx.GetEntry("word/document.xml");
                if (body == null)
                {
                    throw new IOException("Word cannot open " + path);
                }
                XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                using (Stream stream = body.Open())
                {
                    return new Document(string.Join(Environment.NewLine, XDocument.Load(stream).Descendants(w + "p")
                        .Select(paragraph => string.Concat(paragraph.Descendants(w + "t").Select(text => text.Value)))));
                }
            }
        }
    }

    public class Document
    {
        public Document(string text)
        {
            ActiveWindow = new Window(text);
        }

        public Window ActiveWindow { get; }
    }

    public class Window
    {
        public Window(string text)
        {
            Selection = new Selection(text);
        }

        public Selection Selection { get; }
    }

    public class Selection
    {
        private readonly string story;

        public Selection(string story)
        {
            this.story = story;
        }

        private string selected = "";

        public void WholeStory()
        {
            selected = story;
        }

        public void Copy()
        {
            System.Windows.Forms.Clipboard.SetText(selected);
        }
    }
}
