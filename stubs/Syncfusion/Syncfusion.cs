// Stand-in for Syncfusion's licensing and PDF packages (paid licence, not served): only the members SongViewer calls.
// Page counting and rendering are handed on to Docnet.Core's pdfium, which the project already uses.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument : IDisposable
    {
        private readonly string _path;

        public PdfLoadedDocument(string path)
        {
            _path = path;
            using (IDocReader reader = DocLib.Instance.GetDocReader(path, new PageDimensions(1, 1)))
            {
                Pages = new PdfLoadedPageCollection(reader.GetPageCount());
            }
        }

        public PdfLoadedPageCollection Pages { get; }

        // Renders the page to fit the size, on white, keeping its aspect ratio.
        public Bitmap ExportAsImage(int pageIndex, SizeF size, bool keepAspectRatio)
        {
            int small = (int)Math.Min(size.Width, size.Height), large = (int)Math.Max(size.Width, size.Height);
            using (IDocReader reader = DocLib.Instance.GetDocReader(_path, new PageDimensions(small, large)))
            using (IPageReader page = reader.GetPageReader(pageIndex))
            {
                byte[] bgra = page.GetImage(new NaiveTransparencyRemover(255, 255, 255));
                Bitmap bitmap = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), PixelFormat.Format32bppArgb);
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                Marshal.Copy(bgra, 0, data.Scan0, bgra.Length);
                bitmap.UnlockBits(data);
                return bitmap;
            }
        }

        public void Dispose()
        {
        }
    }

    public class PdfLoadedPageCollection
    {
        public PdfLoadedPageCollection(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }
}
