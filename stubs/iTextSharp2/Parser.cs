// Stand-in for iTextSharp2.text.pdf.parser (ImageRenderInfo, PdfImageObject): an image met while
// parsing a PDF page, holding the image's encoded bytes; GetDrawingImage decodes them with System.Drawing.
using System.Drawing;
using System.IO;

namespace iTextSharp2.text.pdf.parser
{
    public class PdfImageObject
    {
        private readonly byte[] _imageBytes;

        public PdfImageObject(byte[] imageBytes)
        {
            _imageBytes = imageBytes;
        }

        public Image GetDrawingImage()
        {
            return _imageBytes == null ? null : Image.FromStream(new MemoryStream(_imageBytes));
        }
    }

    public class ImageRenderInfo
    {
        private readonly PdfImageObject _image;

        public ImageRenderInfo(PdfImageObject image)
        {
            _image = image;
        }

        public PdfImageObject GetImage()
        {
            return _image;
        }
    }
}

namespace iTextSharp2.text.pdf
{
}
