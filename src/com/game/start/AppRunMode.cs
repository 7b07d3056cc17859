namespace com.game.start
{
    /// <summary>
    /// 运行模式，AppStart.RunMode 的取值
    /// </summary>
    public enum AppRunMode
    {
        单机 = 0,
        移动SDK = 1,
        联运SDK = 2,
        tw_UC = 4,
    }
}
