/*
 * Turns a flat list of ITreeNode items into a forest by matching each node's parent id against the
 * other nodes' ids. Build first gives every node its list of direct children, recursively, through
 * SetChildren. It then returns the nodes whose parent id equals the root parent id, which is
 * Guid.Empty unless SetRootParentId was called first. Nodes are changed in place.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 创建树形结构工具
    /// </summary>
    public class TreeBuildUtil<T> where T : ITreeNode //创建树形结构工具
    {
        //设置根节点的父级为0，主要是因为Guid不可为null
        private Guid _rootParentId = Guid.Empty;

        /// <summary>
        /// 设置根节点的父级为0，主要是因为Guid不可为null
        /// 例如当前场景下，根节点的父级为Guid.Empty
        /// </summary>
        /// <param name="rootParentId"></param>
        public void SetRootParentId(Guid rootParentId) //设置根节点的父级为0，主要是因为Guid不可为null
        {
            _rootParentId = rootParentId;
        }

        /// <summary>
        /// 构建树
        /// 例如：单位 => 区域 => 用户
        /// </summary>
        /// <param name="nodes">全部单位</param>
        /// <returns></returns>
        public List<T> Build(List<T> nodes) //构建树
        {
            // This scans the whole list for every node and every descendant, so a node deep in the
            // tree has SetChildren called once per ancestor, each time with an equal list.
            nodes.ForEach(u =>
            {
                BuildChildNodes(nodes, u, new List<T>());
            });

            List<T> result = new();
            nodes.ForEach(u =>
            {
                // With the default root, a node whose parent is Guid.Empty is returned. A node
                // whose parent id matches neither the root nor any node still gets its children
                // but is left out of the result.
                if (_rootParentId == u.GetParentId()) //由于设置顶级Guid.Empty
                {
                    result.Add(u);
                }
            });
            return result;
        }

        /// <summary>
        /// 构建子节点
        /// </summary>
        /// <param name="totalNodes">全部菜单</param>
        /// <param name="node">父菜单</param>
        /// <param name="childNodeList">子菜单</param>
        private void BuildChildNodes(List<T> totalNodes, T node, List<T> childNodeList) //构建子菜单
        {
            List<T> nodeSubList = new();
            totalNodes.ForEach(u =>
            {
                //如果当前循环菜单等于父菜单
                if (u.GetParentId().Equals(node.GetId()))
                {
                    nodeSubList.Add(u);
                }
            });
            //然后递归构建子菜单
            nodeSubList.ForEach(u =>
            {
                BuildChildNodes(totalNodes, u, new List<T>());
            });
            childNodeList.AddRange(nodeSubList);
            node.SetChildren(childNodeList);
        }
    }
}
