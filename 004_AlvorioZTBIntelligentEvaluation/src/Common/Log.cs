namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 日志：交给产品公用的日志类（Alvorio.KF11b.Bizlogic.Util.Log）写入
    /// </summary>
    public static class Log
    {
        public static void Write2LogFiles(string msg)
        {
            Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles(msg);
        }
    }
}
