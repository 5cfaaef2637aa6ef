using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.GenIO.Properties;
using Autodesk.CVE.Data.GenIO;
using Microsoft.Win32;

namespace Autodesk.Civil.GenIO
{
	public partial class GenioImportForm : System.Windows.Forms.Form
	{
		#region Settings
        private string AppRegistryPath = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.MachineRegistryProductRootKey + "\\Extension for GENIO\\Genio Import";
		#endregion Settings

		#region Constants
		/// <summary>
		/// Event image indexes must match the image order in ilEvents. Changing that order without
		/// updating these values shows the wrong icons.
		/// </summary>
		private const int ImageIndexEventError = 0;
		private const int ImageIndexEventFound = 1;
		private const int ImageIndexEventPart = 2;
		private const int ImageIndexEventDupe = 3;
		private const int ImageIndexEventOk = 4;
		private const int ImageIndexEventWarning = 5;
		/// <summary>
		/// Model image indexes point into ilModels. Index 4 is not used by any constant here.
		/// </summary>
		private const int ImageIndexModelEmpty = 0;
		private const int ImageIndexModelInvalid = 1;
		private const int ImageIndexModelUnsupported = 2;
		private const int ImageIndexModelMixed = 3;
		private const int ImageIndexModelOk = 5;
		/// <summary>
		/// Element image indexes point into ilElements. Their order has to match the images in that
		/// list.
		/// </summary>
		private const int ImageIndexElementInvalid = 0;
		private const int ImageIndexElementUnsupported = 1;
		private const int ImageIndexElementOk = 2;
		private const int ImageIndexElementOkSelected = 3;
		private const int ImageIndexElementOkImported = 4;
		private const int ImageIndexElementNotOkImported = 5;
		/// <summary>
		/// These are the tab page positions in tcMain.
		/// </summary>
		private const int TabSelection = 0;
		private const int TabOptions = 1;
		
		#endregion Constants

		#region Members
        private readonly GenioReader reader;
		private readonly GenioImport importBuilder;
		private GenioModel selectedModel;
		private ImportOptions importOptions;
        private SimpleListViewSorter lvSortModels;
		private SimpleListViewSorter lvSortElements;
        private int warningElements;
		private bool errorsEncountered;
		private bool allowFormClosing = true;
        private bool hideBadModels = false;
        private bool hideBadElements = false;
		private bool updatingElements = false;
		#endregion Members

		private readonly HighResTimer highTimer = new HighResTimer();

		#region Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripProgressBar progressBar;
		private System.Windows.Forms.ImageList ilEvents;
		private System.Windows.Forms.ImageList ilModels;
		private System.Windows.Forms.ImageList ilElements;
		private System.Windows.Forms.ContextMenuStrip ctmModels;
		private System.Windows.Forms.ToolStripMenuItem miSelectAllModels;
		private System.Windows.Forms.ToolStripMenuItem miDeselectAllModels;
		private System.Windows.Forms.ContextMenuStrip ctmElements;
		private System.Windows.Forms.ToolStripMenuItem miSelectAllElements;
		private System.Windows.Forms.ToolStripMenuItem miDeselectAllElements;
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpOptions;
		private System.Windows.Forms.TabPage tpSelection;
		private System.Windows.Forms.SplitContainer scMain;
		private System.Windows.Forms.ListView lvElements;
		private System.Windows.Forms.ColumnHeader chElementName;
		private System.Windows.Forms.ColumnHeader chElementSubref;
		private System.Windows.Forms.ColumnHeader chElementType;
		private System.Windows.Forms.ColumnHeader chElementContourLevel;
		private System.Windows.Forms.ColumnHeader chElementStatus;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton tsbOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox tscbSelection;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripComboBox tscbElementType;
		private System.Windows.Forms.ToolStripButton tsbSelectElementsByType;
		private System.Windows.Forms.ToolStripButton tsbDeselectElementsByType;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripLabel toolStripLabelStringName;
		private System.Windows.Forms.ToolStripTextBox tstbElementMask;
		private System.Windows.Forms.ToolStripButton tsbSelectElementsByMask;
		private System.Windows.Forms.ToolStripButton tsbDeselectElementsByMask;
		private System.Windows.Forms.ToolStripButton tsbHideBadElements;
		private System.Windows.Forms.ToolStripLabel toolStripLabelStrings;
		private System.Windows.Forms.ToolStripButton tsbHideBadModels;
		private System.Windows.Forms.ToolStripLabel toolStripLabelModels;
		private System.Windows.Forms.ImageList ilTabs;
		private System.Windows.Forms.ListView lvModels;
		private System.Windows.Forms.ColumnHeader chModelName;
		private System.Windows.Forms.ColumnHeader chModelElementCount;
		private System.Windows.Forms.ColumnHeader chModelElementCountInvalid;
		private System.Windows.Forms.ColumnHeader chModelElementCountUnsupported;
		private System.Windows.Forms.GroupBox gbOptions;
		private System.Windows.Forms.CheckBox cbIgnoreDuplicateElements;
		private System.Windows.Forms.CheckBox cbReportProgressCommandLine;
		private System.Windows.Forms.Label labelDefaultZ;
		private System.Windows.Forms.NumericUpDown nudDefaultZ;
		private System.Windows.Forms.ListView lvEvents;
		private System.Windows.Forms.ColumnHeader chEventName;
		private System.Windows.Forms.ColumnHeader chEventModelName;
		private System.Windows.Forms.ColumnHeader chEventElementName;
		private System.Windows.Forms.ColumnHeader chEventElementType;
		private System.Windows.Forms.SplitContainer scEvents;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox gbSurfaceCreation;
		private System.Windows.Forms.RadioButton rbSurfacesFromPointFiles;
		private System.Windows.Forms.ComboBox cbSurfaceStyle;
		private System.Windows.Forms.GroupBox gbLayers;
		private System.Windows.Forms.RadioButton rbLayersFromLabels;
		private System.Windows.Forms.RadioButton rbLayersAssign;
		private System.Windows.Forms.RadioButton rbLayersFromVariables;
		private System.Windows.Forms.ComboBox cbLayers;
		private System.Windows.Forms.Label lblLayerLabelMaskFile;
		private System.Windows.Forms.Button btnLayersLoad;
		private System.Windows.Forms.ListView lvLayerMasks;
		private System.Windows.Forms.Button btnLayersEdit;
		private System.Windows.Forms.ColumnHeader chLayerLabelMask;
		private System.Windows.Forms.ColumnHeader chLayerLabelMaskName;
		private System.Windows.Forms.GroupBox gbSurfaces;
		private System.Windows.Forms.RadioButton rbSurfacesPrefixAndPostfix;
		private System.Windows.Forms.RadioButton rbSurfacesPostfixUniqueNumber;
		private System.Windows.Forms.RadioButton rbSurfacesPrefixModelName;
		private System.Windows.Forms.ColumnHeader chLayerLabelMaskColor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem miSelectAllStringsInModel;
		private System.Windows.Forms.ToolStripMenuItem miDeselectAllStringsInModel;
		private System.Windows.Forms.Label labelSurfaceDisplayStyle;
		private System.Windows.Forms.GroupBox gbXRecords;
		private System.Windows.Forms.CheckBox cbAddXRecords;
		private System.Windows.Forms.CheckBox cbAddXRecordsToPoints;
		private System.Windows.Forms.GroupBox gbSites;
		private System.Windows.Forms.ComboBox cbSites;
		private System.Windows.Forms.RadioButton rbSitesAssign;
		private System.Windows.Forms.RadioButton rbSitesFromVariables;
		private System.Windows.Forms.GroupBox gbAlignmentOptions;
		private System.Windows.Forms.Label labelAlignmentLabelStyle;
		private System.Windows.Forms.ComboBox cbAlignmentLabelStyle;
		private System.Windows.Forms.Label labelAlignmentStyle;
		private System.Windows.Forms.ComboBox cbAlignmentStyle;
		private System.Windows.Forms.Label labelProfileStyle;
		private System.Windows.Forms.ComboBox cbProfileStyle;
		private System.Windows.Forms.Label labelProfileViewStyle;
		private System.Windows.Forms.ComboBox cbProfileViewStyle;
		private System.Windows.Forms.GroupBox gbAlignmentStyles;
		private System.Windows.Forms.Label labelAlignmentSpiralType;
		private System.Windows.Forms.ComboBox cbAlignmentSpiralType;
		private System.Windows.Forms.GroupBox gbDefaultFolders;
		private System.Windows.Forms.Label labelDefaultPointFileFolder;
		private System.Windows.Forms.Button btnSetPointFileFolder;
        private System.Windows.Forms.Label lblPointFilesFolder;
		private System.Windows.Forms.RadioButton rbSitesSiteless;
		private System.Windows.Forms.RadioButton rbSurfacesFromBreaklines;
        private Button btnReset;
        private GroupBox gbPointStyleOptions;
        private Label labelPointStyle;
        private ComboBox cbPointStyle;
		private System.Windows.Forms.TextBox tbFormatDescription;
		private System.Windows.Forms.Label labelFormatDescription;
        private Label labelPointLabelStyle;
        private ComboBox cbPointLabelStyle;
        private GroupBox gbProfileStyles;
		private System.Windows.Forms.ToolStripLabel toolStripLabelStringType;
		private System.Windows.Forms.ComboBox cbLayerWithVariables;
		private System.Windows.Forms.ComboBox cbSiteWithVariables;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
		#endregion Designer

		#region Construction/Destruction
		public GenioImportForm(GenioReader reader, GenioImport importBuilder)
		{
			// Store parameters
			this.reader = reader;
			this.importBuilder = importBuilder;

			// Initialize form and controls
			Initialize();
		}

		/// <summary>
		/// Runs the whole setup in a fixed order: controls first, then option lists, then saved
		/// settings, and finally the reader event subscriptions once the options are in place.
		/// </summary>
		private void Initialize()
		{
			InitializeComponent();
			LocalizeUI();
			// The extra dump menu items are added only when the reader enables them.
			if (reader.EnableDebugBackdoor) AddDebugFeatures();
			// There is one sorter type per column, in column order: the name sorts as text and the
			// three counts sort as integers. Adding a column means adding a type here.
			lvSortModels = new SimpleListViewSorter(lvModels, new Type[] { typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewIntegerSort) , typeof(SimpleListViewIntegerSort), typeof(SimpleListViewIntegerSort) });
			// The element name, subreference and type sort as text. The contour level sorts as a
			// float so that 10 comes after 9.
			lvSortElements = new SimpleListViewSorter(lvElements, new Type[] { typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewFloatSort) });
			// Option lists are filled before the saved settings are applied, so every combo box
			// already has items to select.
			InitializeOptions();
			ImportOptionsFromRegistry();
			// Selection controls stay disabled until there are models to pick from.
			EnableSelectionControls(false);
			// With no sites in the drawing, assigning to an existing site is not possible. The
			// choice falls back to names built from variables, and the assign option is disabled.
			if (Gio.AeccDoc.Sites.Count == 0)
			{
				if (rbSitesAssign.Checked) rbSitesFromVariables.Checked = true;
				rbSitesAssign.Enabled = false;
			}
			// Called after the site fallback so that the enabled state matches the final radio
			// button choice.
			EnableDisableOptionControls();
			// The options are captured from the controls only after every default and saved value
			// has been applied.
			importOptions = GetImportOptions();
			importOptions.LayerMatcher.FillListView(lvLayerMasks);
			Gio.OptionsImport = importOptions;
			// No file has been chosen yet, so the shared options begin with an empty file name.
			Gio.OptionsImport.FileName = string.Empty;
			// Handlers are attached last, so scan and read events only arrive once the form and
			// options are ready.
			reader.OnModelFound += new EventHandler<GenioScanItemEventArgs>(ModelFoundEventHandler);
			reader.OnDuplicateElementFound += new EventHandler<GenioScanItemEventArgs>(DuplicateElementFoundEventHandler);
			reader.OnScanProgress += new EventHandler<GenioProgressEventArgs>(ScanProgressEventHandler);
			reader.OnError += new EventHandler<GenioErrorEventArgs>(ErrorEventHandler);
			reader.OnReadProgress += new EventHandler<GenioProgressEventArgs>(ReadProgressEventHandler);
			reader.OnElementRead += new EventHandler<GenioReadEventArgs>(ReadEventHandler);
			reader.OnTriangleOptimization += new EventHandler<GenioTriangleOptimizerEventArgs>(TriangleOptimizationEventHandler);
		}

		/// <summary>
		/// This method will shorten any path so that it fits in the given reserved space.
		/// </summary>
		private static string PathShortener(string path, int width, Font font, TextFormatFlags formatFlags)
		{
			// ModifyString makes MeasureText write the shortened text back into the string it is
			// given, so it works on a copy and the caller's path is never altered.
			string pathSubString = string.Copy(path);

			// Only 80% of the label width is allowed for the path, leaving a margin. For example,
			// a 200 px label gives a 160 px limit. A height of 0 lets the height follow the text.
			TextRenderer.MeasureText(pathSubString, font, new Size((int)((double)width * 0.80), 0), formatFlags | TextFormatFlags.ModifyString);

			// The copy now holds the ellipsis form, for example with middle folders replaced by
			// "...", so it can be shown in a narrow label.
			return pathSubString;
		}

		private void InitializeOptions()
		{
			// Initialize selector selection
			tscbSelection.Items.Clear();
			tscbSelection.Items.Add(Localizer.GetString("SUICurrentModel"));
			tscbSelection.Items.Add(Localizer.GetString("SUIAllModels"));
			tscbSelection.SelectedIndex = 0;

			// Initialize element selector
			tscbElementType.Items.Clear();
			tscbElementType.Items.Add(GenioElementType.BreakLines);
			tscbElementType.Items.Add(GenioElementType.BreakLinePoints);
			tscbElementType.Items.Add(GenioElementType.PointMonuments);
			tscbElementType.Items.Add(GenioElementType.Gradelines);
			tscbElementType.Items.Add(GenioElementType.ArtificialStructureLines);
			tscbElementType.Items.Add(GenioElementType.ArtificialStructurePoints);
			tscbElementType.Items.Add(GenioElementType.ContourLines);
			tscbElementType.Items.Add(GenioElementType.ContourLabels);
			tscbElementType.Items.Add(GenioElementType.PointNumbers);
			tscbElementType.Items.Add(GenioElementType.TINSurfaces);
			tscbElementType.Items.Add(GenioElementType.TINSurfaceStructure);
			tscbElementType.Items.Add(GenioElementType.TerrainModelStructure);
			tscbElementType.Items.Add(GenioElementType.Alignments);
			tscbElementType.Items.Add(GenioElementType.LandProfileStructureLines);
			tscbElementType.Items.Add(GenioElementType.LandProfileStructurePoints);
			tscbElementType.Items.Add(GenioElementType.LandProfiles);
			tscbElementType.Items.Add(GenioElementType.LandProfilePoints);
			tscbElementType.Items.Add(GenioElementType.FeatureLines);
			tscbElementType.Items.Add(GenioElementType.FeatureLinePoints);
			tscbElementType.Items.Add(GenioElementType.LandXSection);
			tscbElementType.SelectedIndex = 0;

			// Fill in field with surface styles
			cbSurfaceStyle.Items.Clear();
			// The localized default surface style is always listed first and selected. It is
			// offered even when the drawing has no style with that name.
			String genSurfaceStyleName = Localizer.GetString("CFGGenioSurfaceStyleName");
			cbSurfaceStyle.Items.Add(genSurfaceStyleName);
			for (int i=0;i<Gio.AeccDoc.SurfaceStyles.Count;i++)
			{
				// A drawing style with the same name, compared case-insensitively and
				// culture-invariantly, is skipped so the name is not listed twice.
				if (String.Compare(genSurfaceStyleName,Gio.AeccDoc.SurfaceStyles[i].Name,true,System.Globalization.CultureInfo.InvariantCulture) !=0)
					this.cbSurfaceStyle.Items.Add(Gio.AeccDoc.SurfaceStyles[i].Name);
			}
			this.cbSurfaceStyle.SelectedItem = genSurfaceStyleName;

			// Fill the points style combo box
			this.cbPointStyle.Items.Clear();
			// Entry 0 is the localized "none" choice, so the default adds no point style.
			this.cbPointStyle.Items.Add(Localizer.GetString("StyleNone"));
			for (int i=0;i<Gio.AeccDoc.PointStyles.Count;i++)
			{
				this.cbPointStyle.Items.Add(Gio.AeccDoc.PointStyles[i].Name);
			}
			this.cbPointStyle.SelectedIndex = 0;

			// Fill the point label combo box
			this.cbPointLabelStyle.Items.Clear();
			// As with point styles, entry 0 means no label style.
			this.cbPointLabelStyle.Items.Add(Localizer.GetString("StyleNone"));
			for (int i=0; i<Gio.AeccDoc.PointLabelStyles.Count; i++)
			{
				this.cbPointLabelStyle.Items.Add(Gio.AeccDoc.PointLabelStyles[i].Name);
			}
			this.cbPointLabelStyle.SelectedIndex = 0;

			// Fill the alignment style combo box
			this.cbAlignmentStyle.Items.Clear();
			// There is no "none" entry here. Selecting index 0 needs at least one alignment style
			// in the drawing, and on an empty list the setter throws.
			for (int i=0;i<Gio.AeccDoc.AlignmentStyles.Count;i++)
			{
				this.cbAlignmentStyle.Items.Add(Gio.AeccDoc.AlignmentStyles[i].Name);
			}
			this.cbAlignmentStyle.SelectedIndex = 0;

			// Fill the alignment label set style combo box
			this.cbAlignmentLabelStyle.Items.Clear();
			// Selecting the first entry needs at least one alignment label style set.
			for (int i=0;i<Gio.AeccDoc.AlignmentLabelStyleSets.Count;i++)
			{
				this.cbAlignmentLabelStyle.Items.Add(Gio.AeccDoc.AlignmentLabelStyleSets[i].Name);
			}
			this.cbAlignmentLabelStyle.SelectedIndex = 0;

			// Fill the profile style combo box
			this.cbProfileStyle.Items.Clear();
			// Selecting the first entry needs at least one profile style.
			for (int i=0;i<Gio.AeccDoc.LandProfileStyles.Count;i++)
			{
				this.cbProfileStyle.Items.Add(Gio.AeccDoc.LandProfileStyles[i].Name);
			}
			this.cbProfileStyle.SelectedIndex = 0;

			// Fill the profile view style combo box
			this.cbProfileViewStyle.Items.Clear();
			// Selecting the first entry needs at least one profile view style.
			for (int i=0;i<Gio.AeccDoc.ProfileViewStyles.Count;i++)
			{
				this.cbProfileViewStyle.Items.Add(Gio.AeccDoc.ProfileViewStyles[i].Name);
			}
			this.cbProfileViewStyle.SelectedIndex = 0;

			// Fill the alignment spiral type combo box
			this.cbAlignmentSpiralType.Items.Clear();
			// The order of this list decides which spiral type is the default at index 0, which is
			// Clothoid.
			this.cbAlignmentSpiralType.Items.AddRange(new string[] {
				AlignmentSpiralTypes.Clothoid.ToString(),
				AlignmentSpiralTypes.JapCubic.ToString(),
				AlignmentSpiralTypes.SineHalfWave.ToString(),
				AlignmentSpiralTypes.Bloss.ToString(),
				AlignmentSpiralTypes.CubicParabola.ToString(),
				AlignmentSpiralTypes.Sinusoidal.ToString(),
				AlignmentSpiralTypes.BiQuadratic.ToString()});
			this.cbAlignmentSpiralType.SelectedIndex = 0;

			// Fill sites combo box
			this.cbSites.Items.Clear();
			for (int i=0;i<Gio.AeccDoc.Sites.Count;i++)
			{
				this.cbSites.Items.Add(Gio.AeccDoc.Sites.Item(i).Name);
			}
			// The first site is preselected only when one exists. Otherwise nothing is selected,
			// and the assign option is disabled later in Initialize.
			if (Gio.AeccDoc.Sites.Count>0) 
				this.cbSites.SelectedItem = Gio.AeccDoc.Sites.Item(0).Name;

			// Fill layer combo box
			this.cbLayers.Items.Clear();
			// Every drawing has at least the default layer, so index 0 is a valid selection.
			for (int i=0;i<Gio.AcadDoc.Layers.Count;i++)
				this.cbLayers.Items.Add(Gio.AcadDoc.Layers.Item(i).Name);
			this.cbLayers.SelectedIndex = 0;

			// Initialize option controls
			this.nudDefaultZ.Maximum = Decimal.MaxValue;
			this.nudDefaultZ.Minimum = Decimal.MinValue;
			this.nudDefaultZ.Value = (Decimal)0.0;

			// Setup layer name creation text box
			this.tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");

			// Setup layer name creation combo box
			this.cbLayerWithVariables.Text = "GENIO [*modelname*]";
			this.cbLayerWithVariables.Items.Clear();
			this.cbLayerWithVariables.Items.Add("GENIO [*modelname*]");
			this.cbLayerWithVariables.Items.Add("GENIO [*stringlabel*]");
			this.cbLayerWithVariables.Items.Add("GENIO [*stringtype*]");
			this.cbLayerWithVariables.Items.Add("GENIO [*modelname* - *stringlabel*]");
			this.cbLayerWithVariables.Items.Add("GENIO [*modelname* - *stringtype*]");
			this.cbLayerWithVariables.Items.Add("*modelname*");
			this.cbLayerWithVariables.Items.Add("*stringlabel*");
			this.cbLayerWithVariables.Items.Add("*stringtype*");

			// Setup site name creation combo box
			this.cbSiteWithVariables.Text = "GENIO [*modelname*]";
			this.cbSiteWithVariables.Items.Clear();
			this.cbSiteWithVariables.Items.Add("GENIO [*modelname*]");
			this.cbSiteWithVariables.Items.Add("GENIO [*stringlabel*]");
			this.cbSiteWithVariables.Items.Add("GENIO [*stringtype*]");
			this.cbSiteWithVariables.Items.Add("GENIO [*modelname* - *stringlabel*]");
			this.cbSiteWithVariables.Items.Add("GENIO [*modelname* - *stringtype*]");
			this.cbSiteWithVariables.Items.Add("*modelname*");
			this.cbSiteWithVariables.Items.Add("*stringlabel*");
			this.cbSiteWithVariables.Items.Add("*stringtype*");

            // Setup location of layer label mask
            string tablePath = string.Empty;
            // The mask table path is read from the machine-wide registry key. A missing key or
            // value leaves the path empty.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(AppRegistryPath);
            if (key != null)
            {
                tablePath = (string)key.GetValue("LayerLabelMaskFile");
            }
            // When no path is stored, Default.tbl in the folder of this assembly is used.
            if (string.IsNullOrEmpty(tablePath))
            {
                tablePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Default.tbl");
            }
			// The label shows a shortened form of the path, while Tag keeps the full path for
			// later use.
			this.lblLayerLabelMaskFile.Text = PathShortener(tablePath, this.lblLayerLabelMaskFile.Width, this.lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
			this.lblLayerLabelMaskFile.Tag = tablePath;

			// Setup point file location
			this.lblPointFilesFolder.Text = PathShortener(Gio.AeccDoc.Path, this.lblPointFilesFolder.Width, this.lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
			this.lblPointFilesFolder.Tag = Gio.AeccDoc.Path;

			// Setup options that are not in the registry or that need to be overridden
			this.cbIgnoreDuplicateElements.Checked = true;
			this.cbReportProgressCommandLine.Checked = false;
			this.rbLayersFromVariables.Checked = true;
			this.rbLayersAssign.Checked = false;
			this.rbLayersFromLabels.Checked = false;
			this.rbSitesFromVariables.Checked = true;
			this.rbSitesSiteless.Checked = false;
			this.rbSitesAssign.Checked = false;
			this.cbAddXRecords.Checked = true;
			this.cbAddXRecordsToPoints.Checked = true;
			this.rbSurfacesPrefixModelName.Checked = false;
			this.rbSurfacesPostfixUniqueNumber.Checked = false;
			this.rbSurfacesPrefixAndPostfix.Checked = true;
			this.rbSurfacesFromBreaklines.Checked = true;
			this.rbSurfacesFromPointFiles.Checked = false;
		}

		#endregion Construction/Destruction

		#region Helpers
		/// <summary>
		/// Turns on or off all the controls that act on the scanned models and strings, including
		/// Import.
		/// </summary>
		private void EnableSelectionControls(bool flag)
		{
			this.btnImport.Enabled = flag;
			this.tsbSelectElementsByType.Enabled = flag;
			this.tsbSelectElementsByMask.Enabled = flag;
			this.tsbDeselectElementsByType.Enabled = flag;
			this.tsbDeselectElementsByMask.Enabled = flag;
            this.tsbHideBadElements.Enabled = flag;
            this.tsbHideBadModels.Enabled = flag;
			this.tstbElementMask.Enabled = flag;
			this.tscbSelection.Enabled = flag;
			this.tscbElementType.Enabled = flag;
			this.toolStripLabelStrings.Enabled = flag;
			this.toolStripLabelModels.Enabled = flag;
			this.toolStripLabelStringName.Enabled = flag;
			this.lvElements.Enabled = flag;
			this.lvModels.Enabled = flag;
		}

		/// <summary>
		/// Cancel and Open are toggled together. They are turned off while a scan or import runs
		/// and back on when it ends.
		/// </summary>
		private void EnableProcessControls(bool flag)
		{
			this.btnCancel.Enabled = flag;
			this.tsbOpen.Enabled = flag;
		}

		/// <summary>
		/// Only the controls that belong to the checked layer mode and the checked site mode stay
		/// enabled. If no radio button in a group is checked, that group's controls keep their
		/// current state.
		/// </summary>
		private void EnableDisableOptionControls()
		{
			if (rbLayersFromVariables.Checked)
			{
				cbLayerWithVariables.Enabled = true;
				cbLayers.Enabled = false;
				lblLayerLabelMaskFile.Enabled = false;
				lvLayerMasks.Enabled = false;
				btnLayersLoad.Enabled = false;
				btnLayersEdit.Enabled = false;
			}
			else if (rbLayersAssign.Checked)
			{
				cbLayerWithVariables.Enabled = false;
				cbLayers.Enabled = true;
				lblLayerLabelMaskFile.Enabled = false;
				lvLayerMasks.Enabled = false;
				btnLayersLoad.Enabled = false;
				btnLayersEdit.Enabled = false;
			}
			else if (rbLayersFromLabels.Checked)
			{
				cbLayerWithVariables.Enabled = false;
				cbLayers.Enabled = false;
				lblLayerLabelMaskFile.Enabled = true;
				lvLayerMasks.Enabled = true;
				btnLayersLoad.Enabled = true;
				btnLayersEdit.Enabled = true;
			}

			if (rbSitesFromVariables.Checked)
			{
				cbSiteWithVariables.Enabled = true;
				cbSites.Enabled = false;
			}
			else if (rbSitesAssign.Checked)
			{
				cbSiteWithVariables.Enabled = false;
				cbSites.Enabled = true;
			}
			else if (rbSitesSiteless.Checked)
			{
				cbSiteWithVariables.Enabled = false;
				cbSites.Enabled = false;
			}
		}

		/// <summary>
		/// Adds a debug dump item to both context menus. The items are created in code and do not
		/// exist in the designer layout.
		/// </summary>
		private void AddDebugFeatures()
		{
			System.Windows.Forms.ToolStripMenuItem menuItem = new ToolStripMenuItem();
			menuItem.Image = Properties.Resources.Debug_Info;
			menuItem.Name = "miDebugDumpElement";
			menuItem.Size = new System.Drawing.Size(174, 22);
			menuItem.Text = "Dump Debug Information";
			menuItem.Click += new System.EventHandler(miDebugDumpElement_Click);
			this.ctmElements.Items.Add(menuItem);
			System.Windows.Forms.ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
			menuItem2.Image = Properties.Resources.Debug_Info;
			menuItem2.Name = "miDebugDumpModel";
			menuItem2.Size = new System.Drawing.Size(174, 22);
			menuItem2.Text = "Dump Debug Information";
			menuItem2.Click += new System.EventHandler(miDebugDumpModel_Click);
			this.ctmModels.Items.Add(menuItem2);

		}
		#endregion Helpers
	}
}
