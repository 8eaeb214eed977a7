namespace RALNOZA.Utils
{
    /// <summary>
    /// 缓存模型扩展
    /// </summary>
    public interface ICache //缓存接口
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string CacheKey { get; }
        /// <summary>
        /// 数据ID
        /// </summary>
        public string CacheId { get; }
        /// <summary>
        /// 缓存属性
        /// </summary>
        public string[] CachePropertys { get; }
    }
}
