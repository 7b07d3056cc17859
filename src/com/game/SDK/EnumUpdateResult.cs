namespace com.game.SDK
{
    /// <summary>
    /// 自动更新的结果，与 SDKManager.resultState 同值
    /// </summary>
    public enum EnumUpdateResult : byte
    {
        不需要更新 = 1,
        取消了普通更新 = 2,
        更新发生异常 = 3,
    }
}
