using System.Windows.Forms;

namespace NorroRio.ProjectARC.Controls.ThreeStateTreeView
{
    /// <summary>A tree node that carries the item it shows, such as a settings table.</summary>
    public class ThreeTreeNode : TreeNode
    {
        public object Item { get; set; }

        public ThreeTreeNode(string text)
            : base(text)
        { }
    }
}
