/*
 * A left click on the picture asks for a save location and exports data to an Excel file through
 * ImportExcel. The default name is a string-table prefix plus a second entry, with the extension
 * from a third. Errors show a warning and are traced; Dispose frees the designer components, then
 * calls the base class.
 */
namespace TalmeLia.QingBiao.Control.Component
{
    using Alvorio.CommonUI.Forms;
    using Alvorio.QB.QingBiaoBizlogic;
    using DSkin.Controls;
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;

    public partial class QBResultBSJCNew : QBResultBSJC
    {
        private void picImport_MouseClick(object sender, MouseEventArgs e)
        {
            string savePath = null;
            System.Windows.Forms.SaveFileDialog sfd = null;
            ImportExcel excel = null;
            string result = null;

            // Only the left button starts an export; other buttons return at once.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // If the string table gives no prefix, a warning is shown and no dialog opens.
            savePath = MessageTable.StringTable.GetString(772);
            if (string.IsNullOrEmpty(savePath))
            {
                new MessageForm(MessageTable.StringTable.GetString(784), MessageForm.eMessageType.Warning);
                return;
            }

            sfd = new System.Windows.Forms.SaveFileDialog();
            excel = new ImportExcel();
            sfd.FileName = savePath + MessageTable.StringTable.GetString(802);
            sfd.AddExtension = true;
            sfd.DefaultExt = MessageTable.StringTable.GetString(814);

            try
            {
                // WinForms 对话框（Mono 无 WPF）：只有确定才导出
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    result = sfd.FileName.ToString();
                    // Export runs only after OK and with a non-empty file name.
                    if (!string.IsNullOrEmpty(result))
                    {
                        excel.OutputExcelByFilter(result, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the export both end here, so the click handler never
                // throws.
                new MessageForm(MessageTable.StringTable.GetString(858), MessageForm.eMessageType.Warning);
                System.Diagnostics.Trace.WriteLine(MessageTable.StringTable.GetString(870) + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, and the base Dispose runs in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
