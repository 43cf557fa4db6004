/*
 * Holds one row of the MyProject table as a plain serializable object. DB_MyProject binds its
 * properties by name in SQL and fills them from query results. Time values are kept as text, and
 * DB_MyProject writes its timestamps as "yyyy-MM-dd HH:mm:ss" so that text order matches time
 * order. The flags are nullable ints, except IsZiShen.
 */
using System;
namespace TalmeLia.Bizlogic.Entity
{
    /// <summary>
    /// 本地PC型工程实体
    /// </summary>
    [Serializable]
    public class MyProject
    {
        public MyProject()
        { }
        #region Model
        /// <summary>
        /// This is the row key: every DB_MyProject update and delete locates the project by it,
        /// whatever its property comment says. DeleteByGuid matches a null key through "is null".
        /// </summary>
        private string _createguid;
        private string _prjname;
        /// <summary>
        /// Update writes this only when it is non-empty, so an empty value leaves the stored number
        /// in place.
        /// </summary>
        private string _prjno;
        private string _biaoduanname;
        private string _biaoduanno;
        /// <summary>
        /// Update treats this the same way as PrjNo and writes it only when non-empty.
        /// </summary>
        private string _kaibiaodate;
        private string _zbfilepath;
        /// <summary>
        /// Every Update call resets this column to an empty string, and only UpdateTBPrjPath sets a
        /// value.
        /// </summary>
        private string _tbPrjPath;
        /// <summary>
        /// This and the next three paths are not in Update. UpdateTBFilesPath writes all four
        /// together, in field order.
        /// </summary>
        private string _tbFilePath;
        private string _jmTbFilePath;
        private string _jsbFilePath;
        private string _jmJsbFilePath;
        /// <summary>
        /// Written only by UpdateZJPrjPath, whose SQL names the column ZjFilePath.
        /// </summary>
        private string _zjfilepath;
        private string _dyfilePath;
        /// <summary>
        /// Compared as text in SelectByCondition and reduced with strftime('%Y-%m') for the month
        /// filters, so it must be in a layout SQLite reads as a date. No update method changes it.
        /// </summary>
        private string _adddate;
        /// <summary>
        /// For STAFF users, the list queries keep only rows where this equals the logged-in user's
        /// GUID from GlobalCache.
        /// </summary>
        private string _addUserGuid;
        private string _areacode;
        /// <summary>
        /// Empty or null names are left out of GetAreaList.
        /// </summary>
        private string _areaName;
        private string _qbAreacode;
        /// <summary>
        /// Restamped by the path setters, LogicDeleteByGuid and UpdateIsFinish, and used for
        /// newest-first ordering in the lists.
        /// </summary>
        private string _lastOperateTime;
        private int? _isdayi;
        /// <summary>
        /// Not nullable, so a new object carries 0. Update does not write this field.
        /// </summary>
        private int _isZiShen;
        /// <summary>
        /// A value of 0 makes the project eligible for SelectTopUFPrj and 1 for the
        /// finished-project queries. A null matches neither.
        /// </summary>
        private int? _isfinish;
        /// <summary>
        /// Not in Update's column list, so only an insert writes it.
        /// </summary>
        private string _biaoduanGuid;
        /// <summary>
        /// The queries keep only rows where this is 0, and LogicDeleteByGuid sets it to 1. A row
        /// stored with null here matches neither and stays out of every list.
        /// </summary>
        private int? _isDel;
        private string _projectType;
        private string _biaoduanType;
        /// <summary>
        /// Set only by UpdateLastCheckTime, which leaves LastOperateTime unchanged.
        /// </summary>
        private string _lastCheckTime;
        /// <summary>
        /// Written by Update only when non-empty, and by UpdateLastTbFileUpTime with the current
        /// time.
        /// </summary>
        private string _lastTbFileUpTime;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string PrjName
        {
            set { _prjname = value; }
            get { return _prjname; }
        }
        /// <summary>
        /// 项目编号
        /// </summary>
        public string PrjNo
        {
            set { _prjno = value; }
            get { return _prjno; }
        }
        public string BiaoDuanName
        {
            set { _biaoduanname = value; }
            get { return _biaoduanname; }
        }
        public string BiaoDuanNo
        {
            set { _biaoduanno = value; }
            get { return _biaoduanno; }
        }
        /// <summary>
        /// 开标日期
        /// </summary>
        public string KaiBiaoDate
        {
            set { _kaibiaodate = value; }
            get { return _kaibiaodate; }
        }
        /// <summary>
        /// 招标文件路径
        /// </summary>
        public string ZBFilePath
        {
            set { _zbfilepath = value; }
            get { return _zbfilepath; }
        }
        /// <summary>
        /// 投标工程路径
        /// </summary>
        public string TbPrjPath
        {
            set { _tbPrjPath = value; }
            get { return _tbPrjPath; }
        }

        /// <summary>
        /// 投标文件路径
        /// </summary>
        public string TbFilePath
        {
            set { _tbFilePath = value; }
            get { return _tbFilePath; }
        }
        /// <summary>
        /// 加密投标文件路径
        /// </summary>
        public string JmTbFilePath
        {
            set { _jmTbFilePath = value; }
            get { return _jmTbFilePath; }
        }
        /// <summary>
        /// 经确认工料机所制作的计算版本
        /// </summary>
        public string JsbFilePath
        {
            set { _jsbFilePath = value; }
            get { return _jsbFilePath; }
        }
        /// <summary>
        /// 加密的经确认工料机所制作的计算版本
        /// </summary>
        public string JmJsbFilePath
        {
            set { _jmJsbFilePath = value; }
            get { return _jmJsbFilePath; }
        }
        /// <summary>
        /// 自检文件路径
        /// </summary>
        public string ZJFilePath
        {
            set { _zjfilepath = value; }
            get { return _zjfilepath; }
        }
        /// <summary>
        /// 打印文件路径
        /// </summary>
        public string DyFilePath
        {
            set { _dyfilePath = value; }
            get { return _dyfilePath; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string AddDate
        {
            set { _adddate = value; }
            get { return _adddate; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateGuid
        {
            set { _createguid = value; }
            get { return _createguid; }
        }
        /// <summary>
        /// 所属地区
        /// </summary>
        public string AreaCode
        {
            set { _areacode = value; }
            get { return _areacode; }
        }
        /// <summary>
        /// 所属地区名称
        /// </summary>
        public string AreaName
        {
            set { _areaName = value; }
            get { return _areaName; }
        }
        /// <summary>
        /// 清标地区
        /// </summary>
        public string QBAreaCode
        {
            set { _qbAreacode = value; }
            get { return _qbAreacode; }
        }
        /// <summary>
        /// 是否是大易标
        /// </summary>
        public int? IsDaYi
        {
            set { _isdayi = value; }
            get { return _isdayi; }
        }
        /// <summary>
        /// 是否是自身承接工程
        /// </summary>
        public int IsZiShen
        {
            set { _isZiShen = value; }
            get { return _isZiShen; }
        }
        /// <summary>
        /// 是否已经完成（删除）
        /// </summary>
        public int? IsFinish
        {
            set { _isfinish = value; }
            get { return _isfinish; }
        }
        /// <summary> 
        /// 最后操作时间
        /// </summary>
        public string LastOperateTime
        {
            set { _lastOperateTime = value; }
            get { return _lastOperateTime; }
        }
        /// <summary>
        /// 创建用户
        /// </summary>
        public string AddUserGuid
        {
            set { _addUserGuid = value; }
            get { return _addUserGuid; }
        }
        /// <summary>
        /// 标段唯一编号
        /// </summary>
        public string BiaoDuanGuid
        {
            set { _biaoduanGuid = value; }
            get { return _biaoduanGuid; }
        }
        /// <summary>
        /// 是否删除
        /// </summary>
        public int? IsDel
        {
            set { _isDel = value; }
            get { return _isDel; }
        }
        /// <summary>
        /// 建设类型
        /// </summary>
        public string ProjectType
        {
            set { _projectType = value; }
            get { return _projectType; }
        }
        /// <summary>
        /// 标段类型
        /// </summary>
        public string BiaoDuanType
        {
            set { _biaoduanType = value; }
            get { return _biaoduanType; }
        }
        /// <summary>
        /// 上次自检时间 用于新手教程是否自检完成
        /// </summary>
        public string LastCheckTime
        {
            set { _lastCheckTime = value; }
            get { return _lastCheckTime; }
        }
        /// <summary>
        /// 上次上传投标文件的时间
        /// </summary>
        public string LastTbFileUpTime
        {
            set { _lastTbFileUpTime = value; }
            get { return _lastTbFileUpTime; }
        }

        #endregion Model

    }
}
