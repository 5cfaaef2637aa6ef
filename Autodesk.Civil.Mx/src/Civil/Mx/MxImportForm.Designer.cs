using System.Drawing;
using System.Windows.Forms;
using Properties = Autodesk.Civil.GenIO.Properties;

namespace Autodesk.Civil.Mx
{
    public partial class MxImportForm : Form
    {
        #region private void InitializeComponent()
        /// <summary>
        /// Builds all controls inside suspended layout; image indexes must match ImageList key
        /// order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MxImportForm));
            statusStrip = new System.Windows.Forms.StatusStrip();
            statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            progressBar = new System.Windows.Forms.ToolStripProgressBar();
            ctmModels = new System.Windows.Forms.ContextMenuStrip(components);
            miSelectAllStringsInModel = new System.Windows.Forms.ToolStripMenuItem();
            miDeselectAllStringsInModel = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            miSelectAllModels = new System.Windows.Forms.ToolStripMenuItem();
            miDeselectAllModels = new System.Windows.Forms.ToolStripMenuItem();
            ilModels = new System.Windows.Forms.ImageList(components);
            ilEvents = new System.Windows.Forms.ImageList(components);
            ctmElements = new System.Windows.Forms.ContextMenuStrip(components);
            miSelectAllElements = new System.Windows.Forms.ToolStripMenuItem();
            miDeselectAllElements = new System.Windows.Forms.ToolStripMenuItem();
            ilElements = new System.Windows.Forms.ImageList(components);
            tcMain = new System.Windows.Forms.TabControl();
            tpSelection = new System.Windows.Forms.TabPage();
            scEvents = new System.Windows.Forms.SplitContainer();
            scMain = new System.Windows.Forms.SplitContainer();
            lvModels = new System.Windows.Forms.ListView();
            chModelName = new System.Windows.Forms.ColumnHeader();
            chModelElementCount = new System.Windows.Forms.ColumnHeader();
            chModelElementCountInvalid = new System.Windows.Forms.ColumnHeader();
            chModelElementCountUnsupported = new System.Windows.Forms.ColumnHeader();
            lvElements = new System.Windows.Forms.ListView();
            chElementName = new System.Windows.Forms.ColumnHeader();
            chElementSubref = new System.Windows.Forms.ColumnHeader();
            chElementType = new System.Windows.Forms.ColumnHeader();
            chElementContourLevel = new System.Windows.Forms.ColumnHeader();
            chElementStatus = new System.Windows.Forms.ColumnHeader();
            lvEvents = new System.Windows.Forms.ListView();
            chEventName = new System.Windows.Forms.ColumnHeader();
            chEventModelName = new System.Windows.Forms.ColumnHeader();
            chEventElementName = new System.Windows.Forms.ColumnHeader();
            chEventElementType = new System.Windows.Forms.ColumnHeader();
            btnCancel = new System.Windows.Forms.Button();
            toolStrip = new System.Windows.Forms.ToolStrip();
            tsbOpen = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tscbSelection = new System.Windows.Forms.ToolStripComboBox();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabelStringType = new System.Windows.Forms.ToolStripLabel();
            tscbElementType = new System.Windows.Forms.ToolStripComboBox();
            tsbSelectElementsByType = new System.Windows.Forms.ToolStripButton();
            tsbDeselectElementsByType = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabelStringName = new System.Windows.Forms.ToolStripLabel();
            tstbElementMask = new System.Windows.Forms.ToolStripTextBox();
            tsbSelectElementsByMask = new System.Windows.Forms.ToolStripButton();
            tsbDeselectElementsByMask = new System.Windows.Forms.ToolStripButton();
            tsbHideBadElements = new System.Windows.Forms.ToolStripButton();
            toolStripLabelStrings = new System.Windows.Forms.ToolStripLabel();
            tsbHideBadModels = new System.Windows.Forms.ToolStripButton();
            toolStripLabelModels = new System.Windows.Forms.ToolStripLabel();
            btnImport = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            tpOptions = new System.Windows.Forms.TabPage();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            gbSurfaces = new System.Windows.Forms.GroupBox();
            rbSurfacesPrefixAndPostfix = new System.Windows.Forms.RadioButton();
            rbSurfacesPostfixUniqueNumber = new System.Windows.Forms.RadioButton();
            rbSurfacesPrefixModelName = new System.Windows.Forms.RadioButton();
            gbXRecords = new System.Windows.Forms.GroupBox();
            cbAddXRecordsToPoints = new System.Windows.Forms.CheckBox();
            cbAddXRecords = new System.Windows.Forms.CheckBox();
            gbAlignmentStyles = new System.Windows.Forms.GroupBox();
            labelAlignmentStyle = new System.Windows.Forms.Label();
            cbAlignmentStyle = new System.Windows.Forms.ComboBox();
            cbAlignmentLabelStyle = new System.Windows.Forms.ComboBox();
            labelAlignmentLabelStyle = new System.Windows.Forms.Label();
            gbProfileStyles = new System.Windows.Forms.GroupBox();
            labelProfileStyle = new System.Windows.Forms.Label();
            labelProfileViewStyle = new System.Windows.Forms.Label();
            cbProfileViewStyle = new System.Windows.Forms.ComboBox();
            cbProfileStyle = new System.Windows.Forms.ComboBox();
            gbAlignmentOptions = new System.Windows.Forms.GroupBox();
            labelAlignmentSpiralType = new System.Windows.Forms.Label();
            cbAlignmentSpiralType = new System.Windows.Forms.ComboBox();
            gbPointStyleOptions = new System.Windows.Forms.GroupBox();
            tbFormatDescription = new System.Windows.Forms.TextBox();
            labelFormatDescription = new System.Windows.Forms.Label();
            labelPointLabelStyle = new System.Windows.Forms.Label();
            cbPointLabelStyle = new System.Windows.Forms.ComboBox();
            labelPointStyle = new System.Windows.Forms.Label();
            cbPointStyle = new System.Windows.Forms.ComboBox();
            gbSurfaceCreation = new System.Windows.Forms.GroupBox();
            rbSurfacesFromBreaklines = new System.Windows.Forms.RadioButton();
            labelSurfaceDisplayStyle = new System.Windows.Forms.Label();
            cbSurfaceStyle = new System.Windows.Forms.ComboBox();
            rbSurfacesFromPointFiles = new System.Windows.Forms.RadioButton();
            gbDefaultFolders = new System.Windows.Forms.GroupBox();
            labelDefaultPointFileFolder = new System.Windows.Forms.Label();
            btnSetPointFileFolder = new System.Windows.Forms.Button();
            lblPointFilesFolder = new System.Windows.Forms.Label();
            gbSites = new System.Windows.Forms.GroupBox();
            cbSiteWithVariables = new System.Windows.Forms.ComboBox();
            rbSitesSiteless = new System.Windows.Forms.RadioButton();
            cbSites = new System.Windows.Forms.ComboBox();
            rbSitesAssign = new System.Windows.Forms.RadioButton();
            rbSitesFromVariables = new System.Windows.Forms.RadioButton();
            gbLayers = new System.Windows.Forms.GroupBox();
            cbLayerWithVariables = new System.Windows.Forms.ComboBox();
            btnLayersEdit = new System.Windows.Forms.Button();
            lvLayerMasks = new System.Windows.Forms.ListView();
            chLayerLabelMask = new System.Windows.Forms.ColumnHeader();
            chLayerLabelMaskName = new System.Windows.Forms.ColumnHeader();
            chLayerLabelMaskColor = new System.Windows.Forms.ColumnHeader();
            btnLayersLoad = new System.Windows.Forms.Button();
            lblLayerLabelMaskFile = new System.Windows.Forms.Label();
            cbLayers = new System.Windows.Forms.ComboBox();
            rbLayersFromLabels = new System.Windows.Forms.RadioButton();
            rbLayersAssign = new System.Windows.Forms.RadioButton();
            rbLayersFromVariables = new System.Windows.Forms.RadioButton();
            gbOptions = new System.Windows.Forms.GroupBox();
            btnReset = new System.Windows.Forms.Button();
            labelDefaultZ = new System.Windows.Forms.Label();
            cbReportProgressCommandLine = new System.Windows.Forms.CheckBox();
            nudDefaultZ = new System.Windows.Forms.NumericUpDown();
            ilTabs = new System.Windows.Forms.ImageList(components);
            statusStrip.SuspendLayout();
            ctmModels.SuspendLayout();
            ctmElements.SuspendLayout();
            tcMain.SuspendLayout();
            tpSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scEvents).BeginInit();
            scEvents.Panel1.SuspendLayout();
            scEvents.Panel2.SuspendLayout();
            scEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)scMain).BeginInit();
            scMain.Panel1.SuspendLayout();
            scMain.Panel2.SuspendLayout();
            scMain.SuspendLayout();
            toolStrip.SuspendLayout();
            tpOptions.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            gbSurfaces.SuspendLayout();
            gbXRecords.SuspendLayout();
            gbAlignmentStyles.SuspendLayout();
            gbProfileStyles.SuspendLayout();
            gbAlignmentOptions.SuspendLayout();
            gbPointStyleOptions.SuspendLayout();
            gbSurfaceCreation.SuspendLayout();
            gbDefaultFolders.SuspendLayout();
            gbSites.SuspendLayout();
            gbLayers.SuspendLayout();
            gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nudDefaultZ)).BeginInit();
            SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });
            statusStrip.Location = new Point(0, 649);
            statusStrip.Name = "statusStrip";
            statusStrip.RenderMode = ToolStripRenderMode.Professional;
            statusStrip.Size = new Size(1008, 22);
            statusStrip.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(739, 17);
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.AutoSize = false;
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(252, 16);
            progressBar.Step = 1;
            progressBar.Style = ProgressBarStyle.Continuous;
            // 
            // ctmModels
            // 
            ctmModels.Items.AddRange(new ToolStripItem[] { miSelectAllStringsInModel, miDeselectAllStringsInModel, toolStripSeparator4, miSelectAllModels, miDeselectAllModels });
            ctmModels.Name = "ctmModels";
            ctmModels.Size = new Size(288, 98);
            // 
            // miSelectAllStringsInModel
            // 
            miSelectAllStringsInModel.Image = Properties.Resources.Select_Mask_Add;
            miSelectAllStringsInModel.Name = "miSelectAllStringsInModel";
            miSelectAllStringsInModel.Size = new Size(287, 22);
            miSelectAllStringsInModel.Text = "Select all strings in the selected model";
            miSelectAllStringsInModel.Click += miSelectAllStringsInModel_Click;
            // 
            // miDeselectAllStringsInModel
            // 
            miDeselectAllStringsInModel.Image = Properties.Resources.Select_Mask_Remove;
            miDeselectAllStringsInModel.Name = "miDeselectAllStringsInModel";
            miDeselectAllStringsInModel.Size = new Size(287, 22);
            miDeselectAllStringsInModel.Text = "Deselect all strings in the selected model";
            miDeselectAllStringsInModel.Click += miDeselectAllStringsInModel_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(284, 6);
            // 
            // miSelectAllModels
            // 
            miSelectAllModels.Image = Properties.Resources.Select_All;
            miSelectAllModels.Name = "miSelectAllModels";
            miSelectAllModels.Size = new Size(287, 22);
            miSelectAllModels.Text = "Select all models and strings";
            miSelectAllModels.Click += miSelectAllModels_Click;
            // 
            // miDeselectAllModels
            // 
            miDeselectAllModels.Image = Properties.Resources.Select_None;
            miDeselectAllModels.Name = "miDeselectAllModels";
            miDeselectAllModels.Size = new Size(287, 22);
            miDeselectAllModels.Text = "Deselect all models and strings";
            miDeselectAllModels.Click += miDeselectAllModels_Click;
            // 
            // ilModels
            // 
            ilModels.ImageStream = (ImageListStreamer)resources.GetObject("ilModels.ImageStream");
            ilModels.TransparentColor = Color.Transparent;
            ilModels.Images.SetKeyName(0, "Model_Complete_Empty.ico");
            ilModels.Images.SetKeyName(1, "Model_Complete_Invalid.ico");
            ilModels.Images.SetKeyName(2, "Model_Complete_Unsupported.ico");
            ilModels.Images.SetKeyName(3, "Model_Mixed.ico");
            ilModels.Images.SetKeyName(4, "Model_Mixed_Selected.ico");
            ilModels.Images.SetKeyName(5, "Model_OK.ico");
            ilModels.Images.SetKeyName(6, "Model_OK_Selected.ico");
            // 
            // ilEvents
            // 
            ilEvents.ImageStream = (ImageListStreamer)resources.GetObject("ilEvents.ImageStream");
            ilEvents.TransparentColor = Color.Transparent;
            ilEvents.Images.SetKeyName(0, "Event_Error.ico");
            ilEvents.Images.SetKeyName(1, "Event_Found.ico");
            ilEvents.Images.SetKeyName(2, "Event_Found_Part.ico");
            ilEvents.Images.SetKeyName(3, "Event_Found_Dupe.ico");
            ilEvents.Images.SetKeyName(4, "Event_OK.ico");
            ilEvents.Images.SetKeyName(5, "Event_Warning.ico");
            // 
            // ctmElements
            // 
            ctmElements.Items.AddRange(new ToolStripItem[] { miSelectAllElements, miDeselectAllElements });
            ctmElements.Name = "ctmModels";
            ctmElements.Size = new Size(172, 48);
            // 
            // miSelectAllElements
            // 
            miSelectAllElements.Image = Properties.Resources.Select_All;
            miSelectAllElements.Name = "miSelectAllElements";
            miSelectAllElements.Size = new Size(171, 22);
            miSelectAllElements.Text = "Select all strings";
            miSelectAllElements.Click += miSelectAllElements_Click;
            // 
            // miDeselectAllElements
            // 
            miDeselectAllElements.Image = Properties.Resources.Select_None;
            miDeselectAllElements.Name = "miDeselectAllElements";
            miDeselectAllElements.Size = new Size(171, 22);
            miDeselectAllElements.Text = "Deselect all strings";
            miDeselectAllElements.Click += miDeselectAllElements_Click;
            // 
            // ilElements
            // 
            ilElements.ImageStream = (ImageListStreamer)resources.GetObject("ilElements.ImageStream");
            ilElements.TransparentColor = Color.Transparent;
            ilElements.Images.SetKeyName(0, "Element_Is_Invalid.ico");
            ilElements.Images.SetKeyName(1, "Element_Is_Unsupported.ico");
            ilElements.Images.SetKeyName(2, "Element_OK.ico");
            ilElements.Images.SetKeyName(3, "Element_OK_Selected.ico");
            ilElements.Images.SetKeyName(4, "Element_OK_Imported.ico");
            ilElements.Images.SetKeyName(5, "Element_NotOK_Imported.ico");
            // 
            // tcMain
            // 
            tcMain.Controls.Add(tpSelection);
            tcMain.Controls.Add(tpOptions);
            tcMain.Dock = DockStyle.Fill;
            tcMain.ImageList = ilTabs;
            tcMain.Location = new Point(0, 0);
            tcMain.Multiline = true;
            tcMain.Name = "tcMain";
            tcMain.SelectedIndex = 0;
            tcMain.Size = new Size(1008, 649);
            tcMain.TabIndex = 3;
            tcMain.SelectedIndexChanged += tcMain_SelectedIndexChanged;
            // 
            // tpSelection
            // 
            tpSelection.Controls.Add(scEvents);
            tpSelection.Controls.Add(btnCancel);
            tpSelection.Controls.Add(toolStrip);
            tpSelection.Controls.Add(btnImport);
            tpSelection.Controls.Add(btnHelp);
            tpSelection.ImageIndex = 1;
            tpSelection.Location = new Point(4, 23);
            tpSelection.Name = "tpSelection";
            tpSelection.Padding = new Padding(3);
            tpSelection.Size = new Size(1000, 622);
            tpSelection.TabIndex = 1;
            tpSelection.Text = "GENIO Import Selection";
            tpSelection.UseVisualStyleBackColor = true;
            // 
            // scEvents
            // 
            scEvents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            scEvents.Location = new Point(3, 28);
            scEvents.Name = "scEvents";
            scEvents.Orientation = Orientation.Horizontal;
            // 
            // scEvents.Panel1
            // 
            scEvents.Panel1.Controls.Add(scMain);
            scEvents.Panel1.RightToLeft = RightToLeft.No;
            scEvents.Panel1MinSize = 60;
            // 
            // scEvents.Panel2
            // 
            scEvents.Panel2.Controls.Add(lvEvents);
            scEvents.Panel2.RightToLeft = RightToLeft.No;
            scEvents.Panel2MinSize = 60;
            scEvents.Size = new Size(994, 559);
            scEvents.SplitterDistance = 367;
            scEvents.TabIndex = 4;
            // 
            // scMain
            // 
            scMain.Dock = DockStyle.Fill;
            scMain.Location = new Point(0, 0);
            scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            scMain.Panel1.Controls.Add(lvModels);
            scMain.Panel1.RightToLeft = RightToLeft.No;
            scMain.Panel1MinSize = 100;
            // 
            // scMain.Panel2
            // 
            scMain.Panel2.Controls.Add(lvElements);
            scMain.Panel2.RightToLeft = RightToLeft.No;
            scMain.Panel2MinSize = 100;
            scMain.Size = new Size(994, 367);
            scMain.SplitterDistance = 450;
            scMain.TabIndex = 3;
            // 
            // lvModels
            // 
            lvModels.Columns.AddRange(new ColumnHeader[] { chModelName, chModelElementCount, chModelElementCountInvalid, chModelElementCountUnsupported });
            lvModels.ContextMenuStrip = ctmModels;
            lvModels.Dock = DockStyle.Fill;
            lvModels.FullRowSelect = true;
            lvModels.HideSelection = false;
            lvModels.Location = new Point(0, 0);
            lvModels.MultiSelect = false;
            lvModels.Name = "lvModels";
            lvModels.Size = new Size(450, 367);
            lvModels.SmallImageList = ilModels;
            lvModels.Sorting = SortOrder.Ascending;
            lvModels.TabIndex = 2;
            lvModels.UseCompatibleStateImageBehavior = false;
            lvModels.View = View.Details;
            lvModels.ColumnClick += lvModels_ColumnClick;
            lvModels.SelectedIndexChanged += lvModels_SelectedIndexChanged;
            lvModels.DoubleClick += lvModels_DoubleClick;
            // 
            // chModelName
            // 
            chModelName.Text = "Model Name";
            chModelName.Width = 240;
            // 
            // chModelElementCount
            // 
            chModelElementCount.Text = "Valid";
            chModelElementCount.TextAlign = HorizontalAlignment.Right;
            chModelElementCount.Width = 55;
            // 
            // chModelElementCountInvalid
            // 
            chModelElementCountInvalid.Text = "Invalid";
            chModelElementCountInvalid.TextAlign = HorizontalAlignment.Right;
            chModelElementCountInvalid.Width = 55;
            // 
            // chModelElementCountUnsupported
            // 
            chModelElementCountUnsupported.Text = "Unsupported";
            chModelElementCountUnsupported.TextAlign = HorizontalAlignment.Right;
            chModelElementCountUnsupported.Width = 85;
            // 
            // lvElements
            // 
            lvElements.CheckBoxes = true;
            lvElements.Columns.AddRange(new ColumnHeader[] { chElementName, chElementSubref, chElementType, chElementContourLevel, chElementStatus });
            lvElements.ContextMenuStrip = ctmElements;
            lvElements.Dock = DockStyle.Fill;
            lvElements.FullRowSelect = true;
            lvElements.HideSelection = false;
            lvElements.Location = new Point(0, 0);
            lvElements.Name = "lvElements";
            lvElements.Size = new Size(540, 367);
            lvElements.SmallImageList = ilElements;
            lvElements.Sorting = SortOrder.Ascending;
            lvElements.TabIndex = 2;
            lvElements.UseCompatibleStateImageBehavior = false;
            lvElements.View = View.Details;
            lvElements.ColumnClick += lvElements_ColumnClick;
            lvElements.ItemCheck += lvElements_ItemCheck;
            lvElements.SelectedIndexChanged += lvElements_SelectedIndexChanged;
            // 
            // chElementName
            // 
            chElementName.Text = "String Label";
            chElementName.Width = 80;
            // 
            // chElementSubref
            // 
            chElementSubref.Text = "Sub Ref";
            chElementSubref.Width = 55;
            // 
            // chElementType
            // 
            chElementType.Text = "String Type";
            chElementType.Width = 165;
            // 
            // chElementContourLevel
            // 
            chElementContourLevel.Text = "Contour Level";
            chElementContourLevel.Width = 80;
            // 
            // chElementStatus
            // 
            chElementStatus.Text = "Status";
            chElementStatus.Width = 145;
            // 
            // lvEvents
            // 
            lvEvents.Columns.AddRange(new ColumnHeader[] { chEventName, chEventModelName, chEventElementName, chEventElementType });
            lvEvents.Dock = DockStyle.Fill;
            lvEvents.FullRowSelect = true;
            lvEvents.HideSelection = false;
            lvEvents.Location = new Point(0, 0);
            lvEvents.MultiSelect = false;
            lvEvents.Name = "lvEvents";
            lvEvents.Size = new Size(994, 188);
            lvEvents.SmallImageList = ilEvents;
            lvEvents.TabIndex = 5;
            lvEvents.UseCompatibleStateImageBehavior = false;
            lvEvents.View = View.Details;
            // 
            // chEventName
            // 
            chEventName.Text = "Event";
            chEventName.Width = 350;
            // 
            // chEventModelName
            // 
            chEventModelName.Text = "Model";
            chEventModelName.Width = 185;
            // 
            // chEventElementName
            // 
            chEventElementName.Text = "String";
            chEventElementName.Width = 80;
            // 
            // chEventElementType
            // 
            chEventElementType.Text = "Type";
            chEventElementType.Width = 170;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(828, 593);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // toolStrip
            // 
            toolStrip.Items.AddRange(new ToolStripItem[] { tsbOpen, toolStripSeparator1, tscbSelection, toolStripSeparator2, toolStripLabelStringType, tscbElementType, tsbSelectElementsByType, tsbDeselectElementsByType, toolStripSeparator3, toolStripLabelStringName, tstbElementMask, tsbSelectElementsByMask, tsbDeselectElementsByMask, tsbHideBadElements, toolStripLabelStrings, tsbHideBadModels, toolStripLabelModels });
            toolStrip.Location = new Point(3, 3);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(994, 25);
            toolStrip.TabIndex = 2;
            // 
            // tsbOpen
            // 
            tsbOpen.Image = Properties.Resources.Folder;
            tsbOpen.ImageTransparentColor = Color.Magenta;
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Size = new Size(56, 22);
            tsbOpen.Text = "Open";
            tsbOpen.Click += tsbOpen_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tscbSelection
            // 
            tscbSelection.DropDownHeight = 200;
            tscbSelection.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbSelection.DropDownWidth = 170;
            tscbSelection.IntegralHeight = false;
            tscbSelection.MaxDropDownItems = 20;
            tscbSelection.Name = "tscbSelection";
            tscbSelection.Size = new Size(130, 25);
            tscbSelection.ToolTipText = "Selection Criteria";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripLabelStringType
            // 
            toolStripLabelStringType.Name = "toolStripLabelStringType";
            toolStripLabelStringType.Size = new Size(71, 22);
            toolStripLabelStringType.Text = "String Type :";
            // 
            // tscbElementType
            // 
            tscbElementType.DropDownHeight = 200;
            tscbElementType.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbElementType.DropDownWidth = 170;
            tscbElementType.IntegralHeight = false;
            tscbElementType.MaxDropDownItems = 20;
            tscbElementType.Name = "tscbElementType";
            tscbElementType.Size = new Size(130, 25);
            tscbElementType.Sorted = true;

            tscbElementType.ToolTipText = "String Type";
            // 
            // tsbSelectElementsByType
            // 
            tsbSelectElementsByType.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSelectElementsByType.Image = Properties.Resources.Select_Mask_Add;
            tsbSelectElementsByType.ImageTransparentColor = Color.Magenta;
            tsbSelectElementsByType.Name = "tsbSelectElementsByType";
            tsbSelectElementsByType.Size = new Size(23, 22);
            tsbSelectElementsByType.Text = "Select All Strings by Type";
            tsbSelectElementsByType.Click += tsbSelectElementsByType_Click;
            // 
            // tsbDeselectElementsByType
            // 
            tsbDeselectElementsByType.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDeselectElementsByType.Image = Properties.Resources.Select_Mask_Remove;
            tsbDeselectElementsByType.ImageTransparentColor = Color.Magenta;
            tsbDeselectElementsByType.Name = "tsbDeselectElementsByType";
            tsbDeselectElementsByType.Size = new Size(23, 22);
            tsbDeselectElementsByType.Text = "Deselect All Strings by Type";
            tsbDeselectElementsByType.Click += tsbDeselectElementsByType_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // toolStripLabelStringName
            // 
            toolStripLabelStringName.Name = "toolStripLabelStringName";
            toolStripLabelStringName.Size = new Size(79, 22);
            toolStripLabelStringName.Text = "String Name :";
            // 
            // tstbElementMask
            // 
            tstbElementMask.CharacterCasing = CharacterCasing.Upper;
            tstbElementMask.Font = new Font("Segoe UI", 9F);
            tstbElementMask.MaxLength = 4;
            tstbElementMask.Name = "tstbElementMask";
            tstbElementMask.Size = new Size(60, 25);
            tstbElementMask.Text = "*";
            tstbElementMask.ToolTipText = "Selection Mask";
            // 
            // tsbSelectElementsByMask
            // 
            tsbSelectElementsByMask.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSelectElementsByMask.Image = Properties.Resources.Select_Mask_Add;
            tsbSelectElementsByMask.ImageTransparentColor = Color.Magenta;
            tsbSelectElementsByMask.Name = "tsbSelectElementsByMask";
            tsbSelectElementsByMask.Size = new Size(23, 22);
            tsbSelectElementsByMask.Text = "Select All Matching Strings";
            tsbSelectElementsByMask.Click += tsbSelectElementsByMask_Click;
            // 
            // tsbDeselectElementsByMask
            // 
            tsbDeselectElementsByMask.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDeselectElementsByMask.Image = Properties.Resources.Select_Mask_Remove;
            tsbDeselectElementsByMask.ImageTransparentColor = Color.Magenta;
            tsbDeselectElementsByMask.Name = "tsbDeselectElementsByMask";
            tsbDeselectElementsByMask.Size = new Size(23, 22);
            tsbDeselectElementsByMask.Text = "Deselect All Matching Strings";
            tsbDeselectElementsByMask.Click += tsbDeselectElementsByMask_Click;
            // 
            // tsbHideBadElements
            // 
            tsbHideBadElements.Alignment = ToolStripItemAlignment.Right;
            tsbHideBadElements.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHideBadElements.Image = Properties.Resources.Invalid_Show;
            tsbHideBadElements.ImageTransparentColor = Color.Magenta;
            tsbHideBadElements.Name = "tsbHideBadElements";
            tsbHideBadElements.Size = new Size(23, 22);
            tsbHideBadElements.Text = "Show/Hide invalid and unsupported strings";
            tsbHideBadElements.Click += tsbHideBadElements_Click;
            // 
            // toolStripLabelStrings
            // 
            toolStripLabelStrings.Alignment = ToolStripItemAlignment.Right;
            toolStripLabelStrings.Name = "toolStripLabelStrings";
            toolStripLabelStrings.Size = new Size(49, 22);
            toolStripLabelStrings.Text = "Strings :";
            // 
            // tsbHideBadModels
            // 
            tsbHideBadModels.Alignment = ToolStripItemAlignment.Right;
            tsbHideBadModels.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHideBadModels.Image = Properties.Resources.Invalid_Show;
            tsbHideBadModels.ImageTransparentColor = Color.Magenta;
            tsbHideBadModels.Name = "tsbHideBadModels";
            tsbHideBadModels.Size = new Size(23, 22);
            tsbHideBadModels.Text = "Show/Hide invalid and unsupported models";
            tsbHideBadModels.Click += tsbHideBadModels_Click;
            // 
            // toolStripLabelModels
            // 
            toolStripLabelModels.Alignment = ToolStripItemAlignment.Right;
            toolStripLabelModels.Name = "toolStripLabelModels";
            toolStripLabelModels.Size = new Size(52, 22);
            toolStripLabelModels.Text = "Models :";
            // 
            // btnImport
            // 
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImport.Location = new Point(742, 593);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(80, 23);
            btnImport.TabIndex = 4;
            btnImport.Text = "Import";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnHelp.Location = new Point(914, 593);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(80, 23);
            btnHelp.TabIndex = 6;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // tpOptions
            // 
            tpOptions.Controls.Add(tableLayoutPanel1);
            tpOptions.Controls.Add(gbDefaultFolders);
            tpOptions.Controls.Add(gbSites);
            tpOptions.Controls.Add(gbLayers);
            tpOptions.Controls.Add(gbOptions);
            tpOptions.ImageIndex = 0;
            tpOptions.Location = new Point(4, 23);
            tpOptions.Name = "tpOptions";
            tpOptions.Padding = new Padding(3);
            tpOptions.Size = new Size(1000, 622);
            tpOptions.TabIndex = 0;
            tpOptions.Text = "GENIO Import Options";
            tpOptions.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(panel1, 1, 2);
            tableLayoutPanel1.Controls.Add(gbAlignmentStyles, 0, 0);
            tableLayoutPanel1.Controls.Add(gbProfileStyles, 1, 0);
            tableLayoutPanel1.Controls.Add(gbAlignmentOptions, 0, 1);
            tableLayoutPanel1.Controls.Add(gbPointStyleOptions, 0, 2);
            tableLayoutPanel1.Controls.Add(gbSurfaceCreation, 1, 1);
            tableLayoutPanel1.Location = new Point(403, 110);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(1, 0, 0, 0);
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(592, 415);
            tableLayoutPanel1.TabIndex = 13;
            // 
            // panel1
            // 
            panel1.Controls.Add(gbSurfaces);
            panel1.Controls.Add(gbXRecords);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(296, 244);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(296, 171);
            panel1.TabIndex = 14;
            // 
            // gbSurfaces
            // 
            gbSurfaces.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbSurfaces.Controls.Add(rbSurfacesPrefixAndPostfix);
            gbSurfaces.Controls.Add(rbSurfacesPostfixUniqueNumber);
            gbSurfaces.Controls.Add(rbSurfacesPrefixModelName);
            gbSurfaces.Location = new Point(3, 4);
            gbSurfaces.Name = "gbSurfaces";
            gbSurfaces.Size = new Size(290, 93);
            gbSurfaces.TabIndex = 6;
            gbSurfaces.TabStop = false;
            gbSurfaces.Text = "Surface Naming";
            // 
            // rbSurfacesPrefixAndPostfix
            // 
            rbSurfacesPrefixAndPostfix.AutoSize = true;
            rbSurfacesPrefixAndPostfix.Checked = true;
            rbSurfacesPrefixAndPostfix.Location = new Point(6, 65);
            rbSurfacesPrefixAndPostfix.Name = "rbSurfacesPrefixAndPostfix";
            rbSurfacesPrefixAndPostfix.Size = new Size(126, 17);
            rbSurfacesPrefixAndPostfix.TabIndex = 2;
            rbSurfacesPrefixAndPostfix.TabStop = true;
            rbSurfacesPrefixAndPostfix.Text = "Both Prefix and Suffix";
            rbSurfacesPrefixAndPostfix.UseVisualStyleBackColor = true;
            // 
            // rbSurfacesPostfixUniqueNumber
            // 
            rbSurfacesPostfixUniqueNumber.AutoSize = true;
            rbSurfacesPostfixUniqueNumber.Location = new Point(6, 42);
            rbSurfacesPostfixUniqueNumber.Name = "rbSurfacesPostfixUniqueNumber";
            rbSurfacesPostfixUniqueNumber.Size = new Size(181, 17);
            rbSurfacesPostfixUniqueNumber.TabIndex = 1;
            rbSurfacesPostfixUniqueNumber.Text = "Suffix Name with Unique Number";
            rbSurfacesPostfixUniqueNumber.UseVisualStyleBackColor = true;
            // 
            // rbSurfacesPrefixModelName
            // 
            rbSurfacesPrefixModelName.AutoSize = true;
            rbSurfacesPrefixModelName.Location = new Point(6, 19);
            rbSurfacesPrefixModelName.Name = "rbSurfacesPrefixModelName";
            rbSurfacesPrefixModelName.Size = new Size(167, 17);
            rbSurfacesPrefixModelName.TabIndex = 0;
            rbSurfacesPrefixModelName.Text = "Prefix Name with Model Name";
            rbSurfacesPrefixModelName.UseVisualStyleBackColor = true;
            // 
            // gbXRecords
            // 
            gbXRecords.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbXRecords.Controls.Add(cbAddXRecordsToPoints);
            gbXRecords.Controls.Add(cbAddXRecords);
            gbXRecords.Location = new Point(3, 103);
            gbXRecords.Name = "gbXRecords";
            gbXRecords.Size = new Size(290, 65);
            gbXRecords.TabIndex = 8;
            gbXRecords.TabStop = false;
            gbXRecords.Text = "XRecord Options";
            // 
            // cbAddXRecordsToPoints
            // 
            cbAddXRecordsToPoints.AutoSize = true;
            cbAddXRecordsToPoints.Checked = true;
            cbAddXRecordsToPoints.CheckState = CheckState.Checked;
            cbAddXRecordsToPoints.Location = new Point(6, 42);
            cbAddXRecordsToPoints.Name = "cbAddXRecordsToPoints";
            cbAddXRecordsToPoints.Size = new Size(160, 17);
            cbAddXRecordsToPoints.TabIndex = 10;
            cbAddXRecordsToPoints.Text = "Add XRecord Data to Points";
            cbAddXRecordsToPoints.UseVisualStyleBackColor = true;
            // 
            // cbAddXRecords
            // 
            cbAddXRecords.AutoSize = true;
            cbAddXRecords.Checked = true;
            cbAddXRecords.CheckState = CheckState.Checked;
            cbAddXRecords.Location = new Point(6, 19);
            cbAddXRecords.Name = "cbAddXRecords";
            cbAddXRecords.Size = new Size(165, 17);
            cbAddXRecords.TabIndex = 9;
            cbAddXRecords.Text = "Add XRecord Data to Entities";
            cbAddXRecords.UseVisualStyleBackColor = true;
            // 
            // gbAlignmentStyles
            // 
            gbAlignmentStyles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbAlignmentStyles.Controls.Add(labelAlignmentStyle);
            gbAlignmentStyles.Controls.Add(cbAlignmentStyle);
            gbAlignmentStyles.Controls.Add(cbAlignmentLabelStyle);
            gbAlignmentStyles.Controls.Add(labelAlignmentLabelStyle);
            gbAlignmentStyles.Location = new Point(4, 3);
            gbAlignmentStyles.Name = "gbAlignmentStyles";
            gbAlignmentStyles.Size = new Size(289, 116);
            gbAlignmentStyles.TabIndex = 11;
            gbAlignmentStyles.TabStop = false;
            gbAlignmentStyles.Text = "Alignment Style Options";
            // 
            // labelAlignmentStyle
            // 
            labelAlignmentStyle.AutoSize = true;
            labelAlignmentStyle.Location = new Point(8, 21);
            labelAlignmentStyle.Name = "labelAlignmentStyle";
            labelAlignmentStyle.Size = new Size(79, 13);
            labelAlignmentStyle.TabIndex = 10;
            labelAlignmentStyle.Text = "Alignment Style";
            // 
            // cbAlignmentStyle
            // 
            cbAlignmentStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbAlignmentStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAlignmentStyle.FormattingEnabled = true;
            cbAlignmentStyle.Location = new Point(6, 40);
            cbAlignmentStyle.Name = "cbAlignmentStyle";
            cbAlignmentStyle.Size = new Size(277, 21);
            cbAlignmentStyle.Sorted = true;
            cbAlignmentStyle.TabIndex = 9;
            // 
            // cbAlignmentLabelStyle
            // 
            cbAlignmentLabelStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbAlignmentLabelStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAlignmentLabelStyle.FormattingEnabled = true;
            cbAlignmentLabelStyle.Location = new Point(6, 86);
            cbAlignmentLabelStyle.Name = "cbAlignmentLabelStyle";
            cbAlignmentLabelStyle.Size = new Size(277, 21);
            cbAlignmentLabelStyle.Sorted = true;
            cbAlignmentLabelStyle.TabIndex = 11;
            // 
            // labelAlignmentLabelStyle
            // 
            labelAlignmentLabelStyle.AutoSize = true;
            labelAlignmentLabelStyle.Location = new Point(8, 67);
            labelAlignmentLabelStyle.Name = "labelAlignmentLabelStyle";
            labelAlignmentLabelStyle.Size = new Size(108, 13);
            labelAlignmentLabelStyle.TabIndex = 12;
            labelAlignmentLabelStyle.Text = "Alignment Label Style";
            // 
            // gbProfileStyles
            // 
            gbProfileStyles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbProfileStyles.Controls.Add(labelProfileStyle);
            gbProfileStyles.Controls.Add(labelProfileViewStyle);
            gbProfileStyles.Controls.Add(cbProfileViewStyle);
            gbProfileStyles.Controls.Add(cbProfileStyle);
            gbProfileStyles.Location = new Point(299, 3);
            gbProfileStyles.Name = "gbProfileStyles";
            gbProfileStyles.Size = new Size(290, 116);
            gbProfileStyles.TabIndex = 12;
            gbProfileStyles.TabStop = false;
            gbProfileStyles.Text = "Profile Style Options";
            // 
            // labelProfileStyle
            // 
            labelProfileStyle.AutoSize = true;
            labelProfileStyle.Location = new Point(9, 21);
            labelProfileStyle.Name = "labelProfileStyle";
            labelProfileStyle.Size = new Size(62, 13);
            labelProfileStyle.TabIndex = 14;
            labelProfileStyle.Text = "Profile Style";
            // 
            // labelProfileViewStyle
            // 
            labelProfileViewStyle.AutoSize = true;
            labelProfileViewStyle.Location = new Point(9, 67);
            labelProfileViewStyle.Name = "labelProfileViewStyle";
            labelProfileViewStyle.Size = new Size(88, 13);
            labelProfileViewStyle.TabIndex = 16;
            labelProfileViewStyle.Text = "Profile View Style";
            // 
            // cbProfileViewStyle
            // 
            cbProfileViewStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbProfileViewStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProfileViewStyle.FormattingEnabled = true;
            cbProfileViewStyle.Location = new Point(7, 86);
            cbProfileViewStyle.Name = "cbProfileViewStyle";
            cbProfileViewStyle.Size = new Size(277, 21);
            cbProfileViewStyle.Sorted = true;
            cbProfileViewStyle.TabIndex = 15;
            // 
            // cbProfileStyle
            // 
            cbProfileStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbProfileStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProfileStyle.FormattingEnabled = true;
            cbProfileStyle.Location = new Point(7, 40);
            cbProfileStyle.Name = "cbProfileStyle";
            cbProfileStyle.Size = new Size(277, 21);
            cbProfileStyle.Sorted = true;
            cbProfileStyle.TabIndex = 13;
            // 
            // gbAlignmentOptions
            // 
            gbAlignmentOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbAlignmentOptions.Controls.Add(labelAlignmentSpiralType);
            gbAlignmentOptions.Controls.Add(cbAlignmentSpiralType);
            gbAlignmentOptions.Location = new Point(4, 125);
            gbAlignmentOptions.Name = "gbAlignmentOptions";
            gbAlignmentOptions.Size = new Size(289, 116);
            gbAlignmentOptions.TabIndex = 10;
            gbAlignmentOptions.TabStop = false;
            gbAlignmentOptions.Text = "Alignment Options";
            // 
            // labelAlignmentSpiralType
            // 
            labelAlignmentSpiralType.AutoSize = true;
            labelAlignmentSpiralType.Location = new Point(6, 19);
            labelAlignmentSpiralType.Name = "labelAlignmentSpiralType";
            labelAlignmentSpiralType.Size = new Size(109, 13);
            labelAlignmentSpiralType.TabIndex = 12;
            labelAlignmentSpiralType.Text = "Alignment Spiral Type";
            // 
            // cbAlignmentSpiralType
            // 
            cbAlignmentSpiralType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbAlignmentSpiralType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAlignmentSpiralType.FormattingEnabled = true;
            cbAlignmentSpiralType.Location = new Point(6, 40);
            cbAlignmentSpiralType.Name = "cbAlignmentSpiralType";
            cbAlignmentSpiralType.Size = new Size(277, 21);
            cbAlignmentSpiralType.TabIndex = 11;
            // 
            // gbPointStyleOptions
            // 
            gbPointStyleOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbPointStyleOptions.Controls.Add(tbFormatDescription);
            gbPointStyleOptions.Controls.Add(labelFormatDescription);
            gbPointStyleOptions.Controls.Add(labelPointLabelStyle);
            gbPointStyleOptions.Controls.Add(cbPointLabelStyle);
            gbPointStyleOptions.Controls.Add(labelPointStyle);
            gbPointStyleOptions.Controls.Add(cbPointStyle);
            gbPointStyleOptions.Location = new Point(4, 247);
            gbPointStyleOptions.Name = "gbPointStyleOptions";
            gbPointStyleOptions.Size = new Size(289, 165);
            gbPointStyleOptions.TabIndex = 7;
            gbPointStyleOptions.TabStop = false;
            gbPointStyleOptions.Text = "Point Style Options";
            // 
            // tbFormatDescription
            // 
            tbFormatDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbFormatDescription.Location = new Point(6, 136);
            tbFormatDescription.Name = "tbFormatDescription";
            tbFormatDescription.Size = new Size(277, 20);
            tbFormatDescription.TabIndex = 15;
            tbFormatDescription.Text = "String Label:$1 Point:$2";
            // 
            // labelFormatDescription
            // 
            labelFormatDescription.AutoSize = true;
            labelFormatDescription.Location = new Point(6, 117);
            labelFormatDescription.Name = "labelFormatDescription";
            labelFormatDescription.Size = new Size(95, 13);
            labelFormatDescription.TabIndex = 14;
            labelFormatDescription.Text = "Format Description";
            // 
            // labelPointLabelStyle
            // 
            labelPointLabelStyle.AutoSize = true;
            labelPointLabelStyle.Location = new Point(6, 69);
            labelPointLabelStyle.Name = "labelPointLabelStyle";
            labelPointLabelStyle.Size = new Size(86, 13);
            labelPointLabelStyle.TabIndex = 12;
            labelPointLabelStyle.Text = "Point Label Style";
            // 
            // cbPointLabelStyle
            // 
            cbPointLabelStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbPointLabelStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPointLabelStyle.FormattingEnabled = true;
            cbPointLabelStyle.Location = new Point(6, 89);
            cbPointLabelStyle.Name = "cbPointLabelStyle";
            cbPointLabelStyle.Size = new Size(277, 21);
            cbPointLabelStyle.Sorted = true;
            cbPointLabelStyle.TabIndex = 11;
            // 
            // labelPointStyle
            // 
            labelPointStyle.AutoSize = true;
            labelPointStyle.Location = new Point(6, 21);
            labelPointStyle.Name = "labelPointStyle";
            labelPointStyle.Size = new Size(57, 13);
            labelPointStyle.TabIndex = 10;
            labelPointStyle.Text = "Point Style";
            // 
            // cbPointStyle
            // 
            cbPointStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbPointStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPointStyle.FormattingEnabled = true;
            cbPointStyle.Location = new Point(6, 41);
            cbPointStyle.Name = "cbPointStyle";
            cbPointStyle.Size = new Size(277, 21);
            cbPointStyle.Sorted = true;
            cbPointStyle.TabIndex = 9;
            // 
            // gbSurfaceCreation
            // 
            gbSurfaceCreation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbSurfaceCreation.Controls.Add(rbSurfacesFromBreaklines);
            gbSurfaceCreation.Controls.Add(labelSurfaceDisplayStyle);
            gbSurfaceCreation.Controls.Add(cbSurfaceStyle);
            gbSurfaceCreation.Controls.Add(rbSurfacesFromPointFiles);
            gbSurfaceCreation.Location = new Point(299, 125);
            gbSurfaceCreation.Name = "gbSurfaceCreation";
            gbSurfaceCreation.Size = new Size(290, 116);
            gbSurfaceCreation.TabIndex = 6;
            gbSurfaceCreation.TabStop = false;
            gbSurfaceCreation.Text = "Surface Creation";
            // 
            // rbSurfacesFromBreaklines
            // 
            rbSurfacesFromBreaklines.AutoSize = true;
            rbSurfacesFromBreaklines.Location = new Point(6, 19);
            rbSurfacesFromBreaklines.Name = "rbSurfacesFromBreaklines";
            rbSurfacesFromBreaklines.Size = new Size(172, 17);
            rbSurfacesFromBreaklines.TabIndex = 9;
            rbSurfacesFromBreaklines.Text = "Use Breaklines (recommended)";
            rbSurfacesFromBreaklines.UseVisualStyleBackColor = true;
            // 
            // labelSurfaceDisplayStyle
            // 
            labelSurfaceDisplayStyle.AutoSize = true;
            labelSurfaceDisplayStyle.Location = new Point(6, 68);
            labelSurfaceDisplayStyle.Name = "labelSurfaceDisplayStyle";
            labelSurfaceDisplayStyle.Size = new Size(107, 13);
            labelSurfaceDisplayStyle.TabIndex = 8;
            labelSurfaceDisplayStyle.Text = "Surface Display Style";
            // 
            // cbSurfaceStyle
            // 
            cbSurfaceStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSurfaceStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSurfaceStyle.FormattingEnabled = true;
            cbSurfaceStyle.Location = new Point(6, 88);
            cbSurfaceStyle.Name = "cbSurfaceStyle";
            cbSurfaceStyle.Size = new Size(278, 21);
            cbSurfaceStyle.Sorted = true;
            cbSurfaceStyle.TabIndex = 7;
            // 
            // rbSurfacesFromPointFiles
            // 
            rbSurfacesFromPointFiles.AutoSize = true;
            rbSurfacesFromPointFiles.Checked = true;
            rbSurfacesFromPointFiles.Location = new Point(6, 42);
            rbSurfacesFromPointFiles.Name = "rbSurfacesFromPointFiles";
            rbSurfacesFromPointFiles.Size = new Size(95, 17);
            rbSurfacesFromPointFiles.TabIndex = 1;
            rbSurfacesFromPointFiles.TabStop = true;
            rbSurfacesFromPointFiles.Text = "Use Point Files";
            rbSurfacesFromPointFiles.UseVisualStyleBackColor = true;
            // 
            // gbDefaultFolders
            // 
            gbDefaultFolders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbDefaultFolders.Controls.Add(labelDefaultPointFileFolder);
            gbDefaultFolders.Controls.Add(btnSetPointFileFolder);
            gbDefaultFolders.Controls.Add(lblPointFilesFolder);
            gbDefaultFolders.Location = new Point(407, 528);
            gbDefaultFolders.Name = "gbDefaultFolders";
            gbDefaultFolders.Size = new Size(585, 48);
            gbDefaultFolders.TabIndex = 7;
            gbDefaultFolders.TabStop = false;
            gbDefaultFolders.Text = "Folders";
            // 
            // labelDefaultPointFileFolder
            // 
            labelDefaultPointFileFolder.AutoSize = true;
            labelDefaultPointFileFolder.Location = new Point(8, 20);
            labelDefaultPointFileFolder.Name = "labelDefaultPointFileFolder";
            labelDefaultPointFileFolder.Size = new Size(87, 13);
            labelDefaultPointFileFolder.TabIndex = 20;
            labelDefaultPointFileFolder.Text = "Point Files Folder";
            // 
            // btnSetPointFileFolder
            // 
            btnSetPointFileFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSetPointFileFolder.Location = new Point(527, 15);
            btnSetPointFileFolder.Name = "btnSetPointFileFolder";
            btnSetPointFileFolder.Size = new Size(50, 23);
            btnSetPointFileFolder.TabIndex = 18;
            btnSetPointFileFolder.Text = "Set";
            btnSetPointFileFolder.UseVisualStyleBackColor = true;
            btnSetPointFileFolder.Click += btnSetPointFileFolder_Click;
            // 
            // lblPointFilesFolder
            // 
            lblPointFilesFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblPointFilesFolder.BorderStyle = BorderStyle.Fixed3D;
            lblPointFilesFolder.Location = new Point(101, 15);
            lblPointFilesFolder.Name = "lblPointFilesFolder";
            lblPointFilesFolder.Size = new Size(420, 23);
            lblPointFilesFolder.TabIndex = 17;
            lblPointFilesFolder.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbSites
            // 
            gbSites.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbSites.Controls.Add(cbSiteWithVariables);
            gbSites.Controls.Add(rbSitesSiteless);
            gbSites.Controls.Add(cbSites);
            gbSites.Controls.Add(rbSitesAssign);
            gbSites.Controls.Add(rbSitesFromVariables);
            gbSites.Location = new Point(407, 6);
            gbSites.Name = "gbSites";
            gbSites.Size = new Size(585, 98);
            gbSites.TabIndex = 9;
            gbSites.TabStop = false;
            gbSites.Text = "Site Options for Alignments";
            // 
            // cbSiteWithVariables
            // 
            cbSiteWithVariables.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSiteWithVariables.FormattingEnabled = true;
            cbSiteWithVariables.Location = new Point(230, 17);
            cbSiteWithVariables.Name = "cbSiteWithVariables";
            cbSiteWithVariables.Size = new Size(349, 21);
            cbSiteWithVariables.TabIndex = 19;
            // 
            // rbSitesSiteless
            // 
            rbSitesSiteless.AutoSize = true;
            rbSitesSiteless.Location = new Point(6, 73);
            rbSitesSiteless.Name = "rbSitesSiteless";
            rbSitesSiteless.Size = new Size(107, 17);
            rbSitesSiteless.TabIndex = 18;
            rbSitesSiteless.Text = "Do Not Use Sites";
            rbSitesSiteless.UseVisualStyleBackColor = true;
            rbSitesSiteless.CheckedChanged += rbSitesSiteless_CheckedChanged;
            // 
            // cbSites
            // 
            cbSites.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbSites.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSites.FormattingEnabled = true;
            cbSites.Location = new Point(230, 44);
            cbSites.Name = "cbSites";
            cbSites.Size = new Size(349, 21);
            cbSites.Sorted = true;
            cbSites.TabIndex = 14;
            // 
            // rbSitesAssign
            // 
            rbSitesAssign.AutoSize = true;
            rbSitesAssign.Location = new Point(6, 46);
            rbSitesAssign.Name = "rbSitesAssign";
            rbSitesAssign.Size = new Size(132, 17);
            rbSitesAssign.TabIndex = 15;
            rbSitesAssign.Text = "Assign To Existing Site";
            rbSitesAssign.UseVisualStyleBackColor = true;
            rbSitesAssign.CheckedChanged += rbSitesAssign_CheckedChanged;
            // 
            // rbSitesFromVariables
            // 
            rbSitesFromVariables.AutoSize = true;
            rbSitesFromVariables.Checked = true;
            rbSitesFromVariables.Location = new Point(6, 19);
            rbSitesFromVariables.Name = "rbSitesFromVariables";
            rbSitesFromVariables.Size = new Size(149, 17);
            rbSitesFromVariables.TabIndex = 13;
            rbSitesFromVariables.TabStop = true;
            rbSitesFromVariables.Text = "From String With Variables";
            rbSitesFromVariables.UseVisualStyleBackColor = true;
            rbSitesFromVariables.CheckedChanged += rbSitesFromVariables_CheckedChanged;
            // 
            // gbLayers
            // 
            gbLayers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            gbLayers.Controls.Add(cbLayerWithVariables);
            gbLayers.Controls.Add(btnLayersEdit);
            gbLayers.Controls.Add(lvLayerMasks);
            gbLayers.Controls.Add(btnLayersLoad);
            gbLayers.Controls.Add(lblLayerLabelMaskFile);
            gbLayers.Controls.Add(cbLayers);
            gbLayers.Controls.Add(rbLayersFromLabels);
            gbLayers.Controls.Add(rbLayersAssign);
            gbLayers.Controls.Add(rbLayersFromVariables);
            gbLayers.Location = new Point(6, 110);
            gbLayers.Name = "gbLayers";
            gbLayers.Size = new Size(394, 466);
            gbLayers.TabIndex = 7;
            gbLayers.TabStop = false;
            gbLayers.Text = "Layers";
            // 
            // cbLayerWithVariables
            // 
            cbLayerWithVariables.FormattingEnabled = true;
            cbLayerWithVariables.Location = new Point(206, 17);
            cbLayerWithVariables.Name = "cbLayerWithVariables";
            cbLayerWithVariables.Size = new Size(182, 21);
            cbLayerWithVariables.TabIndex = 18;
            // 
            // btnLayersEdit
            // 
            btnLayersEdit.Location = new Point(338, 93);
            btnLayersEdit.Name = "btnLayersEdit";
            btnLayersEdit.Size = new Size(50, 23);
            btnLayersEdit.TabIndex = 17;
            btnLayersEdit.Text = "Edit";
            btnLayersEdit.UseVisualStyleBackColor = true;
            btnLayersEdit.Click += btnLayersEdit_Click;
            // 
            // lvLayerMasks
            // 
            lvLayerMasks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvLayerMasks.Columns.AddRange(new ColumnHeader[] { chLayerLabelMask, chLayerLabelMaskName, chLayerLabelMaskColor });
            lvLayerMasks.FullRowSelect = true;
            lvLayerMasks.HideSelection = false;
            lvLayerMasks.Location = new Point(7, 122);
            lvLayerMasks.Name = "lvLayerMasks";
            lvLayerMasks.Size = new Size(381, 338);
            lvLayerMasks.TabIndex = 16;
            lvLayerMasks.UseCompatibleStateImageBehavior = false;
            lvLayerMasks.View = View.Details;
            // 
            // chLayerLabelMask
            // 
            chLayerLabelMask.Text = "Mask";
            chLayerLabelMask.Width = 70;
            // 
            // chLayerLabelMaskName
            // 
            chLayerLabelMaskName.Text = "Layer Name";
            chLayerLabelMaskName.Width = 240;
            // 
            // chLayerLabelMaskColor
            // 
            chLayerLabelMaskColor.Text = "Color";
            chLayerLabelMaskColor.TextAlign = HorizontalAlignment.Right;
            chLayerLabelMaskColor.Width = 45;
            // 
            // btnLayersLoad
            // 
            btnLayersLoad.Location = new Point(282, 93);
            btnLayersLoad.Name = "btnLayersLoad";
            btnLayersLoad.Size = new Size(50, 23);
            btnLayersLoad.TabIndex = 14;
            btnLayersLoad.Text = "Load";
            btnLayersLoad.UseVisualStyleBackColor = true;
            btnLayersLoad.Click += btnLayersLoad_Click;
            // 
            // lblLayerLabelMaskFile
            // 
            lblLayerLabelMaskFile.BorderStyle = BorderStyle.Fixed3D;
            lblLayerLabelMaskFile.Location = new Point(7, 93);
            lblLayerLabelMaskFile.Name = "lblLayerLabelMaskFile";
            lblLayerLabelMaskFile.Size = new Size(269, 23);
            lblLayerLabelMaskFile.TabIndex = 13;
            lblLayerLabelMaskFile.Text = "Default.tbl";
            lblLayerLabelMaskFile.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cbLayers
            // 
            cbLayers.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLayers.FormattingEnabled = true;
            cbLayers.Location = new Point(206, 44);
            cbLayers.Name = "cbLayers";
            cbLayers.Size = new Size(182, 21);
            cbLayers.Sorted = true;
            cbLayers.TabIndex = 8;
            // 
            // rbLayersFromLabels
            // 
            rbLayersFromLabels.AutoSize = true;
            rbLayersFromLabels.Location = new Point(7, 73);
            rbLayersFromLabels.Name = "rbLayersFromLabels";
            rbLayersFromLabels.Size = new Size(112, 17);
            rbLayersFromLabels.TabIndex = 10;
            rbLayersFromLabels.Text = "From String Labels";
            rbLayersFromLabels.UseVisualStyleBackColor = true;
            rbLayersFromLabels.CheckedChanged += rbLayersFromLabels_CheckedChanged;
            // 
            // rbLayersAssign
            // 
            rbLayersAssign.AutoSize = true;
            rbLayersAssign.Location = new Point(7, 46);
            rbLayersAssign.Name = "rbLayersAssign";
            rbLayersAssign.Size = new Size(140, 17);
            rbLayersAssign.TabIndex = 9;
            rbLayersAssign.Text = "Assign To Existing Layer";
            rbLayersAssign.UseVisualStyleBackColor = true;
            rbLayersAssign.CheckedChanged += rbLayersAssign_CheckedChanged;
            // 
            // rbLayersFromVariables
            // 
            rbLayersFromVariables.AutoSize = true;
            rbLayersFromVariables.Checked = true;
            rbLayersFromVariables.Location = new Point(7, 19);
            rbLayersFromVariables.Name = "rbLayersFromVariables";
            rbLayersFromVariables.Size = new Size(149, 17);
            rbLayersFromVariables.TabIndex = 8;
            rbLayersFromVariables.TabStop = true;
            rbLayersFromVariables.Text = "From String With Variables";
            rbLayersFromVariables.UseVisualStyleBackColor = true;
            rbLayersFromVariables.CheckedChanged += rbLayersFromVariables_CheckedChanged;
            // 
            // gbOptions
            // 
            gbOptions.Controls.Add(btnReset);
            gbOptions.Controls.Add(labelDefaultZ);
            gbOptions.Controls.Add(cbReportProgressCommandLine);
            gbOptions.Controls.Add(nudDefaultZ);
            gbOptions.Location = new Point(6, 6);
            gbOptions.Name = "gbOptions";
            gbOptions.Size = new Size(394, 98);
            gbOptions.TabIndex = 4;
            gbOptions.TabStop = false;
            gbOptions.Text = "General Import Options";
            // 
            // btnReset
            // 
            btnReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnReset.Location = new Point(7, 68);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(178, 22);
            btnReset.TabIndex = 19;
            btnReset.Text = "Reset Import Options to Defaults";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += btnReset_Click;
            // 
            // labelDefaultZ
            // 
            labelDefaultZ.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelDefaultZ.AutoSize = true;
            labelDefaultZ.Location = new Point(207, 19);
            labelDefaultZ.Name = "labelDefaultZ";
            labelDefaultZ.Size = new Size(88, 13);
            labelDefaultZ.TabIndex = 6;
            labelDefaultZ.Text = "Default Elevation";
            // 
            // cbReportProgressCommandLine
            // 
            cbReportProgressCommandLine.AutoSize = true;
            cbReportProgressCommandLine.Location = new Point(7, 19);
            cbReportProgressCommandLine.Name = "cbReportProgressCommandLine";
            cbReportProgressCommandLine.Size = new Size(161, 17);
            cbReportProgressCommandLine.TabIndex = 3;
            cbReportProgressCommandLine.Text = "Output to the Command Line";
            cbReportProgressCommandLine.UseVisualStyleBackColor = true;
            // 
            // nudDefaultZ
            // 
            nudDefaultZ.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nudDefaultZ.DecimalPlaces = 4;
            nudDefaultZ.Location = new Point(307, 16);
            nudDefaultZ.Name = "nudDefaultZ";
            nudDefaultZ.Size = new Size(81, 20);
            nudDefaultZ.TabIndex = 5;
            // 
            // ilTabs
            // 
            ilTabs.ImageStream = (ImageListStreamer)resources.GetObject("ilTabs.ImageStream");
            ilTabs.TransparentColor = Color.Transparent;
            ilTabs.Images.SetKeyName(0, "Element_Is_Unsupported.ico");
            ilTabs.Images.SetKeyName(1, "Model_OK.ico");
            ilTabs.Images.SetKeyName(2, "Event_Found.ico");
            // 
            // MxImportForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(1008, 671);
            Controls.Add(tcMain);
            Controls.Add(statusStrip);
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            MinimumSize = new Size(870, 710);
            Name = "MxImportForm";
            Text = "MX Import";
            FormClosing += MxImportForm_FormClosing;
            HelpRequested += MxImportForm_HelpRequested;
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ctmModels.ResumeLayout(false);
            ctmElements.ResumeLayout(false);
            tcMain.ResumeLayout(false);
            tpSelection.ResumeLayout(false);
            tpSelection.PerformLayout();
            scEvents.Panel1.ResumeLayout(false);
            scEvents.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scEvents).EndInit();
            scEvents.ResumeLayout(false);
            scMain.Panel1.ResumeLayout(false);
            scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)scMain).EndInit();
            scMain.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            tpOptions.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            gbSurfaces.ResumeLayout(false);
            gbSurfaces.PerformLayout();
            gbXRecords.ResumeLayout(false);
            gbXRecords.PerformLayout();
            gbAlignmentStyles.ResumeLayout(false);
            gbAlignmentStyles.PerformLayout();
            gbProfileStyles.ResumeLayout(false);
            gbProfileStyles.PerformLayout();
            gbAlignmentOptions.ResumeLayout(false);
            gbAlignmentOptions.PerformLayout();
            gbPointStyleOptions.ResumeLayout(false);
            gbPointStyleOptions.PerformLayout();
            gbSurfaceCreation.ResumeLayout(false);
            gbSurfaceCreation.PerformLayout();
            gbDefaultFolders.ResumeLayout(false);
            gbDefaultFolders.PerformLayout();
            gbSites.ResumeLayout(false);
            gbSites.PerformLayout();
            gbLayers.ResumeLayout(false);
            gbLayers.PerformLayout();
            gbOptions.ResumeLayout(false);
            gbOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudDefaultZ).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
