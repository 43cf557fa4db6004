using TalmeLia.Bizlogic.Project;

namespace TalmeLia.CommonUI.Forms.Project.UploadCheck
{
    /// <summary>
    /// 上传前校验投标文件的基本信息
    /// </summary>
    public class UploadExtCheck
    {
        /// <summary>
        /// 校验基本信息：标段编号，标段版本信息（招标文件Guid）；不通过时提示并返回false
        /// </summary>
        public bool ExtCheck(FileUploader.UpFileInnerInfo innerInfo, string serialNum, string downloadurl, string areaCode)
        {
            if (string.IsNullOrEmpty(innerInfo.BiaoDuanNo))
            {
                new MessageForm("此投标文件中没有标段编号，请重新生成再上传！", 2).ShowDialog();
                return false;
            }
            if (string.IsNullOrEmpty(innerInfo.UseZBFileGuid))
            {
                new MessageForm("此投标文件中没有招标文件版本信息，请重新生成再上传！", 2).ShowDialog();
                return false;
            }
            return true;
        }
    }
}
