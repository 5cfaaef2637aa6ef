/*
 * A TreeView that draws three-state check boxes through node state images. A click on the state
 * image or the space key toggles a node. ToggleNode sets that node's image, copies the new state
 * down to tagged descendants, and then walks up, marking each ancestor Checked, UnChecked or
 * TriState from its whole subtree. Nodes whose Tag is null cannot be toggled.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    public class ProspectorTreeView : TreeView
    {
        /// <summary>
        /// Set while children are being copied, so a nested ToggleNode call during that copy skips
        /// copying again.
        /// </summary>
        private bool busy;

        public ProspectorTreeView() : base()
        {

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // FindNode gives null unless the click falls inside the state-image square, so clicks
            // on the label only get base handling.
            TreeNode n = this.FindNode(e.X, e.Y);
            if (n != null)
            {
                if (n.Tag == null)
                {
                    return;
                }
                // A click only toggles when it lands on the state image. A state image other than
                // Checked checks, so a partly checked node becomes checked.
                this.ToggleNode(n, (n.StateImageIndex != (int)ProspectorNodeState.Checked));
            }
            base.OnMouseDown(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeNode n = this.SelectedNode;
            if (n != null && e.KeyCode == Keys.Space)
            {
                if (n.Tag == null)
                {
                    return;
                }
                this.ToggleNode(n, (n.StateImageIndex != (int)ProspectorNodeState.Checked));
            }
            base.OnKeyDown(e);
        }
        /// <summary>
        /// The hit box is an ItemHeight square placed two item heights left of the label bounds.
        /// For example, with ItemHeight 16 and a label starting at x=60, the box is Rectangle(28,
        /// top, 16, 16), so only x from 28 to 43 and the row's top 16 pixels match.
        /// </summary>
        private TreeNode FindNode(int x, int y)
        {
            TreeNode node = this.GetNodeAt(x, y);
            if (node != null)
            {
                Rectangle r = new Rectangle(node.Bounds.Left - (this.ItemHeight * 2), node.Bounds.Top, this.ItemHeight, this.ItemHeight);
                if (r.Contains(x, y))
                {
                    return node;
                }
            }
            return null;
        }
        public void ToggleNode(TreeNode node, bool value)
        {
            if (node.Tag == null)
            {
                return;
            }

            node.StateImageIndex = (!value) ? (int)ProspectorNodeState.UnChecked : (int)ProspectorNodeState.Checked;

            // copy the checked state to the node's children
            if (busy == false)
            {
                busy = true;
                this.CopyCheckedToChildren(node.Nodes, value);
                busy = false;
            }

            // fixup the checked state of the parent node
            if (node.Parent != null)
            {
                this.FixupParentState(node.Parent);
            }
        }

        /// <summary>
        /// Recurses depth first. An untagged node is skipped together with its whole subtree, so
        /// its descendants keep their state.
        /// </summary>
        private void CopyCheckedToChildren(TreeNodeCollection nodes, bool value)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null)
                {
                    node.Checked = value;
                    node.StateImageIndex = node.Checked ? (int)ProspectorNodeState.Checked : (int)ProspectorNodeState.UnChecked;
                    if (node.Nodes.Count > 0)
                    {
                        this.CopyCheckedToChildren(node.Nodes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the state from the first child's image and lets GetChildState compare every
        /// descendant against it, then repeats up to the root. Nodes[0] always exists, because this
        /// is only reached from a node's Parent.
        /// </summary>
        private void FixupParentState(TreeNode node)
        {
            ProspectorNodeState state = (ProspectorNodeState)node.Nodes[0].StateImageIndex;
            node.StateImageIndex = (int)this.GetChildState(node.Nodes, state);
            if (node.Parent != null)
            {
                this.FixupParentState(node.Parent);
            }
        }

        /// <summary>
        /// Any image that differs from the running state turns it into TriState, and no branch ever
        /// leaves TriState again. For example, with seed Checked and children Checked then
        /// UnChecked, the state stays Checked and then becomes TriState. Untagged descendants count
        /// too.
        /// </summary>
        private ProspectorNodeState GetChildState(TreeNodeCollection nodes, ProspectorNodeState state)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.StateImageIndex == (int)ProspectorNodeState.Checked)
                {
                    if (state != ProspectorNodeState.Checked)
                    {
                        state = ProspectorNodeState.TriState;
                    }
                }
                else if (state != ProspectorNodeState.UnChecked)
                {
                    state = ProspectorNodeState.TriState;
                }
                if (node.Nodes.Count > 0)
                {
                    state = this.GetChildState(node.Nodes, state);
                }
            }
            return state;
        }
    }
}
