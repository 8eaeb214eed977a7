/*
 * Numbers the top-level actions an operation record can hold, 0 through 24 without gaps, from
 * login and editing through auditing, dispatch and payments.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录大类  
    /// </summary>
    public enum EventTitle //事件类型
    {
         登录 =0,
        新增 = 1,
        修改 = 2,
        删除 = 3,
        导出 = 4,
        导入 = 5,
        登出 = 6,
        授权 = 7,
        禁用 = 8,
        启用 = 9,
        发布 = 10,
        取消 = 11,
        审核通过 = 12,
        审核驳回 = 13,
        派发 = 14,
        取消派发 = 15,
        处理 = 16,
        回访 = 17,
        上传合同文档 = 18,
        替换合同文档 = 19,
        充值 = 20,
        发薪 = 21,
        扣回 = 22,
        回单下载 = 23,
        提现 = 24
    }
}
