using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DataType = System.UInt16;

using AcCoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;

using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace Autodesk.Civil.GenIO
{
    public partial class GenioImportForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds all controls. Each SuspendLayout or BeginInit must stay paired with its
        /// ResumeLayout or EndInit below, or layout stays deferred.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenioImportForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.ctmModels = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAllStringsInModel = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeselectAllStringsInModel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miSelectAllModels = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeselectAllModels = new System.Windows.Forms.ToolStripMenuItem();
            this.ilModels = new System.Windows.Forms.ImageList(this.components);
            this.ilEvents = new System.Windows.Forms.ImageList(this.components);
            this.ctmElements = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAllElements = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeselectAllElements = new System.Windows.Forms.ToolStripMenuItem();
            this.ilElements = new System.Windows.Forms.ImageList(this.components);
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpSelection = new System.Windows.Forms.TabPage();
            this.scEvents = new System.Windows.Forms.SplitContainer();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.lvModels = new System.Windows.Forms.ListView();
            this.chModelName = new System.Windows.Forms.ColumnHeader();
            this.chModelElementCount = new System.Windows.Forms.ColumnHeader();
            this.chModelElementCountInvalid = new System.Windows.Forms.ColumnHeader();
            this.chModelElementCountUnsupported = new System.Windows.Forms.ColumnHeader();
            this.lvElements = new System.Windows.Forms.ListView();
            this.chElementName = new System.Windows.Forms.ColumnHeader();
            this.chElementSubref = new System.Windows.Forms.ColumnHeader();
            this.chElementType = new System.Windows.Forms.ColumnHeader();
            this.chElementContourLevel = new System.Windows.Forms.ColumnHeader();
            this.chElementStatus = new System.Windows.Forms.ColumnHeader();
            this.lvEvents = new System.Windows.Forms.ListView();
            this.chEventName = new System.Windows.Forms.ColumnHeader();
            this.chEventModelName = new System.Windows.Forms.ColumnHeader();
            this.chEventElementName = new System.Windows.Forms.ColumnHeader();
            this.chEventElementType = new System.Windows.Forms.ColumnHeader();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tscbSelection = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelStringType = new System.Windows.Forms.ToolStripLabel();
            this.tscbElementType = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSelectElementsByType = new System.Windows.Forms.ToolStripButton();
            this.tsbDeselectElementsByType = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelStringName = new System.Windows.Forms.ToolStripLabel();
            this.tstbElementMask = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSelectElementsByMask = new System.Windows.Forms.ToolStripButton();
            this.tsbDeselectElementsByMask = new System.Windows.Forms.ToolStripButton();
            this.tsbHideBadElements = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelStrings = new System.Windows.Forms.ToolStripLabel();
            this.tsbHideBadModels = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelModels = new System.Windows.Forms.ToolStripLabel();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbAlignmentStyles = new System.Windows.Forms.GroupBox();
            this.labelAlignmentStyle = new System.Windows.Forms.Label();
            this.cbAlignmentStyle = new System.Windows.Forms.ComboBox();
            this.cbAlignmentLabelStyle = new System.Windows.Forms.ComboBox();
            this.labelAlignmentLabelStyle = new System.Windows.Forms.Label();
            this.gbProfileStyles = new System.Windows.Forms.GroupBox();
            this.labelProfileStyle = new System.Windows.Forms.Label();
            this.labelProfileViewStyle = new System.Windows.Forms.Label();
            this.cbProfileViewStyle = new System.Windows.Forms.ComboBox();
            this.cbProfileStyle = new System.Windows.Forms.ComboBox();
            this.gbAlignmentOptions = new System.Windows.Forms.GroupBox();
            this.labelAlignmentSpiralType = new System.Windows.Forms.Label();
            this.cbAlignmentSpiralType = new System.Windows.Forms.ComboBox();
            this.gbPointStyleOptions = new System.Windows.Forms.GroupBox();
            this.tbFormatDescription = new System.Windows.Forms.TextBox();
            this.labelFormatDescription = new System.Windows.Forms.Label();
            this.labelPointLabelStyle = new System.Windows.Forms.Label();
            this.cbPointLabelStyle = new System.Windows.Forms.ComboBox();
            this.labelPointStyle = new System.Windows.Forms.Label();
            this.cbPointStyle = new System.Windows.Forms.ComboBox();
            this.gbSurfaceCreation = new System.Windows.Forms.GroupBox();
            this.rbSurfacesFromBreaklines = new System.Windows.Forms.RadioButton();
            this.labelSurfaceDisplayStyle = new System.Windows.Forms.Label();
            this.cbSurfaceStyle = new System.Windows.Forms.ComboBox();
            this.rbSurfacesFromPointFiles = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbSurfaces = new System.Windows.Forms.GroupBox();
            this.rbSurfacesPrefixAndPostfix = new System.Windows.Forms.RadioButton();
            this.rbSurfacesPostfixUniqueNumber = new System.Windows.Forms.RadioButton();
            this.rbSurfacesPrefixModelName = new System.Windows.Forms.RadioButton();
            this.gbXRecords = new System.Windows.Forms.GroupBox();
            this.cbAddXRecordsToPoints = new System.Windows.Forms.CheckBox();
            this.cbAddXRecords = new System.Windows.Forms.CheckBox();
            this.gbDefaultFolders = new System.Windows.Forms.GroupBox();
            this.labelDefaultPointFileFolder = new System.Windows.Forms.Label();
            this.btnSetPointFileFolder = new System.Windows.Forms.Button();
            this.lblPointFilesFolder = new System.Windows.Forms.Label();
            this.gbSites = new System.Windows.Forms.GroupBox();
            this.cbSiteWithVariables = new System.Windows.Forms.ComboBox();
            this.rbSitesSiteless = new System.Windows.Forms.RadioButton();
            this.cbSites = new System.Windows.Forms.ComboBox();
            this.rbSitesAssign = new System.Windows.Forms.RadioButton();
            this.rbSitesFromVariables = new System.Windows.Forms.RadioButton();
            this.gbLayers = new System.Windows.Forms.GroupBox();
            this.cbLayerWithVariables = new System.Windows.Forms.ComboBox();
            this.btnLayersEdit = new System.Windows.Forms.Button();
            this.lvLayerMasks = new System.Windows.Forms.ListView();
            this.chLayerLabelMask = new System.Windows.Forms.ColumnHeader();
            this.chLayerLabelMaskName = new System.Windows.Forms.ColumnHeader();
            this.chLayerLabelMaskColor = new System.Windows.Forms.ColumnHeader();
            this.btnLayersLoad = new System.Windows.Forms.Button();
            this.lblLayerLabelMaskFile = new System.Windows.Forms.Label();
            this.cbLayers = new System.Windows.Forms.ComboBox();
            this.rbLayersFromLabels = new System.Windows.Forms.RadioButton();
            this.rbLayersAssign = new System.Windows.Forms.RadioButton();
            this.rbLayersFromVariables = new System.Windows.Forms.RadioButton();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.labelDefaultZ = new System.Windows.Forms.Label();
            this.cbReportProgressCommandLine = new System.Windows.Forms.CheckBox();
            this.nudDefaultZ = new System.Windows.Forms.NumericUpDown();
            this.cbIgnoreDuplicateElements = new System.Windows.Forms.CheckBox();
            this.ilTabs = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip.SuspendLayout();
            this.ctmModels.SuspendLayout();
            this.ctmElements.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEvents)).BeginInit();
            this.scEvents.Panel1.SuspendLayout();
            this.scEvents.Panel2.SuspendLayout();
            this.scEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tpOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbAlignmentStyles.SuspendLayout();
            this.gbProfileStyles.SuspendLayout();
            this.gbAlignmentOptions.SuspendLayout();
            this.gbPointStyleOptions.SuspendLayout();
            this.gbSurfaceCreation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbSurfaces.SuspendLayout();
            this.gbXRecords.SuspendLayout();
            this.gbDefaultFolders.SuspendLayout();
            this.gbSites.SuspendLayout();
            this.gbLayers.SuspendLayout();
            this.gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDefaultZ)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 649);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip.Size = new System.Drawing.Size(1008, 22);
            this.statusStrip.TabIndex = 0;
            // 
            // statusLabel
            // 
            this.statusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(739, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.AutoSize = false;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(252, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // ctmModels
            // 
            this.ctmModels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAllStringsInModel,
            this.miDeselectAllStringsInModel,
            this.toolStripSeparator4,
            this.miSelectAllModels,
            this.miDeselectAllModels});
            this.ctmModels.Name = "ctmModels";
            this.ctmModels.Size = new System.Drawing.Size(288, 98);
            // 
            // miSelectAllStringsInModel
            // 
            this.miSelectAllStringsInModel.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Add;
            this.miSelectAllStringsInModel.Name = "miSelectAllStringsInModel";
            this.miSelectAllStringsInModel.Size = new System.Drawing.Size(287, 22);
            this.miSelectAllStringsInModel.Text = "Select all strings in the selected model";
            this.miSelectAllStringsInModel.Click += new System.EventHandler(this.miSelectAllStringsInModel_Click);
            // 
            // miDeselectAllStringsInModel
            // 
            this.miDeselectAllStringsInModel.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Remove;
            this.miDeselectAllStringsInModel.Name = "miDeselectAllStringsInModel";
            this.miDeselectAllStringsInModel.Size = new System.Drawing.Size(287, 22);
            this.miDeselectAllStringsInModel.Text = "Deselect all strings in the selected model";
            this.miDeselectAllStringsInModel.Click += new System.EventHandler(this.miDeselectAllStringsInModel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(284, 6);
            // 
            // miSelectAllModels
            // 
            this.miSelectAllModels.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_All;
            this.miSelectAllModels.Name = "miSelectAllModels";
            this.miSelectAllModels.Size = new System.Drawing.Size(287, 22);
            this.miSelectAllModels.Text = "Select all models and strings";
            this.miSelectAllModels.Click += new System.EventHandler(this.miSelectAllModels_Click);
            // 
            // miDeselectAllModels
            // 
            this.miDeselectAllModels.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_None;
            this.miDeselectAllModels.Name = "miDeselectAllModels";
            this.miDeselectAllModels.Size = new System.Drawing.Size(287, 22);
            this.miDeselectAllModels.Text = "Deselect all models and strings";
            this.miDeselectAllModels.Click += new System.EventHandler(this.miDeselectAllModels_Click);
            // 
            // ilModels
            // 
            this.ilModels.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilModels.ImageStream")));
            this.ilModels.TransparentColor = System.Drawing.Color.Transparent;
            this.ilModels.Images.SetKeyName(0, "Model_Complete_Empty.ico");
            this.ilModels.Images.SetKeyName(1, "Model_Complete_Invalid.ico");
            this.ilModels.Images.SetKeyName(2, "Model_Complete_Unsupported.ico");
            this.ilModels.Images.SetKeyName(3, "Model_Mixed.ico");
            this.ilModels.Images.SetKeyName(4, "Model_Mixed_Selected.ico");
            this.ilModels.Images.SetKeyName(5, "Model_OK.ico");
            this.ilModels.Images.SetKeyName(6, "Model_OK_Selected.ico");
            // 
            // ilEvents
            // 
            this.ilEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilEvents.ImageStream")));
            this.ilEvents.TransparentColor = System.Drawing.Color.Transparent;
            this.ilEvents.Images.SetKeyName(0, "Event_Error.ico");
            this.ilEvents.Images.SetKeyName(1, "Event_Found.ico");
            this.ilEvents.Images.SetKeyName(2, "Event_Found_Part.ico");
            this.ilEvents.Images.SetKeyName(3, "Event_Found_Dupe.ico");
            this.ilEvents.Images.SetKeyName(4, "Event_OK.ico");
            this.ilEvents.Images.SetKeyName(5, "Event_Warning.ico");
            // 
            // ctmElements
            // 
            this.ctmElements.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAllElements,
            this.miDeselectAllElements});
            this.ctmElements.Name = "ctmModels";
            this.ctmElements.Size = new System.Drawing.Size(172, 48);
            // 
            // miSelectAllElements
            // 
            this.miSelectAllElements.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_All;
            this.miSelectAllElements.Name = "miSelectAllElements";
            this.miSelectAllElements.Size = new System.Drawing.Size(171, 22);
            this.miSelectAllElements.Text = "Select all strings";
            this.miSelectAllElements.Click += new System.EventHandler(this.miSelectAllElements_Click);
            // 
            // miDeselectAllElements
            // 
            this.miDeselectAllElements.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_None;
            this.miDeselectAllElements.Name = "miDeselectAllElements";
            this.miDeselectAllElements.Size = new System.Drawing.Size(171, 22);
            this.miDeselectAllElements.Text = "Deselect all strings";
            this.miDeselectAllElements.Click += new System.EventHandler(this.miDeselectAllElements_Click);
            // 
            // ilElements
            // 
            this.ilElements.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilElements.ImageStream")));
            this.ilElements.TransparentColor = System.Drawing.Color.Transparent;
            this.ilElements.Images.SetKeyName(0, "Element_Is_Invalid.ico");
            this.ilElements.Images.SetKeyName(1, "Element_Is_Unsupported.ico");
            this.ilElements.Images.SetKeyName(2, "Element_OK.ico");
            this.ilElements.Images.SetKeyName(3, "Element_OK_Selected.ico");
            this.ilElements.Images.SetKeyName(4, "Element_OK_Imported.ico");
            this.ilElements.Images.SetKeyName(5, "Element_NotOK_Imported.ico");
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpSelection);
            this.tcMain.Controls.Add(this.tpOptions);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ImageList = this.ilTabs;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Multiline = true;
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1008, 649);
            this.tcMain.TabIndex = 3;
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpSelection
            // 
            this.tpSelection.Controls.Add(this.btnImport);
            this.tpSelection.Controls.Add(this.scEvents);
            this.tpSelection.Controls.Add(this.btnHelp);
            this.tpSelection.Controls.Add(this.toolStrip);
            this.tpSelection.Controls.Add(this.btnCancel);
            this.tpSelection.ImageIndex = 1;
            this.tpSelection.Location = new System.Drawing.Point(4, 23);
            this.tpSelection.Name = "tpSelection";
            this.tpSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tpSelection.Size = new System.Drawing.Size(1000, 622);
            this.tpSelection.TabIndex = 1;
            this.tpSelection.Text = "GENIO Import Selection";
            this.tpSelection.UseVisualStyleBackColor = true;
            // 
            // scEvents
            // 
            this.scEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scEvents.Location = new System.Drawing.Point(3, 28);
            this.scEvents.Name = "scEvents";
            this.scEvents.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scEvents.Panel1
            // 
            this.scEvents.Panel1.Controls.Add(this.scMain);
            this.scEvents.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scEvents.Panel1MinSize = 60;
            // 
            // scEvents.Panel2
            // 
            this.scEvents.Panel2.Controls.Add(this.lvEvents);
            this.scEvents.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scEvents.Panel2MinSize = 60;
            this.scEvents.Size = new System.Drawing.Size(994, 559);
            this.scEvents.SplitterDistance = 367;
            this.scEvents.TabIndex = 4;
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.lvModels);
            this.scMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scMain.Panel1MinSize = 100;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.lvElements);
            this.scMain.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scMain.Panel2MinSize = 100;
            this.scMain.Size = new System.Drawing.Size(994, 367);
            this.scMain.SplitterDistance = 450;
            this.scMain.TabIndex = 3;
            // 
            // lvModels
            // 
            this.lvModels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chModelName,
            this.chModelElementCount,
            this.chModelElementCountInvalid,
            this.chModelElementCountUnsupported});
            this.lvModels.ContextMenuStrip = this.ctmModels;
            this.lvModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvModels.FullRowSelect = true;
            this.lvModels.HideSelection = false;
            this.lvModels.Location = new System.Drawing.Point(0, 0);
            this.lvModels.MultiSelect = false;
            this.lvModels.Name = "lvModels";
            this.lvModels.Size = new System.Drawing.Size(450, 367);
            this.lvModels.SmallImageList = this.ilModels;
            this.lvModels.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvModels.TabIndex = 2;
            this.lvModels.UseCompatibleStateImageBehavior = false;
            this.lvModels.View = System.Windows.Forms.View.Details;
            this.lvModels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvModels_ColumnClick);
            this.lvModels.SelectedIndexChanged += new System.EventHandler(this.lvModels_SelectedIndexChanged);
            this.lvModels.DoubleClick += new System.EventHandler(this.lvModels_DoubleClick);
            // 
            // chModelName
            // 
            this.chModelName.Text = "Model Name";
            this.chModelName.Width = 240;
            // 
            // chModelElementCount
            // 
            this.chModelElementCount.Text = "Valid";
            this.chModelElementCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chModelElementCount.Width = 55;
            // 
            // chModelElementCountInvalid
            // 
            this.chModelElementCountInvalid.Text = "Invalid";
            this.chModelElementCountInvalid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chModelElementCountInvalid.Width = 55;
            // 
            // chModelElementCountUnsupported
            // 
            this.chModelElementCountUnsupported.Text = "Unsupported";
            this.chModelElementCountUnsupported.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chModelElementCountUnsupported.Width = 85;
            // 
            // lvElements
            // 
            this.lvElements.CheckBoxes = true;
            this.lvElements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chElementName,
            this.chElementSubref,
            this.chElementType,
            this.chElementContourLevel,
            this.chElementStatus});
            this.lvElements.ContextMenuStrip = this.ctmElements;
            this.lvElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvElements.FullRowSelect = true;
            this.lvElements.HideSelection = false;
            this.lvElements.Location = new System.Drawing.Point(0, 0);
            this.lvElements.Name = "lvElements";
            this.lvElements.Size = new System.Drawing.Size(540, 367);
            this.lvElements.SmallImageList = this.ilElements;
            this.lvElements.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvElements.TabIndex = 2;
            this.lvElements.UseCompatibleStateImageBehavior = false;
            this.lvElements.View = System.Windows.Forms.View.Details;
            this.lvElements.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvElements_ColumnClick);
            this.lvElements.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvElements_ItemCheck);
            this.lvElements.SelectedIndexChanged += new System.EventHandler(this.lvElements_SelectedIndexChanged);
            // 
            // chElementName
            // 
            this.chElementName.Text = "String Label";
            this.chElementName.Width = 80;
            // 
            // chElementSubref
            // 
            this.chElementSubref.Text = "Sub Ref";
            this.chElementSubref.Width = 55;
            // 
            // chElementType
            // 
            this.chElementType.Text = "String Type";
            this.chElementType.Width = 165;
            // 
            // chElementContourLevel
            // 
            this.chElementContourLevel.Text = "Contour Level";
            this.chElementContourLevel.Width = 80;
            // 
            // chElementStatus
            // 
            this.chElementStatus.Text = "Status";
            this.chElementStatus.Width = 145;
            // 
            // lvEvents
            // 
            this.lvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chEventName,
            this.chEventModelName,
            this.chEventElementName,
            this.chEventElementType});
            this.lvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvEvents.FullRowSelect = true;
            this.lvEvents.HideSelection = false;
            this.lvEvents.Location = new System.Drawing.Point(0, 0);
            this.lvEvents.MultiSelect = false;
            this.lvEvents.Name = "lvEvents";
            this.lvEvents.Size = new System.Drawing.Size(994, 188);
            this.lvEvents.SmallImageList = this.ilEvents;
            this.lvEvents.TabIndex = 5;
            this.lvEvents.UseCompatibleStateImageBehavior = false;
            this.lvEvents.View = System.Windows.Forms.View.Details;
            // 
            // chEventName
            // 
            this.chEventName.Text = "Event";
            this.chEventName.Width = 355;
            // 
            // chEventModelName
            // 
            this.chEventModelName.Text = "Model";
            this.chEventModelName.Width = 185;
            // 
            // chEventElementName
            // 
            this.chEventElementName.Text = "String";
            this.chEventElementName.Width = 80;
            // 
            // chEventElementType
            // 
            this.chEventElementType.Text = "Type";
            this.chEventElementType.Width = 170;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(828, 593);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Location = new System.Drawing.Point(742, 593);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(80, 23);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(914, 593);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 23);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.toolStripSeparator1,
            this.tscbSelection,
            this.toolStripSeparator2,
            this.toolStripLabelStringType,
            this.tscbElementType,
            this.tsbSelectElementsByType,
            this.tsbDeselectElementsByType,
            this.toolStripSeparator3,
            this.toolStripLabelStringName,
            this.tstbElementMask,
            this.tsbSelectElementsByMask,
            this.tsbDeselectElementsByMask,
            this.tsbHideBadElements,
            this.toolStripLabelStrings,
            this.tsbHideBadModels,
            this.toolStripLabelModels});
            this.toolStrip.Location = new System.Drawing.Point(3, 3);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(994, 25);
            this.toolStrip.TabIndex = 2;
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Folder;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(56, 22);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tscbSelection
            // 
            this.tscbSelection.DropDownHeight = 200;
            this.tscbSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbSelection.DropDownWidth = 170;
            this.tscbSelection.IntegralHeight = false;
            this.tscbSelection.MaxDropDownItems = 20;
            this.tscbSelection.Name = "tscbSelection";
            this.tscbSelection.Size = new System.Drawing.Size(130, 25);
            this.tscbSelection.ToolTipText = "Selection Criteria";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelStringType
            // 
            this.toolStripLabelStringType.Name = "toolStripLabelStringType";
            this.toolStripLabelStringType.Size = new System.Drawing.Size(71, 22);
            this.toolStripLabelStringType.Text = "String Type :";
            // 
            // tscbElementType
            // 
            this.tscbElementType.DropDownHeight = 200;
            this.tscbElementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbElementType.DropDownWidth = 170;
            this.tscbElementType.IntegralHeight = false;
            this.tscbElementType.MaxDropDownItems = 20;
            this.tscbElementType.Name = "tscbElementType";
            this.tscbElementType.Size = new System.Drawing.Size(130, 25);
            this.tscbElementType.Sorted = true;
            this.tscbElementType.ToolTipText = "String Type";
            // 
            // tsbSelectElementsByType
            // 
            this.tsbSelectElementsByType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectElementsByType.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Add;
            this.tsbSelectElementsByType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectElementsByType.Name = "tsbSelectElementsByType";
            this.tsbSelectElementsByType.Size = new System.Drawing.Size(23, 22);
            this.tsbSelectElementsByType.Text = "Select All Strings by Type";
            this.tsbSelectElementsByType.Click += new System.EventHandler(this.tsbSelectElementsByType_Click);
            // 
            // tsbDeselectElementsByType
            // 
            this.tsbDeselectElementsByType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeselectElementsByType.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Remove;
            this.tsbDeselectElementsByType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeselectElementsByType.Name = "tsbDeselectElementsByType";
            this.tsbDeselectElementsByType.Size = new System.Drawing.Size(23, 22);
            this.tsbDeselectElementsByType.Text = "Deselect All Strings by Type";
            this.tsbDeselectElementsByType.Click += new System.EventHandler(this.tsbDeselectElementsByType_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelStringName
            // 
            this.toolStripLabelStringName.Name = "toolStripLabelStringName";
            this.toolStripLabelStringName.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabelStringName.Text = "String Name :";
            // 
            // tstbElementMask
            // 
            this.tstbElementMask.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tstbElementMask.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tstbElementMask.MaxLength = 4;
            this.tstbElementMask.Name = "tstbElementMask";
            this.tstbElementMask.Size = new System.Drawing.Size(60, 25);
            this.tstbElementMask.Text = "*";
            this.tstbElementMask.ToolTipText = "Selection Mask";
            // 
            // tsbSelectElementsByMask
            // 
            this.tsbSelectElementsByMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectElementsByMask.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Add;
            this.tsbSelectElementsByMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectElementsByMask.Name = "tsbSelectElementsByMask";
            this.tsbSelectElementsByMask.Size = new System.Drawing.Size(23, 22);
            this.tsbSelectElementsByMask.Text = "Select All Matching Strings";
            this.tsbSelectElementsByMask.Click += new System.EventHandler(this.tsbSelectElementsByMask_Click);
            // 
            // tsbDeselectElementsByMask
            // 
            this.tsbDeselectElementsByMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeselectElementsByMask.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Select_Mask_Remove;
            this.tsbDeselectElementsByMask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeselectElementsByMask.Name = "tsbDeselectElementsByMask";
            this.tsbDeselectElementsByMask.Size = new System.Drawing.Size(23, 22);
            this.tsbDeselectElementsByMask.Text = "Deselect All Matching Strings";
            this.tsbDeselectElementsByMask.Click += new System.EventHandler(this.tsbDeselectElementsByMask_Click);
            // 
            // tsbHideBadElements
            // 
            this.tsbHideBadElements.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHideBadElements.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHideBadElements.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Invalid_Show;
            this.tsbHideBadElements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHideBadElements.Name = "tsbHideBadElements";
            this.tsbHideBadElements.Size = new System.Drawing.Size(23, 22);
            this.tsbHideBadElements.Text = "Show/Hide invalid and unsupported strings";
            this.tsbHideBadElements.Click += new System.EventHandler(this.tsbHideBadElements_Click);
            // 
            // toolStripLabelStrings
            // 
            this.toolStripLabelStrings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelStrings.Name = "toolStripLabelStrings";
            this.toolStripLabelStrings.Size = new System.Drawing.Size(49, 22);
            this.toolStripLabelStrings.Text = "Strings :";
            // 
            // tsbHideBadModels
            // 
            this.tsbHideBadModels.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHideBadModels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHideBadModels.Image = global::Autodesk.Civil.GenIO.Properties.Resources.Invalid_Show;
            this.tsbHideBadModels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHideBadModels.Name = "tsbHideBadModels";
            this.tsbHideBadModels.Size = new System.Drawing.Size(23, 22);
            this.tsbHideBadModels.Text = "Show/Hide invalid and unsupported models";
            this.tsbHideBadModels.Click += new System.EventHandler(this.tsbHideBadModels_Click);
            // 
            // toolStripLabelModels
            // 
            this.toolStripLabelModels.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelModels.Name = "toolStripLabelModels";
            this.toolStripLabelModels.Size = new System.Drawing.Size(52, 22);
            this.toolStripLabelModels.Text = "Models :";
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.tableLayoutPanel1);
            this.tpOptions.Controls.Add(this.gbDefaultFolders);
            this.tpOptions.Controls.Add(this.gbSites);
            this.tpOptions.Controls.Add(this.gbLayers);
            this.tpOptions.Controls.Add(this.gbOptions);
            this.tpOptions.ImageIndex = 0;
            this.tpOptions.Location = new System.Drawing.Point(4, 23);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tpOptions.Size = new System.Drawing.Size(1000, 622);
            this.tpOptions.TabIndex = 0;
            this.tpOptions.Text = "GENIO Import Options";
            this.tpOptions.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gbAlignmentStyles, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbProfileStyles, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbAlignmentOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbPointStyleOptions, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbSurfaceCreation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(404, 107);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(591, 417);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // gbAlignmentStyles
            // 
            this.gbAlignmentStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAlignmentStyles.Controls.Add(this.labelAlignmentStyle);
            this.gbAlignmentStyles.Controls.Add(this.cbAlignmentStyle);
            this.gbAlignmentStyles.Controls.Add(this.cbAlignmentLabelStyle);
            this.gbAlignmentStyles.Controls.Add(this.labelAlignmentLabelStyle);
            this.gbAlignmentStyles.Location = new System.Drawing.Point(3, 3);
            this.gbAlignmentStyles.Name = "gbAlignmentStyles";
            this.gbAlignmentStyles.Size = new System.Drawing.Size(289, 116);
            this.gbAlignmentStyles.TabIndex = 11;
            this.gbAlignmentStyles.TabStop = false;
            this.gbAlignmentStyles.Text = "Alignment Style Options";
            // 
            // labelAlignmentStyle
            // 
            this.labelAlignmentStyle.AutoSize = true;
            this.labelAlignmentStyle.Location = new System.Drawing.Point(8, 21);
            this.labelAlignmentStyle.Name = "labelAlignmentStyle";
            this.labelAlignmentStyle.Size = new System.Drawing.Size(79, 13);
            this.labelAlignmentStyle.TabIndex = 10;
            this.labelAlignmentStyle.Text = "Alignment Style";
            // 
            // cbAlignmentStyle
            // 
            this.cbAlignmentStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAlignmentStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlignmentStyle.FormattingEnabled = true;
            this.cbAlignmentStyle.Location = new System.Drawing.Point(6, 40);
            this.cbAlignmentStyle.Name = "cbAlignmentStyle";
            this.cbAlignmentStyle.Size = new System.Drawing.Size(277, 21);
            this.cbAlignmentStyle.Sorted = true;
            this.cbAlignmentStyle.TabIndex = 9;
            // 
            // cbAlignmentLabelStyle
            // 
            this.cbAlignmentLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAlignmentLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlignmentLabelStyle.FormattingEnabled = true;
            this.cbAlignmentLabelStyle.Location = new System.Drawing.Point(6, 86);
            this.cbAlignmentLabelStyle.Name = "cbAlignmentLabelStyle";
            this.cbAlignmentLabelStyle.Size = new System.Drawing.Size(277, 21);
            this.cbAlignmentLabelStyle.Sorted = true;
            this.cbAlignmentLabelStyle.TabIndex = 11;
            // 
            // labelAlignmentLabelStyle
            // 
            this.labelAlignmentLabelStyle.AutoSize = true;
            this.labelAlignmentLabelStyle.Location = new System.Drawing.Point(8, 67);
            this.labelAlignmentLabelStyle.Name = "labelAlignmentLabelStyle";
            this.labelAlignmentLabelStyle.Size = new System.Drawing.Size(108, 13);
            this.labelAlignmentLabelStyle.TabIndex = 12;
            this.labelAlignmentLabelStyle.Text = "Alignment Label Style";
            // 
            // gbProfileStyles
            // 
            this.gbProfileStyles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProfileStyles.Controls.Add(this.labelProfileStyle);
            this.gbProfileStyles.Controls.Add(this.labelProfileViewStyle);
            this.gbProfileStyles.Controls.Add(this.cbProfileViewStyle);
            this.gbProfileStyles.Controls.Add(this.cbProfileStyle);
            this.gbProfileStyles.Location = new System.Drawing.Point(298, 3);
            this.gbProfileStyles.Name = "gbProfileStyles";
            this.gbProfileStyles.Size = new System.Drawing.Size(290, 116);
            this.gbProfileStyles.TabIndex = 12;
            this.gbProfileStyles.TabStop = false;
            this.gbProfileStyles.Text = "Profile Style Options";
            // 
            // labelProfileStyle
            // 
            this.labelProfileStyle.AutoSize = true;
            this.labelProfileStyle.Location = new System.Drawing.Point(9, 21);
            this.labelProfileStyle.Name = "labelProfileStyle";
            this.labelProfileStyle.Size = new System.Drawing.Size(62, 13);
            this.labelProfileStyle.TabIndex = 14;
            this.labelProfileStyle.Text = "Profile Style";
            // 
            // labelProfileViewStyle
            // 
            this.labelProfileViewStyle.AutoSize = true;
            this.labelProfileViewStyle.Location = new System.Drawing.Point(9, 67);
            this.labelProfileViewStyle.Name = "labelProfileViewStyle";
            this.labelProfileViewStyle.Size = new System.Drawing.Size(88, 13);
            this.labelProfileViewStyle.TabIndex = 16;
            this.labelProfileViewStyle.Text = "Profile View Style";
            // 
            // cbProfileViewStyle
            // 
            this.cbProfileViewStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbProfileViewStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfileViewStyle.FormattingEnabled = true;
            this.cbProfileViewStyle.Location = new System.Drawing.Point(7, 86);
            this.cbProfileViewStyle.Name = "cbProfileViewStyle";
            this.cbProfileViewStyle.Size = new System.Drawing.Size(277, 21);
            this.cbProfileViewStyle.Sorted = true;
            this.cbProfileViewStyle.TabIndex = 15;
            // 
            // cbProfileStyle
            // 
            this.cbProfileStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbProfileStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfileStyle.FormattingEnabled = true;
            this.cbProfileStyle.Location = new System.Drawing.Point(7, 40);
            this.cbProfileStyle.Name = "cbProfileStyle";
            this.cbProfileStyle.Size = new System.Drawing.Size(277, 21);
            this.cbProfileStyle.Sorted = true;
            this.cbProfileStyle.TabIndex = 13;
            // 
            // gbAlignmentOptions
            // 
            this.gbAlignmentOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAlignmentOptions.Controls.Add(this.labelAlignmentSpiralType);
            this.gbAlignmentOptions.Controls.Add(this.cbAlignmentSpiralType);
            this.gbAlignmentOptions.Location = new System.Drawing.Point(3, 125);
            this.gbAlignmentOptions.Name = "gbAlignmentOptions";
            this.gbAlignmentOptions.Size = new System.Drawing.Size(289, 116);
            this.gbAlignmentOptions.TabIndex = 10;
            this.gbAlignmentOptions.TabStop = false;
            this.gbAlignmentOptions.Text = "Alignment Options";
            // 
            // labelAlignmentSpiralType
            // 
            this.labelAlignmentSpiralType.AutoSize = true;
            this.labelAlignmentSpiralType.Location = new System.Drawing.Point(6, 19);
            this.labelAlignmentSpiralType.Name = "labelAlignmentSpiralType";
            this.labelAlignmentSpiralType.Size = new System.Drawing.Size(109, 13);
            this.labelAlignmentSpiralType.TabIndex = 12;
            this.labelAlignmentSpiralType.Text = "Alignment Spiral Type";
            // 
            // cbAlignmentSpiralType
            // 
            this.cbAlignmentSpiralType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAlignmentSpiralType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlignmentSpiralType.FormattingEnabled = true;
            this.cbAlignmentSpiralType.Location = new System.Drawing.Point(6, 40);
            this.cbAlignmentSpiralType.Name = "cbAlignmentSpiralType";
            this.cbAlignmentSpiralType.Size = new System.Drawing.Size(277, 21);
            this.cbAlignmentSpiralType.TabIndex = 11;
            // 
            // gbPointStyleOptions
            // 
            this.gbPointStyleOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPointStyleOptions.Controls.Add(this.tbFormatDescription);
            this.gbPointStyleOptions.Controls.Add(this.labelFormatDescription);
            this.gbPointStyleOptions.Controls.Add(this.labelPointLabelStyle);
            this.gbPointStyleOptions.Controls.Add(this.cbPointLabelStyle);
            this.gbPointStyleOptions.Controls.Add(this.labelPointStyle);
            this.gbPointStyleOptions.Controls.Add(this.cbPointStyle);
            this.gbPointStyleOptions.Location = new System.Drawing.Point(3, 247);
            this.gbPointStyleOptions.Name = "gbPointStyleOptions";
            this.gbPointStyleOptions.Size = new System.Drawing.Size(289, 165);
            this.gbPointStyleOptions.TabIndex = 7;
            this.gbPointStyleOptions.TabStop = false;
            this.gbPointStyleOptions.Text = "Point Style Options";
            // 
            // tbFormatDescription
            // 
            this.tbFormatDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFormatDescription.Location = new System.Drawing.Point(6, 136);
            this.tbFormatDescription.Name = "tbFormatDescription";
            this.tbFormatDescription.Size = new System.Drawing.Size(277, 20);
            this.tbFormatDescription.TabIndex = 15;
            this.tbFormatDescription.Text = "String Label:$1 Point:$2";
            // 
            // labelFormatDescription
            // 
            this.labelFormatDescription.AutoSize = true;
            this.labelFormatDescription.Location = new System.Drawing.Point(6, 117);
            this.labelFormatDescription.Name = "labelFormatDescription";
            this.labelFormatDescription.Size = new System.Drawing.Size(95, 13);
            this.labelFormatDescription.TabIndex = 14;
            this.labelFormatDescription.Text = "Format Description";
            // 
            // labelPointLabelStyle
            // 
            this.labelPointLabelStyle.AutoSize = true;
            this.labelPointLabelStyle.Location = new System.Drawing.Point(6, 69);
            this.labelPointLabelStyle.Name = "labelPointLabelStyle";
            this.labelPointLabelStyle.Size = new System.Drawing.Size(86, 13);
            this.labelPointLabelStyle.TabIndex = 12;
            this.labelPointLabelStyle.Text = "Point Label Style";
            // 
            // cbPointLabelStyle
            // 
            this.cbPointLabelStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPointLabelStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPointLabelStyle.FormattingEnabled = true;
            this.cbPointLabelStyle.Location = new System.Drawing.Point(6, 89);
            this.cbPointLabelStyle.Name = "cbPointLabelStyle";
            this.cbPointLabelStyle.Size = new System.Drawing.Size(277, 21);
            this.cbPointLabelStyle.Sorted = true;
            this.cbPointLabelStyle.TabIndex = 11;
            // 
            // labelPointStyle
            // 
            this.labelPointStyle.AutoSize = true;
            this.labelPointStyle.Location = new System.Drawing.Point(6, 21);
            this.labelPointStyle.Name = "labelPointStyle";
            this.labelPointStyle.Size = new System.Drawing.Size(57, 13);
            this.labelPointStyle.TabIndex = 10;
            this.labelPointStyle.Text = "Point Style";
            // 
            // cbPointStyle
            // 
            this.cbPointStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPointStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPointStyle.FormattingEnabled = true;
            this.cbPointStyle.Location = new System.Drawing.Point(6, 41);
            this.cbPointStyle.Name = "cbPointStyle";
            this.cbPointStyle.Size = new System.Drawing.Size(277, 21);
            this.cbPointStyle.Sorted = true;
            this.cbPointStyle.TabIndex = 9;
            // 
            // gbSurfaceCreation
            // 
            this.gbSurfaceCreation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSurfaceCreation.Controls.Add(this.rbSurfacesFromBreaklines);
            this.gbSurfaceCreation.Controls.Add(this.labelSurfaceDisplayStyle);
            this.gbSurfaceCreation.Controls.Add(this.cbSurfaceStyle);
            this.gbSurfaceCreation.Controls.Add(this.rbSurfacesFromPointFiles);
            this.gbSurfaceCreation.Location = new System.Drawing.Point(298, 125);
            this.gbSurfaceCreation.Name = "gbSurfaceCreation";
            this.gbSurfaceCreation.Size = new System.Drawing.Size(290, 116);
            this.gbSurfaceCreation.TabIndex = 6;
            this.gbSurfaceCreation.TabStop = false;
            this.gbSurfaceCreation.Text = "Surface Creation";
            // 
            // rbSurfacesFromBreaklines
            // 
            this.rbSurfacesFromBreaklines.AutoSize = true;
            this.rbSurfacesFromBreaklines.Location = new System.Drawing.Point(6, 19);
            this.rbSurfacesFromBreaklines.Name = "rbSurfacesFromBreaklines";
            this.rbSurfacesFromBreaklines.Size = new System.Drawing.Size(172, 17);
            this.rbSurfacesFromBreaklines.TabIndex = 9;
            this.rbSurfacesFromBreaklines.Text = "Use Breaklines (recommended)";
            this.rbSurfacesFromBreaklines.UseVisualStyleBackColor = true;
            // 
            // labelSurfaceDisplayStyle
            // 
            this.labelSurfaceDisplayStyle.AutoSize = true;
            this.labelSurfaceDisplayStyle.Location = new System.Drawing.Point(6, 68);
            this.labelSurfaceDisplayStyle.Name = "labelSurfaceDisplayStyle";
            this.labelSurfaceDisplayStyle.Size = new System.Drawing.Size(107, 13);
            this.labelSurfaceDisplayStyle.TabIndex = 8;
            this.labelSurfaceDisplayStyle.Text = "Surface Display Style";
            // 
            // cbSurfaceStyle
            // 
            this.cbSurfaceStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSurfaceStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSurfaceStyle.FormattingEnabled = true;
            this.cbSurfaceStyle.Location = new System.Drawing.Point(6, 88);
            this.cbSurfaceStyle.Name = "cbSurfaceStyle";
            this.cbSurfaceStyle.Size = new System.Drawing.Size(278, 21);
            this.cbSurfaceStyle.Sorted = true;
            this.cbSurfaceStyle.TabIndex = 7;
            // 
            // rbSurfacesFromPointFiles
            // 
            this.rbSurfacesFromPointFiles.AutoSize = true;
            this.rbSurfacesFromPointFiles.Checked = true;
            this.rbSurfacesFromPointFiles.Location = new System.Drawing.Point(6, 42);
            this.rbSurfacesFromPointFiles.Name = "rbSurfacesFromPointFiles";
            this.rbSurfacesFromPointFiles.Size = new System.Drawing.Size(95, 17);
            this.rbSurfacesFromPointFiles.TabIndex = 1;
            this.rbSurfacesFromPointFiles.TabStop = true;
            this.rbSurfacesFromPointFiles.Text = "Use Point Files";
            this.rbSurfacesFromPointFiles.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.gbSurfaces);
            this.panel1.Controls.Add(this.gbXRecords);
            this.panel1.Location = new System.Drawing.Point(295, 244);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 173);
            this.panel1.TabIndex = 13;
            // 
            // gbSurfaces
            // 
            this.gbSurfaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSurfaces.Controls.Add(this.rbSurfacesPrefixAndPostfix);
            this.gbSurfaces.Controls.Add(this.rbSurfacesPostfixUniqueNumber);
            this.gbSurfaces.Controls.Add(this.rbSurfacesPrefixModelName);
            this.gbSurfaces.Location = new System.Drawing.Point(3, 3);
            this.gbSurfaces.Name = "gbSurfaces";
            this.gbSurfaces.Size = new System.Drawing.Size(290, 93);
            this.gbSurfaces.TabIndex = 6;
            this.gbSurfaces.TabStop = false;
            this.gbSurfaces.Text = "Surface Naming";
            // 
            // rbSurfacesPrefixAndPostfix
            // 
            this.rbSurfacesPrefixAndPostfix.AutoSize = true;
            this.rbSurfacesPrefixAndPostfix.Checked = true;
            this.rbSurfacesPrefixAndPostfix.Location = new System.Drawing.Point(6, 65);
            this.rbSurfacesPrefixAndPostfix.Name = "rbSurfacesPrefixAndPostfix";
            this.rbSurfacesPrefixAndPostfix.Size = new System.Drawing.Size(126, 17);
            this.rbSurfacesPrefixAndPostfix.TabIndex = 2;
            this.rbSurfacesPrefixAndPostfix.TabStop = true;
            this.rbSurfacesPrefixAndPostfix.Text = "Both Prefix and Suffix";
            this.rbSurfacesPrefixAndPostfix.UseVisualStyleBackColor = true;
            // 
            // rbSurfacesPostfixUniqueNumber
            // 
            this.rbSurfacesPostfixUniqueNumber.AutoSize = true;
            this.rbSurfacesPostfixUniqueNumber.Location = new System.Drawing.Point(6, 42);
            this.rbSurfacesPostfixUniqueNumber.Name = "rbSurfacesPostfixUniqueNumber";
            this.rbSurfacesPostfixUniqueNumber.Size = new System.Drawing.Size(181, 17);
            this.rbSurfacesPostfixUniqueNumber.TabIndex = 1;
            this.rbSurfacesPostfixUniqueNumber.Text = "Suffix Name with Unique Number";
            this.rbSurfacesPostfixUniqueNumber.UseVisualStyleBackColor = true;
            // 
            // rbSurfacesPrefixModelName
            // 
            this.rbSurfacesPrefixModelName.AutoSize = true;
            this.rbSurfacesPrefixModelName.Location = new System.Drawing.Point(6, 19);
            this.rbSurfacesPrefixModelName.Name = "rbSurfacesPrefixModelName";
            this.rbSurfacesPrefixModelName.Size = new System.Drawing.Size(167, 17);
            this.rbSurfacesPrefixModelName.TabIndex = 0;
            this.rbSurfacesPrefixModelName.Text = "Prefix Name with Model Name";
            this.rbSurfacesPrefixModelName.UseVisualStyleBackColor = true;
            // 
            // gbXRecords
            // 
            this.gbXRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbXRecords.Controls.Add(this.cbAddXRecordsToPoints);
            this.gbXRecords.Controls.Add(this.cbAddXRecords);
            this.gbXRecords.Location = new System.Drawing.Point(3, 98);
            this.gbXRecords.Name = "gbXRecords";
            this.gbXRecords.Size = new System.Drawing.Size(290, 70);
            this.gbXRecords.TabIndex = 8;
            this.gbXRecords.TabStop = false;
            this.gbXRecords.Text = "XRecord Options";
            // 
            // cbAddXRecordsToPoints
            // 
            this.cbAddXRecordsToPoints.AutoSize = true;
            this.cbAddXRecordsToPoints.Checked = true;
            this.cbAddXRecordsToPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddXRecordsToPoints.Location = new System.Drawing.Point(6, 42);
            this.cbAddXRecordsToPoints.Name = "cbAddXRecordsToPoints";
            this.cbAddXRecordsToPoints.Size = new System.Drawing.Size(160, 17);
            this.cbAddXRecordsToPoints.TabIndex = 10;
            this.cbAddXRecordsToPoints.Text = "Add XRecord Data to Points";
            this.cbAddXRecordsToPoints.UseVisualStyleBackColor = true;
            // 
            // cbAddXRecords
            // 
            this.cbAddXRecords.AutoSize = true;
            this.cbAddXRecords.Checked = true;
            this.cbAddXRecords.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddXRecords.Location = new System.Drawing.Point(6, 19);
            this.cbAddXRecords.Name = "cbAddXRecords";
            this.cbAddXRecords.Size = new System.Drawing.Size(165, 17);
            this.cbAddXRecords.TabIndex = 9;
            this.cbAddXRecords.Text = "Add XRecord Data to Entities";
            this.cbAddXRecords.UseVisualStyleBackColor = true;
            // 
            // gbDefaultFolders
            // 
            this.gbDefaultFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDefaultFolders.Controls.Add(this.labelDefaultPointFileFolder);
            this.gbDefaultFolders.Controls.Add(this.btnSetPointFileFolder);
            this.gbDefaultFolders.Controls.Add(this.lblPointFilesFolder);
            this.gbDefaultFolders.Location = new System.Drawing.Point(406, 527);
            this.gbDefaultFolders.Name = "gbDefaultFolders";
            this.gbDefaultFolders.Size = new System.Drawing.Size(586, 48);
            this.gbDefaultFolders.TabIndex = 7;
            this.gbDefaultFolders.TabStop = false;
            this.gbDefaultFolders.Text = "Folders";
            // 
            // labelDefaultPointFileFolder
            // 
            this.labelDefaultPointFileFolder.AutoSize = true;
            this.labelDefaultPointFileFolder.Location = new System.Drawing.Point(8, 20);
            this.labelDefaultPointFileFolder.Name = "labelDefaultPointFileFolder";
            this.labelDefaultPointFileFolder.Size = new System.Drawing.Size(87, 13);
            this.labelDefaultPointFileFolder.TabIndex = 20;
            this.labelDefaultPointFileFolder.Text = "Point Files Folder";
            // 
            // btnSetPointFileFolder
            // 
            this.btnSetPointFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetPointFileFolder.Location = new System.Drawing.Point(528, 15);
            this.btnSetPointFileFolder.Name = "btnSetPointFileFolder";
            this.btnSetPointFileFolder.Size = new System.Drawing.Size(50, 23);
            this.btnSetPointFileFolder.TabIndex = 18;
            this.btnSetPointFileFolder.Text = "Set";
            this.btnSetPointFileFolder.UseVisualStyleBackColor = true;
            this.btnSetPointFileFolder.Click += new System.EventHandler(this.btnSetPointFileFolder_Click);
            // 
            // lblPointFilesFolder
            // 
            this.lblPointFilesFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPointFilesFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPointFilesFolder.Location = new System.Drawing.Point(101, 15);
            this.lblPointFilesFolder.Name = "lblPointFilesFolder";
            this.lblPointFilesFolder.Size = new System.Drawing.Size(421, 23);
            this.lblPointFilesFolder.TabIndex = 17;
            this.lblPointFilesFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbSites
            // 
            this.gbSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSites.Controls.Add(this.cbSiteWithVariables);
            this.gbSites.Controls.Add(this.rbSitesSiteless);
            this.gbSites.Controls.Add(this.cbSites);
            this.gbSites.Controls.Add(this.rbSitesAssign);
            this.gbSites.Controls.Add(this.rbSitesFromVariables);
            this.gbSites.Location = new System.Drawing.Point(406, 6);
            this.gbSites.Name = "gbSites";
            this.gbSites.Size = new System.Drawing.Size(586, 98);
            this.gbSites.TabIndex = 9;
            this.gbSites.TabStop = false;
            this.gbSites.Text = "Site Options for Alignments";
            // 
            // cbSiteWithVariables
            // 
            this.cbSiteWithVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSiteWithVariables.FormattingEnabled = true;
            this.cbSiteWithVariables.Location = new System.Drawing.Point(230, 17);
            this.cbSiteWithVariables.Name = "cbSiteWithVariables";
            this.cbSiteWithVariables.Size = new System.Drawing.Size(350, 21);
            this.cbSiteWithVariables.TabIndex = 19;
            // 
            // rbSitesSiteless
            // 
            this.rbSitesSiteless.AutoSize = true;
            this.rbSitesSiteless.Location = new System.Drawing.Point(6, 73);
            this.rbSitesSiteless.Name = "rbSitesSiteless";
            this.rbSitesSiteless.Size = new System.Drawing.Size(107, 17);
            this.rbSitesSiteless.TabIndex = 18;
            this.rbSitesSiteless.Text = "Do Not Use Sites";
            this.rbSitesSiteless.UseVisualStyleBackColor = true;
            this.rbSitesSiteless.CheckedChanged += new System.EventHandler(this.rbSitesSiteless_CheckedChanged);
            // 
            // cbSites
            // 
            this.cbSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSites.FormattingEnabled = true;
            this.cbSites.Location = new System.Drawing.Point(230, 44);
            this.cbSites.Name = "cbSites";
            this.cbSites.Size = new System.Drawing.Size(350, 21);
            this.cbSites.Sorted = true;
            this.cbSites.TabIndex = 14;
            // 
            // rbSitesAssign
            // 
            this.rbSitesAssign.AutoSize = true;
            this.rbSitesAssign.Location = new System.Drawing.Point(6, 46);
            this.rbSitesAssign.Name = "rbSitesAssign";
            this.rbSitesAssign.Size = new System.Drawing.Size(132, 17);
            this.rbSitesAssign.TabIndex = 15;
            this.rbSitesAssign.Text = "Assign To Existing Site";
            this.rbSitesAssign.UseVisualStyleBackColor = true;
            this.rbSitesAssign.CheckedChanged += new System.EventHandler(this.rbSitesAssign_CheckedChanged);
            // 
            // rbSitesFromVariables
            // 
            this.rbSitesFromVariables.AutoSize = true;
            this.rbSitesFromVariables.Checked = true;
            this.rbSitesFromVariables.Location = new System.Drawing.Point(6, 19);
            this.rbSitesFromVariables.Name = "rbSitesFromVariables";
            this.rbSitesFromVariables.Size = new System.Drawing.Size(149, 17);
            this.rbSitesFromVariables.TabIndex = 13;
            this.rbSitesFromVariables.TabStop = true;
            this.rbSitesFromVariables.Text = "From String With Variables";
            this.rbSitesFromVariables.UseVisualStyleBackColor = true;
            this.rbSitesFromVariables.CheckedChanged += new System.EventHandler(this.rbSitesFromVariables_CheckedChanged);
            // 
            // gbLayers
            // 
            this.gbLayers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbLayers.Controls.Add(this.cbLayerWithVariables);
            this.gbLayers.Controls.Add(this.btnLayersEdit);
            this.gbLayers.Controls.Add(this.lvLayerMasks);
            this.gbLayers.Controls.Add(this.btnLayersLoad);
            this.gbLayers.Controls.Add(this.lblLayerLabelMaskFile);
            this.gbLayers.Controls.Add(this.cbLayers);
            this.gbLayers.Controls.Add(this.rbLayersFromLabels);
            this.gbLayers.Controls.Add(this.rbLayersAssign);
            this.gbLayers.Controls.Add(this.rbLayersFromVariables);
            this.gbLayers.Location = new System.Drawing.Point(6, 110);
            this.gbLayers.Name = "gbLayers";
            this.gbLayers.Size = new System.Drawing.Size(394, 505);
            this.gbLayers.TabIndex = 7;
            this.gbLayers.TabStop = false;
            this.gbLayers.Text = "Layers";
            // 
            // cbLayerWithVariables
            // 
            this.cbLayerWithVariables.FormattingEnabled = true;
            this.cbLayerWithVariables.Location = new System.Drawing.Point(206, 17);
            this.cbLayerWithVariables.Name = "cbLayerWithVariables";
            this.cbLayerWithVariables.Size = new System.Drawing.Size(182, 21);
            this.cbLayerWithVariables.TabIndex = 18;
            // 
            // btnLayersEdit
            // 
            this.btnLayersEdit.Location = new System.Drawing.Point(338, 93);
            this.btnLayersEdit.Name = "btnLayersEdit";
            this.btnLayersEdit.Size = new System.Drawing.Size(50, 23);
            this.btnLayersEdit.TabIndex = 17;
            this.btnLayersEdit.Text = "Edit";
            this.btnLayersEdit.UseVisualStyleBackColor = true;
            this.btnLayersEdit.Click += new System.EventHandler(this.btnLayersEdit_Click);
            // 
            // lvLayerMasks
            // 
            this.lvLayerMasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLayerMasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLayerLabelMask,
            this.chLayerLabelMaskName,
            this.chLayerLabelMaskColor});
            this.lvLayerMasks.FullRowSelect = true;
            this.lvLayerMasks.HideSelection = false;
            this.lvLayerMasks.Location = new System.Drawing.Point(7, 122);
            this.lvLayerMasks.Name = "lvLayerMasks";
            this.lvLayerMasks.Size = new System.Drawing.Size(381, 377);
            this.lvLayerMasks.TabIndex = 16;
            this.lvLayerMasks.UseCompatibleStateImageBehavior = false;
            this.lvLayerMasks.View = System.Windows.Forms.View.Details;
            // 
            // chLayerLabelMask
            // 
            this.chLayerLabelMask.Text = "Mask";
            this.chLayerLabelMask.Width = 70;
            // 
            // chLayerLabelMaskName
            // 
            this.chLayerLabelMaskName.Text = "Layer Name";
            this.chLayerLabelMaskName.Width = 240;
            // 
            // chLayerLabelMaskColor
            // 
            this.chLayerLabelMaskColor.Text = "Color";
            this.chLayerLabelMaskColor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chLayerLabelMaskColor.Width = 45;
            // 
            // btnLayersLoad
            // 
            this.btnLayersLoad.Location = new System.Drawing.Point(282, 93);
            this.btnLayersLoad.Name = "btnLayersLoad";
            this.btnLayersLoad.Size = new System.Drawing.Size(50, 23);
            this.btnLayersLoad.TabIndex = 14;
            this.btnLayersLoad.Text = "Load";
            this.btnLayersLoad.UseVisualStyleBackColor = true;
            this.btnLayersLoad.Click += new System.EventHandler(this.btnLayersLoad_Click);
            // 
            // lblLayerLabelMaskFile
            // 
            this.lblLayerLabelMaskFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLayerLabelMaskFile.Location = new System.Drawing.Point(7, 93);
            this.lblLayerLabelMaskFile.Name = "lblLayerLabelMaskFile";
            this.lblLayerLabelMaskFile.Size = new System.Drawing.Size(269, 23);
            this.lblLayerLabelMaskFile.TabIndex = 13;
            this.lblLayerLabelMaskFile.Text = "Default.tbl";
            this.lblLayerLabelMaskFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbLayers
            // 
            this.cbLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLayers.FormattingEnabled = true;
            this.cbLayers.Location = new System.Drawing.Point(206, 44);
            this.cbLayers.Name = "cbLayers";
            this.cbLayers.Size = new System.Drawing.Size(182, 21);
            this.cbLayers.Sorted = true;
            this.cbLayers.TabIndex = 8;
            // 
            // rbLayersFromLabels
            // 
            this.rbLayersFromLabels.AutoSize = true;
            this.rbLayersFromLabels.Location = new System.Drawing.Point(7, 73);
            this.rbLayersFromLabels.Name = "rbLayersFromLabels";
            this.rbLayersFromLabels.Size = new System.Drawing.Size(112, 17);
            this.rbLayersFromLabels.TabIndex = 10;
            this.rbLayersFromLabels.Text = "From String Labels";
            this.rbLayersFromLabels.UseVisualStyleBackColor = true;
            this.rbLayersFromLabels.CheckedChanged += new System.EventHandler(this.rbLayersFromLabels_CheckedChanged);
            // 
            // rbLayersAssign
            // 
            this.rbLayersAssign.AutoSize = true;
            this.rbLayersAssign.Location = new System.Drawing.Point(7, 46);
            this.rbLayersAssign.Name = "rbLayersAssign";
            this.rbLayersAssign.Size = new System.Drawing.Size(140, 17);
            this.rbLayersAssign.TabIndex = 9;
            this.rbLayersAssign.Text = "Assign To Existing Layer";
            this.rbLayersAssign.UseVisualStyleBackColor = true;
            this.rbLayersAssign.CheckedChanged += new System.EventHandler(this.rbLayersAssign_CheckedChanged);
            // 
            // rbLayersFromVariables
            // 
            this.rbLayersFromVariables.AutoSize = true;
            this.rbLayersFromVariables.Checked = true;
            this.rbLayersFromVariables.Location = new System.Drawing.Point(7, 19);
            this.rbLayersFromVariables.Name = "rbLayersFromVariables";
            this.rbLayersFromVariables.Size = new System.Drawing.Size(149, 17);
            this.rbLayersFromVariables.TabIndex = 8;
            this.rbLayersFromVariables.TabStop = true;
            this.rbLayersFromVariables.Text = "From String With Variables";
            this.rbLayersFromVariables.UseVisualStyleBackColor = true;
            this.rbLayersFromVariables.CheckedChanged += new System.EventHandler(this.rbLayersFromVariables_CheckedChanged);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.btnReset);
            this.gbOptions.Controls.Add(this.labelDefaultZ);
            this.gbOptions.Controls.Add(this.cbReportProgressCommandLine);
            this.gbOptions.Controls.Add(this.nudDefaultZ);
            this.gbOptions.Controls.Add(this.cbIgnoreDuplicateElements);
            this.gbOptions.Location = new System.Drawing.Point(6, 6);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(394, 98);
            this.gbOptions.TabIndex = 4;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "General Import Options";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(7, 68);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(178, 22);
            this.btnReset.TabIndex = 19;
            this.btnReset.Text = "Reset Import Options to Defaults";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // labelDefaultZ
            // 
            this.labelDefaultZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDefaultZ.AutoSize = true;
            this.labelDefaultZ.Location = new System.Drawing.Point(207, 19);
            this.labelDefaultZ.Name = "labelDefaultZ";
            this.labelDefaultZ.Size = new System.Drawing.Size(88, 13);
            this.labelDefaultZ.TabIndex = 6;
            this.labelDefaultZ.Text = "Default Elevation";
            // 
            // cbReportProgressCommandLine
            // 
            this.cbReportProgressCommandLine.AutoSize = true;
            this.cbReportProgressCommandLine.Location = new System.Drawing.Point(8, 45);
            this.cbReportProgressCommandLine.Name = "cbReportProgressCommandLine";
            this.cbReportProgressCommandLine.Size = new System.Drawing.Size(161, 17);
            this.cbReportProgressCommandLine.TabIndex = 3;
            this.cbReportProgressCommandLine.Text = "Output to the Command Line";
            this.cbReportProgressCommandLine.UseVisualStyleBackColor = true;
            // 
            // nudDefaultZ
            // 
            this.nudDefaultZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudDefaultZ.DecimalPlaces = 4;
            this.nudDefaultZ.Location = new System.Drawing.Point(307, 16);
            this.nudDefaultZ.Name = "nudDefaultZ";
            this.nudDefaultZ.Size = new System.Drawing.Size(81, 20);
            this.nudDefaultZ.TabIndex = 5;
            // 
            // cbIgnoreDuplicateElements
            // 
            this.cbIgnoreDuplicateElements.AutoSize = true;
            this.cbIgnoreDuplicateElements.Checked = true;
            this.cbIgnoreDuplicateElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIgnoreDuplicateElements.Location = new System.Drawing.Point(8, 21);
            this.cbIgnoreDuplicateElements.Name = "cbIgnoreDuplicateElements";
            this.cbIgnoreDuplicateElements.Size = new System.Drawing.Size(139, 17);
            this.cbIgnoreDuplicateElements.TabIndex = 2;
            this.cbIgnoreDuplicateElements.Text = "Ignore Duplicate Strings";
            this.cbIgnoreDuplicateElements.UseVisualStyleBackColor = true;
            // 
            // ilTabs
            // 
            this.ilTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabs.ImageStream")));
            this.ilTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabs.Images.SetKeyName(0, "Element_Is_Unsupported.ico");
            this.ilTabs.Images.SetKeyName(1, "Model_OK.ico");
            this.ilTabs.Images.SetKeyName(2, "Event_Found.ico");
            // 
            // GenioImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1008, 671);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.statusStrip);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(870, 710);
            this.Name = "GenioImportForm";
            this.Text = "GENIO Import";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenioImportForm_FormClosing);
            this.Load += new System.EventHandler(this.GenioImportForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GenioImportForm_HelpRequested);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ctmModels.ResumeLayout(false);
            this.ctmElements.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpSelection.ResumeLayout(false);
            this.tpSelection.PerformLayout();
            this.scEvents.Panel1.ResumeLayout(false);
            this.scEvents.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEvents)).EndInit();
            this.scEvents.ResumeLayout(false);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tpOptions.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbAlignmentStyles.ResumeLayout(false);
            this.gbAlignmentStyles.PerformLayout();
            this.gbProfileStyles.ResumeLayout(false);
            this.gbProfileStyles.PerformLayout();
            this.gbAlignmentOptions.ResumeLayout(false);
            this.gbAlignmentOptions.PerformLayout();
            this.gbPointStyleOptions.ResumeLayout(false);
            this.gbPointStyleOptions.PerformLayout();
            this.gbSurfaceCreation.ResumeLayout(false);
            this.gbSurfaceCreation.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbSurfaces.ResumeLayout(false);
            this.gbSurfaces.PerformLayout();
            this.gbXRecords.ResumeLayout(false);
            this.gbXRecords.PerformLayout();
            this.gbDefaultFolders.ResumeLayout(false);
            this.gbDefaultFolders.PerformLayout();
            this.gbSites.ResumeLayout(false);
            this.gbSites.PerformLayout();
            this.gbLayers.ResumeLayout(false);
            this.gbLayers.PerformLayout();
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDefaultZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
