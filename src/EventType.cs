/*
 * Numbers the fine-grained steps of a person's recruitment record, 1 through 33. No member has the
 * value 0, so a default EventType matches no named step.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录小类  
    /// </summary>
    public enum EventType //操作记录类型
    {
        报名 = 1,
        接待 = 2,
        收证 = 3,
        发车 = 4,
        到厂 = 5,
        录取 = 6,
        报到 = 7,
        取消报名 = 8,
        取消收证 = 9,
        取消发车 = 10,
        取消到厂 = 11,
        取消录取 = 12,
        取消报到 = 13,
        退证 = 14,
        换企业 = 15,
        在职 = 16,
        离职 = 17,
        拉黑 = 18,
        已提报 = 19,
        已接到 = 20,
        已住宿 = 21,
        已离宿 = 22,
        已带回 = 23,
        未报名 = 24,
        取消拉黑 = 25,
        微信留资料 = 26,
        抖音留资料 = 27,
        快手留资料 = 28,
        喵职留资料 = 29,
        归属 = 30,
        意向离职 = 31,
        确认离职 = 32,
        确认在职 = 33
    }
}
