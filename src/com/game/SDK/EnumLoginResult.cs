namespace com.game.SDK
{
    /// <summary>
    /// 平台登录结果，与 PlatformLoginResult.result 同值
    /// </summary>
    public enum EnumLoginResult : byte
    {
        登陆发生异常 = 0,
        登陆成功 = 1,
    }
}
