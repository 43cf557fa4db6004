/*
 * Turns the PDF qualification files recorded for the current bid section into page images, sends
 * each image to an OCR web service, and reads expiry dates out of the recognised text.
 * GetQualificationInfo drives the flow: it resets the shared temp folder in ziZhiFilePath,
 * CreateZiZhiFile queries the file table and hands each PDF to ConvertPDFToImage, and every image
 * written there then goes through GetQualificationInfoByImgPath. Both OCR methods base64-encode
 * the image with ImgToBase64String, post it as JSON to OcrUrl and keep the latest date found in
 * the reply. Because the folder is wiped on each GetQualificationInfo call, two calls running at
 * once would delete each other's images.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using iTextSharp2.text.pdf;
using iTextSharp2.text.pdf.parser;
using Newtonsoft.Json;
using O2S.Components.PDFRender4NET;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class QualificationExpDate
    {

        /// <summary>
        /// Sets the render size: ConvertPDFToImage passes 56 times the value to GetPageImage, so
        /// Ten gives 560.
        /// </summary>
        private enum Definition
        {
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
            Ten = 10
        }
        private ZTBIntelEvalHelper ztbHelper;
        /// <summary>
        /// Temp folder for page images, shared by every method that writes or reads images; the
        /// constructor builds it from AppStartupPath plus a relative "..\" segment.
        /// </summary>
        private string ziZhiFilePath;

        // 文字识别服务地址：程序配置 appSettings 的 OcrUrl（运行、测试时指向 127.0.0.1 的替身服务）
        private static string OcrUrl
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["OcrUrl"] ?? "https://aip.baidubce.com/rest/2.0/ocr/v1/general_basic"; }
        }

        public QualificationExpDate(ZTBIntelEvalHelper helper)
        {
            ziZhiFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"..\ZTBIntelligentEvaluation\TempFile\ziZhi";
            ztbHelper = helper;
        }


        /// <summary>
        /// 创建并解析资质文件，返回资质信息列表
        /// </summary>
        /// <returns></returns>
        public List<QualificationInfoEntity> GetQualificationInfo()
        {

            // Deleting the folder first means only images from this call are read below; without
            // it, leftovers from an earlier run would be sent to OCR again.
            if (System.IO.Directory.Exists(ziZhiFilePath))
            {
                System.IO.Directory.Delete(ziZhiFilePath, true);
            }
            System.IO.Directory.CreateDirectory(ziZhiFilePath);
            //把资质文件转换成Image格式
            CreateZiZhiFile();
            List<QualificationInfoEntity> rtnList = new List<QualificationInfoEntity>();
            //资质图片解析
            string[] imgFileList = Directory.GetFiles(ziZhiFilePath);
            foreach (string s in imgFileList)
            {
                try
                {
                    QualificationInfoEntity entity = this.GetQualificationInfoByImgPath(s);
                    // A null entity means the reply carried none of the expected markers, and
                    // "解析失败" marks a service error reply; both are dropped.
                    if (entity != null && entity.ZiZhiExpDate != "解析失败")
                    {
                        rtnList.Add(entity);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one image, such as an invalid date or a failed request, is
                    // logged and the loop goes on with the next image.
                    Common.Log.Write2LogFiles("Execute Error! ErrorMsg:" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }

            // Xu numbers the kept entries 1, 2, 3 in list order, so dropped images leave no gaps.
            for (int i = 0; i < rtnList.Count; i++)
            {
                rtnList[i].Xu = i + 1;
            }

            return rtnList;
        }

        /// <summary>
        /// 从数据库资质文件表中查询相关资质文件并保存为图片
        /// </summary>
        public void CreateZiZhiFile()
        {
            string searchSql = "select * from PingBiao_TB_TechFile where SignID=@SignID";
            // Rows are matched on the current bid section GUID from the global cache; no rows
            // leaves the folder empty and GetQualificationInfo returns an empty list.
            List<PingBiao_TB_TechFile> list = PingBiao_TB_TechFile.QueryList(ztbHelper.DBOptBase, searchSql, new DBCmdParameter[] {
                new DBCmdParameter(){
                    FieldName =  "SignID",
                    DbType = DbType.String,
                    Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid}});
            if (list.Count > 0)
            {
                // Substring(1) drops the first character of the stored path before it is appended
                // to AppStartupPath; an empty or null FilePath throws, and nothing in this method
                // catches it. Only pages 1 to 6 of each PDF are rendered, named FileName + "_" +
                // page number.
                foreach (var item in list)
                {

                    //获取资质文件路径
                    string filePath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + item.FilePath.Substring(1);
                    //生成图片
                    ConvertPDFToImage(filePath, ziZhiFilePath, item.FileName + "_", 1, 6, ImageFormat.Jpeg, Definition.Ten);

                }
            }
        }


        /// <summary>
        /// 根据PDF文件生成图片
        /// </summary>
        /// <param name="pdfInputPath">pdf文件路径</param>
        /// <param name="imageOutputPath">图片输出目录</param>
        /// <param name="imageName">图片名称</param>
        private void ConvertPDFToImage(string pdfInputPath, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat, Definition definition)
        {
            PDFFile pdfFile;
            pdfFile = PDFFile.Open(pdfInputPath);
            // The range is clamped: a start below 1 becomes 1, the end is cut to the page count,
            // and the two are swapped if reversed. Example: a 3-page PDF asked for pages 1 to 6
            // renders pages 1, 2 and 3.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum > pdfFile.PageCount)
            {
                endPageNum = pdfFile.PageCount;
            }
            if (startPageNum > endPageNum)
            {
                int tempPageNum = startPageNum;
                startPageNum = endPageNum;
                endPageNum = tempPageNum;
            }
            for (int i = startPageNum; i <= endPageNum; i++)
            {
                // Any page that fails to render or save is skipped silently, so the folder may
                // hold fewer images than pages.
                try
                {
                    // Page numbers here are 1-based while GetPageImage takes a 0-based index,
                    // hence i - 1.
                    using (Bitmap pageImage = (Bitmap)pdfFile.GetPageImage(i - 1, 56 * (int)definition))
                    {
                        // The extension is the ImageFormat's ToString, so a FileName of "Cert"
                        // gives "Cert_1.Jpeg" for page 1.
                        string imagoutpath = imageOutputPath + @"\" + imageName + i.ToString() + "." + imageFormat;
                        // 经文件流保存（Mono 的 GDI+ 直接按原样使用文件名，不认反斜杠路径）
                        using (FileStream imageStream = File.Create(imagoutpath))
                        {
                            pageImage.Save(imageStream, imageFormat);
                        }
                        pageImage.Dispose();
                    }
                }
                catch { }
            }
            // The PDF is disposed only after the loop; an exception from PDFFile.Open goes to the
            // caller before any image is written.
            pdfFile.Dispose();
        }


        /// <summary>
        /// 根据字节流保存图片
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="imgName"></param>
        private void BytesToImage(byte[] buffer, string imgName)
        {
            // Writes into a "jpeg" subfolder of ziZhiFilePath; GetQualificationInfo only recreates
            // the top folder, so that subfolder has to exist beforehand.
            Image.FromStream(new MemoryStream(buffer)).Save(ziZhiFilePath + @"\jpeg\" + imgName);
        }

        /// <summary>
        /// 根据PDF图片信息保存图片
        /// </summary>
        /// <param name="renderInfo"></param>
        /// <param name="imgName"></param>
        private void RenderImage(ImageRenderInfo renderInfo, string imgName)
        {
            // The saved file goes into a "tiff" subfolder of the temp folder, which must already
            // exist for the save to succeed.
            PdfImageObject image = renderInfo.GetImage();
            using (Image img = image.GetDrawingImage())
            {
                if (img != null)
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        img.Save(memoryStream, ImageFormat.Tiff);
                        new Bitmap(img).Save(ziZhiFilePath + @"\tiff\" + imgName);
                    }
                }
            }
        }

        /// <summary>
        /// 根据图片路径根据百度智能云api接口解析图片获取资质信息
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public QualificationInfoEntity GetQualificationInfoByImgPath(string imgFilePath)
        {
            QualificationInfoEntity qualificationInfoEntity = null;
            Dictionary<string, object> postData = new Dictionary<string, object>();
            string imgByBase64String = this.ImgToBase64String(imgFilePath);
            postData.Add("image", imgByBase64String);
            // The request body is a JSON object with two keys, the base64 image and the access
            // token.
            postData.Add("access_token", "YOUR_ACCESS_TOKEN");
            string jsonPostData = JsonConvert.SerializeObject(postData);
            string resultBody = new Http().Post(OcrUrl, jsonPostData, "application/json");
            // A reply with none of these three markers returns null, which GetQualificationInfo
            // drops.
            if (resultBody.Contains("log_id") || resultBody.Contains("error_msg") || resultBody.Contains("result"))
            {
                qualificationInfoEntity = new QualificationInfoEntity();
                // These checks run in order and each overwrites ZiZhiName, so a reply containing
                // "error_code" ends as "识别失败" even when an earlier text matched.
                if (resultBody.Contains("image format"))
                {
                    qualificationInfoEntity.ZiZhiName = "图片格式有误";
                }
                if (resultBody.Contains("hit qps limit"))
                {
                    qualificationInfoEntity.ZiZhiName = "识别过于频繁";
                }
                if (resultBody.Contains("error_code"))
                {
                    qualificationInfoEntity.ZiZhiName = "识别失败";
                }
                // An error reply returns early with "解析失败", the value GetQualificationInfo filters
                // out, and IfOutDate false.
                if (resultBody.Contains("error_msg"))
                {
                    qualificationInfoEntity.ZiZhiExpDate = "解析失败";
                    qualificationInfoEntity.IfOutDate = false;
                    return qualificationInfoEntity;
                }
                // The pattern picks out each "年月日" date in the response, and the year, month and
                // day digits build the date. A date that is not valid throws out of this method.
                // GetQualificationInfo catches that and skips the image.
                MatchCollection mc = new Regex(@"(\d{4})\s*年\s*(\d{1,2})\s*月\s*(\d{1,2})\s*日", RegexOptions.Singleline).Matches(resultBody);
                // With no date in the text the default DateTime stays, giving "0001-01-01" and
                // IfOutDate true. Example: dates 2020年5月1日 and 2025年12月31日 in the reply give
                // "2025-12-31".
                DateTime maxDate = new DateTime();
                for (int i = 0; i < mc.Count; i++)
                {
                    //取出所有时间格式的单元格，找出最大的时间
                    if (i == 0)
                    {
                        maxDate = new DateTime(int.Parse(mc[i].Groups[1].Value), int.Parse(mc[i].Groups[2].Value), int.Parse(mc[i].Groups[3].Value));
                    }
                    else
                    {
                        DateTime curDate = new DateTime(int.Parse(mc[i].Groups[1].Value), int.Parse(mc[i].Groups[2].Value), int.Parse(mc[i].Groups[3].Value));
                        if (DateTime.Compare(curDate, maxDate) > 0)
                        {
                            maxDate = curDate;
                        }
                    }
                }
                qualificationInfoEntity.ZiZhiExpDate = maxDate.ToString("yyyy-MM-dd");
                // The stored date is at midnight and is compared with the current date and time,
                // so an expiry date of today already counts as out of date.
                qualificationInfoEntity.IfOutDate = DateTime.Compare(Convert.ToDateTime(qualificationInfoEntity.ZiZhiExpDate), DateTime.Now) < 0;
            }
            return qualificationInfoEntity;
        }


        /// <summary>
        /// 根据图片路径根据百度智能云api接口解析图片
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public string GetExpDateByImgPath(string imgFilePath)
        {
            Dictionary<string, object> postData = new Dictionary<string, object>();
            string imgByBase64String = this.ImgToBase64String(imgFilePath);
            postData.Add("image", imgByBase64String);
            postData.Add("access_token", "YOUR_ACCESS_TOKEN");
            string jsonPostData = JsonConvert.SerializeObject(postData);
            // Unlike GetQualificationInfoByImgPath, the reply is not checked for error markers; an
            // error reply simply yields no match.
            string resultBody = new Http().Post(OcrUrl, jsonPostData, "application/json");
            // Only a "年月日" date after "至" is picked out, and its year, month and day digits
            // build the date.
            MatchCollection mc = new Regex(@"至\s*(\d{4})\s*年\s*(\d{1,2})\s*月\s*(\d{1,2})\s*日", RegexOptions.Singleline).Matches(resultBody);
            // No match leaves the default DateTime, so the method returns "0001-01-01"; an invalid
            // date throws to the caller, since nothing here catches it.
            DateTime maxDate = new DateTime();
            for (int i = 0; i < mc.Count; i++)
            {
                //取出所有时间格式的单元格，找出最大的时间
                if (i == 0)
                {
                    maxDate = new DateTime(int.Parse(mc[i].Groups[1].Value), int.Parse(mc[i].Groups[2].Value), int.Parse(mc[i].Groups[3].Value));
                }
                else
                {
                    DateTime curDate = new DateTime(int.Parse(mc[i].Groups[1].Value), int.Parse(mc[i].Groups[2].Value), int.Parse(mc[i].Groups[3].Value));
                    if (DateTime.Compare(curDate, maxDate) > 0)
                    {
                        maxDate = curDate;
                    }
                }
            }


            return maxDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 根据图片获取base64Str的工具类
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        private string ImgToBase64String(string imgFilePath)
        {
            // The image is re-encoded as JPEG whatever its source format, so the service always
            // receives JPEG bytes.
            // 经托管文件读入（Mono 的 GDI+ 直接按原样使用文件名，不认反斜杠路径）
            Bitmap bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(imgFilePath)));
            // The stream is rewound before reading so the whole JPEG, sized by ms.Length after
            // saving, is copied into arr.
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Jpeg); //这里是把图片格式按照Jpg进行的转换
            byte[] arr = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(arr, 0, (int)ms.Length);
            ms.Close();
            return Convert.ToBase64String(arr);
        }
    }
}
