/*
 * Runs one preparation pass: it writes this run's paths and area code into shared global state,
 * downloads needed libraries with progress shown on the given bar and labels, then calls the
 * preparation helper and keeps its success flag. Calculate is the entry point and copies
 * ThreadMain's outcome into the public result field. Any exception is logged and reported as
 * false.
 */
using DSkin.Controls;
using DSkin.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;

namespace TalmeLia.QingBiao.Control.Common
{
    public class MyThread
    {

        private DSkinForm _showForm;
        private DSkinForm _processForm;
        private DSkinForm _baseForm;

        private DSkinProgressBar _bar;
        private DSkinLabel _msgLb;
        private DSkinLabel _percentLb;
        private string _kzjFilePath;
        private string _tbFilePath;
        private string _zbFilePath;
        private string _areaCode;
        /// <summary>
        /// Stays false until Calculate finishes, then holds that run's outcome.
        /// </summary>
        public bool result = false;

        /// <summary>
        /// Defaults to "1" like the constructor parameter and is passed unchanged to QBPrepare.
        /// </summary>
        private string _projectType = "1";

        public MyThread(string tbFilePath, string zbFilePath, string areaCode, DSkinForm showForm, DSkinForm processForm, DSkinForm baseForm, DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, string kzjFilePath, string projectType = "1")
        {
            _showForm = showForm;
            _processForm = processForm;
            _baseForm = baseForm;
            _bar = bar;
            _msgLb = msgLb;
            _percentLb = percentLb;
            _kzjFilePath = kzjFilePath;
            _areaCode = areaCode;
            _projectType = projectType;

            _zbFilePath = zbFilePath;
            _tbFilePath = tbFilePath;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public void Calculate()
        {
            result = ThreadMain();

        }

        /// <summary>
        /// 线程主体
        /// </summary>
        public bool ThreadMain()
        {
            // This local hides the result field, so calling ThreadMain directly leaves the field
            // untouched.
            bool result = false;

            try
            {
                // The shared global state is set before the download and prepare steps, so both
                // see this run's tender and bid paths and its area (the area package is
                // downloaded by it).
                GlobalQingBiao.gPro.TBFilePath = _tbFilePath;
                GlobalQingBiao.gPro.ZBFilePath = _zbFilePath;
                GlobalQingBiao.gPro.IsNewQb = false;
                GlobalQingBiao.gPro.AreaCode = _areaCode;

                // If this download throws, QBPrepare is skipped and the catch returns false.
                DownDllHelper.DownloadDll(_bar, _msgLb, _percentLb);

                result = QingBiaoCommonHelper.QBPrepare(_zbFilePath, _tbFilePath, _kzjFilePath, _areaCode, _showForm, _bar, _msgLb, _percentLb, _projectType);

            }
            catch (Exception ex)
            {
                // Logs the message and stack trace, whether the download or the preparation threw.
                Log.Write2LogFiles("超短文件用联系工作人员获取控制价文件" + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.StackTrace);
                return false;
            }

            return result;
        }
    }
}
