using System.Collections.Generic;
using System.Windows.Forms;

namespace ViewFilesUtility
{
    /// <summary>The tree of a file tab: each node reads "caption: value".</summary>
    public class TreeListView : TreeView
    {
        private readonly List<TreeNode> added = new List<TreeNode>();

        public void BeginAdd()
        {
            BeginUpdate();
        }

        /// <summary>Adds a node under the node with id parent (-1: a root) and returns its id.</summary>
        public int AddNode(int parent, string caption, string value)
        {
            var node = new TreeNode(string.IsNullOrEmpty(value) ? caption : caption + ": " + value);
            (parent < 0 ? Nodes : added[parent].Nodes).Add(node);
            added.Add(node);
            return added.Count - 1;
        }

        public void FinishAdd()
        {
            foreach (TreeNode root in Nodes)
            {
                root.Expand();
            }
            EndUpdate();
        }
    }
}
