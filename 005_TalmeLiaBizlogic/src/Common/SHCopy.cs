/*
 * Wraps the shell's SHFileOperation to copy files or folders with shell behaviour. CopyFile fills
 * the sequential, Unicode SHFILEOPSTRUCT, terminates the source and destination lists with double
 * nulls as the API expects, and requests undo support.
 */
using System.Runtime.InteropServices;

namespace TalmeLia.Bizlogic.Common
{
    /// <summary>
    /// 文件移动,拷贝,删除类
    /// </summary>
    public static class SHCopy
    {
        /// <summary>
        /// 声明一个方法用于复制、移动、删除指定的文件
        /// </summary>
        /// <param name="FileOp">其名称是方法的参数</param>
        /// <returns>如果成功返回true 失败返回false</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool SHFileOperation([In, Out] SHFILEOPSTRUCT FileOp);

        //用SHFILEOPSTRUCT struct这个定义的数据结构来表示对文件的操作，这些操作包括了复制、移动、删除等
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class SHFILEOPSTRUCT
        {
            public System.IntPtr hwnd;//父组件句柄
            public uint wFunc;//需要执行的动作 FO_MOVE, FO_COPY, FO_DELETE
            public string pFrom;//需要操作的文件，如果是多选则用/0隔开 如果这个字段以/0/0 结尾则意味着这是最后一个字段
            public string pTo;//目标文件，同样可以为多选
            public ushort fFlags;//操作选项，如FOF_FILESONLY，FOF_NOCONFIRMMKDIR
            public int fAnyOperationsAborted;//当操作执行期间被取消则为true
            public System.IntPtr hNameMappings;//映射数组的句柄
            public string lpszProgressTitle; //进度条上显示的标题
        }


        /// <summary>
        /// Operation codes for wFunc and flag bits for fFlags. CopyFile uses only FO_COPY and
        /// FOF_ALLOWUNDO.
        /// </summary>
        const int FO_MOVE = 0x0001;
        const int FO_COPY = 0x0002;
        const int FO_DELETE = 0x0003;
        const ushort FOF_NOCONFIRMATION = 0x0010;
        const ushort FOF_ALLOWUNDO = 0x0040;
        const ushort FOF_FILESONLY = 0x0080;
        const ushort FOF_NOCONFIRMMKDIR = 0x0200;


        public static bool CopyFile(string source, string dis)
        {
            SHFILEOPSTRUCT fileop = new SHFILEOPSTRUCT();
            fileop.wFunc = FO_COPY;
            // Appending two nulls makes the path list end in the double null the API scans for; a
            // single path counts as a one-item list.
            fileop.pFrom = source + "\0\0";
            fileop.pTo = dis + "\0\0";
            // FOF_NOCONFIRMATION is not set, so the shell can show its own confirmation dialogs,
            // for example before overwriting.
            fileop.fFlags = FOF_ALLOWUNDO;
            fileop.lpszProgressTitle = "正在处理";
            // SHFileOperation returns zero on success, which the bool declaration reads as false.
            // The comparison therefore yields true on success.
            return SHFileOperation(fileop) == false;
        }
    }
}
