// Stand-in for AlvoRioCA, the CA key (USB certificate key) driver wrapper that 006's TBFileUpload calls.
// The device cannot be had: the driver layer loads, but no key is ever present, so no certificate
// serial number is returned and the caller's "未检测到CA锁" check stays in force. No key is made.

/// <summary>
/// CA锁驱动（替身）：驱动可初始化，但没有插入任何CA锁
/// </summary>
public static class AlvoRioCA
{
    /// <summary>成功</summary>
    public const int CA_OK = 1;
    /// <summary>未检测到CA锁</summary>
    public const int CA_ERR_NO_KEY = -1;

    /// <summary>
    /// 按CA类型初始化驱动组件，返回1表示成功
    /// </summary>
    public static int CAInit(int type)
    {
        return CA_OK;
    }

    /// <summary>
    /// 打开证书（读锁）：没有锁时返回错误码
    /// </summary>
    public static int EpCertInit(int index, string pin, string reserved)
    {
        return CA_ERR_NO_KEY;
    }

    /// <summary>
    /// 证书序列号：没有锁时为空串
    /// </summary>
    public static string GetCertSN()
    {
        return "";
    }

    /// <summary>
    /// 用CA锁解密（002 AnBiaoBizlogic.Common.CheckTBDW）：没有锁时不解出任何内容，返回错误码
    /// </summary>
    public static int DecryptEx(string cipherText, System.Text.StringBuilder plainText)
    {
        return CA_ERR_NO_KEY;
    }
}
