namespace RALNOZA.Utils
{
    /// <summary>
    /// 离职申请
    /// </summary>
    public class DimissionApplyDto
    {
    }
}
