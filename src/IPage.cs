namespace RALNOZA.Utils
{
    /// <summary>
    /// 查询分页的基类
    /// </summary>
    public interface IPage //分页接口
    {
        /// <summary>
        /// 页面条数
        /// </summary>
        public int MaxResultCount { get; set; }
        /// <summary>
        /// 当前页
        /// </summary>
        public int SkipCount { get; set; }
    }
}
