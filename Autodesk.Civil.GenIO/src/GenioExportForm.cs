/*
 * Lists the drawing's alignments, sites, surfaces and points as checkable tree nodes, and when
 * Export is clicked hands the checked ones to the supplied GenioWriter, then reports the results.
 * FillTree builds each node with an ExportElement as its Tag, and records every flag node in
 * flagNodes with the setter of its owner's option. CollectSelection must run before each write: it
 * first pushes the flag states into their owners, then refills the shared container from the
 * checked nodes. Double-clicking an alignment lets its label, model name and station intervals be
 * edited before export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AECC.Interop.Land;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The export window. The drawing's alignments, sites, surfaces and points stand in a
    /// ProspectorTreeView as Export* elements; the checked ones go to the GenioWriter.
    /// </summary>
    public class GenioExportForm : Form
    {
        /// <summary>
        /// Supplied by the caller; the form only calls its Write method.
        /// </summary>
        private readonly GenioWriter writer;
        /// <summary>
        /// Kept for the life of the form and refilled by CollectSelection on every export, so edits
        /// made in the LabelEditor stay on the same elements between exports.
        /// </summary>
        private readonly ExportContainer container = new ExportContainer();

        /// <summary>Flag nodes (mesh, boundary, ...) and the option of their owner that each one sets.</summary>
        private readonly Dictionary<TreeNode, Action<bool>> flagNodes = new Dictionary<TreeNode, Action<bool>>();

        private ProspectorTreeView tvSelection;
        private Button btnExport;
        private Button btnClose;
        private Label lblStatus;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls that LocalizeUI labels and
        /// FillTree fills.
        /// </summary>
        public GenioExportForm(GenioWriter writer)
        {
            this.writer = writer;
            InitializeComponent();
            LocalizeUI();
            FillTree();
        }

        /// <summary>
        /// The Fill-docked control is added first to each collection, so WinForms docks it last and
        /// it takes whatever space the bottom panel or the buttons leave.
        /// </summary>
        private void InitializeComponent()
        {
            tvSelection = new ProspectorTreeView { Dock = DockStyle.Fill, HideSelection = false };
            // The tree finds the check box two item heights left of the text, so each node also has
            // a (blank) icon; the state images follow ProspectorNodeState: checked, unchecked, partly.
            var size = tvSelection.ItemHeight;
            tvSelection.ImageList = new ImageList { ImageSize = new Size(size, size) };
            tvSelection.ImageList.Images.Add(new Bitmap(size, size));
            tvSelection.StateImageList = new ImageList { ImageSize = new Size(size, size) };
            foreach (var state in new[] { ButtonState.Checked, ButtonState.Normal, ButtonState.Checked | ButtonState.Inactive })
            {
                var image = new Bitmap(size, size);
                using (var graphics = Graphics.FromImage(image))
                    ControlPaint.DrawCheckBox(graphics, 1, 1, size - 2, size - 2, state);
                tvSelection.StateImageList.Images.Add(image);
            }
            tvSelection.NodeMouseDoubleClick += tvSelection_NodeMouseDoubleClick;

            btnExport = new Button { Dock = DockStyle.Right, Width = 90 };
            btnExport.Click += btnExport_Click;
            btnClose = new Button { Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };
            lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
            buttons.Controls.AddRange(new Control[] { lblStatus, btnExport, btnClose });

            Controls.AddRange(new Control[] { tvSelection, buttons });
            CancelButton = btnClose;
            ClientSize = new Size(420, 480);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void LocalizeUI()
        {
            Text = Localizer.GetString("SUIExportFormCaption");
            btnExport.Text = Localizer.GetString("SUIButtonExport");
            btnClose.Text = Localizer.GetString("SUIButtonClose");
        }

        /// <summary>
        /// Alignments without a site, the sites with their alignments, the surfaces with their mesh,
        /// boundary and contour flags, and the points; all unchecked.
        /// </summary>
        private void FillTree()
        {
            var alignments = AddNode(tvSelection.Nodes, new ExportNodeParent(Localizer.GetString("TreeNodeAlignmentsName")));
            // Siteless alignments get a null site; those under a site get their ExportSite.
            AddAlignments(alignments, Gio.AeccDoc.AlignmentsSiteless, null);

            var sites = AddNode(tvSelection.Nodes, new ExportNodeParent(Localizer.GetString("TreeNodeSitesName")));
            for (var i = 0; i < Gio.AeccDoc.Sites.Count; i++)
            {
                var site = Gio.AeccDoc.Sites.Item(i);
                var exportSite = new ExportSite(site.Name, site.Handle, string.Empty, string.Empty);
                var siteNode = AddNode(sites.Nodes, exportSite);
                // The Alignments flag node becomes the parent of the site's alignment nodes, so
                // those nodes sit two levels below the site node.
                AddAlignments(AddFlag(siteNode, "NodeFlagAlignments", v => exportSite.ExtractAlignments = v), site.Alignments, exportSite);
                AddFlag(siteNode, "NodeFlagSiteFeatureLines", v => exportSite.ExtractFeatureLines = v);
                AddFlag(siteNode, "NodeFlagSiteParcels", v => exportSite.ExtractPlots = v);
            }

            var surfaces = AddNode(tvSelection.Nodes, new ExportNodeParent(Localizer.GetString("TreeNodeSurfacesName")));
            for (var i = 0; i < Gio.AeccDoc.Surfaces.Count; i++)
            {
                var surface = Gio.AeccDoc.Surfaces[i];
                // Every surface is offered as a TIN; GenioWriter writes it only when its mesh flag
                // ends up set.
                var exportSurface = new ExportSurface(surface.Name, surface.Handle, string.Empty, string.Empty, ExportSurfaceType.Tin);
                var surfaceNode = AddNode(surfaces.Nodes, exportSurface);
                AddFlag(surfaceNode, "NodeFlagSurfaceMesh", v => exportSurface.ExtractMesh = v);
                AddFlag(surfaceNode, "NodeFlagSurfaceBoundary", v => exportSurface.ExtractBoundary = v);
                AddFlag(surfaceNode, "NodeFlagSurfaceContours", v => exportSurface.ExtractContours = v);
            }

            // One node stands for all points, and it is added only when the drawing has at least
            // one.
            if (Gio.AeccDb.Points.Count > 0)
                AddNode(tvSelection.Nodes, new ExportPoints(Localizer.GetString("TreeNodePointsName"), string.Empty, string.Empty, string.Empty));
            tvSelection.ExpandAll();
        }

        private void AddAlignments(TreeNode parent, AeccAlignments alignments, ExportSite site)
        {
            for (var i = 0; i < alignments.Count; i++)
            {
                var alignment = alignments.Item(i);
                // The names the import or an earlier export stored on it.
                var stored = GenioWriter.GetStoredNames(GenioImport.GetObjectId(alignment.Handle));
                AddNode(parent.Nodes, new ExportAlignment(alignment.Name, alignment.Handle, string.Empty, string.Empty)
                {
                    Site = site,
                    ModelName = stored?[0] ?? string.Empty,
                    StringLabel = stored?[1] ?? string.Empty
                });
            }
        }

        private TreeNode AddNode(TreeNodeCollection nodes, ExportElement element)
        {
            var node = nodes.Add(element.Name);
            node.Tag = element;
            // Every node starts unchecked; the state index is an index into the three state images
            // built in InitializeComponent.
            node.StateImageIndex = (int)ProspectorNodeState.UnChecked;
            // Only objects to export keep a link back to their node; flag and group nodes do not.
            if (!(element is ExportNodeFlag) && !(element is ExportNodeParent)) element.Node = node;
            return node;
        }

        private TreeNode AddFlag(TreeNode owner, string key, Action<bool> setOption)
        {
            var node = AddNode(owner.Nodes, new ExportNodeFlag(Localizer.GetString(key)));
            // The node is always new, so the dictionary key is never duplicated.
            flagNodes.Add(node, setOption);
            return node;
        }

        /// <summary>An alignment's stored names and station intervals are edited in the LabelEditor.</summary>
        private void tvSelection_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nodes other than alignments ignore double-clicks.
            if (!(e.Node.Tag is ExportAlignment alignment)) return;
            using (var editor = new LabelEditor(alignment.StringLabel, alignment.ModelName, alignment.UseStationIntervalOverrides,
                       alignment.StationInterval, alignment.StationIntervalSpirals))
            {
                // A cancelled dialog leaves the alignment's values untouched.
                if (editor.ShowDialog(this) != DialogResult.OK) return;
                alignment.StringLabel = editor.tbStringLabel.Text;
                alignment.ModelName = editor.tbModelName.Text;
                alignment.UseStationIntervalOverrides = editor.cbxStationInterval.Checked;
                // NumericUpDown gives decimals; the element keeps doubles.
                alignment.StationInterval = (double)editor.nudStationInterval.Value;
                alignment.StationIntervalSpirals = (double)editor.nudStationIntervalSpirals.Value;
            }
        }

        /// <summary>
        /// Fills the container from the tree: the flags set their owner's options, and an object is
        /// selected when its node is checked or partly checked.
        /// </summary>
        private void CollectSelection()
        {
            // Flags are applied before the elements are collected, and only a fully checked flag
            // counts as true; a partly checked state sets the option to false.
            foreach (var flag in flagNodes)
                flag.Value(flag.Key.StateImageIndex == (int)ProspectorNodeState.Checked);
            // Cleared so that an earlier export's elements are not added a second time.
            container.Elements.Clear();
            foreach (var node in AllNodes(tvSelection.Nodes))
            {
                // Group headers, sites and flag nodes are skipped; only alignments, surfaces and
                // points go into the container.
                if (!(node.Tag is ExportAlignment) && !(node.Tag is ExportSurface) && !(node.Tag is ExportPoints)) continue;
                var element = (ExportElement)node.Tag;
                // Partly checked also selects: a surface with only its boundary flag checked is
                // selected, but its mesh option is false, so GenioWriter marks it unsupported
                // rather than writing it.
                element.IsSelected = node.StateImageIndex != (int)ProspectorNodeState.UnChecked;
                container.Elements.Add(element);
            }
        }

        /// <summary>
        /// Depth-first, with each parent before its children.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        private void btnExport_Click(object sender, EventArgs e)
        {
            CollectSelection();
            // With nothing selected, a warning is shown and no file is asked for.
            if (container.SelectedElementsCount == 0)
            {
                MessageBox.Show(Localizer.GetString("ErrExportSelectionErrorNoneSelected"), Localizer.GetString("ErrExportSelectionErrorCaption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = Localizer.GetString("OFDExportFile");
                dialog.Filter = Localizer.GetString("OFDFilter");
                dialog.DefaultExt = Localizer.GetString("OFDDefaultExtension");
                // Starts in the folder of the last export.
                dialog.InitialDirectory = Gio.GenioPath;
                if (dialog.ShowDialog(this) == DialogResult.OK) Export(dialog.FileName);
            }
        }

        /// <summary>Writes the selection and reports each failed object and the totals on the command line.</summary>
        private void Export(string fileName)
        {
            var timer = new HighResTimer();
            timer.Start();
            var written = writer.Write(fileName, container);
            timer.Stop();
            // The folder is remembered only after the write has returned.
            Gio.GenioPath = Path.GetDirectoryName(fileName);

            // Write clears ErrorCondition on every selected element before extracting it, so only
            // failures from this export are listed.
            foreach (var element in container.Elements.Where(x => x.IsSelected && !string.IsNullOrEmpty(x.ErrorCondition)))
                Gio.ActiveEditor.WriteMessage(element.Name + ": " + element.ErrorCondition + "\n");
            // Written against selected, e.g. 3 of 4 when one element failed.
            lblStatus.Text = string.Format(Localizer.GetString("MSGExportComplete"), written, container.SelectedElementsCount);
            Gio.ActiveEditor.WriteMessage(lblStatus.Text + "\n");
            Gio.ActiveEditor.WriteMessage(Localizer.GetString("MSGExportTime") + "\n", timer.ElapsedTime.Milliseconds);
            Gio.ActiveEditor.WriteMessage(Localizer.GetString("MSGGenioExportFinished") + "\n", fileName);
        }
    }
}
