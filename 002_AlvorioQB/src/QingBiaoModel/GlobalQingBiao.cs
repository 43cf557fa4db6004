/*
 * Keeps the application-wide state of the clearing process in static properties: the user, info,
 * project, date, config and SQL objects, the progress bar controls, and the result collections
 * waiting to be written to the result store. InitQingBiao must run first. It builds every object,
 * reads host details and the remote area list when the network is up, and loads the check items
 * and SQL objects. InitQB later resets the date and project objects, picks the area record and
 * passes it to InitQBProInfo, which copies its flags and codes into gPro. InitQBSetInfo rebuilds
 * gSet when the area changes, and every call overwrites state that all callers share.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Linq;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 公共对象
    /// </summary>
    public static class GlobalQingBiao
    {
        /// <summary>
        /// 用户相关信息
        /// </summary>
        public static QingBiao_User gUser { get; set; }
        /// <summary>
        /// 清标信息
        /// </summary>
        public static QingBiao_Info gInfo { get; set; }
        /// <summary>
        /// 项目信息
        /// </summary>
        public static QingBiao_Pro gPro { get; set; }
        /// <summary>
        /// 日期相关信息
        /// </summary>
        public static QingBiao_Date gDate { get; set; }
        /// <summary>
        /// 配置信息
        /// </summary>
        public static QingBiao_Set gSet { get; set; }
        /// <summary>
        /// 子配置信息
        /// </summary>
        public static QingBiao_Set gSetItem { get; set; }
        /// <summary>
        /// Sql语句
        /// </summary>
        public static QingBiao_Sql gSql { get; set; }
        /// <summary>
        /// 自己的项目
        /// </summary>
        public static MyProject gMyProject { get; set; }
        /// <summary>
        /// 进度条
        /// </summary>
        public static DSkinProgressBar processBar { get; set; }
        /// <summary>
        /// 进度条信息
        /// </summary>
        public static DSkinLabel processMsgLabel { get; set; }
        /// <summary>
        /// 进度条百分比
        /// </summary>
        public static DSkinLabel processPerLabel { get; set; }

        /// <summary>
        /// 清标结果库中当前项目的编号
        /// </summary>
        public static int QingBiao_ProID { get; set; }
        /// <summary>
        /// 清标结果写入结果库失败的次数
        /// </summary>
        public static int ImportQingBiaoFailCnt { get; set; }
        /// <summary>
        /// 待写入结果库的检查结果（按分组键，如 "3-1"、"4-1"、"5-1"，各组元素类型不同）
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, dynamic> list_QingDanItems { get; set; }
        /// <summary>
        /// Like list_QingDanItems, this maps a string key to a dynamic value, so the type held
        /// under each key is not checked at compile time and code that reads an entry must already
        /// know what that key holds.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, dynamic> list_MeasureAccords { get; set; }
        public static System.Collections.Generic.Dictionary<string, dynamic> list_AccordChecked { get; set; }
        public static System.Collections.Generic.Dictionary<string, dynamic> list_CjlinkEvaluations { get; set; }
        /// <summary>
        /// 电子标书检查结果
        /// </summary>
        public static System.Collections.Generic.List<QD_Errors_Finally> list_dzbss { get; set; }

        /// <summary>
        /// 把第3组（清单明细 "3-1"、清单项 "3-2"）写入结果库
        /// </summary>
        public static void Insert3ItemsToQingBiao_Date_QingDan()
        {
            // A fresh ImportExcel is made on each call and its two exports run in this order on
            // the same instance; nothing here catches exceptions, so a throw in the first export
            // skips the second and reaches the caller.
            Alvorio.QB.QingBiaoBizlogic.ImportExcel import = new Alvorio.QB.QingBiaoBizlogic.ImportExcel();
            import.ExportQD_TB_QingDan();
            import.ExportQingBiao_Date_QingDanItem();
        }

        /// <summary>
        /// 初始化清标相关信息
        /// </summary>
        public static ReturnInfo InitQingBiao()
        {
            // The result starts as a success with an empty message, and only the outer catch below
            // changes it.
            ReturnInfo info = new ReturnInfo();
            info.msg = "";
            info.isSuccess = true;
            // When NetWorkStatus returns false, the IP, version and MAC fields are skipped,
            // IsInitSuccess keeps its default and the area list is never fetched, but the check
            // items and SQL objects below are still loaded.
            try
            {
                //赋值用户数据对象
                gUser = new QingBiao_User();
                //赋值清标相关信息数据对象
                gInfo = new QingBiao_Info();
                //赋值项目相关信息数据对象
                gPro = new QingBiao_Pro();
                //赋值日期相关信息数据对象
                gDate = new QingBiao_Date();
                //赋值配置信息数据对象
                gSet = new QingBiao_Set();
                //赋值实例对象
                gSet.Instance = new Instance();
                //赋值子配置信息数据对象
                gSetItem = new QingBiao_Set();
                //赋值Sql语句数据对象
                gSql = new QingBiao_Sql();
                //赋值自己项目数据对象
                gMyProject = new MyProject();

                //初始化清标项目数据对象
                gPro.IsEcoCheck = true;
                // Economic check on and technical check off is the starting state, and
                // InitQBProInfo and InitQBSetInfo set the same pair again.
                gPro.IsTecCheck = false;

                //检查系统网络是否畅通
                if (SysManage.NetWorkStatus())
                {
                    //获取IP相关信息
                    //获取主机IP
                    gInfo.IP = SysManage.GetIPAddress();
                    //获取主机IP地理名称
                    gInfo.IPAreaName = SysManage.GetIPAreaName();
                    //获取系统版本
                    gInfo.OSVersion = Environment.OSVersion.VersionString;
                    //获取系统软件版本号
                    gInfo.SoftwareVersion = System.Configuration.ConfigurationManager.AppSettings["AppVersion"];
                    //获取系统MAC码
                    gInfo.Mac = SysManage.WMIGetMACString();
                    //初始化成功
                    gPro.IsInitSuccess = true;

                    // This inner try keeps a WCF failure away from the outer catch, so it is only
                    // logged, InitQingBiao still reports success and listQingBiaoInfo stays unset;
                    // GetTask().Result blocks this thread until the task finishes.
                    try
                    {
                        //新建WCF实例
                        Alvorio.QB.QingBiaoService.Service_InitInfo c = new QingBiaoService.Service_InitInfo();
                        //查询清标地区信息
                        if (c.GetTask().Result)
                        {
                            //查询成功后赋值清标地区信息
                            gInfo.listQingBiaoInfo = c.QingBiaoInfos;
                        }
                        else
                        {
                            //记录查询失败信息
                            Log.Write2LogFiles("初始化查询WCF失败：" + c.ExceptionInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        //处理WCF连接失败
                        Log.Write2LogFiles("初始化查询WCF连接失败：" + ex.Message
                            + Environment.NewLine + ex.StackTrace);
                    }
                }

                //检测项
                gSet.listDQCheckInfo = DQCheckItemHelper.GetDQCheckInfo();
                //新建标版检测项
                gSet.listNewDBCheckInfo = DQCheckItemHelper.GetNewDBCheckInfo();
                //解压缩检测项
                gSet.listDQDecompress = DQCheckItemHelper.GetDQDecompressInfo();
                //XSD检测项
                gSet.listDQXsdCheck = DQCheckItemHelper.GetXsdCode();
                //工商许可证编码
                ((QingBiao_Set)gSet).listLicenseID = DQCheckItemHelper.GetLicenseID();
                //加密锁读取的许可号
                ((QingBiao_Set)gSet).LicenseID = ((QingBiao_Set)gSet).listLicenseID.FirstOrDefault();

                //得到旧版检查的Sql语句对象
                gSql.oldCheckSql = DQCheckSearchItemHelper.GetOldDQCheckSql();
                //得到新版检查的Sql语句对象
                gSql.newCheckSql = DQCheckSearchItemHelper.GetNewDQCheckSql();
            }
            catch (Exception ex)
            {
                //打印错误日志文件
                Log.Write2LogFiles("清标信息未初始化！" + ex.Message
                    + Environment.NewLine + ex.StackTrace);
                // Objects assigned before the throw stay in place and later steps are skipped, so
                // the shared state can be partly built when isSuccess is false.
                info.msg = "初始化错误！";
                info.isSuccess = false;
            }

            // Callers must check isSuccess, because no exception leaves this method.
            return info;
        }

        /// <summary>
        /// 该项目的初始化
        /// </summary>
        /// <param name="qbInfo"></param>
        public static void InitQBProInfo(QingBiaoInfo qbInfo)
        {
            //初始化检测状态
            gPro.IsEcoCheck = true;
            // The permission flags start false so that a null record, or a record missing either
            // flag, leaves both features off.
            gPro.IsTecCheck = false;
            //是否允许按标功能
            gPro.IsAllowAnBiao = false;
            //是否允许爆破文件功能
            gPro.IsAllowBPHBj = false;
            // Both flags are converted only when the record and both of its values are non-null,
            // and otherwise both stay false; each value goes through Convert.ToInt32 and then
            // ToBoolean, so 1 gives true, 0 gives false, and a value that does not convert throws
            // with no catch here.
            if (qbInfo != null && qbInfo.IsAnBiao != null && qbInfo.IsBPHBJ != null)
            {
                //是否允许按标功能
                gPro.IsAllowAnBiao = Convert.ToBoolean(Convert.ToInt32(qbInfo.IsAnBiao));
                //是否允许爆破文件功能
                gPro.IsAllowBPHBj = Convert.ToBoolean(Convert.ToInt32(qbInfo.IsBPHBJ));
            }
            //地区编码
            gPro.AreaCode = qbInfo != null && !string.IsNullOrEmpty(qbInfo.AreaCode) ? qbInfo.AreaCode : "";
            //城市编码
            gPro.CityCode = qbInfo != null && !string.IsNullOrEmpty(qbInfo.CityCode) ? qbInfo.CityCode : "";
            //电子标的代码
            gPro.CheckXsdCode = qbInfo != null && !string.IsNullOrEmpty(qbInfo.XsdCode) ? qbInfo.XsdCode : "";
            //清标项目信息
            gInfo.CurQBInfo = qbInfo;
        }

        /// <summary>
        /// 初始化清标相关信息对象
        /// </summary>
        public static void InitQB()
        {
            //赋值日期对象
            gDate = new QingBiao_Date();
            //赋值项目对象
            gPro = new QingBiao_Pro();

            // The record is chosen in this order: the current record in gInfo.CurQBInfo, then the
            // first listed record whose AreaCode equals that of the first entry in
            // gSet.Instance.AreasInfo, and otherwise null, which leaves the flags false and the
            // codes empty; gInfo must already exist, so InitQingBiao has to run before this.
            QingBiaoInfo qbinfo = null;
            // The list lookup runs only when no current record is set, and it indexes
            // AreasInfo[0], so an empty AreasInfo throws.
            if (gInfo.CurQBInfo != null)
            {
                //当前清标项目信息
                qbinfo = gInfo.CurQBInfo;
            }
            else if (gInfo.listQingBiaoInfo != null)
            {
                //获取该清标的信息
                qbinfo = (QingBiaoInfo)gInfo.listQingBiaoInfo
                    .Where(s => s.AreaCode == gSet.Instance.AreasInfo[0].AreaCode)
                    .FirstOrDefault();
            }
            //初始化该项目信息
            InitQBProInfo(qbinfo);
        }

        /// <summary>
        /// 通过切换地区重新初始化配置信息
        /// </summary>
        public static void InitQBSetInfo()
        {
            //初始化检测状态
            gPro.IsEcoCheck = true;
            // The new config object gets only the four check lists; Instance, listLicenseID and
            // LicenseID, which InitQingBiao filled, are not assigned here, and gSetItem is left as
            // it was.
            gPro.IsTecCheck = false;
            //每次地区变换的时候，都是配置的初始状态
            //赋值配置对象
            gSet = new QingBiao_Set();
            //检测项
            gSet.listDQCheckInfo = DQCheckItemHelper.GetDQCheckInfo();
            //新建标版检测项
            gSet.listNewDBCheckInfo = DQCheckItemHelper.GetNewDBCheckInfo();
            //解压缩检测项
            gSet.listDQDecompress = DQCheckItemHelper.GetDQDecompressInfo();
            //XSD检测项
            gSet.listDQXsdCheck = DQCheckItemHelper.GetXsdCode();
        }
    }
}
