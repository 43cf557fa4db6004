using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.XSDHelper;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 省平台清标XSD合法性检验（经 Alvorio.XSDHelper.XSDCommonHelper）
    /// </summary>
    public static class XSDHelper
    {
        /// <summary>
        /// 检验招标（zbFile）、投标（tbFile）或控制价（kzjFile）中给出的那个文件。
        /// 返回 boolValue（"True"/"False"）、boolMessage（不通过时的提示）与 Result（同 boolValue）
        /// </summary>
        public static Dictionary<string, string> ChecXSD(string projectType, string areaCode, string zbFile, string tbFile, string kzjFile, string xsdCheckPath, bool isTB)
        {
            string qdFile = !string.IsNullOrEmpty(zbFile) ? zbFile : (!string.IsNullOrEmpty(tbFile) ? tbFile : kzjFile);
            string qdType = !string.IsNullOrEmpty(zbFile) ? "1" : (!string.IsNullOrEmpty(tbFile) ? "2" : "3");
            string msg;
            try
            {
                msg = new XSDCommonHelper(qdFile, areaCode, GlobalQingBiao.gPro.CityCode, projectType, qdType, xsdCheckPath).CheckXSDIsOk();
            }
            catch (Exception ex)
            {
                msg = "XSD校验异常：" + ex.Message;
            }
            bool ok = string.IsNullOrEmpty(msg);
            return new Dictionary<string, string>()
            {
                { "boolValue", ok.ToString() },
                { "boolMessage", msg },
                { "Result", ok.ToString() }
            };
        }
    }
}
