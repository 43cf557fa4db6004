using System;
using System.IO;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 日志：按天写入程序目录下的 Log\yyyyMMdd.log
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static void Write2LogFiles(string msg)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(dir);
                lock (locker)
                {
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
