using System;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.CommonUI;
using Alvorio.CommonUI.Forms;
using Xunit;

namespace Tests.P001
{
    public class DialogTests
    {
        /// <summary>显示模态窗口，窗口出现后左键单击控件 c，返回 ShowDialog 的结果</summary>
        internal static DialogResult ShowAndClick(Form form, Control c)
        {
            form.Shown += (s, e) => form.BeginInvoke(new Action(() =>
            {
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                if (form.Visible) form.Close();
            }));
            return form.ShowDialog();
        }

        [Fact]
        public void MessageForm_ShowsMessageWithIconOfItsType_AndClosesOnConfirm()
        {
            using (var form = new MessageForm("文件正在使用中", MessageForm.eMessageType.Warning))
            {
                Assert.Equal("文件正在使用中", form.Controls["lblInfo"].Text);
                Assert.NotNull(((PictureBox)form.Controls["picTip"]).Image);
                bool closedByConfirm = false;
                form.FormClosed += (s, e) => closedByConfirm = true;
                ShowAndClick(form, form.Controls["btnConfirm"]);
                Assert.True(closedByConfirm);
            }
            using (var form = new MessageForm("导出成功", MessageFormType.OK))
                Assert.NotNull(((PictureBox)form.Controls["picTip"]).Image);
            using (var form = new MessageForm("x", 0))
                Assert.Null(((PictureBox)form.Controls["picTip"]).Image);
        }

        [Fact]
        public void ConfirmDialog_ReturnsOkFromConfirm_CancelFromCancelAndClose()
        {
            // 按钮的文字与控件名都被隐藏（""），按控件本身找
            using (var form = new ConfirmDialogForm("文件导入", "是否确认继续操作？"))
                Assert.Equal(DialogResult.OK, ShowAndClick(form, Field(form, "btnConfirm")));
            using (var form = new ConfirmDialogForm("是否删除？"))
                Assert.Equal(DialogResult.Cancel, ShowAndClick(form, Field(form, "btnCancel")));
            using (var form = new ConfirmDialogForm("是否删除？"))
                Assert.Equal(DialogResult.Cancel, ShowAndClick(form, Field(form, "lblClose")));
        }

        private static Control Field(Form form, string name)
        {
            return (Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
