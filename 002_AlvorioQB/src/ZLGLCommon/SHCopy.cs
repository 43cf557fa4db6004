/*
 * Copies files or folders through the Windows shell's SHFileOperation call, which handles
 * recursion and wildcards. CopyFile fills one SHFILEOPSTRUCT, marshalled as Unicode, and turns the
 * native result into a success flag.
 */
using System;
using System.Runtime.InteropServices;
namespace Alvorio.QB.ZLGLCommon
{
    public static class SHCopy
    {
        const int FO_MOVE = 1;//表示递归移动多个文件，可以使用通配符，比如“C:/My Documents/*”表示C:/My Documents文件夹下的所有内容。
        const int FO_COPY = 2; //表示递归拷贝多个文件，可以使用通配符。
        const int FO_DELETE = 3;//表示删除多个文件，可以使用通配符，对于FO_DELETE，可以使用标志FOF_ALLOWUNDO将文件送入回收站。
        const ushort FOF_NOCONFIRMATION = 0x0010;
        const ushort FOF_ALLOWUNDO = 0x0040;
        const ushort FOF_FILESONLY = 0x0080;
        const ushort FOF_NOCONFIRMMKDIR = 0x0200;
        [System.Runtime.InteropServices.DllImport("shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool SHFileOperation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] SHFILEOPSTRUCT str);
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public class SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }
        public static bool CopyFile(string source, string dis)
        {
            SHFILEOPSTRUCT FileOpStruct = new SHFILEOPSTRUCT();
            FileOpStruct.wFunc = FO_COPY;
            // The shell reads pFrom and pTo as lists of null-terminated names that end with an
            // empty name, so each path gets extra terminators.
            FileOpStruct.pFrom = source + '\0' + '\0';
            FileOpStruct.pTo = dis + '\0' + '\0';
            FileOpStruct.fFlags = FOF_ALLOWUNDO;
            FileOpStruct.lpszProgressTitle = "正在复制文件…";//复制文件时显示的对话框标题
            // The native call returns zero on success, which marshals to false, so the negation
            // yields true on success.
            return !SHFileOperation(FileOpStruct);
        }
    }
}
