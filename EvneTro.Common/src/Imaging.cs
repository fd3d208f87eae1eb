namespace EvneTro.Common.Imaging
{
    /// <summary>
    /// 三个后台页面 using 了本命名空间但不使用其中任何类型；C# 不能声明空命名空间，故留此占位。
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
