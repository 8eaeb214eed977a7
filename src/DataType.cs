/*
 * Keys for the data-dictionary categories. Each number is set explicitly, so the order and the
 * gaps in the list carry no meaning.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 数据字典枚举
    /// </summary>
    public enum DataType //数据字典类型 
    {
        /// <summary>
        /// This member is listed first but is numbered 83. Changing any number changes which stored
        /// code maps to which category.
        /// </summary>
        字段权限 = 83
        , 行业 = 1
        , 规模 = 2
        , 竞争等级 = 5
        , 派遣公司 = 8
        , 籍贯 = 10
        , 身份证有效期 = 11
        , 民族 = 12
        , 奖金 = 22
        , 补助 = 23
        , 保险 = 24
        , 休假 = 25
        , 企业福利 = 26
        , 学历要求 = 27
        , 文化要求 = 28
        , 身体要求 = 29
        , 其他要求 = 30
        , 离职时间 = 31
        , 部门岗位 = 34
        , 上班形式 = 35
        , 加班安排 = 36
        , 休息安排 = 37
        , 作业方式 = 38
        , 车间要求 = 40
        , 车间环境 = 41
        , 饮食费用 = 42
        , 消费方式 = 43
        , 住宿费用 = 44
        , 水电费用 = 45
        , 宿舍标准 = 46
        , 宿舍条件 = 47
        , 照片底色 = 48
        , 照片尺寸 = 49
        , 照片数量 = 50
        , 身份证数量 = 51
        , 健康证有效期 = 52
        , 岗位名称 = 71
        , 上传图片标识 = 73
        , 反馈类型 = 84
        , 问题类型 = 85
        , 广告位置 = 86
        , 公告类型=87
        ,自定义配置=88
        ,用户组=89
        ,工资全局隐藏字段=90
        ,保险公司=91
        ,保险方案=92
        ,工资条隐藏=93
        ,小程序类型=94
        ,公共库获取最大数=95
        ,是否开放公共库=96
        ,个人库最大数=97
    }
}
