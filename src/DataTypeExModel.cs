namespace RALNOZA.Utils
{
    /// <summary>
    /// 数据字典类型详解
    /// </summary>
    public class DataTypeExModel //数据类型扩展类
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string itemKey { get; set; }
        /// <summary>
        /// 对应id
        /// (不唯一记录重复的类型，取其公共点的id类型)
        /// </summary>
        public string typeKey { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createTime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updateTime { get; set; }
    }
}
