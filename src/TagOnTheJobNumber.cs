/*
 * Employment-count tags. 未入职 has the value 4, so numeric order does not follow count order.
 */
namespace RALNOZA.Utils
{
    public enum TagOnTheJobNumber //标签入职次数类型
    {
        首次入职 = 1,
        二次入职 = 2,
        三次入职 = 3,
        未入职 = 4,
        四次入职 = 5,
        多次入职 = 6
    }
}
