/*
 * Runs one bid-evaluation pass over a tender bill file, a bid bill file and an optional
 * control-price file through a single QdFunctions instance that the constructor creates and
 * initialises. When the ecological check is on, StartQingBiao imports each file through
 * ImportZTb2DB and runs the QdFunctions evaluation on the tender and bid files. It then opens a
 * Sqlite DBOperateBase on the same connection string and has NewQingBiaoDataHelper fill the global
 * result data from it. Progress goes into the supplied DSkin bar and labels at fixed percentages.
 * Failures inside a run are logged and returned as false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataBaseInterFace;
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using QdHandle;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using System.Data.SqlClient;
using Alvorio.ZTBIntelligentEvaluation.Common;
using log4net;


namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 清单插件接口
    /// </summary>
    public class NewQingDanPlug
    {
        /// <summary>
        /// Named logger used by the evaluation and result methods for debug messages, while
        /// StartQingBiao and the constructor write through Log.Write2LogFiles instead.
        /// </summary>
        static ILog logger = LogManager.GetLogger("QingDanLog");

        /// <summary>
        /// Created once in the constructor; every import, evaluation and type check in this class
        /// goes through it, and QingDanPlugfun exposes the same instance.
        /// </summary>
        protected readonly QdFunctions funs;//清单对象

        /// <summary>
        /// Each import overwrites this through its out parameter, so after a full run it holds only
        /// the message from the last import performed.
        /// </summary>
        string checkMsg = "";    //清单清标返回信息

        /// <summary>
        /// 上传进度条
        /// </summary>
        private DSkinProgressBar _processBar;
        /// <summary>
        /// 上传进度条显示文字
        /// </summary>
        private DSkinLabel _processMsgLabel;
        /// <summary>
        /// 上传进度条显示百分比
        /// </summary>
        private DSkinLabel _processPerLabel;
        /// <summary>
        /// 进度条Form
        /// </summary>
        private DSkinForm _showForm;

        private string _zbQDFile;
        private string _tbQDFile;
        private string _kzjQDFile;
        /// <summary>
        /// Used for the Sqlite DBOperateBase in StartQingBiao and, when InitFunsDB is called, for
        /// the database parameters of funs.
        /// </summary>
        private string _connString;//NewSecurity数据库连接
        private string _projectType;

        private DskinFormControlShow formControlShow = new DskinFormControlShow();
        #region 构造函数：
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="areaCode">地区名称：如江苏</param>
        /// <param name="connString">IData数据库连接</param>
        /// <param name="binPath">清单DLL所在文件夹</param>
        /// <param name="zbQDFile">招标清单文件</param>
        /// <param name="tbQDFile">投标清单文件</param>
        /// <param name="kzjQDFile">控制价清单文件</param>
        public NewQingDanPlug(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, DSkinForm showForm, string connString, string areaCode, string binPath,
                                 string zbQDFile, string tbQDFile, string kzjQDFile,string projectType)
        {
            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;
            _showForm = showForm;

            _zbQDFile = zbQDFile;
            _tbQDFile = tbQDFile;
            _kzjQDFile = kzjQDFile;
            _connString = connString;
            _projectType = projectType;

            // Only areaCode and binPath are passed on; the other two arguments are empty strings.
            funs = new QdFunctions("",areaCode, "", binPath);
            // The callback given here is the empty test method, so anything QdFunctions delivers
            // through it is discarded.
            funs.SetLogMode(true, test);

            // A failed Initial is logged and then thrown, so the object is not constructed
            // around an uninitialised funs.
            if (!funs.Initial())
            {
                Log.Write2LogFiles("清单插件功能调用失败！");
                throw new InvalidOperationException("清单插件功能调用失败！");
            }
        }

        /// <summary>
        /// Empty body; it exists only to be passed as the log callback to SetLogMode.
        /// </summary>
        private void test(string guid, string str)
        {}

        /// <summary>
        /// Returns true when the ecological branch is skipped or finishes, and false as soon as any
        /// import, evaluation or result step fails or throws. In those false cases the error-count
        /// reset, the 100 percent update and the form switch are all skipped.
        /// </summary>
        public bool StartQingBiao()
        {
            bool b = false;
            bool hasKzj = false;
            DBOperateBase _dbOperBase = null;

            //是否开启生态指标
            try
            {
                if (GlobalQingBiao.gPro.IsEcoCheck)
                {
                    #region 招标文件导入
                    ImportProgressBar("正在制作招标清标库文件……", 30, "");
                    // The tender import uses the fixed bdGuid "Test" and leaves the bidder fields
                    // null.
                    b = ImportZB(_zbQDFile);//导入招标清单文件
                    // This log line runs after the import has returned, whatever its result.
                    Log.Write2LogFiles("开始导入招标文件");
                    if (!b)
                    {
                        return false;
                    }
                    #endregion

                    #region 投标文件导入
                    ImportProgressBar("正在制作投标清标库文件……", 40, "");
                    b = ImportTB(_tbQDFile);
                    Log.Write2LogFiles("开始导入投标文件");
                    if (!b)
                    {
                        return false;
                    }
                    #endregion

                    #region 控制价导入
                    hasKzj = false;
                    // Both an empty path and a path to a missing file skip the control-price
                    // import. In that case b keeps the true value from the bid import and hasKzj
                    // stays false.
                    if (string.IsNullOrEmpty(_kzjQDFile) == false && File.Exists(_kzjQDFile))
                    {
                        ImportProgressBar("正在制作控制价文件……", 50, "");
                        b = ImportKZJ(_kzjQDFile);//控制价导入
                        hasKzj = true;
                        Log.Write2LogFiles("开始导入控制价文件");
                    }
                    #endregion

                    // A failed tender or bid import has already stopped the run above; this check
                    // covers the control-price import.
                    if (!b)
                    {
                        return false;
                    }

                    ImportProgressBar("正在初始化清标数据库……", 60, "");

                    // QingBiao loads the tender file into funs again through ImportZbFile before
                    // evaluating the bid file, so this step depends on the raw file paths and not
                    // only on the earlier database imports.
                    if (!QingBiao(_zbQDFile, _tbQDFile))
                    {
                        return false;
                    }

                    #region 初始化清标数据库
                    // Results are read back through a Sqlite provider, whatever provider
                    // InitFunsDB may have set for funs.
                    _dbOperBase = new DBOperateBase(_connString, Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace.ProviderType.Sqlite);
                    #endregion

                    #region 综合评标-新清标结果
                    // hasKzj tells the result helper whether control-price data was imported in
                    // this run.
                    if (!GetNewQBResult(_dbOperBase, hasKzj))
                    {
                        return false;
                    }

                    if (!GetNewQBTBTZ(_dbOperBase))
                    {
                        return false;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception in the ecological branch ends the run with false, so the later
                // technical step never runs.
                Log.Write2LogFiles("清标错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }

            // The error count is reset even when the ecological branch was skipped. This
            // keeps the technical check from starting on a count left over from an earlier run.
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = 0;

            try
            {
                // A failure while determining the technical error count is only logged; the run
                // still reports success.
                if (GlobalQingBiao.gPro.IsTecCheck)
                {
                    //确定点检模式数据库
                    AnBiaoHelper.GetAnBiaoErrCnt();
                }
            }
            catch(Exception ex)
            {
                Log.Write2LogFiles("确定投标文件类型数据库失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            ImportProgressBar("清标数据读取完成……", 100, "");

            // The form is switched only after the 100 percent update, and only on the success
            // path.
            formControlShow.SetFormShow(_showForm,1);
            return true;
        }
        #endregion

        #region 导库操作方法
        /// <summary>
        /// 初始化清单对象数据库参数
        /// </summary>
        public void InitFunsDB(DbProviderType providerType)
        {
            Log.Write2LogFiles("清单对象:");
            funs.SetDbPara(_connString, providerType);
        }
        /// <summary>
        /// 清单类型判断方法
        /// </summary>
        /// <param name="tempPath">临时文件路径</param>
        /// <param name="ztblb">0招标 1投标</param>
        /// <returns>返回 List<string>[ztblx,gjgf,jsewtype,qdver,extType]
        ///              ztblx：0	招标
        ///                     1	投标
        ///                     2	控制价
        ///              gjgf：0	无效
        ///                    1	国际-JL
        ///                    2	国军-GPJ
        ///                    3	国标-GB50500/GB501854
        ///              jsewtype：0	无效
        ///                        1	水利
        ///                        2	工程
        ///              qdver 0：	xml格式：GB计价规范2006、GB计价规范2003、电力计价规范2007、电力计价规范2012、河北预算定额1997、国际计价规范20XX
        ///              extType：0	无效
        ///                       1	扩展分部分项
        ///                       2	扩展措施分部分项
        ///                       3	扩展其他项目
        /// </returns>
        public List<string> JudgeQBZJType(string tempPath, int ztblb)
        {
            // Forwards unchanged to QdFunctions.CheckXsd, so the list layout described above is
            // whatever CheckXsd returns.
            return funs.CheckXsd(tempPath, ztblb);
        }
        /// <summary>
        /// 导入招标数据方法
        /// </summary>
        /// <param name="tempZBPath">临时招标清单文件路径</param>
        public bool ImportZB(string tempZBPath)
        {
            // Only the bdGuid is given, so the defaults apply: null bidder guid and name, existing
            // data deleted, and isImportDe false.
            return ImportZTb2DB(true, tempZBPath, out checkMsg, "Test");
        }

        /// <summary>
        /// 导入投标数据方法
        /// </summary>
        /// <param name="tempTBPath">临时投标清单文件路径</param>
        public bool ImportTB(string tempTBPath)
        {
            // The bid import is stored under bdGuid "DEF1" with bidder guid "6" and name 投标人.
            return ImportZTb2DB(false, tempTBPath, out checkMsg, "DEF1", "6" , "投标人", true, false);
        }

        /// <summary>
        /// 导入控制价数据方法
        /// </summary>
        /// <param name="tempKZJPath">临时控制价文件路径</param>
        public bool ImportKZJ(string tempKZJPath)
        {
            // The same path as the bid import, but stored under "DEF2", "7" and 标底, so the two
            // data sets stay apart in the database.
            return ImportZTb2DB(false, tempKZJPath, out checkMsg, "DEF2","7", "标底",true, false);
        }
        #endregion

        #region 清标操作方法
        /// <summary>
        /// 清单清标方法
        /// </summary>
        /// <param name="tempZBPath">临时招标文件路径</param>
        /// <param name="tempTBPath">临时投标文件路径</param>
        /// <returns></returns>
        public bool QingBiao(string tempZBPath, string tempTBPath)
        {
            // The decimal 0.05 is passed unchanged as the third argument of funs.QingBiao.
            decimal value = (decimal)0.05;

            // The three calls must succeed in order: tender import, bid evaluation into the named
            // table, then writing the evaluation to the database. The first failure returns false
            // without running the rest.
            if (!funs.ImportZbFile(tempZBPath))
            {
                return false;
            }

            logger.DebugFormat("导入招标数据成功!");

            if (!funs.QingBiao(tempTBPath, "yt_jsy_gzqd_json_tb", value))
            {
                return false;
            }

            logger.DebugFormat("清标数据导入成功!");

            // Eval2Db receives fixed strings for its category, target table and item name.
            bool bSp = funs.Eval2Db("石油", "yt_jsy_gzqd_jg", "其他管件");
            if (!bSp)
            {
                return false;
            }

            logger.DebugFormat("评标数据生成成功!");
            // bSp can only be true here, because a false value has already returned.
            return bSp;
        }

        /// <summary>
        /// 导库方法ZTB2DB
        /// </summary>
        public bool ImportZTb2DB(bool iszb, string ztbpath, out string checkMsg, string bdGuid = "Test",string tbdwguid = null, string tbdwname = null, bool isDelData = true, bool isImportDe = false)
        {
            // The out parameter is cleared first and then passed by ref, so whatever Import2Db
            // writes into it is what the caller receives.
            checkMsg = "";
            return funs.Import2Db(iszb, ztbpath, bdGuid, ref checkMsg,tbdwguid,tbdwname, isDelData,isImportDe);
        }
        #region 另存为处理方法
        /// <summary>
        /// 清标结果处理方法
        /// </summary>
        /// <param name="_dbOptBase">清标数据库操作对象</param>
        /// <param name="isHasKzj">是否存在控制价</param>
        public bool GetNewQBResult(DBOperateBase _dbOptBase,bool isHasKzj)
        {
            bool r = false;
            try
            {
                #region 获取数据
                // Loads the check points for the current area into the global settings. The
                // null-or-empty test below treats a missing result as an uninitialised knowledge
                // base.
                QingBiaoCommonHelper.GetShowQBCheckPoint(GlobalQingBiao.gPro.AreaCode);
                if (((QingBiao_Set)(GlobalQingBiao.gSet)).showDQCheckInfo == null || GlobalQingBiao.gSet.showDQCheckInfo.Count < 1)
                {
                    logger.DebugFormat("未初始化知识库！");
                    return false;
                }

                // Convert.ToBoolean on a bool returns it unchanged, so the helper receives hasKzj
                // as given.
                NewQingBiaoDataHelper.GetQingBiaoDate(_dbOptBase, Convert.ToBoolean(isHasKzj));
             
                #endregion
                r = true;
            }
            catch (Exception ex)
            {
                logger.DebugFormat("生态指标处理错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
            return r;
        }

        /// <summary>
        /// 获取清标结果项（与投标文件相关多个 生态指标那些指标）
        /// </summary>
        /// <param name="_dbOptBase"></param>
        /// <returns></returns>

        public bool GetNewQBTBTZ(DBOperateBase _dbOptBase)
        {
            try
            {
                // Any exception from the feature extraction is caught below and reported only as a
                // false result.
                NewQingBiaoDataHelper.BiddingFeature(_dbOptBase);
                return true;
            }
            catch (Exception ex)
            {
                logger.DebugFormat("获取投招标生态指标数据错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
        #endregion
        #endregion

        #region 进度生成方法
        /// <summary>
        /// 进度条导入方法
        /// </summary>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Only percent and stepName reach the display.
            formControlShow.SetProgressBar(_processBar,_processMsgLabel,_processPerLabel, percent, stepName);
        }
        #endregion
        /// <summary>
        /// 清单对象
        /// </summary>
        public QdFunctions QingDanPlugfun
        {
            // Exposes the same QdFunctions instance that this class drives, so calls made through
            // it share its state.
            get { return funs; }
        }
    }
}
