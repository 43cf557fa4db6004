/*
 * Reads one setting from the application's encrypted Config.xml: the value attribute of the node
 * named "str" followed by Key.
 */
using System;
using System.Runtime.CompilerServices;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoHelper
{
    public class WebSetInfoHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUrl(string Key)
        {
            try
            {
                // The int argument 1 selects the decrypting XmlHelper constructor; a missing node
                // or attribute throws here and ends in the catch.
                return new XmlHelper((AppDomain.CurrentDomain.BaseDirectory + "/Config.xml"), 1).doc.SelectSingleNode("str" + Key).Attributes["value"].Value;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("WebSetInfoHelper.GetUrl(string Key)" + ex.Message.ToString());
                return string.Empty;
            }
        }
    }
}
