/*
 * Numbers a contact's relationship to the person, 0 through 5.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 联系人关系类型
    /// </summary>
    public enum RelationshipType //联系人关系类型
    {
        父母 = 0,
        配偶 = 1,
        亲属 = 2,
        同事 = 3,
        朋友 = 4,
        其他 = 5
    }
}
