/*
 * Classifies a file by its first six bytes as zlib, zip or other. JudgeQBFile opens the file,
 * reads the header and passes those same bytes to IsZlibFile and IsZipFile. It returns the
 * matching enum value as a decimal string in msg, or an error text in msg when isSuccess is false.
 */
using Alvorio.QB.QingBiaoModel;
using System;
using System.IO;

namespace Alvorio.QB.QingBiaoHelper
{
    public class QBFileTypeHelper
    {
        #region 对外暴露的方法

        public QBFileTypeHelper()
        {
        }


        /// <summary>
        /// 判断清标文件类型（zlip / zip）
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public ReturnInfo JudgeQBFile(string filePath)
        {
            ReturnInfo returnInfo = new ReturnInfo();
            returnInfo.isSuccess = true;
            if (!File.Exists(filePath))
            {
                returnInfo.isSuccess = false;
                returnInfo.msg = "清标文件不存在，请重试！";
                return returnInfo;
            }
            Stream stream = null;
            try
            {
                stream = File.OpenRead(filePath);
                byte[] array = new byte[6];
                // A file shorter than six bytes leaves the rest of the array at zero, so the
                // checks below still see six bytes.
                stream.Read(array, 0, 6);
                bool flag = IsZlibFile(array);
                bool flag2 = IsZipFile(array);
                // Zlib is tested first, so a header that passes both checks is reported as Zlip文件,
                // which is enum value 3 and becomes msg "3".
                if (flag)
                {
                    returnInfo.msg = Convert.ToString((int)清标文件类型.Zlip文件);
                }
                else if (flag2)
                {
                    returnInfo.msg = Convert.ToString((int)清标文件类型.Zip文件);
                }
                else
                {
                    returnInfo.msg = Convert.ToString((int)清标文件类型.其它类型文件);
                }
            }
            catch (Exception)
            {
                returnInfo.isSuccess = false;
                returnInfo.msg = "清标文件异常，请检查后重试！";
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return returnInfo;
        }

        /// <summary>
        /// 判断清标文件类型（通过流判断zlip文件）
        /// </summary>
        /// <param name="bts"></param>
        /// <returns></returns>
        public bool IsZlibFile(byte[] bts)
        {
            // Only null or empty input is rejected; any non-empty array shorter than six bytes
            // throws on the indexing below, so callers must pass at least six bytes.
            if (bts == null || bts.Length == 0)
            {
                return false;
            }
            if (bts[3] == 0 && bts[4] == 120)
            {
                return true;
            }
            if (bts[4] == 120 && (bts[5] == 156 || bts[5] == 1 || bts[5] == 218))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断清标文件类型（通过流判断zip文件）
        /// </summary>
        /// <param name="bts"></param>
        /// <returns></returns>
        public bool IsZipFile(byte[] bts)
        {
            if (bts == null || bts.Length == 0)
            {
                return false;
            }
            // Only the first two bytes are compared; the rest of the header is ignored.
            return bts[0] == 80 && bts[1] == 75;
        }

        #endregion

        public enum 清标文件类型
        {
            其它类型文件 = 1,
            Zip文件 = 2,
            Zlip文件 = 3
        }
    }
}
