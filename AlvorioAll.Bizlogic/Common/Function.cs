using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace AlvorioAll.Bizlogic.Common
{
    /// <summary>
    /// 通用方法：计时、速度显示、字节转图片
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 取当前计时刻度
        /// </summary>
        public static long GetStartTick()
        {
            return Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// 从 startTick 到现在经过的秒数
        /// </summary>
        public static double GetSpanSecond(long startTick)
        {
            return (double)(Stopwatch.GetTimestamp() - startTick) / Stopwatch.Frequency;
        }

        /// <summary>
        /// 按传输的字节数和耗时计算速度，如 "512.0KB/s"
        /// </summary>
        public static string CalcSpead(int size, double seconds)
        {
            if (seconds <= 0)
            {
                return "";
            }
            double kbps = size / 1024.0 / seconds;
            if (kbps >= 1024)
            {
                return (kbps / 1024).ToString("0.0") + "MB/s";
            }
            return kbps.ToString("0.0") + "KB/s";
        }

        /// <summary>
        /// 字节数组转为图片，空数组返回 null
        /// </summary>
        public Image BytesToImage(byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                return new Bitmap(Image.FromStream(ms));
            }
        }
    }
}
