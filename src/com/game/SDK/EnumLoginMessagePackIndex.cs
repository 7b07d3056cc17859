/*
 * Gives each field of a login message its zero-based position, zero to five.
 */
namespace com.game.SDK
{
    /// <summary>
    /// 登录消息中各字段的位置，LoginComplete 按此顺序交给 UpdateLoginInfo
    /// </summary>
    public enum EnumLoginMessagePackIndex
    {
        账号ID = 0,
        登陆时间 = 1,
        账号名 = 2,
        校验码 = 3,
        其他参数 = 4,
        生日 = 5,
    }
}
