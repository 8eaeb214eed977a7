namespace RALNOZA.Utils
{
    /// <summary>
    /// 员工
    /// </summary>
    public class EmployeeDto
    {
    }
}
