/*
 * The explicit values fix each back-office log category to a stable number.
 */
namespace EvneTro.Common
{
    /// <summary>
    /// 后台操作日志类型（0 为登录日志，addUserLog 对其另有处理）
    /// </summary>
    public enum emUserLogType
    {
        Login = 0,
        AddData = 1,
        UpdateData = 2,
        DeleteData = 3,
        SystemManage = 4,
        Memorandum = 5
    }
}
