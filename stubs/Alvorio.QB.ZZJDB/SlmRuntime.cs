// Stand-in for the Sense5 (slm) dongle runtime wrapper Alvorio.QB.ZZJDB.SlmRuntime. The device
// cannot be had: the runtime initialises, but no dongle is ever found, so every call that needs one
// answers SS_ERROR_DEVICE_NOT_FOUND and the callers' licence checks stay in force. No key is made.
using System;
using System.Runtime.InteropServices;

namespace Alvorio.QB.ZZJDB
{
    /// <summary>初始化回调</summary>
    public delegate uint callback(uint message, IntPtr wparam, IntPtr lparam);

    [StructLayout(LayoutKind.Sequential)]
    public struct ST_INIT_PARAM
    {
        public uint version;
        public uint flag;
        public callback pfn;
        public uint timeout;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] password;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ST_LOGIN_PARAM
    {
        public uint size;
        public uint license_id;
        public uint reserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] sn;
        public uint login_mode;
        public uint login_flag;
    }

    public enum INFO_FORMAT_TYPE : uint
    {
        JSON = 2,
        STRUCT = 3,
        STRING_KV = 4,
        CIPHER = 5
    }

    public enum LIC_USER_DATA_TYPE : uint
    {
        ROM = 0,
        RAW = 1,
        PUB = 2
    }

    public static class SlmRuntime
    {
        /// <summary>成功</summary>
        public const uint SS_OK = 0;
        /// <summary>未找到加密锁</summary>
        public const uint SS_ERROR_DEVICE_NOT_FOUND = 0x13000001;
        /// <summary>无效句柄（未登录）</summary>
        public const uint SS_ERROR_INVALID_HANDLE = 0x00000016;

        public static uint EPslm_init(ref ST_INIT_PARAM pst_init)
        {
            return SS_OK;
        }

        public static uint EPslm_enum_device(ref IntPtr device_info)
        {
            device_info = IntPtr.Zero;
            return SS_ERROR_DEVICE_NOT_FOUND;
        }

        public static uint EPslm_enum_license_id(string device_info, ref IntPtr license_ids)
        {
            license_ids = IntPtr.Zero;
            return SS_ERROR_DEVICE_NOT_FOUND;
        }

        public static uint EPslm_login(ref ST_LOGIN_PARAM license_param, INFO_FORMAT_TYPE param_format, ref uint slm_handle, IntPtr auth)
        {
            slm_handle = 0;
            return SS_ERROR_DEVICE_NOT_FOUND;
        }

        public static uint EPslm_logout(uint slm_handle)
        {
            return SS_ERROR_INVALID_HANDLE;
        }

        public static uint EPslm_user_data_getsize(uint slm_handle, LIC_USER_DATA_TYPE type, ref uint pmem_size)
        {
            pmem_size = 0;
            return SS_ERROR_INVALID_HANDLE;
        }

        public static uint EPslm_user_data_read(uint slm_handle, LIC_USER_DATA_TYPE type, byte[] readbuf, uint offset, uint len)
        {
            return SS_ERROR_INVALID_HANDLE;
        }

        public static uint EPslm_update_ex(byte[] lock_sn, string d2c_file, ref IntPtr error_msg)
        {
            error_msg = IntPtr.Zero;
            return SS_ERROR_DEVICE_NOT_FOUND;
        }

        public static uint EPslm_free(IntPtr buffer)
        {
            return SS_OK;
        }
    }
}
