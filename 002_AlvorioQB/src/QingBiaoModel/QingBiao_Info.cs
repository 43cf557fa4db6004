/*
 * Holds per-session data for the clearing tool: details of the client machine (IP, area resolved
 * for that IP, OS and software versions, MAC), together with a list of clearing records for a bid
 * section and the record currently in use.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoModel
{
    public class QingBiao_Info
    {
        public QingBiao_Info()
        {
            // Only the list is created here, so callers can add records straight away; CurQBInfo
            // and every string property stay null until they are set.
            listQingBiaoInfo = new List<QingBiaoInfo>();
        }

            #region 信息变量

            /// <summary> IP
            /// </summary>
            public string IP { get; set; }

            /// <summary>IP地址
            /// </summary>
            public string IPAreaName { get; set; }

            /// <summary>系统版本
            /// </summary>
            public string OSVersion { get; set; }

            /// <summary>软件版本
            /// </summary>
            public string SoftwareVersion { get; set; }

            /// <summary>Mac地址
            /// </summary>
            public string Mac { get; set; }

            #endregion

            #region 操作变量
            /// <summary>标段投标清标列表
            /// </summary>   
            public List<QingBiaoInfo> listQingBiaoInfo { get; set; }

            /// <summary>当前清标工具信息
            /// </summary>
            public QingBiaoInfo CurQBInfo { get; set; }
            #endregion
    }
}
