namespace EvneTro.ManageCode
{
    /// <summary>
    /// 操作结果，取值与 Jump.intoMsg 的提示类型一致：0 失败，1 成功，3 非法请求
    /// </summary>
    public enum _resultType
    {
        noEnough = 0,
        isOk = 1,
        isError = 3
    }

    /// <summary>
    /// 后台日志类型，取值与 UserControl.addUserLog 的 type 一致：1 添加，2 编辑
    /// </summary>
    public enum _logType
    {
        addSome = 1,
        alter = 2
    }
}
