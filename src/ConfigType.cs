/*
 * Numbers the nineteen operation kinds, 0 through 18 with no gaps, that a notification setting can
 * refer to, from price changes to complaints.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录大类  
    /// </summary>
    public enum ConfigType //通知配置操作类型
    {
           价格变更 =0,
        新建企业 = 1,
        修改企业 = 2,
        删除企业 = 3,
        新建合同 = 4,
        修改合同 = 5,
        删除合同 = 6,
        关闭合同 = 7,
        启用合同 = 8,
        新建发单 = 9,
        修改发单 = 10,
        停止发单 = 11,
        启用发单 = 12,
        新增驻厂 = 13,
        修改驻厂 = 14,
        删除驻厂 = 15,
        黑名单审核 = 16,
        离职报备 = 17,
        员工投诉 = 18
    }
}
