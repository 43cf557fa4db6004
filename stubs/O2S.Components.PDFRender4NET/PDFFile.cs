// Stand-in for O2S.Components.PDFRender4NET.PDFFile (PDF page renderer). Page count and page images
// come from Ghostscript ("gs" on the PATH, or the setting PDFRenderGs): each page is rendered to a PNG
// at the requested resolution and returned as a Bitmap.
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        private readonly string _path;

        private PDFFile(string path)
        {
            // Ghostscript is a native program: on Unix the path's backslashes become slashes
            _path = Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
            string output = RunGs("-q -dNODISPLAY -dNOSAFER -c \"(" + _path.Replace("\\", "/") + ") (r) file runpdfbegin pdfpagecount = quit\"");
            PageCount = int.Parse(output.Trim(), CultureInfo.InvariantCulture);
        }

        public static PDFFile Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("PDF file not found: " + path, path);
            }
            return new PDFFile(path);
        }

        public int PageCount { get; private set; }

        /// <summary>
        /// 按分辨率（dpi）渲染一页，pageIndex 从 0 起
        /// </summary>
        public Bitmap GetPageImage(int pageIndex, float dpi)
        {
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            try
            {
                int page = pageIndex + 1;
                RunGs(string.Format(CultureInfo.InvariantCulture, "-q -dNOPAUSE -dBATCH -dSAFER -sDEVICE=png16m -r{0} -dFirstPage={1} -dLastPage={1} -sOutputFile=\"{2}\" \"{3}\"", (int)dpi, page, png, _path));
                using (Bitmap loaded = new Bitmap(png))
                {
                    return new Bitmap(loaded);
                }
            }
            finally
            {
                if (File.Exists(png))
                {
                    File.Delete(png);
                }
            }
        }

        public void Dispose()
        {
        }

        private static string RunGs(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(ConfigurationManager.AppSettings["PDFRenderGs"] ?? "gs", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("Ghostscript failed: " + error);
                }
                return output;
            }
        }
    }
}
