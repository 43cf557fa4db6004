using System;
using System.Data;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.CommonUI.Forms;
using System.Diagnostics;

namespace RenveBex.AnBiaoOptimization.Bizlogic
{
    /// <summary>
    /// Writes the DataSet to an Excel file and then opens Explorer with that file selected.
    /// </summary>
    public class ImportExcel
    {
        public void ImportAll(string FilePath, DataSet ds)
        {
            try
            {
                ExportToExcel.Export(ds,FilePath);
                Process explorerProcess;
                explorerProcess=new Process();
                explorerProcess.StartInfo.FileName = "explorer.exe";
                // FilePath is appended without quotes, so a path containing spaces or commas may
                // not be selected.
                explorerProcess.StartInfo.Arguments = @"/e,/select," + FilePath;
                explorerProcess.Start();
            }
            catch(Exception e)
            {
                // Every failure, including one raised by the export itself, shows this one
                // message.
                MessageForm messageForm = new MessageForm("Excel文件不存在!", MessageForm.eMessageType.Warning);
                messageForm.ShowDialog();
            }
        }
    }
}
