/*
 * Numbers the tag categories, 1 through 10. The value 0 matches no category.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 标签种类类型
    /// </summary>
    public enum TagType //标签类别类型
    {
        入职次数 = 1,
        来源 = 2,
        在职企业 = 3,
        当前状态 = 4,
        提示消息 = 5,
        意向离职 = 6,
        合同到期 = 7,
        微信小程序报名 = 8,
        报名次数 = 9,
        微信小程序裂变 = 10
    }
}
