namespace RALNOZA.Utils
{
    /// <summary>
    /// 环境
    /// </summary>
    public enum ENVIRONMENT //运行环境类型
    {
        //开发环境
        Development,
        //测试环境
        Release,
        //生产环境
        Production,
        //预览环境
        Preview
    }
}
