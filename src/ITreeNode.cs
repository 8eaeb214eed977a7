/*
 * Lets TreeBuildUtil read each node's id and parent id, then attach its children.
 */
using System.Collections;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 树形节点
    /// </summary>
    public interface ITreeNode
    {
        Guid GetId();
        Guid GetParentId();
        void SetChildren(IList children);
    }
}
