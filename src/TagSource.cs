/*
 * Numbers where a tag came from, 1 through 9. The value 0 matches no source.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 标签来源类型
    /// </summary>
    public enum TagSource //标签来源类型
    {
        招聘端App报名 = 1,
        微信小程序报名 = 2,
        招聘端App添加 = 3,
        商户Web端后台添加 = 4,
        商户Web端后台导入 = 5,
        服务端App刷证录入 = 6,
        门店端Web后台导入报名 = 7,
        微信小程序实名认证 =8,
        微信小程序裂变 = 9
    }
}
