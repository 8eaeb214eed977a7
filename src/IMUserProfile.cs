namespace RALNOZA.Utils
{
    /// <summary>
    /// IM用户信息
    /// </summary>
    public enum IMUserProfile //IM用户类型
    {
        /// <summary>
        /// The names are sent as profile field tags, so they must stay spelled exactly as they are.
        /// The implicit values follow declaration order.
        /// </summary>
        Tag_Profile_IM_Nick,                      // 昵称
        Tag_Profile_IM_Gender,                    // 性别
        Tag_Profile_IM_BirthDay,                  // 生日
        Tag_Profile_IM_Location,                  // 所在地
        Tag_Profile_IM_SelfSignature,             // 自我介绍
        Tag_Profile_IM_AllowType,                 // 添加好友方式
        Tag_Profile_IM_Language,                  // 各语言
        Tag_Profile_IM_Image,                     // 头像
        Tag_Profile_IM_MsgSettings,               // 消息设置
        Tag_Profile_IM_AdminForbidType,           // 管理员可以加好友方式
        Tag_Profile_IM_Level,                     // 等级 
        Tag_Profile_IM_Role,                      // 角色
    }
}
