namespace RALNOZA.Utils
{
    /// <summary>
    /// 客户
    /// </summary>
    public class CustomerDto
    {
    }
}
