/*
 * Lays out and fills the seismic-parameter result grids, and imports a recognition-result file
 * chosen by the user. SetKzjGrid clears the columns of both grid lists, rebuilds one grid's
 * columns according to the KzjType passed in, and binds that grid to a list held on
 * GlobalQingBiao.gDate. The mouse handler builds a file-dialog filter from the first info record
 * that names pdffile patterns. After the user picks a file and confirms the overwrite warning, it
 * hides ResultForm and passes the path to QingBiaoProcess.SaveFileAttach.
 */
using DSkin.Forms;
using TalmeLia.QingBiao.Control.App;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Alvorio.QB.QingBiaoCommon.MyEnum;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Each column width is a fraction of the grid's current width, and the fractions in each
        /// case add up to 1.0. The last column gives back 3 pixels, so a 1000-pixel grid in the
        /// first case gets 150, 100, 130, 100, 130, 120, 120 and 147. Convert.ToInt32 rounds halves
        /// to even, so the pixel total can drift slightly from the grid width.
        /// </summary>
        private void SetKzjGrid(KzjType kzjType)
        {
            Color color = Color.FromArgb(169, 187, 239);  //蓝色
            kzjBjRcjDjGridList.Header.Style.BackColor = color;
            kzjBjRcjDjGridList.Header.Style.BorderWidth = 1;
            kzjBjTbDjGridList.Header.Style.BackColor = color;
            kzjBjTbDjGridList.Header.Style.BorderWidth = 1;
            // Both grids are cleared whatever the type, so the grid this call does not rebuild is
            // left with no columns. A KzjType value with no case leaves both grids empty and
            // changes no data binding.
            kzjBjRcjDjGridList.Columns.Clear();
            kzjBjTbDjGridList.Columns.Clear();
            switch (kzjType)
            {
                case KzjType.技术参数条文:
                    kzjBjRcjDjGridList.Columns.Add(
                                  formHelper.GetColumn("序号", "序号", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.15), color, true, "")
                              );
                    kzjBjRcjDjGridList.Columns.Add(
                                  formHelper.GetColumn("抗震技术参数图集名称", "抗震技术参数图集名称", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.1), color, true, "")
                              );
                    kzjBjRcjDjGridList.Columns.Add(
                                formHelper.GetColumn("抗震技术参数选用清单及构造详图", "抗震技术参数选用清单及构造详图", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.13), color, true, "")
                              );
                    kzjBjRcjDjGridList.Columns.Add(
                                 formHelper.GetColumn("抗震技术参数选用说明", "抗震技术参数选用说明", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.1), color, true, "")
                               );
                    kzjBjRcjDjGridList.Columns.Add(
                                  formHelper.GetColumn("文件类型", "文件类型", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.13), color, true, "")
                               );
                    kzjBjRcjDjGridList.Columns.Add(
                               formHelper.GetColumn("备  注", "备  注", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.12), color, true, "")
                             );
                    kzjBjRcjDjGridList.Columns.Add(
                                formHelper.GetColumn("地震影响系数右和部分参数", "地震影响系数右和部分参数", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.12), color, true, "")
                                );
                    kzjBjRcjDjGridList.Columns.Add(
                                formHelper.GetColumn("通过计算确定的出屋面附属机电设备支座处的相对水平地震影响系数最大值 αmaxe 系数", "通过计算确定的出屋面附属机电设备支座处的相对水平地震影响系数最大值 αmaxe 系数", Convert.ToInt32(this.kzjBjRcjDjGridList.Width * 0.15 - 3), color, true, "")
                                 );
                    // Only the grid being rebuilt is made visible here; the other grid's Visible
                    // flag is left as it was.
                    kzjBjRcjDjGridList.Visible = true;
                    kzjBjRcjDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_RcjDj;
                    // The grid returned by SetToolTip is cast back and stored in the field, so the
                    // field always points at that returned instance; a return value that is not a
                    // DSkinGridList would throw InvalidCastException.
                    kzjBjRcjDjGridList = (DSkin.Controls.DSkinGridList)formHelper.SetToolTip(kzjBjRcjDjGridList, false);
                    break;
                // This case and the next one share kzjBjTbDjGridList. They add the same first six
                // columns but differ in the last two columns and in the list they bind.
                case KzjType.国家特定工程:
                    kzjBjTbDjGridList.Columns.Add(
                                   formHelper.GetColumn("序号", "序号", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.05), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                   formHelper.GetColumn("条款名称", "条款名称", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                 formHelper.GetColumn("抗震设防类别", "抗震设防类别", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                  );
                    kzjBjTbDjGridList.Columns.Add(
                                 formHelper.GetColumn("场地类型", "场地类型", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                  );
                    kzjBjTbDjGridList.Columns.Add(
                                  formHelper.GetColumn("设防烈度", "设防烈度", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.12), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                  formHelper.GetColumn("结构作用分类系数 Ct", "结构作用分类系数 Ct", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.1), color, true, "")
                                );
                    kzjBjTbDjGridList.Columns.Add(
                                  formHelper.GetColumn("结构阻尼比系数 ζ", "结构阻尼比系数 ζ", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                 formHelper.GetColumn("特征周期 Tg", "特征周期 Tg", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.13 - 3), color, true, "")
                                 );
                    kzjBjTbDjGridList.Visible = true;
                    kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    kzjBjTbDjGridList = (DSkin.Controls.DSkinGridList)formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    break;
                case KzjType.自行采集计算统计:
                    kzjBjTbDjGridList.Columns.Add(
                                   formHelper.GetColumn("序号", "序号", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.05), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                   formHelper.GetColumn("条款名称", "条款名称", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                 formHelper.GetColumn("抗震设防类别", "抗震设防类别", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                  );
                    kzjBjTbDjGridList.Columns.Add(
                                 formHelper.GetColumn("场地类型", "场地类型", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                  );
                    kzjBjTbDjGridList.Columns.Add(
                                  formHelper.GetColumn("设防烈度", "设防烈度", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.12), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                  formHelper.GetColumn("结构作用分类系数 Ct", "结构作用分类系数 Ct", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.1), color, true, "")
                                );
                    kzjBjTbDjGridList.Columns.Add(
                                formHelper.GetColumn("出屋面附属机电设备支座处的相对水平地震影响系数最大值 αmaxe", "出屋面附属机电设备支座处的相对水平地震影响系数最大值 αmaxe", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.15), color, true, "")
                                 );
                    kzjBjTbDjGridList.Columns.Add(
                                formHelper.GetColumn("地震影响系数曲线衰减指数 γ", "地震影响系数曲线衰减指数 γ", Convert.ToInt32(this.kzjBjTbDjGridList.Width * 0.13 - 3), color, true, "")
                                 );
                    kzjBjTbDjGridList.Visible = true;
                    // The list bound here differs from the 国家特定工程 case, so switching between these
                    // two types rebinds the same grid to other data.
                    kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj;
                    kzjBjTbDjGridList = (DSkin.Controls.DSkinGridList)formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    break;
            }
        }
        private void ImportKzjPictureBoxBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks are ignored; only a left click starts the import.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Pending window messages are handled before the modal dialogs below open.
            Application.DoEvents();
            string filePatterns = "";
            // Only records with a non-empty pdffile are considered, and the one that sorts first
            // by qingbiaojsoninfo supplies the patterns. If no record qualifies, filePatterns
            // stays empty.
            List<QingBiaoInfo> qingBiaoJson = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(b => !string.IsNullOrEmpty(b.pdffile)).OrderBy(a => a.qingbiaojsoninfo).ToList();
            if (qingBiaoJson.Count > 0)
            {
                List<string> listKzjFilePath = new List<string>();
                // pdffile is split on commas, and Union with the empty list drops duplicates while
                // keeping the first-seen order. For example, "*.xml,*.XML,*.xml" gives "*.xml" and
                // "*.XML".
                List<string> listKzjFilePathShow = listKzjFilePath.Union(qingBiaoJson[0].pdffile.Split(',').ToList()).ToList();
                if (listKzjFilePathShow.Count > 0)
                {
                    // The patterns are joined with semicolons, which is the separator an
                    // OpenFileDialog filter uses for several patterns in one entry, e.g.
                    // "*.xml;*.XML".
                    filePatterns = string.Join(";", listKzjFilePathShow.ToArray());
                }
            }
            // WinForms 对话框（Mono 无 WPF）：取消或关闭都不导入
            var ofd = new System.Windows.Forms.OpenFileDialog()
            {
                Multiselect = false,
                Title = "请指定正确的施工图设计文件识别结果XML。",
                Filter = "施工图设计文件识别结果(" + filePatterns + ")|" + filePatterns,
            };
            var dialogResult = ofd.ShowDialog();
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            // Only the display name is shortened. The full path in ofd.FileName is still the one
            // passed on for import.
            string fileName = Path.GetFileName(ofd.FileName);
            if (fileName.Length > 10)
            {
                // A name longer than 10 characters keeps its first 10 characters plus "...", so
                // "ABCDEFGHIJKL.xml" becomes "ABCDEFGHIJ...".
                fileName = fileName.Substring(0, 10) + "...";
            }

            // The message puts the full file name and the shortened name side by side in the
            // confirmation text.
            string[] strSpilt = { "施工图", Path.GetFileName(ofd.FileName), "条款文件", fileName, "导入成功！" };
            string message = string.Concat(strSpilt);
            var form = new ConfirmDialogForm("文件导入", "请注意：该操作将会覆盖当前阶段内原有的抗震技术参数条文关系信息，\r\n" + message + "\r\n是否确认继续操作？");
            // Any result other than OK, including closing the dialog, stops here, before any
            // processing object is created.
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The tender and bid file paths, the current area code, both forms, the literal "2"
            // and the chosen file path are handed to the processor as they are.
            var qingBiaoProcess = new QingBiaoProcess(GlobalQingBiao.gPro.TBFilePath, GlobalQingBiao.gPro.ZBFilePath, GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode, ResultForm, this.baseForm, "2", ofd.FileName);
            // ResultForm is hidden before the save starts, and this method does not show it again.
            ResultForm.Hide();
            qingBiaoProcess.SaveFileAttach(this.baseForm);
        }
    }
}
