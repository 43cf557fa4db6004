/*
 * Bundles the configuration lists that steer the intelligent clearing route: check-file details
 * for single clearing and cascade delete, decompression settings, xsd rename settings and license
 * records. It also holds a single Instance and LicenseID, and the detail rows shown on the
 * single-clearing screen.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoModel
{
    public class QingBiao_Set
    {
        #region 智能清标功能路线变量

        /// <summary>单清功能校验文件详情
        /// </summary>   
        public List<QingBiao_Set_DQCheckInfo> listDQCheckInfo { get; set; }

        /// <summary>级联删除的校验文件详情
        /// </summary>
        public List<QingBiao_Set_NewDBCheckInfo> listNewDBCheckInfo { get; set; }

        /// <summary>解压配置
        /// </summary>
        public List<QingBiao_Set_DQDecompress> listDQDecompress { get; set; }

        /// <summary>xsd单清文件更名配置文件
        /// </summary>
        public List<QingBiao_Set_XsdCheck> listDQXsdCheck { get; set; }

        /// <summary>单清规则文件批量解密信息
        /// </summary>
        public List<ZLGL_Set_LicenseID> listLicenseID { get; set; }

        /// <summary>实例
        /// </summary>
        public Instance Instance { get; set; }

        /// <summary>单清规则文件批量解密信息
        /// </summary>
        public ZLGL_Set_LicenseID LicenseID { get; set; }

        #endregion

        #region 单清功能界面页面变量

        /// <summary>单清界面展示的校验文件详情
        /// </summary>   
        public List<QingBiao_Set_DQCheckInfoMx> showDQCheckInfo { get; set; }

        #endregion

        /// <summary>
        /// Four lists start empty, while listDQXsdCheck, showDQCheckInfo, Instance and LicenseID
        /// remain null until assigned, so code reading those must check first.
        /// </summary>
        public QingBiao_Set()
        {
            listDQCheckInfo = new List<QingBiao_Set_DQCheckInfo>();
            listNewDBCheckInfo = new List<QingBiao_Set_NewDBCheckInfo>();
            listDQDecompress = new List<QingBiao_Set_DQDecompress>();
            listLicenseID = new List<ZLGL_Set_LicenseID>();
        }
    }
}
