/*
 * Resizes raster images to a given width while keeping their aspect ratio, and assembles image
 * files into a PDF with one page per image. ConvertToPDF drives the flow: each source image whose
 * width differs from the target is resized by CompressImageToSameWidth into a folder of resized
 * copies, and the PDF is then built from those copies and the untouched originals in input order.
 * CompressImage is a standalone variant that loads the file itself and reports a failed save by
 * returning false.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.ZLGLPicConvert
{
    public class PicConvert
    {
        #region 功能（一）：按照指定目标宽度（保持长宽比例）压缩图像
        /// <summary>
        /// 方法（一）：按照指定目标宽度（保持长宽比例）压缩图像
        /// </summary>
        public bool CompressImage(string sFile, string dFile, int dWidth, int dHeight)
        {
            System.Drawing.Image image = null;
            ImageFormat format = null;

            image = System.Drawing.Image.FromFile(sFile);
            format = image.RawFormat;

            int sW = 0, sH = 0;

            //按比例缩放  
            sW = dWidth;
            // Integer arithmetic truncates the height, e.g. 1920x1080 scaled to width 800 gives
            // 800*1080/1920 = 450; a source width of zero throws here, before the try block.
            sH = dWidth * image.Height / image.Width;

            Bitmap ob = new Bitmap(sW, sH);

            Graphics g = Graphics.FromImage(ob);
            // Clearing to transparent fills the canvas before drawing so formats with alpha keep
            // transparent regions.
            g.Clear(System.Drawing.Color.Transparent);
            //设置画布的描绘质量         
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, new System.Drawing.Rectangle(0, 0, sW, sH), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            image.Dispose();

            g.Dispose();

            try
            {
                // The resized copy is saved in the source's original format rather than a fixed
                // one.
                ob.Save(dFile, format);

                return true;
            }
            catch (Exception ex)
            {
                // Only save errors are logged and turned into false; load or drawing errors above
                // propagate to the caller.
                Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles(string.Concat("压缩出错,详细信息:", ex.Message, System.Environment.NewLine, ex.StackTrace));
                return false;
            }
            finally
            {
                ob.Dispose();
            }
        }
        #endregion
        #region 功能（二）：将指定图片文件集合转换成Pdf格式文件
        /// <summary>
        /// 方法（二）：将指定图片文件集合转换成Pdf格式文件
        /// </summary>
        public void ConvertToPDF(string[] sourceFiles, string bzPicsFolder, int dWidth, int dHeight, string pdfFile)
        {
            string dFile = "";
            iTextSharp.text.Image itextImage = null;
            try
            {
                // Indexes match sourceFiles, so the PDF pages keep the input order.
                string[] newSourceFiles = new string[sourceFiles.Length];
                string sourceFile = "";
                for (int j = 0; j < sourceFiles.Length; j++)
                {
                    sourceFile = sourceFiles[j];
                    var srcImg = System.Drawing.Image.FromFile(sourceFile);
                    try
                    {
                        if (srcImg.Width != dWidth)
                        {
                            // The copy keeps the source's file name, so two sources with the same
                            // name in different folders overwrite each other's copy.
                            dFile = bzPicsFolder + "\\" + Path.GetFileName(sourceFile);//获取文件名和文件路径目标存放路径
                            CompressImageToSameWidth(srcImg, dFile, Convert.ToInt32(dWidth), Convert.ToInt32(dHeight));
                            newSourceFiles[j] = dFile;
                        }
                        else
                        {
                            // Images already at the target width are embedded from their original
                            // path without re-encoding.
                            newSourceFiles[j] = sourceFile;
                        }
                    }
                    finally
                    {
                        if (srcImg != null)
                        {
                            srcImg.Dispose();
                        }
                    }
                }

                // The PDF is written only after every image is resized, so a failed resize leaves
                // no partial PDF from this call.
                Document document = new Document();

                using (FileStream fs = new FileStream(pdfFile, FileMode.Create, FileAccess.ReadWrite))
                {
                    PdfWriter.GetInstance(document, fs);
                    document.Open();

                    foreach (var newSourceFile in newSourceFiles)
                    {
                        itextImage = iTextSharp.text.Image.GetInstance(newSourceFile);
                        itextImage.ScalePercent(75f);
                        // Page size is set before NewPage because it applies to the next page; a
                        // 1000x1400 image gets a 750x1050 page matching its 75% scale, with zero
                        // margins so the image fills it.
                        document.SetPageSize(new iTextSharp.text.Rectangle(0, 0, itextImage.Width * 0.75f, itextImage.Height * 0.75f));
                        document.SetMargins(0f, 0f, 0f, 0f);
                        itextImage.Alignment = iTextSharp.text.Image.ALIGN_CENTER;
                        document.NewPage();//在文档中添加一张新图片保存到pdf时需要添加该行代码，否则所有的图片都会相互覆盖  
                        document.Add(itextImage);
                    }

                    // Closing the document flushes the PDF before the using block closes the file
                    // stream.
                    document.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #region 功能（三）：按照指定目标宽度（保持长宽比例）压缩图像  
        /// <summary>
        /// 方法（三）：按照指定目标宽度（保持长宽比例）压缩图像  
        /// </summary>
        public void CompressImageToSameWidth(System.Drawing.Image sourceImg, string dFile, int dWidth, int dHeight)
        {
            ImageFormat format = sourceImg.RawFormat;

            int sW = 0, sH = 0;

            //按比例缩放  
            int srcWidth = sourceImg.Width;
            int srcHeight = sourceImg.Height;

            sW = dWidth;
            // Same proportional rule as CompressImage: 1200x900 at width 600 gives 600*900/1200 =
            // 450.
            sH = dWidth * srcHeight / srcWidth;

            Bitmap ob = new Bitmap(sW, sH);

            try
            {
                Graphics g = Graphics.FromImage(ob);
                g.Clear(System.Drawing.Color.Transparent);
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(sourceImg, new System.Drawing.Rectangle(0, 0, sW, sH), 0, 0, sourceImg.Width, sourceImg.Height, GraphicsUnit.Pixel);
                // This method disposes the image it was given, so callers must not use it
                // afterwards.
                sourceImg.Dispose();
                g.Dispose();

                ob.Save(dFile, format);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ob.Dispose();
            }
        }
        #endregion
    }
}
