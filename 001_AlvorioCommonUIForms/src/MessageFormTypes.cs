namespace Alvorio.CommonUI
{
    /// <summary>
    /// MessageForm 的提示类型：数值即 MessageForm(string, int) 的类型（1 成功、2 警告、3 错误）
    /// </summary>
    public enum MessageFormType
    {
        OK = 1
    }
}

namespace Alvorio.CommonUI.Forms
{
    public enum MessageFormEnum
    {
        Suc = 1,
        Error = 3
    }

    public static class MsgBoxForm
    {
        public enum enumMessageDialogType
        {
            ErrorConfirm = 3
        }
    }
}
