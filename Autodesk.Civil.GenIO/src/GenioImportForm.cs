/*
 * Drives a Windows Forms dialog that scans a GenIO file, lets the user tick models and strings,
 * and builds the ticked ones into the current drawing through the supplied GenioReader and
 * GenioImport. The Options tab controls hold the import settings: InitializeOptions fills them
 * with the drawing's styles and with defaults, ImportOptionsFromRegistry replaces those with
 * values saved for the current user, and GetImportOptions turns the controls into an ImportOptions
 * object whenever one is needed. Opening a file runs StartFileScan, which checks for a GENI start
 * line, lets the reader scan, and caches one ListViewItem on each model and element. The import
 * button validates and saves the options and then calls Read, during which reader events call back
 * into the handlers here to build each element and log progress. The allowFormClosing and
 * updatingElements flags keep closing, tab switches and check-box events from interfering while
 * these long operations run.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.GenIO.Properties;
using Autodesk.CVE.Data.GenIO;
using Microsoft.Win32;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Buffers;
using System.Data;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using DataType = System.UInt16;
using AcCoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The main form of the GenIO Reader program.
    /// Handles importing a GenIO file to a new drawing.
    /// </summary>
    /// <remarks>
    /// This form is capable of scanning, loading, previewing and building
    /// GenIO file geometry.
    /// <para />The main user interface screen allows the user to select a GenIO file
    /// and scan it, selecting strings or triangles to be built.
    /// To build the GenIO file data in a preferred format,
    /// the user must first configure the <see cref="ImportOptions"/>
    /// </remarks>
	public partial class GenioImportForm : System.Windows.Forms.Form
	{
		#region Settings
        /// <summary>
        /// Product registry root plus the extension's subkey. InitializeOptions opens it under the
        /// local-machine hive to find the layer mask file, while ImportOptionsToRegistry and
        /// ImportOptionsFromRegistry use the same path under the current-user hive.
        /// </summary>
        private string AppRegistryPath = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.MachineRegistryProductRootKey + "\\Extension for GENIO\\Genio Import";
		#endregion Settings

		#region Constants
		/// <summary>
		/// Indices into ilEvents, in the order its images are keyed in InitializeComponent: error,
		/// found, part, duplicate, ok and warning. LogEvent and LogReaderEvent receive these to
		/// pick the icon of a log row.
		/// </summary>
		private const int ImageIndexEventError = 0;
		private const int ImageIndexEventFound = 1;
		private const int ImageIndexEventPart = 2;
		private const int ImageIndexEventDupe = 3;
		private const int ImageIndexEventOk = 4;
		private const int ImageIndexEventWarning = 5;
		/// <summary>
		/// Indices into ilModels. GetModelListItem sets model icons with literal numbers rather
		/// than these constants, and a selected model's icon index is one higher than the
		/// unselected one.
		/// </summary>
		private const int ImageIndexModelEmpty = 0;
		private const int ImageIndexModelInvalid = 1;
		private const int ImageIndexModelUnsupported = 2;
		private const int ImageIndexModelMixed = 3;
		private const int ImageIndexModelOk = 5;
		/// <summary>
		/// Indices into ilElements. Ok and OkSelected are one apart, so lvElements_ItemCheck can
		/// switch an element's icon with ++ and --. OkImported and NotOkImported are set only by
		/// Read, after an import.
		/// </summary>
		private const int ImageIndexElementInvalid = 0;
		private const int ImageIndexElementUnsupported = 1;
		private const int ImageIndexElementOk = 2;
		private const int ImageIndexElementOkSelected = 3;
		private const int ImageIndexElementOkImported = 4;
		private const int ImageIndexElementNotOkImported = 5;
		/// <summary>
		/// Positions of the pages in tcMain: selection first, options second. Read removes
		/// tpOptions and appends it again at the end, which puts it back at index 1.
		/// </summary>
		private const int TabSelection = 0;
		private const int TabOptions = 1;
		
		#endregion Constants

		#region Members
        /// <summary>
        /// Supplied by the caller and used for the form's whole lifetime: it holds the scanned data
        /// in reader.Data, does the scanning and reading, and raises the events subscribed to in
        /// Initialize.
        /// </summary>
        private readonly GenioReader reader;
		/// <summary>
		/// Builder that turns one read element into drawing objects. ReadEventHandler calls its
		/// BuildDispatch for each element, and Read calls RepositionProfileViews after a read that
		/// returns normally.
		/// </summary>
		private readonly GenioImport importBuilder;
		/// <summary>
		/// Model whose elements lvElements currently shows. lvModels_SelectedIndexChanged sets it
		/// and makes it null when no model row is selected; the per-model menu and toolbar handlers
		/// do nothing while it is null.
		/// </summary>
		private GenioModel selectedModel;
		/// <summary>
		/// Options used for the last scan. tsbOpen_Click and tcMain_SelectedIndexChanged build a
		/// fresh set and compare it with this one through RequiresScan to decide whether the file
		/// must be scanned again.
		/// </summary>
		private ImportOptions importOptions;
        /// <summary>
        /// Column sorters created in Initialize. Each is given one comparer type per column, so the
        /// arrays there must keep the count and order of the columns of lvModels and lvElements.
        /// </summary>
        private SimpleListViewSorter lvSortModels;
		private SimpleListViewSorter lvSortElements;
        /// <summary>
        /// Number of elements skipped during the current Read because they cannot be built. Read
        /// resets it to zero and ReadEventHandler raises it.
        /// </summary>
        private int warningElements;
		/// <summary>
		/// Set by ErrorEventHandler and by a failed build in ReadEventHandler. Scan resets it
		/// before scanning, and both Scan and Read add a summary line to the log when it is set.
		/// </summary>
		private bool errorsEncountered;
		/// <summary>
		/// False while a scan or read runs. GenioImportForm_FormClosing then cancels closing, and
		/// tcMain_SelectedIndexChanged forces the selection tab back into view.
		/// </summary>
		private bool allowFormClosing = true;
        /// <summary>
        /// Toggled by the two hide buttons. While set, FillModels leaves invalid models out and
        /// FillElements asks GetElementListItems to leave out bad elements.
        /// </summary>
        private bool hideBadModels = false;
        private bool hideBadElements = false;
		/// <summary>
		/// True while code changes element check boxes or refills lvElements, so
		/// lvElements_ItemCheck ignores those changes instead of treating them as user clicks.
		/// </summary>
		private bool updatingElements = false;
		#endregion Members

		/// <summary>
		/// One timer shared by Scan and Read. Each starts and stops it around its reader call and
		/// then reads ElapsedTime to compute the rate shown in the status bar.
		/// </summary>
		private readonly HighResTimer highTimer = new HighResTimer();

		#region Designer
		/// <summary>
		/// Designer-created controls, all built in InitializeComponent. Code below depends on
		/// several designer settings, such as the check boxes of lvElements and the sorted style
		/// lists.
		/// </summary>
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
		/// <summary>
		/// Stores the reader and builder before Initialize runs, because Initialize reads
		/// reader.EnableDebugBackdoor and subscribes to the reader's events.
		/// </summary>
		public GenioImportForm(GenioReader reader, GenioImport importBuilder)
		{
			// Store parameters
			this.reader = reader;
			this.importBuilder = importBuilder;

			// Initialize form and controls
			Initialize();
		}

		/// <summary>
		/// Builds the form in a fixed order: controls, localized texts, sorters, default options,
		/// saved registry values over those defaults, control enabling, and finally the first
		/// ImportOptions snapshot and the reader subscriptions. Reading the registry before
		/// GetImportOptions means the first snapshot already reflects the remembered settings.
		/// </summary>
		private void Initialize()
		{
			InitializeComponent();
			// LocalizeUI overwrites the designer's English texts, so it must come after
			// InitializeComponent.
			LocalizeUI();
			// Only when the reader's debug flag is set do the two context menus get the extra dump
			// entries.
			if (reader.EnableDebugBackdoor) AddDebugFeatures();
			// One comparer per column of lvModels: case-insensitive text for the name and integer
			// comparison for the three count columns.
			lvSortModels = new SimpleListViewSorter(lvModels, new Type[] { typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewIntegerSort) , typeof(SimpleListViewIntegerSort), typeof(SimpleListViewIntegerSort) });
			// For lvElements the fourth column, contour level, sorts as a floating-point number;
			// the other four columns sort as case-insensitive text.
			lvSortElements = new SimpleListViewSorter(lvElements, new Type[] { typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewFloatSort), typeof(SimpleListViewTextCaseInsensitiveSort) });
			InitializeOptions();
			ImportOptionsFromRegistry();
			EnableSelectionControls(false);
			// With no sites in the drawing, assigning to an existing site cannot work. The choice
			// is therefore moved to the variables option and disabled before the enabling of the
			// other controls is worked out.
			if (Gio.AeccDoc.Sites.Count == 0)
			{
				if (rbSitesAssign.Checked) rbSitesFromVariables.Checked = true;
				rbSitesAssign.Enabled = false;
			}
			EnableDisableOptionControls();
			// Builds the first option snapshot. GetImportOptions also reads the layer mask file;
			// its rules are then shown in lvLayerMasks.
			importOptions = GetImportOptions();
			importOptions.LayerMatcher.FillListView(lvLayerMasks);
			Gio.OptionsImport = importOptions;
			// Gio.OptionsImport is the same object as importOptions, so this also empties
			// importOptions.FileName. With the name empty, tcMain_SelectedIndexChanged does not
			// try to scan until a file has been opened.
			Gio.OptionsImport.FileName = string.Empty;
			// GenioImportForm_FormClosing removes these subscriptions again. Most handlers call
			// DoEvents, so the dialog repaints during the long reader calls.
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
			// Returns the path shortened with an ellipsis to fit the given width.
			// TextFormatFlags.ModifyString makes MeasureText write the shortened text into the
			// string it is given, so a copy is passed and the caller's path, also kept in the
			// label's Tag, stays unchanged.
			string pathSubString = string.Copy(path);

			// The text is fitted to 80 percent of the width. For example, a 269-pixel label gets a
			// path that fits 215 pixels.
			TextRenderer.MeasureText(pathSubString, font, new Size((int)(width * 0.80), 0), formatFlags | TextFormatFlags.ModifyString);

			return pathSubString;
		}

		/// <summary>
		/// Fills every option list from the current drawing and sets the defaults. Each list is
		/// cleared first, so btnReset_Click can call this again without duplicating entries. In
		/// Initialize, ImportOptionsFromRegistry runs afterwards and replaces the defaults with
		/// remembered values.
		/// </summary>
		private void InitializeOptions()
		{
			// Initialize selector selection
			tscbSelection.Items.Clear();
			// The order matters: index 0 means the selected model only and index 1 means all
			// models, which the select and deselect toolbar handlers test.
			tscbSelection.Items.Add(Localizer.GetString("SUICurrentModel"));
			tscbSelection.Items.Add(Localizer.GetString("SUIAllModels"));
			tscbSelection.SelectedIndex = 0;

			// Initialize element selector
			tscbElementType.Items.Clear();
			// Enum values are added as objects, not as strings, so the type handlers can cast
			// SelectedItem back to GenioElementType. The designer marks this combo box as sorted,
			// so the list is shown in name order.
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
			// The localized GenIO surface style is added first. A drawing style with the same
			// name, compared without regard to case, is skipped so that the name is not listed
			// twice.
			String genSurfaceStyleName = Localizer.GetString("CFGGenioSurfaceStyleName");
			cbSurfaceStyle.Items.Add(genSurfaceStyleName);
			for (int i=0;i<Gio.AeccDoc.SurfaceStyles.Count;i++)
			{
				if (String.Compare(genSurfaceStyleName,Gio.AeccDoc.SurfaceStyles[i].Name,true,System.Globalization.CultureInfo.InvariantCulture) !=0)
					this.cbSurfaceStyle.Items.Add(Gio.AeccDoc.SurfaceStyles[i].Name);
			}
			this.cbSurfaceStyle.SelectedItem = genSurfaceStyleName;

			// Fill the points style combo box
			this.cbPointStyle.Items.Clear();
			// An entry for no style heads the point style list and is the default selection. The
			// point label list below follows the same pattern.
			this.cbPointStyle.Items.Add(Localizer.GetString("StyleNone"));
			for (int i=0;i<Gio.AeccDoc.PointStyles.Count;i++)
			{
				this.cbPointStyle.Items.Add(Gio.AeccDoc.PointStyles[i].Name);
			}
			this.cbPointStyle.SelectedIndex = 0;

			// Fill the point label combo box
			this.cbPointLabelStyle.Items.Clear();
			this.cbPointLabelStyle.Items.Add(Localizer.GetString("StyleNone"));
			for (int i=0; i<Gio.AeccDoc.PointLabelStyles.Count; i++)
			{
				this.cbPointLabelStyle.Items.Add(Gio.AeccDoc.PointLabelStyles[i].Name);
			}
			this.cbPointLabelStyle.SelectedIndex = 0;

			// Fill the alignment style combo box
			this.cbAlignmentStyle.Items.Clear();
			// The alignment, alignment label set, profile and profile view lists have no empty
			// entry. Index 0 selects the first style of the sorted list.
			for (int i=0;i<Gio.AeccDoc.AlignmentStyles.Count;i++)
			{
				this.cbAlignmentStyle.Items.Add(Gio.AeccDoc.AlignmentStyles[i].Name);
			}
			this.cbAlignmentStyle.SelectedIndex = 0;

			// Fill the alignment label set style combo box
			this.cbAlignmentLabelStyle.Items.Clear();
			for (int i=0;i<Gio.AeccDoc.AlignmentLabelStyleSets.Count;i++)
			{
				this.cbAlignmentLabelStyle.Items.Add(Gio.AeccDoc.AlignmentLabelStyleSets[i].Name);
			}
			this.cbAlignmentLabelStyle.SelectedIndex = 0;

			// Fill the profile style combo box
			this.cbProfileStyle.Items.Clear();
			for (int i=0;i<Gio.AeccDoc.LandProfileStyles.Count;i++)
			{
				this.cbProfileStyle.Items.Add(Gio.AeccDoc.LandProfileStyles[i].Name);
			}
			this.cbProfileStyle.SelectedIndex = 0;

			// Fill the profile view style combo box
			this.cbProfileViewStyle.Items.Clear();
			for (int i=0;i<Gio.AeccDoc.ProfileViewStyles.Count;i++)
			{
				this.cbProfileViewStyle.Items.Add(Gio.AeccDoc.ProfileViewStyles[i].Name);
			}
			this.cbProfileViewStyle.SelectedIndex = 0;

			// Fill the alignment spiral type combo box
			this.cbAlignmentSpiralType.Items.Clear();
			// Spiral types are stored as enum name text. GetImportOptions maps the chosen text
			// back to the enum by comparing names.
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
			// Site names fill cbSites. When the drawing has at least one site, its first site is
			// selected; otherwise the list stays empty and Initialize disables the assign choice.
			for (int i=0;i<Gio.AeccDoc.Sites.Count;i++)
			{
				this.cbSites.Items.Add(Gio.AeccDoc.Sites.Item(i).Name);
			}
			if (Gio.AeccDoc.Sites.Count>0) 
				this.cbSites.SelectedItem = Gio.AeccDoc.Sites.Item(0).Name;

			// Fill layer combo box
			this.cbLayers.Items.Clear();
			// Every drawing layer is listed, and index 0 selects the first layer of the sorted
			// list.
			for (int i=0;i<Gio.AcadDoc.Layers.Count;i++)
				this.cbLayers.Items.Add(Gio.AcadDoc.Layers.Item(i).Name);
			this.cbLayers.SelectedIndex = 0;

			// Initialize option controls
			this.nudDefaultZ.Maximum = Decimal.MaxValue;
			// The decimal limits remove the spinner's range so any elevation can be entered. The
			// designer sets four decimal places.
			this.nudDefaultZ.Minimum = Decimal.MinValue;
			this.nudDefaultZ.Value = (Decimal)0.0;

			// Setup layer name creation text box
			this.tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");

			// Setup layer name creation combo box
			this.cbLayerWithVariables.Text = "GENIO [*modelname*]";
			// Name templates built from the *modelname*, *stringlabel* and *stringtype*
			// placeholders. Text is set as well as the list because the designer leaves this combo
			// box editable, so users may type their own pattern.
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
			// The same placeholder templates are offered for site names; GetImportOptions passes
			// the chosen text on as SiteWithVariables.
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
            // The mask file path comes from the local-machine hive. When the key is missing or the
            // value is empty, Default.tbl next to this assembly is used. ImportOptionsFromRegistry
            // may later replace it with the file the user chose last time.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(AppRegistryPath);
            if (key != null)
            {
                tablePath = (string)key.GetValue("LayerLabelMaskFile");
                key.Close();
            }
            if (string.IsNullOrEmpty(tablePath))
            {
                tablePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Default.tbl");
            }
			// The label shows the shortened path while Tag keeps the full one. GetImportOptions,
			// ValidateOptions and the registry writer all read the path from Tag.
			this.lblLayerLabelMaskFile.Text = PathShortener(tablePath, this.lblLayerLabelMaskFile.Width, this.lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
			this.lblLayerLabelMaskFile.Tag = tablePath;

			// Setup point file location
			this.lblPointFilesFolder.Text = PathShortener(Gio.AeccDoc.Path, this.lblPointFilesFolder.Width, this.lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
			// Point files default to the drawing's own folder.
			this.lblPointFilesFolder.Tag = Gio.AeccDoc.Path;

			// Setup options that are not in the registry or that need to be overridden
			this.cbIgnoreDuplicateElements.Checked = true;
			// These assignments override the designer's checked states; the designer checks
			// point-file surfaces, for instance. Checking one radio button in a group clears its
			// siblings, so the false assignments only restate that.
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
		/// Turns on or off every control that works on scanned data. Initialize and StartFileScan
		/// keep them off until a scan produces models, and Read turns them off while importing.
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
		/// The Close and Open buttons. They are disabled while a scan or read runs, so neither can
		/// start during one.
		/// </summary>
		private void EnableProcessControls(bool flag)
		{
			this.btnCancel.Enabled = flag;
			this.tsbOpen.Enabled = flag;
		}

		/// <summary>
		/// Enables only the input that belongs to the checked layer and site radio buttons. With
		/// variables, only the template box is active; with assign, only the list of existing
		/// names; with labels, only the mask file controls. It runs after every radio change and
		/// after options are loaded or reset.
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
		/// Adds a dump entry to both context menus. Their handlers open GenioDebugForm for the
		/// selected element or model.
		/// </summary>
		private void AddDebugFeatures()
		{
			System.Windows.Forms.ToolStripMenuItem elementMenuItem = new ToolStripMenuItem();
			elementMenuItem.Image = Properties.Resources.Debug_Info;
			elementMenuItem.Name = "miDebugDumpElement";
			elementMenuItem.Size = new System.Drawing.Size(174, 22);
			elementMenuItem.Text = "Dump Debug Information";
			elementMenuItem.Click += new System.EventHandler(miDebugDumpElement_Click);
			this.ctmElements.Items.Add(elementMenuItem);
			System.Windows.Forms.ToolStripMenuItem modelMenuItem = new ToolStripMenuItem();
			modelMenuItem.Image = Properties.Resources.Debug_Info;
			modelMenuItem.Name = "miDebugDumpModel";
			modelMenuItem.Size = new System.Drawing.Size(174, 22);
			modelMenuItem.Text = "Dump Debug Information";
			modelMenuItem.Click += new System.EventHandler(miDebugDumpModel_Click);
			this.ctmModels.Items.Add(modelMenuItem);

		}
		#endregion Helpers

        /// <summary>
        /// Replaces the designer texts with localized strings looked up by key.
        /// </summary>
        private void LocalizeUI()
        {
            Text = Localizer.GetString("SUIFormCaption");
            tpOptions.Text = Localizer.GetString("SUITabOptions");
            tpSelection.Text = Localizer.GetString("SUITabSelection");
            tsbOpen.Text = Localizer.GetString("SUIButtonOpen");
            btnImport.Text = Localizer.GetString("SUIButtonImport");
            btnCancel.Text = Localizer.GetString("SUIButtonClose");
            btnHelp.Text = Localizer.GetString("SUIButtonHelp");
            btnReset.Text = Localizer.GetString("SUIButtonReset");
            tsbSelectElementsByType.Text = Localizer.GetString("SUIButtonSelectElementsByType");
            tsbDeselectElementsByType.Text = Localizer.GetString("SUIButtonDeselectElementsByType");
            tsbSelectElementsByMask.Text = Localizer.GetString("SUIButtonSelectElementsByMask");
            tsbDeselectElementsByMask.Text = Localizer.GetString("SUIButtonDeselectElementsByMask");
            tsbHideBadElements.Text = Localizer.GetString("SUIButtonHideBadElements");
            tsbHideBadModels.Text = Localizer.GetString("SUIButtonHideBadModels");
            toolStripLabelStrings.Text = Localizer.GetString("SUILabelStrings");
            toolStripLabelModels.Text = Localizer.GetString("SUILabelModels");
            toolStripLabelStringName.Text = Localizer.GetString("SUILabelStringName");
            toolStripLabelStringType.Text = Localizer.GetString("SUILabelStringType");
            tscbSelection.ToolTipText = Localizer.GetString("SUIToolTipSelection");
            tscbElementType.ToolTipText = Localizer.GetString("SUIToolTipElementType");
            tstbElementMask.ToolTipText = Localizer.GetString("SUIToolTipSelectionMask");
            chModelName.Text = Localizer.GetString("SUIColHeadModelName");
            chModelElementCount.Text = Localizer.GetString("SUIColHeadModelElementCount");
            chModelElementCountUnsupported.Text = Localizer.GetString("SUIColHeadModelElementCountUnsupported");
            chModelElementCountInvalid.Text = Localizer.GetString("SUIColHeadModelElementCountInvalid");
            chElementName.Text = Localizer.GetString("SUIColHeadElementName");
            chElementSubref.Text = Localizer.GetString("SUIColHeadElementSubref");
            chElementType.Text = Localizer.GetString("SUIColHeadElementType");
            chElementContourLevel.Text = Localizer.GetString("SUIColHeadElementContourLevel");
            chElementStatus.Text = Localizer.GetString("SUIColHeadElementStatus");
            chEventName.Text = Localizer.GetString("SUIColHeadEventName");
            chEventModelName.Text = Localizer.GetString("SUIColHeadModelName");
            chEventElementName.Text = Localizer.GetString("SUIColHeadElementName");
            chEventElementType.Text = Localizer.GetString("SUIColHeadElementType");
            miSelectAllModels.Text = Localizer.GetString("SUIMenuItemSelectAllModels");
            miDeselectAllModels.Text = Localizer.GetString("SUIMenuItemDeselectAllModels");
            miSelectAllStringsInModel.Text = Localizer.GetString("SUIMenuItemSelectAllStringsInModel");
            miDeselectAllStringsInModel.Text = Localizer.GetString("SUIMenuItemDeselectAllStringsInModel");
            miSelectAllElements.Text = Localizer.GetString("SUIMenuItemSelectAllElements");
            miDeselectAllElements.Text = Localizer.GetString("SUIMenuItemDeselectAllElements");
            gbDefaultFolders.Text = Localizer.GetString("SUIDefaultFolders");
            labelDefaultPointFileFolder.Text = Localizer.GetString("SUIPointFileDefaultFolder");
            btnSetPointFileFolder.Text = Localizer.GetString("SUIButtonSet");
            gbSites.Text = Localizer.GetString("SUISitesOptions");
            rbSitesFromVariables.Text = Localizer.GetString("SUIRadioSitesPreModelPost");
            rbSitesAssign.Text = Localizer.GetString("SUIRadioSiteAssign");
            rbSitesSiteless.Text = Localizer.GetString("SUIRadioSiteSiteless");
            gbPointStyleOptions.Text = Localizer.GetString("SUIPointStyleOptions");
            labelPointStyle.Text = Localizer.GetString("SUILabelPointStyle");
            labelPointLabelStyle.Text = Localizer.GetString("SUILabelPointLabelStyle");
            labelFormatDescription.Text = Localizer.GetString("SUILabelFormatDescription");
            tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");// Language independent, default for LM format
            gbLayers.Text = Localizer.GetString("SUILayerOptions");
            rbLayersFromVariables.Text = Localizer.GetString("SUIRadioLayerPreModelPost");
            rbLayersAssign.Text = Localizer.GetString("SUIRadioLayerAssign");
            rbLayersFromLabels.Text = Localizer.GetString("SUIRadioLayerFromLabels");
            btnLayersLoad.Text = Localizer.GetString("SUILayerButtonLoad");
            btnLayersEdit.Text = Localizer.GetString("SUILayerButtonEdit");
            chLayerLabelMask.Text = Localizer.GetString("SUILayerColumnMask");
            chLayerLabelMaskName.Text = Localizer.GetString("SUILayerColumnLayerName");
            chLayerLabelMaskColor.Text = Localizer.GetString("SUILayerColumnLayerColor");
            gbOptions.Text = Localizer.GetString("SUIGroupImportOptions");
            labelDefaultZ.Text = Localizer.GetString("SUIOptionsDefaultZ");
            cbIgnoreDuplicateElements.Text = Localizer.GetString("SUIOptionIgnoreDuplicateStrings");
            cbReportProgressCommandLine.Text = Localizer.GetString("SUIOptionReportCommandLine");
            gbSurfaces.Text = Localizer.GetString("SUISurfaceOptions");
            rbSurfacesPrefixModelName.Text = Localizer.GetString("SUIRadioNamingPrefix");
            rbSurfacesPostfixUniqueNumber.Text = Localizer.GetString("SUIRadioNamingPostfix");
            rbSurfacesPrefixAndPostfix.Text = Localizer.GetString("SUIRadioNamingPrefixAndPostfix");
            labelSurfaceDisplayStyle.Text = Localizer.GetString("SUILabelSurfaceDisplayStyle");
            gbSurfaceCreation.Text = Localizer.GetString("SUISurfaceCreationOptions");
            rbSurfacesFromPointFiles.Text = Localizer.GetString("SUIRadioSurfaceByPointFiles");
            rbSurfacesFromBreaklines.Text = Localizer.GetString("SUIRadioSurfaceByBreaklines");
            gbXRecords.Text = Localizer.GetString("SUIXRecordOptions");
            cbAddXRecords.Text = Localizer.GetString("SUIOptionAddXRecords");
            cbAddXRecordsToPoints.Text = Localizer.GetString("SUIOptionAddXRecordsToPoints");
            gbAlignmentOptions.Text = Localizer.GetString("SUIAlignmentOptions");
            labelAlignmentSpiralType.Text = Localizer.GetString("SUIAlignmentSpiralTypeLabel");
            gbAlignmentStyles.Text = Localizer.GetString("SUIAlignmentStyles");
            labelAlignmentStyle.Text = Localizer.GetString("SUIAlignmentStyleLabel");
            labelAlignmentLabelStyle.Text = Localizer.GetString("SUIAlignmentLabelStyleLabel");
            gbProfileStyles.Text = Localizer.GetString("SUIProfileStyles");
            labelProfileStyle.Text = Localizer.GetString("SUIProfileStyleLabel");
            labelProfileViewStyle.Text = Localizer.GetString("SUIProfileViewStyleLabel");
        }

        #region FormEvents

        /// <summary>
        /// Closing is refused while a scan or read runs. Otherwise the reader's handlers are
        /// removed, so the reader passed in by the caller no longer calls into this form.
        /// </summary>
        private void GenioImportForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!allowFormClosing)
            {
                e.Cancel = true;    // Prevent form from closing after pushing cancel button while in middle of operation
                return;
            }
            else
            {
                reader.OnModelFound -= ModelFoundEventHandler;
                reader.OnDuplicateElementFound -= DuplicateElementFoundEventHandler;
                reader.OnScanProgress -= ScanProgressEventHandler;
                reader.OnError -= ErrorEventHandler;
                reader.OnReadProgress -= ReadProgressEventHandler;
                reader.OnElementRead -= ReadEventHandler;
                reader.OnTriangleOptimization -= TriangleOptimizationEventHandler;
            }

            // This runs only when the form really closes, not on a closing attempt cancelled above.
            ImportOptionsToRegistry();
            // DoEvents paints this log line before ZoomExtents runs on the drawing.
            LogEvent(Localizer.GetString("SUIRegenerating"), ImageIndexEventOk);
            System.Windows.Forms.Application.DoEvents();

            Gio.AppAcad.ZoomExtents();
        }
        #endregion

        #region Event logging
        /// <summary>
        /// Short form for error lines, which uses the error icon.
        /// </summary>
        private void LogEvent(string eventText)
        {
            LogEvent(eventText, ImageIndexEventError);
        }

        /// <summary>
        /// Appends one line with the given icon and scrolls so the newest line stays visible.
        /// </summary>
        private void LogEvent(string eventText, int imageIndex)
        {
            System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(eventText);
            lvItem.ImageIndex = imageIndex;
            lvEvents.Items.Add(lvItem);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        /// <summary>
        /// Logs a found model only when isNew is true. The three empty sub-items fill the model,
        /// string and type columns, so the row has the same shape as reader event rows.
        /// </summary>
        private void LogModelFoundEvent(string name, bool isNew)
        {
            if(isNew)
            {
                System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(name);
                lvItem.ImageIndex = ImageIndexEventFound;
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
                lvEvents.Items.Add(lvItem);
                lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
            }
        }

        /// <summary>
        /// Puts the details in the first column and the model, string name and type in the next
        /// three, matching the columns of lvEvents. Error rows get a pink background.
        /// </summary>
        private void LogReaderEvent(string modelName, string elementName, GenioElementType elementType, string details, int imageIndex)
        {
            System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(details);
            if (imageIndex == ImageIndexEventError)
                lvItem.BackColor = System.Drawing.Color.Pink;
            lvItem.ImageIndex = imageIndex;
            
            lvItem.SubItems.Add(modelName);
            lvItem.SubItems.Add(elementName);
            lvItem.SubItems.Add(elementType.ToString());
            lvEvents.Items.Add(lvItem);
            lvEvents.EnsureVisible(lvEvents.Items.Count - 1);
        }

        #endregion

        #region Import options
        /// <summary>
        /// Builds a new ImportOptions from the current control values. It also has side effects: it
        /// sets reader.OptimizedTriangleReading from the surface creation choice, and on every call
        /// it rereads the layer mask file into lvLayerMasks. Callers such as btnLayersLoad_Click
        /// use it to refresh that list.
        /// </summary>
        private ImportOptions GetImportOptions()
        {
            ImportOptions io = new ImportOptions();
            io.IgnoreDuplicateElements = cbIgnoreDuplicateElements.Checked;
            io.ReportProgressOnCommandLine = cbReportProgressCommandLine.Checked;
            io.DefaultZ = (double)nudDefaultZ.Value;
            // The file name comes from Gio, not from a control. tsbOpen_Click and
            // tcMain_SelectedIndexChanged set FileName on the result themselves.
            io.FileName = Gio.FileName;
            // Tag holds the full folder path. InitializeOptions sets it before the first call, so
            // it is not null here.
            io.PointFilesPath = lblPointFilesFolder.Tag.ToString();
            io.AddXRecordData = cbAddXRecords.Checked;
            io.AddXRecordDataToPoints = cbAddXRecordsToPoints.Checked;

            // Read text property regardless of being in a list
            io.SurfaceStyleName = cbSurfaceStyle.Text;
            io.AlignmentStyleName = cbAlignmentStyle.Text;
            io.AlignmentLabelStyleName = cbAlignmentLabelStyle.Text;
            io.ProfileStyleName = cbProfileStyle.Text;
            io.ProfileViewStyleName = cbProfileViewStyle.Text;
            io.FormatDescription = tbFormatDescription.Text;
            io.PointStyle = cbPointStyle.Text;
            io.PointLabelStyle = cbPointLabelStyle.Text;

            #region Import options - Surface
            // One radio button per group is normally checked. If none is, the matching property
            // keeps the value ImportOptions starts with.
            if (rbSurfacesPrefixModelName.Checked)
            {
                io.SurfaceNaming = ElementNaming.PrefixModelName;
            }
            else if (rbSurfacesPostfixUniqueNumber.Checked)
            {
                io.SurfaceNaming = ElementNaming.PostfixUniqueNumber;
            }
            else if (rbSurfacesPrefixAndPostfix.Checked)
            {
                io.SurfaceNaming = ElementNaming.PrefixModelNameAndPostfixUniqueNumber;
            }

            if (rbSurfacesFromPointFiles.Checked)
            {
                io.SurfaceCreation = SurfaceCreationType.PointFiles;
                // Choosing point files turns on the reader's optimized triangle reading, and
                // choosing breaklines turns it off. Building options therefore also changes how
                // the reader will read triangles.
                reader.OptimizedTriangleReading = true;
            }
            else if (rbSurfacesFromBreaklines.Checked)
            {
                io.SurfaceCreation = SurfaceCreationType.Breaklines;
                reader.OptimizedTriangleReading = false;
            }

            // Surface - Layers
            io.LayerMatcher.ConfigurationFile = lblLayerLabelMaskFile.Tag.ToString();
            // The full mask file path from Tag is handed to the matcher, which reads the file and
            // refills lvLayerMasks.
            io.LayerMatcher.ReadConfiguration(io.LayerMatcher.ConfigurationFile);
            io.LayerMatcher.FillListView(lvLayerMasks);

            if (rbLayersFromVariables.Checked)
            {
                io.LayerAssignment = LayerAssignments.FromStringWithVariables;
                io.LayerWithVariables = cbLayerWithVariables.Text;
            }
            else if (rbLayersAssign.Checked)
            {
                io.LayerAssignment = LayerAssignments.Assignment;
                io.LayerToAssign = cbLayers.Text;
            }
            else if (rbLayersFromLabels.Checked)
            {
                io.LayerAssignment = LayerAssignments.FromStringLabels;
            }
            
            if (rbSitesFromVariables.Checked)
            {
                io.SiteAssignment = SiteAssignments.FromStringWithVariables;
                io.SiteWithVariables = cbSiteWithVariables.Text;
            }
            else if (rbSitesAssign.Checked)
            {
                io.SiteAssignment = SiteAssignments.Assignment;
                io.SiteToAssign = cbSites.Text;
            }
            else if (rbSitesSiteless.Checked)
            {
                io.SiteAssignment = SiteAssignments.Siteless;
            }
            #endregion

            #region Import options - Alignment
            // Maps the list text back to the enum by matching names without regard to case. Text
            // that matches no name leaves the default of ImportOptions.
            if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Clothoid.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Clothoid; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.JapCubic.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.JapCubic; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.SineHalfWave.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.SineHalfWave; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Bloss.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Bloss; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.CubicParabola.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.CubicParabola; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.Sinusoidal.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.Sinusoidal; }
            else if (string.Compare(cbAlignmentSpiralType.Text, AlignmentSpiralTypes.BiQuadratic.ToString(), true, CultureInfo.InvariantCulture) == 0) { io.AlignmentSpiralType = AlignmentSpiralTypes.BiQuadratic; }
            #endregion
            return io;
        }
        #endregion

        #region Import options registry methods
        /// <summary>
        /// Helper method for converting import options from user interface to registry.
        /// </summary>
        /// <param name="flag">Boolean</param>
        /// <returns>Integer</returns>
        private int RegKeyBooleanToInt(bool flag)
        {
            // Stores true as 1 and false as 0 for DWORD registry values.
            if (flag)
                return 1;
            return 0;
        }

        /// <summary>
        /// Helper method, converting registry key to boolean value.
        /// </summary>
        /// <param name="keyValue">Object</param>
        /// <returns>Boolean</returns>
        private bool RegKeyObjectToBoolean(object keyValue)
        {
            // Only a value whose text parses to exactly 1 gives true. A null value (whose ToString
            // throws), text such as yes, or the number 2 all end in false, through the empty
            // catch.
            try
            {
                if (int.Parse(keyValue.ToString()) == 1)
                    return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Helper method for setting a combobox selected item 
        /// </summary>
        /// <param name="item">String</param>
        /// <param name="cb">ComboBox</param>
        /// <returns>Boolean</returns>
        private bool RegKeySetComboBoxItem(string item, System.Windows.Forms.ComboBox cb)
        {
            // Selects the first item whose text equals item without regard to case, and returns
            // true. It returns false and leaves the selection unchanged when nothing matches, so a
            // style missing from this drawing keeps the default chosen by InitializeOptions.
            for (int ix = 0; ix < cb.Items.Count; ix++)
            {
                if (string.Compare(cb.Items[ix].ToString(), item, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    cb.SelectedIndex = ix;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes import option settings to registry.
        /// </summary>
        private void ImportOptionsToRegistry()
        {
            // Saves every option control to the current-user hive. Each radio button gets its own
            // 0 or 1 value, and combo boxes are saved as their text. Any exception stops the
            // remaining writes and is swallowed, so a failed write does not interrupt closing,
            // resetting or importing.
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            try
            {
                // GENIOPath holds the folder the last file was opened from; tsbOpen_Click starts
                // its dialog there.
                RegistryAccess.SetValueString(hive, key, "GENIOPath", Gio.GenioPath);
                RegistryAccess.SetValueDWORD(hive, key, "IgnoreDuplicateElements", RegKeyBooleanToInt(cbIgnoreDuplicateElements.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "ReportProgressCommandLine", RegKeyBooleanToInt(cbReportProgressCommandLine.Checked));

                #region Layer options
                RegistryAccess.SetValueDWORD(hive, key, "LayersPreModelPost", RegKeyBooleanToInt(rbLayersFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersAssign", RegKeyBooleanToInt(rbLayersAssign.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "LayersFromLabels", RegKeyBooleanToInt(rbLayersFromLabels.Checked));
                #endregion

                #region Site options
                RegistryAccess.SetValueDWORD(hive, key, "SitesPreModelPost", RegKeyBooleanToInt(rbSitesFromVariables.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesSiteless", RegKeyBooleanToInt(rbSitesSiteless.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SitesAssign", RegKeyBooleanToInt(rbSitesAssign.Checked));
                #endregion

                #region XRecord options
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecords", RegKeyBooleanToInt(cbAddXRecords.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "AddXRecordsToPoints", RegKeyBooleanToInt(cbAddXRecordsToPoints.Checked));
                #endregion

                #region Surface options
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixModelName", RegKeyBooleanToInt(rbSurfacesPrefixModelName.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPostfixUniqueNumber", RegKeyBooleanToInt(rbSurfacesPostfixUniqueNumber.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesPrefixAndPostfix", RegKeyBooleanToInt(rbSurfacesPrefixAndPostfix.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromBreaklines", RegKeyBooleanToInt(rbSurfacesFromBreaklines.Checked));
                RegistryAccess.SetValueDWORD(hive, key, "SurfacesFromPointFiles", RegKeyBooleanToInt(rbSurfacesFromPointFiles.Checked));
                #endregion
                // DefaultZ is written as text in the current culture's number format and read back
                // with decimal.Parse in the same culture.
                RegistryAccess.SetValueString(hive, key, "DefaultZ", nudDefaultZ.Value.ToString());
                RegistryAccess.SetValueString(hive, key, "LayerWithVariables", cbLayerWithVariables.Text);

                #region Site memory
                RegistryAccess.SetValueString(hive, key, "SiteWithVariables", cbSiteWithVariables.Text);
                #endregion

                #region LM memory
                RegistryAccess.SetValueString(hive, key, "FormatDescription", tbFormatDescription.Text);
                #endregion

                #region New memory
                // Full paths are taken from the labels' Tag values, not from their shortened text.
                RegistryAccess.SetValueString(hive, key, "LayerLabelMaskFile", lblLayerLabelMaskFile.Tag.ToString());
                RegistryAccess.SetValueString(hive, key, "PointFilesFolder", lblPointFilesFolder.Tag.ToString());
                RegistryAccess.SetValueString(hive, key, "Layers", cbLayers.Text);
                RegistryAccess.SetValueString(hive, key, "Sites", cbSites.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentSpiralType", cbAlignmentSpiralType.Text);
                RegistryAccess.SetValueString(hive, key, "ProfileStyle", cbProfileStyle.Text);
                RegistryAccess.SetValueString(hive, key, "ProfileViewStyle", cbProfileViewStyle.Text);
                RegistryAccess.SetValueString(hive, key, "SurfaceStyle", cbSurfaceStyle.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentStyle", cbAlignmentStyle.Text);
                RegistryAccess.SetValueString(hive, key, "AlignmentLabelStyle", cbAlignmentLabelStyle.Text);
                RegistryAccess.SetValueString(hive, key, "PointStyle", cbPointStyle.Text);
                RegistryAccess.SetValueString(hive, key, "PointLabelStyle", cbPointLabelStyle.Text);
                #endregion

            }
            catch
            {
            }

        }
        /// <summary>
        /// Reads import option settings from registry.
        /// </summary>
        private void ImportOptionsFromRegistry()
        {
            // Restores the options saved by ImportOptionsToRegistry and returns at once when the
            // key does not exist yet. All reads share one try block, so the first read that
            // throws, from a null value or a bad number, stops the method. Every control after
            // that point keeps the value InitializeOptions gave it.
            RegistryHive hive = RegistryHive.HKCU;
            string key = AppRegistryPath;

            if (!RegistryAccess.IsKey(hive, key))
                return;

            try
            {
                // GENIOPath is read first, so an exception here leaves every other control at its
                // default.
                Gio.GenioPath = RegistryAccess.GetValue(hive, key, "GENIOPath").ToString();

                cbIgnoreDuplicateElements.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "IgnoreDuplicateElements"));
                cbReportProgressCommandLine.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "ReportProgressCommandLine"));
                
                #region Layer options
                // Each radio button has its own value. Setting one to true clears its siblings,
                // and a later false does not undo that, so a single saved 1 in a group is enough
                // to restore the choice.
                rbLayersFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersPreModelPost"));
                rbLayersAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersAssign"));
                rbLayersFromLabels.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "LayersFromLabels"));
                #endregion

                #region Site options
                rbSitesFromVariables.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesPreModelPost"));
                rbSitesSiteless.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesSiteless"));
                rbSitesAssign.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SitesAssign"));
                #endregion

                #region XRecord options
                cbAddXRecords.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecords"));
                cbAddXRecordsToPoints.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "AddXRecordsToPoints"));
                #endregion

                #region Surface options
                rbSurfacesPrefixModelName.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixModelName"));
                rbSurfacesPostfixUniqueNumber.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPostfixUniqueNumber"));
                rbSurfacesPrefixAndPostfix.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesPrefixAndPostfix"));
                rbSurfacesFromBreaklines.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromBreaklines"));
                rbSurfacesFromPointFiles.Checked = RegKeyObjectToBoolean(RegistryAccess.GetValue(hive, key, "SurfacesFromPointFiles"));
                #endregion
                cbLayerWithVariables.Text = RegistryAccess.GetValue(hive, key, "LayerWithVariables").ToString();

                #region Site memory
                cbSiteWithVariables.Text = RegistryAccess.GetValue(hive, key, "SiteWithVariables").ToString();
                #endregion

                #region LM memory
                tbFormatDescription.Text = RegistryAccess.GetValue(hive, key, "FormatDescription").ToString();
                #endregion

                #region New memory
                // The mask file and point folder paths go into Tag in full and into Text
                // shortened, as in InitializeOptions.
                string path = RegistryAccess.GetValue(hive, key, "LayerLabelMaskFile").ToString();
                lblLayerLabelMaskFile.Tag = path;
                lblLayerLabelMaskFile.Text = PathShortener(path, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, System.Windows.Forms.TextFormatFlags.PathEllipsis);
                path = RegistryAccess.GetValue(hive, key, "PointFilesFolder").ToString();
                lblPointFilesFolder.Tag = path;
                lblPointFilesFolder.Text = PathShortener(path, lblPointFilesFolder.Width, lblPointFilesFolder.Font, System.Windows.Forms.TextFormatFlags.PathEllipsis);
                // A saved style is selected only if its name is in this drawing's list; otherwise
                // the default stays.
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentSpiralType").ToString(), cbAlignmentSpiralType);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileStyle").ToString(), cbProfileStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "ProfileViewStyle").ToString(), cbProfileViewStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "SurfaceStyle").ToString(), cbSurfaceStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentStyle").ToString(), cbAlignmentStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "AlignmentLabelStyle").ToString(), cbAlignmentLabelStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointStyle").ToString(), cbPointStyle);
                RegKeySetComboBoxItem(RegistryAccess.GetValue(hive, key, "PointLabelStyle").ToString(), cbPointLabelStyle);

                #region Selected dropdown items, if the current list contains the remembered item
                // Saved layer and site names are applied only when they are not empty and are
                // found in the current drawing's lists.
                string item = RegistryAccess.GetValue(hive, key, "Layers").ToString();
                if (!string.IsNullOrEmpty(item) && !RegKeySetComboBoxItem(item, cbLayers))
                {
                    if (cbLayers.Items.Contains(item))
                        cbLayers.SelectedItem = item;
                }
                item = RegistryAccess.GetValue(hive, key, "Sites").ToString();
                if (!string.IsNullOrEmpty(item) && !RegKeySetComboBoxItem(item, cbSites))
                {
                    if (cbSites.Items.Contains(item))
                        cbSites.SelectedItem = item;
                }
                #endregion
                #endregion

                // The default elevation is restored last, so it is lost whenever any earlier read
                // fails.
                nudDefaultZ.Value = decimal.Parse(RegistryAccess.GetValue(hive, key, "DefaultZ").ToString());
            }
            catch
            {
            }
        }
        #endregion

        #region Form control event handlers and methods

        /// <summary>
        /// Check if options are valid and usable.
        /// </summary>
        ///<returns>True if the options are valid and usable.</returns>
        private bool ValidateOptions()
        {
            //check if point files folder exists
            if (this.rbSurfacesFromPointFiles.Checked
                && !Directory.Exists(this.lblPointFilesFolder.Tag.ToString())
                && MessageBox.Show(Localizer.GetString("AskPointFileFolderNotExists"),
                Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
            {
                // Only a No answer stops the import when the point files folder does not exist;
                // answering Yes continues to the checks below. The checks run in order, and the
                // first one that fails ends validation.
                return false;
            }

            // check if label mask file exists
            if (rbLayersFromLabels.Checked && !File.Exists(this.lblLayerLabelMaskFile.Tag.ToString()))
            {
                // Modes that need a mask file, a layer name or a site name show a warning and
                // return false when it is missing.
                MessageBox.Show(Localizer.GetString("AskLayerMaskFileNotExists"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // check if layer name was supplied
            if (this.rbLayersAssign.Checked && string.IsNullOrEmpty(this.cbLayers.Text))
            {
                MessageBox.Show(Localizer.GetString("AskLayerNameEmpty"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // check if site name was supplied
            if (this.rbSitesAssign.Checked && string.IsNullOrEmpty(this.cbSites.Text))
            {
                MessageBox.Show(Localizer.GetString("AskSiteNameEmpty"),
                    Localizer.GetString("SUITabOptions"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Reached only when every check has passed, or the user accepted the missing point
            // folder.
            return true;
        }

        #endregion

        #region Scan and read methods

        /// <summary>
        /// Start scanning the file.
        /// </summary>
        /// <remarks>
        /// Open the GenIO file to scan, calls the method to scan the
        /// data and manages controls and output.
        /// </remarks>
        private void StartFileScan()
        {
            // Checks the chosen file and scans it, keeping the form from closing during the scan.
            // The lists are cleared and both control groups disabled first. Each early exit
            // re-enables only Open and Close, so the selection controls stay off until a scan
            // produces models.
            var isGenioFile = false;

            // clear any garbbages
            lvModels.Items.Clear();
            lvElements.Items.Clear();

            // disable controls
            EnableSelectionControls(false);
            EnableProcessControls(false);

            // The caller, tsbOpen_Click or tcMain_SelectedIndexChanged, has set
            // importOptions.FileName before calling this method.
            if (!File.Exists(importOptions.FileName))
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileDoesNotExist"));
                return;
            }

            // parse to verify geni start line
            try
            {
                // The file counts as GenIO when any line starts with geni in any letter case.
                // Reading stops at the first such line; a file without one is read to the end. An
                // exception while opening or reading is logged as a read failure.
                var fileStream = new FileStream(importOptions.FileName, FileMode.Open, FileAccess.Read);
                // ASCII with byte-order-mark detection and a 128-byte buffer, used only for this
                // line test; Scan lets the reader do the real reading.
                var streamReader = new StreamReader(fileStream, Encoding.ASCII, true, 128);
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.ToLowerInvariant().StartsWith("geni"))
                    {
                        streamReader.Close();
                        fileStream.Close();
                        isGenioFile = true;
                        break;
                    }
                }
                streamReader.Close();
                fileStream.Close();
            }
            catch
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileReadingFailed"));
                return;
            }

            // verified, not a genio stream
            if (!isGenioFile)
            {
                EnableProcessControls(true);
                LogEvent(Localizer.GetString("ErrFileNotGenio"));
                return;
            }

            // lock form to prevent closing while processing
            allowFormClosing = false;

            // From here on the finally block re-enables closing and the process buttons, even when
            // Scan throws.
            try
            {
                // The event log is cleared only when a scan really starts; the early exits above
                // add to the existing log instead.
                lvEvents.Items.Clear();
                Scan();
            }
            finally
            {
                allowFormClosing = true;
                EnableProcessControls(true);
            }

            // With no models found, the selection controls that Scan enabled are turned off again.
            if (reader.Data.ModelCount == 0)
            {
                LogEvent(Localizer.GetString("ErrNoModelsInFile"));
                EnableSelectionControls(false);
            }
        }

        /// <summary>
        /// Scan the file.
        /// </summary>
        /// <remarks>
        /// Calls the scan method from the reader class and manages controls and output.
        /// </remarks>
        private void Scan()
        {
            // Runs the reader's scan, then creates and caches a list item for every model and
            // element, fills the model list and selects its first row. Reader exceptions close the
            // file and appear in a dialog, but the method still goes on to list whatever data the
            // reader holds. The flag is reset so that only errors from this scan decide the
            // summary line.
            errorsEncountered = false;
            long charactersRead = 0;
            try
            {
                highTimer.Start();
                // ReadContent returns the number of characters scanned. While it runs, the reader
                // raises the scan events handled further below.
                charactersRead = reader.ReadContent();
                highTimer.Stop();
            }
            catch (GenioException gEx)
            {
                // The reader's file is closed before the modal error dialog appears.
                reader.CloseFile();
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                reader.CloseFile();
                new GenioExceptionForm(dEx).ShowDialog();
            }

            // ScanProgressEventHandler moved the bar during the scan; it is set back to empty
            // here.
            progressBar.Value = 0;

            // The whole elapsed time, to a fraction of a millisecond, divided by 1000 gives
            // seconds, so even a scan shorter than a millisecond gives a finite rate below.
            var elapsedTime = highTimer.ElapsedTime.Milliseconds / 1000.0f;
            // The rate is characters per second. For example, 50,000 characters
            // in 0.25 s gives 200,000.
            var charactersPerSecond = (long)(charactersRead / elapsedTime);

            var fileInfo = new StringBuilder();
            fileInfo.AppendFormat(Localizer.GetString("SUIScanComplete"), elapsedTime, charactersPerSecond);

            if (errorsEncountered)
            {
                LogEvent(Localizer.GetString("SUIErrorsEncountered"));
            }

            // add models and elements
            for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
            {
                // Items are created now for every model and element, not only for those shown. The
                // SelectElements methods set check boxes and icons through each element's cached
                // ListItem, including elements of models that are not displayed.
                var genioModel = reader.Data[imdl];
                GetModelListItem(genioModel);
                for (var iel = 0; iel < genioModel.ElementCount; iel++)
                {
                    GetElementListItem(genioModel[iel]);
                }
            }

            // FillModels adds only the cached items and leaves out invalid models while
            // hideBadModels is set.
            FillModels();

            EnableSelectionControls(true);

            // Selecting the first model raises lvModels_SelectedIndexChanged, which fills the
            // element list. If bad models are hidden, the list may be empty, and then nothing is
            // selected.
            if (lvModels.Items.Count != 0)
            {
                lvModels.Items[0].Selected = true;
            }

            // Set last because FillModels clears the label and selecting the first model writes
            // that model's details into it; the scan summary replaces those details.
            statusLabel.Text = fileInfo.ToString();
        }

        /// <summary>
        /// Read geometry from file.
        /// </summary>
        /// <remarks>
        /// Update options with the options specified in the form and call
        /// the read method from the reader class.
        /// </remarks>
        private void Read()
        {
            // copy the options.
            Gio.OptionsImport = GetImportOptions();

            // Imports the selected elements. Before this point the options are copied into
            // Gio.OptionsImport, which also sets the reader's triangle reading mode. The method
            // then locks the form, hides the options tab and calls reader.ReadData, during which
            // ReadEventHandler builds each element. Afterwards it logs a summary, greys out and
            // unchecks every element the reader marks unavailable, and restores the controls and
            // the tab. An exception is shown in a dialog, and the summary and marking still run.
            EnableSelectionControls(false);
            EnableProcessControls(false);
            allowFormClosing = false;

            // reset the status label
            statusLabel.ForeColor = Color.Black;

            // hide this tab to prevent any interference during the
            // import proces.
            tcMain.TabPages.Remove(tpOptions);

            LogEvent("Importing selected geometry. Please wait...", ImageIndexEventOk);

            // totalSelectedElements holds the number of elements selected for import. It is
            // compared with importedElements to decide whether everything was built.
            var totalSelectedElements = reader.NumberOfSelectedElements;
            // importedElements stays 0 when ReadData throws, so the summary then counts nothing as
            // imported.
            var importedElements = 0;
            // Reset here because ReadEventHandler counts skipped elements while ReadData runs.
            warningElements = 0;

            try
            {
                // The view is zoomed before the read, and again when the form closes.
                Gio.AppAcad.ZoomExtents();
                highTimer.Start();
                // ReadData returns the count that the summary treats as imported. Each element
                // read raises OnElementRead, and ReadEventHandler builds the element.
                importedElements = reader.ReadData();
                highTimer.Stop();
                progressBar.Value = 0;

                // The whole elapsed time in seconds, as in Scan.
                var elapsedTime = highTimer.ElapsedTime.Milliseconds / 1000.0f;
                var elementsPerSecs = (int)(importedElements / elapsedTime);

                statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                    Localizer.GetString("SUIReadComplete"), elapsedTime, elementsPerSecs);
                
                // Profile views are repositioned only after ReadData returns normally.
                importBuilder.RepositionProfileViews();
            }
            catch (GenioException gEx)
            {
                reader.CloseFile();
                EnableProcessControls(true);
                allowFormClosing = true;
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                reader.CloseFile();
                allowFormClosing = true;
                EnableProcessControls(true);
                new GenioExceptionForm(dEx).ShowDialog();
            }

            // Closing is allowed again on both paths; the catch blocks have already done so when
            // they ran.
            allowFormClosing = true;

            if (errorsEncountered)
            {
                LogEvent(string.Format(CultureInfo.InvariantCulture,
                    Localizer.GetString("SUIErrorsDuringRead"), importedElements, totalSelectedElements));
            }

            if (warningElements != 0)
            {
                // For example, 10 selected elements, ReadData returning 10 and 2 skipped elements
                // put 8 and 10 into this message.
                LogEvent(string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUINotAllElementsImported"),
                    importedElements - warningElements, totalSelectedElements), ImageIndexEventWarning);
            }

            // we are done.
            if (totalSelectedElements == importedElements && !errorsEncountered && warningElements == 0)
            {
                // Completion is logged only when the import count equals the selection, no error
                // was recorded and nothing was skipped. Ten of ten with one warning logs only the
                // warning line.
                LogEvent(Localizer.GetString("SUIImportComplete"), ImageIndexEventOk);
            }

            //mark unavailable elements
            updatingElements = true;
            
            // updatingElements is set above so that Checked = false below does not reach
            // lvElements_ItemCheck as a user change. Elements of every model are marked, not only
            // those shown, through their cached list items.
            for (int counter = 0; counter < reader.Data.ModelCount; counter++)
            {
                for (int iel = 0; iel < reader.Data[counter].ElementCount; iel++)
                {
                    GenioElement genioElement = reader.Data[counter][iel];
                    
                    if (genioElement.IsUnavailable)
                    {
                        // Unavailable elements are greyed and unchecked. Afterwards
                        // lvElements_ItemCheck and the SelectElements methods refuse to change
                        // them.
                        genioElement.ListItem.ForeColor = SystemColors.GrayText;
                        genioElement.ListItem.Checked = false;

                        // A valid read with no cannot-build reason gets the imported icon and a
                        // success text. Anything else gets the failed icon and the skip text with
                        // the reason appended, written to the status column, SubItems[4].
                        if (genioElement.IsValidRead && string.IsNullOrEmpty(genioElement.CannotBuildReason))
                        {
                            genioElement.ListItem.ImageIndex = ImageIndexElementOkImported;
                            genioElement.ListItem.SubItems[4].Text =
                                Localizer.GetString("SUISuccessfulImport");
                        }
                        else
                        {
                            genioElement.ListItem.ImageIndex = ImageIndexElementNotOkImported;
                            genioElement.ListItem.SubItems[4].Text = Localizer.GetString("SUISkipBuild") +
                                                                     genioElement.CannotBuildReason;
                        }
                    }       
                }
            }

            updatingElements = false;
            //unavailable elements marking completed

            EnableSelectionControls(true);
            EnableProcessControls(true);
            // The options page is appended after the selection page, which puts it back at index
            // TabOptions.
            tcMain.TabPages.Add(tpOptions);

            // finished
            Gio.ActiveEditor.WriteMessage(string.Format(CultureInfo.InvariantCulture,
                "\n" + Localizer.GetString("MSGGenioImportFinished") + "\n", Gio.FileName));
        }

        #endregion

        #region Reader/Importer event handlers

        /// <summary>
        /// Event handler for the 'Error' event.
        /// </summary>
        /// <remarks>
        /// Display error events to user in the events ListView control.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioErrorEventArgs"/> given.
        /// </param>
        private void ErrorEventHandler(object sender, GenioErrorEventArgs e)
        {
            // Logs the reader's line number and message with the error icon and records that an
            // error occurred. DoEvents lets the log repaint while the reader keeps going.
            LogEvent(e.LineNumber + ": " + e.ErrorCondition);
            errorsEncountered = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'ModelFound' event.
        /// </summary>
        /// <remarks>
        /// Keeps the user interface responsive while scanning.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioScanItemEventArgs"/> given.
        /// </param>
        private void ModelFoundEventHandler(object sender, GenioScanItemEventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'DuplicateFound' event.
        /// </summary>
        /// <remarks>
        /// Log the duplicated element name to screen.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioScanItemEventArgs"/> given.
        /// </param>
        private void DuplicateElementFoundEventHandler(object sender, GenioScanItemEventArgs e)
        {
            // Logged with the duplicate icon; the format arguments are the element name and the
            // line number.
            LogEvent(string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIDuplicateFoundAt"), e.Name, e.LineNumber), ImageIndexEventDupe);
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for scanner 'Progress' event.
        /// </summary>
        /// <remarks>
        /// Show the line number being scanned in the status bar.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioProgressEventArgs"/> given.
        /// </param>
        private void ScanProgressEventHandler(object sender, GenioProgressEventArgs e)
        {
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIScanningLine"), e.LineNumber);
            // Percentage must lie within the bar's range. The designer keeps the default range of
            // 0 to 100, and the setter throws for a value outside it.
            progressBar.Value = e.Percentage;
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for reader 'Progress' event.
        /// </summary>
        /// <remarks>
        /// Show the line number being read in the status bar.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioProgressEventArgs"/> given.
        /// </param>
        private void ReadProgressEventHandler(object sender, GenioProgressEventArgs e)
        {
            statusLabel.Text = string.Format(CultureInfo.InvariantCulture,
                Localizer.GetString("SUIReadingElement"), e.ModelName, e.LineNumber);
            progressBar.Value = e.Percentage;
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'TriangleOptimization' event.
        /// </summary>
        /// <remarks>
        /// Show the optimizer status in the status label.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioTriangleOptimizerEventArgs"/> given.
        /// </param>
        private void TriangleOptimizationEventHandler(object sender, GenioTriangleOptimizerEventArgs e)
        {
            // Zero total points and zero current points signal a plain build message; otherwise
            // the optimizer's point counts are shown.
            if (e.TotalPoints == 0 && e.CurrentPoints == 0)
            {
                statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIBuildingTriangle"),
                    e.ModelName, e.ElementName);
            }
            else
            {
                statusLabel.Text = string.Format(CultureInfo.InvariantCulture, Localizer.GetString("SUIOptimizingTriangle"),
                    e.ModelName, e.ElementName, e.TotalPoints, e.CurrentPoints);
            }
            
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler for the 'Read' event.
        /// </summary>
        /// <remarks>
        /// Log the progress and build elements from the GenIO data set.
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="GenioReadEventArgs"/> given.
        /// </param>
        private void ReadEventHandler(object sender, GenioReadEventArgs e)
        {
            // e.Model[e.ElementIndex] is the element just read. It is built only when it can be
            // built for at least one target and Gio.BuildGeometry is on, and a false result from
            // BuildDispatch counts as an error. Everything not built is counted in warningElements
            // and logged with its reason, and Read compares these counts with its totals.
            var genioElement = e.Model[e.ElementIndex];
            // When Gio.BuildGeometry is off, every element falls into the skip branch and counts
            // as a warning.
            if (genioElement.CanBuild(GenioBuildTarget.Any) && Gio.BuildGeometry)
            {
                if (!importBuilder.BuildDispatch(e.Model, e.ElementIndex, reader))
                {
                    errorsEncountered = true;
                    LogReaderEvent(e.Model.Name, genioElement.Name, genioElement.ElementType,
                        Localizer.GetString("SUIFailedBuildException"), ImageIndexEventError);
                    Application.DoEvents();
                }
            }
            else
            {
                warningElements++;
                LogReaderEvent(e.Model.Name, genioElement.Name, genioElement.ElementType,
                    Localizer.GetString("SUISkipBuild") + genioElement.CannotBuildReason, ImageIndexEventWarning);
                Application.DoEvents();
            }
        }

        #endregion

        #region Form control event handlers

        // Handles status bar
        private void StatusClear()
        {
            // Clears the text and resets the colour, which lvModels_SelectedIndexChanged and
            // lvElements_SelectedIndexChanged may have set to blue or red.
            statusLabel.Text = string.Empty;
            statusLabel.ForeColor = Color.Black;
        }

        private void StatusModelDetails(GenioModel mdl)
        {
            var statusInfo = new StringBuilder();
            // Shows the model's selected element count and its name, in black.
            statusInfo.AppendFormat(Localizer.GetString("SUISelectedElementsInModel"), mdl.SelectedElementCount, mdl.Name);
            statusLabel.Text = statusInfo.ToString();
            statusLabel.ForeColor = Color.Black;
        }


        /// <summary>
        /// Build a list of ModelSummary.
        /// </summary>
        /// <remarks>
        /// Create a list item for the model and add it to the collection of
        /// subitems.
        /// </remarks>
        private static ListViewItem GetModelListItem(GenioModel mdl)
        {
            // Returns the cached item when there is one, so repeated calls, such as those from the
            // hide and show toggles, keep using one ListViewItem per model, and Remove can find it
            // by reference.
            if (mdl.ListItem != null)
            {
                return mdl.ListItem;
            }

            var li = new ListViewItem(mdl.Name);
            // The columns follow lvModels: valid supported count, then invalid count, then
            // unsupported count.
            li.SubItems.Add(mdl.ValidSupportedElementCount.ToString(CultureInfo.InvariantCulture));
            li.SubItems.Add(mdl.InvalidElementCount.ToString(CultureInfo.InvariantCulture));
            li.SubItems.Add(mdl.UnsupportedElementCount.ToString(CultureInfo.InvariantCulture));

            // Tag links the row back to its model for lvModels_SelectedIndexChanged and the debug
            // dump.
            li.Tag = mdl;

            if (!mdl.IsValid)
            {
                li.ForeColor = SystemColors.GrayText;
            }

            // Each status picks a base icon in ilModels, and empty models are also greyed.
            switch (mdl.Status)
            {
                case GenioModelStatus.CompleteModel:
                    li.ImageIndex = 1;
                    break;
                case GenioModelStatus.EmptyModel:
                    li.ImageIndex = 2;
                    li.ForeColor = SystemColors.GrayText;
                    break;
                case GenioModelStatus.MissingGeofStatement:
                    li.ImageIndex = 0;
                    break;
                case GenioModelStatus.MixedDimensions:
                    li.ImageIndex = 3;
                    break;
                case GenioModelStatus.UnsupportedCoordinateSystem:
                    li.ImageIndex = 5;
                    break;
            }

            // A selected model uses the next image; for example, mixed dimensions go from 3 to 4
            // and an unsupported coordinate system from 5 to 6. UpdateModelSelectionStatus relies
            // on this one-step offset.
            if (mdl.IsSelected)
            {
                li.ImageIndex++;
            }

            mdl.ListItem = li;

            return li;
        }


        /// <summary>
        /// Rebuilds lvModels from the cached items between BeginUpdate and EndUpdate, so the list
        /// repaints once.
        /// </summary>
        private void FillModels()
        {
            StatusClear();

            lvModels.BeginUpdate();
            lvModels.Items.Clear();

            for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
            {
                var genioModel = reader.Data[imdl];

                // The non-short-circuit | gives the same result as || here: a model is shown when
                // bad models are not hidden or when the model is valid.
                if (!hideBadModels | genioModel.IsValid)
                {
                    lvModels.Items.Add(GetModelListItem(genioModel));
                }
            }

            lvModels.EndUpdate();
        }

        /// <summary>
        /// Updates the image in the model list.
		/// </summary>
        /// <remarks>
        /// Updates the image in the model list depending on the
        /// selection status of the string.
        /// </remarks>
        /// <param name="mdl">
        /// The model.
        /// </param>
        private void UpdateModelSelectionStatus(GenioModel mdl)
        {
            // Keeps the model's IsSelected flag and icon in step with its selected element count.
            // The first selected element moves the icon up one step, and deselecting the last one
            // moves it back. The flag checks stop a second shift when the count stays above zero
            // over several clicks. The method ends by showing the model's details.
            if (mdl != null)
            {
                if (mdl.SelectedElementCount == 0)
                {
                    if (mdl.IsSelected)
                    {
                        mdl.IsSelected = false;
                        mdl.ListItem.ImageIndex--;
                    }
                }
                else
                {
                    if (!mdl.IsSelected)
                    {
                        mdl.IsSelected = true;
                        mdl.ListItem.ImageIndex++;
                    }
                }
                StatusModelDetails(mdl);
            }
        }

        /// <summary>
        /// Called when clicked on a column
        /// </summary>
        private void lvModels_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The sorter receives the clicked column index and uses that column's comparer.
            lvSortModels.Sort(e.Column);
        }

        /// <summary>
        /// Called when a model has been selected
        /// </summary>
        /// <remarks>
        /// Fetches the model and populates the strings control
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear the status label and the string listview
            if (lvModels.SelectedItems.Count == 0)
            {
                // MultiSelect is off, so at most one model row is selected. With none, the element
                // list is emptied and selectedModel cleared.
                StatusClear();
                selectedModel = null;
                lvElements.Items.Clear();
                return;
            }

            // Get the selected model from the model listview
            selectedModel = lvModels.SelectedItems[0].Tag as GenioModel;

            // Tag holds the GenioModel set by GetModelListItem. Its elements are loaded first,
            // then the status shows either its error or its selection details.
            if (selectedModel != null)
            {
                FillElements(selectedModel);

                if (!selectedModel.IsValid)
                {
                    statusLabel.Text = selectedModel.ErrorCondition;

                    // Models with the MissingGeofStatement or EmptyModel status show their
                    // condition in blue; other invalid models show it in red.
                    switch (selectedModel.Status)
                    {
                        case GenioModelStatus.MissingGeofStatement:
                        case GenioModelStatus.EmptyModel:
                            statusLabel.ForeColor = Color.Blue;
                            break;
                        default:
                            statusLabel.ForeColor = Color.Red;
                            break;
                    }
                }
                else
                {
                    StatusModelDetails(selectedModel);
                }
            }
        }

        /// <summary>
        /// Called when a model has been double clicked
        /// </summary>
        /// <remarks>
        /// Toggles the selection of all strings in the model
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvModels_DoubleClick(object sender, EventArgs e)
        {
            // Toggles by the model's current flag: a model with any element selected is cleared
            // completely, and one with none has all its eligible elements selected.
            if (selectedModel != null)
            {
                if (selectedModel.IsSelected)
                {
                    SelectElements(selectedModel, false, ImageIndexElementOk);
                }
                else
                {
                    SelectElements(selectedModel, true, ImageIndexElementOkSelected);
                }

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked to select all models
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllModels_Click(object sender, EventArgs e)
        {
            // Applies to every valid model through the all-models overload.
            SelectElements(true, ImageIndexElementOkSelected);
        }

        /// <summary>
        /// Called when clicked on select all to clear
        /// </summary>
        /// <remarks>
        /// Deselects all strings within all models
        /// </remarks>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllModels_Click(object sender, EventArgs e)
        {
            SelectElements(false, ImageIndexElementOk);
        }

        /// <summary>
        /// Called when clicked to select all strings in model
        /// </summary>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllStringsInModel_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, true, ImageIndexElementOkSelected);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked to deselect all strings in model
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllStringsInModel_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, false, ImageIndexElementOk);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Converts a Microstation character mask to a regular expression.
        /// </summary>
        /// <param name="characterMask">
        /// The Microstation character mask to convert.
        /// </param>
        /// <returns>
        /// The object that describes a regular expression.
        /// </returns>
        private static Regex RegexFromMask(string characterMask)
        {
            // An empty mask gives an empty pattern, which matches every name. The toolbar handlers
            // never pass one, because they skip empty masks.
            if (string.IsNullOrEmpty(characterMask)) { return new Regex(""); }

            string regExp;

            // The mask is anchored to the whole name. Its other characters are used as regex
            // syntax unchanged, not escaped. The toolbar box upper-cases input and accepts at most
            // four characters, and the match is case-sensitive.
            regExp = "^" + characterMask + "$";

            // Without #, * or ?, the anchored text also gets word-boundary markers. For example,
            // AB12 becomes \b^AB12$\b, which is still a whole-name match for names made of word
            // characters.
            if (regExp.IndexOf('#') == -1 && regExp.IndexOf('*') == -1 && regExp.IndexOf('?') == -1)
            {
                return new Regex(@"\b" + regExp + @"\b");
            }

            // Wildcards become regex: # is one digit, ? one character and * any run. For example,
            // C#?* becomes ^C\d..*$, which matches C1A and C2XY but not CA1.
            return new Regex(regExp.Replace("#", @"\d").Replace("?", @".").Replace("*", ".*"));
        }

        #endregion

        #region Model and string ListView handling

        /// <summary>
        /// Build a list item for an element.
        /// </summary>
        /// <remarks>
        /// Create a list item for the element and add its details to the
        /// collection of subitems.
        /// </remarks>
        /// <param name="elm">
        /// The element.
        /// </param>
        private static ListViewItem GetElementListItem(GenioElement elm)
        {
            // Returns the cached item when there is one, as GetModelListItem does, so check-box
            // and icon changes made through ListItem affect the row that is displayed.
            if (elm.ListItem != null)
            {
                return elm.ListItem;
            }

            // Rows have five columns: name, sub-reference, type with dimensions, contour level and
            // status. Read writes import results to the status column as SubItems[4].
            var li = new ListViewItem(elm.Name) { Tag = elm };

            var dimensions = elm.ElementType + " (";

            // Triangulations have no sub-reference and show their face count, for example (1200
            // faces), or 0 faces when there is no triangulation data. An element of this type that
            // is not a GenioTriangulation shows null.
            if (elm.ElementType == GenioElementType.Triangulation)
            {
                li.SubItems.Add("");
                if (elm is GenioTriangulation triag)
                {
                    dimensions = triag.TriangulationOption != null ?
                        dimensions + triag.TriangulationOption.NumTriangles.ToString(CultureInfo.InvariantCulture) + " faces)" :
                        dimensions + "0 faces)";

                    li.SubItems.Add(dimensions);
                }
                else
                {
                    li.SubItems.Add(dimensions + "null)");
                }
                li.SubItems.Add("");
                li.SubItems.Add("");
            }
            else
            {
                if (elm.StringOption != null)
                {
                    li.SubItems.Add(elm.StringOption.Subreference);

                    // Dimension 0 is shown as nD and any other value as its number, so 3 gives
                    // (3D).
                    dimensions = (elm.StringOption.Dimension == 0) ?
                        dimensions + "nD)" :
                        dimensions + elm.StringOption.Dimension.ToString(CultureInfo.InvariantCulture) + "D)";

                    li.SubItems.Add(dimensions);

                    // Only ground shots fill the contour level column.
                    if (elm.ElementType == GenioElementType.GroundShot)
                    {
                        li.SubItems.Add(elm.StringOption.ContourLevel.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        li.SubItems.Add(string.Empty);
                    }
                    li.SubItems.Add("");
                }
                else
                {
                    li.SubItems.Add("");
                    li.SubItems.Add(dimensions + "null)");
                    li.SubItems.Add("");
                    li.SubItems.Add("");
                }
            }

            // Later checks override earlier ones. An element that is both unsupported and invalid
            // shows the invalid icon, and a selected element shows the selected icon whatever was
            // set before.
            li.ImageIndex = ImageIndexElementOk;

            if (!elm.IsSupported)
            {
                li.ForeColor = SystemColors.GrayText;
                li.ImageIndex = ImageIndexElementUnsupported;
            }

            if (!elm.IsValid)
            {
                li.ForeColor = SystemColors.GrayText;
                li.ImageIndex = ImageIndexElementInvalid;
            }

            // The check box mirrors the element's IsSelected flag.
            if (elm.IsSelected)
            {
                li.Checked = true;
                li.ImageIndex = ImageIndexElementOkSelected;
            }
            else
            {
                li.Checked = false;
            }

            elm.ListItem = li;

            return li;
        }

        /// <summary>
        /// Fills the elements ListView control.
        /// </summary>
        /// <remarks>
        /// Creates a list view item for each string in the specified model and
        /// adds the item to the string controls collection.
        /// </remarks>
        /// <param name="mdl">
        /// The model.
        /// </param>
        private void FillElements(GenioModel mdl)
        {
            // Replaces the rows of lvElements with the model's cached items, as returned by
            // GetElementListItems, which leaves bad elements out while hideBadElements is set.
            // updatingElements is raised during the refill so lvElements_ItemCheck ignores any
            // check events raised meanwhile.
            try
            {
                updatingElements = true;
                statusLabel.Text = Localizer.GetString("SUICollectingElementsFor") + mdl.Name + "...";
                // DoEvents paints the collecting message before the list is refilled.
                Application.DoEvents();

                lvElements.BeginUpdate();
                lvElements.Items.Clear();

                var elementListItems = mdl.GetElementListItems(hideBadElements);

                if (elementListItems != null && elementListItems.Length != 0)
                {
                    lvElements.Items.AddRange(elementListItems);
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when clicked on a column
        /// </summary>
        /// <remarks>
        /// Sorts the strings according to the column clicked.
        /// </remarks>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="ColumnClickEventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lvSortElements.Sort(e.Column);
        }


        /// <summary>
        /// Called when checking a string.
        /// </summary>
        /// <param name="sender">
        /// The sender,
        /// </param>
        /// <param name="e">
        /// The <see cref="ItemCheckEventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Runs before the check state changes, so CurrentValue is the old state and NewValue
            // the one about to be applied. Unavailable elements keep their state and invalid or
            // unsupported ones are forced to unchecked. Other elements flip IsSelected and shift
            // their icon one step between Ok (2) and OkSelected (3), and then the model's flag and
            // icon are updated.
            if (updatingElements) { return; }
            try
            {
                var li = lvElements.Items[e.Index];

                if (li.Tag is GenioElement genElement)
                {
                    if (genElement.IsUnavailable)
                        e.NewValue = e.CurrentValue; //save selection if element members unchecked
                    else
                    {
                    if (!genElement.IsValid || !genElement.IsSupported)
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else
                    {
                        // The new selection is the opposite of CurrentValue; an indeterminate
                        // value changes nothing.
                        if (e.CurrentValue == CheckState.Unchecked)
                        {
                            genElement.IsSelected = true;
                            li.ImageIndex++;
                        }
                        else if (e.CurrentValue == CheckState.Checked)
                        {
                            genElement.IsSelected = false;
                            li.ImageIndex--;
                        }

                        // selectedModel is the model whose rows are listed, so it owns the clicked
                        // element.
                        UpdateModelSelectionStatus(selectedModel);
                    }
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when a string has been selected
        /// </summary>
        /// <remarks>
        /// Shows the status of the selected string
        /// </remarks>
        /// <param name="sender">
        /// The sender of the event
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void lvElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The status is updated only when exactly one row is selected. Invalid elements
                // show their error in red, unsupported ones a notice in blue, and others their
                // name and line number in black.
                if (lvElements.SelectedItems.Count == 1)
                {
                    if (lvElements.SelectedItems[0].Tag is GenioElement genElement)
                    {
                        if (!genElement.IsValid)
                        {
                            statusLabel.Text = genElement.ErrorCondition;
                            statusLabel.ForeColor = Color.Red;
                        }
                        else if (!genElement.IsSupported)
                        {
                            statusLabel.Text = Localizer.GetString("SUIElementUnsupportedType");
                            statusLabel.ForeColor = Color.Blue;
                        }
                        else
                        {
                            var statusInfo = new StringBuilder();
                            statusInfo.AppendFormat(Localizer.GetString("SUIElementWasFountAt"),
                                genElement.Name, genElement.Offset.LineNumber);
                            statusLabel.Text = statusInfo.ToString();
                            statusLabel.ForeColor = Color.Black;
                        }
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Called when clicked to select all elements
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miSelectAllElements_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                // As in the model menu versions, UpdateModelSelectionStatus keeps the model's
                // IsSelected flag and image in step.
                SelectElements(selectedModel, true, ImageIndexElementOkSelected);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        /// <summary>
        /// Called when clicked on select all to clear
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> that contains the event data.
        /// </param>
        private void miDeselectAllElements_Click(object sender, EventArgs e)
        {
            if (selectedModel != null)
            {
                SelectElements(selectedModel, false, ImageIndexElementOk);

                UpdateModelSelectionStatus(selectedModel);

                StatusModelDetails(selectedModel);
            }
        }

        #endregion

        #region Selection handling

        /// <summary>
        /// Select all elements in all models.
        /// </summary>
        /// <param name="flag">
        /// The flag to turn on or off.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(bool flag, int imageIndex)
        {
            // Applies the choice to every valid model in reader.Data, not only to the displayed
            // one, and updates each model's flag and icon. The status label ends up showing the
            // last model updated.
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    
                    // Invalid models are skipped entirely, so their elements keep their state.
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements in the model.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="flag">
        /// The state to set
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, bool flag, int imageIndex)
        {
            // Sets IsSelected, the check box and the icon of every eligible element of mdl through
            // its cached ListItem, so elements hidden from lvElements change too. The caller
            // passes the icon that matches flag. updatingElements keeps lvElements_ItemCheck from
            // reacting and shifting the icons a second time.
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    // Invalid, unsupported and unavailable elements keep their state, following
                    // the same rules as lvElements_ItemCheck.
                    if (genioElement.IsValid && genioElement.IsSupported && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements of a given type in all models.
        /// </summary>
        /// <param name="elementType">
        /// The <see cref="GenioElementType"/>
        /// </param>
        /// <param name="flag">
        /// The flag to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioElementType elementType, bool flag, int imageIndex)
        {
            // Same as the all-models overload, but limited to elements of one type.
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, elementType, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements of a given type in the model.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="elementType">
        /// The <see cref="GenioElementType"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, GenioElementType elementType, bool flag, int imageIndex)
        {
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    // The type must match exactly; eligibility is otherwise the same as in the
                    // unfiltered per-model overload.
                    if (genioElement.IsValid && genioElement.IsSupported && genioElement.ElementType == elementType
                        && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements with names that match a mask.
        /// </summary>
        /// <param name="mask">
        /// The <see cref="string"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(string mask, bool flag, int imageIndex)
        {
            // Selects by name mask in every valid model. The click handlers filter out an empty
            // mask before calling this.
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                for (var imdl = 0; imdl < reader.Data.ModelCount; imdl++)
                {
                    var genioModel = reader.Data[imdl];
                    
                    if (genioModel.IsValid)
                    {
                        SelectElements(genioModel, mask, flag, imageIndex);
                        UpdateModelSelectionStatus(genioModel);
                    }
                }
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        /// <summary>
        /// Select or deselect all elements in the model that match a mask.
        /// </summary>
        /// <param name="mdl">
        /// The <see cref="GenioModel"/>
        /// </param>
        /// <param name="mask">
        /// The <see cref="string"/>
        /// </param>
        /// <param name="flag">
        /// The state to set.
        /// </param>
        /// <param name="imageIndex">
        /// The image Index.
        /// </param>
        private void SelectElements(GenioModel mdl, string mask, bool flag, int imageIndex)
        {
            // Same as the per-model overload, but only for elements whose names match the mask.
            statusLabel.Text = Localizer.GetString("SUISelectingElements");
            Application.DoEvents();

            try
            {
                updatingElements = true;
                lvElements.BeginUpdate();

                for (var iel = 0; iel < mdl.ElementCount; iel++)
                {
                    var genioElement = mdl[iel];
                    
                    // RegexFromMask is called again for each element; the same mask gives the same
                    // pattern every time.
                    if (genioElement.IsValid && genioElement.IsSupported && RegexFromMask(mask).IsMatch(genioElement.Name)
                        && !genioElement.IsUnavailable)
                    {
                        genioElement.IsSelected = flag;
                        genioElement.ListItem.Checked = flag;
                        genioElement.ListItem.ImageIndex = imageIndex;
                    }
                }

                lvElements.EndUpdate();
                updatingElements = false;
            }
            catch (GenioException gEx)
            {
                new GenioExceptionForm(gEx).ShowDialog();
            }
            catch (Exception dEx)
            {
                new GenioExceptionForm(dEx).ShowDialog();
            }
        }

        #endregion


    /// <summary>
    /// Disposes the designer container, which holds the image lists and context menus created with
    /// it, then lets the base form dispose its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Toggles hideBadModels. Hiding removes each invalid model's cached item from lvModels;
    /// showing adds those items back, and the list's ascending sort places them. The button image
    /// shows which state is active.
    /// </summary>
    private void tsbHideBadModels_Click(object sender, EventArgs e) {
      try {
        if (hideBadModels) {
          lvModels.BeginUpdate();
          for (int i = 0; i < reader.Data.ModelCount; i++) {
            var m = reader.Data[i];
            if (!m.IsValid) {
              lvModels.Items.Add(GetModelListItem(m));
            }
          }
          lvModels.EndUpdate();
          hideBadModels = false;
          tsbHideBadModels.Image = Properties.Resources.Invalid_Show;
        } else {
          lvModels.BeginUpdate();
          for (int i = 0; i < reader.Data.ModelCount; i++) {
            var m = reader.Data[i];
            if (!m.IsValid) {
              // Remove finds the row by reference. This works because GetModelListItem returns the
              // same cached item that FillModels added.
              lvModels.Items.Remove(GetModelListItem(m));
            }
          }
          lvModels.EndUpdate();
          hideBadModels = true;
          tsbHideBadModels.Image = Properties.Resources.Invalid_Hide;
        }
      } catch (GenioException ex) {
        new GenioExceptionForm(ex).ShowDialog();
      } catch (Exception ex) {
        new GenioExceptionForm(ex).ShowDialog();
      }
    }

    /// <summary>
    /// Does the same for the elements of selectedModel, where an element is bad when it is invalid
    /// or unsupported. With no model selected only the flag and image change, and FillElements
    /// applies the flag when a model is next selected.
    /// </summary>
    private void tsbHideBadElements_Click(object sender, EventArgs e) {
      try {
        if (hideBadElements) {
          if (selectedModel is not null) {
            lvElements.BeginUpdate();
            for (int i = 0; i < selectedModel.ElementCount; i++) {
              var em = selectedModel[i];
              if (!em.IsValid || !em.IsSupported) {
                lvElements.Items.Add(GetElementListItem(em));
              }
            }
            lvElements.EndUpdate();
          }
          hideBadElements = false;
          tsbHideBadElements.Image = Properties.Resources.Invalid_Show;
        } else {
          if (selectedModel is not null) {
            lvElements.BeginUpdate();
            for (int i = 0; i < selectedModel.ElementCount; i++) {
              var em = selectedModel[i];
              if (!em.IsValid || !em.IsSupported) {
                lvElements.Items.Remove(GetElementListItem(em));
              }
            }
            lvElements.EndUpdate();
          }
          hideBadElements = true;
          tsbHideBadElements.Image = Properties.Resources.Invalid_Hide;
        }
      } catch (GenioException ex) {
        new GenioExceptionForm(ex).ShowDialog();
      } catch (Exception ex) {
        new GenioExceptionForm(ex).ShowDialog();
      }
    }

    /// <summary>
    /// Index 0 of tscbSelection limits the action to selectedModel and does nothing when no model
    /// is selected; any other index applies it to all valid models.
    /// </summary>
    private void tsbSelectElementsByType_Click(object sender, EventArgs e) {
      if (0 == this.tscbSelection.SelectedIndex) {
        if (selectedModel is not null) {
          // SelectedItem is a boxed GenioElementType because InitializeOptions added enum values.
          // The null-forgiving ! relies on InitializeOptions having selected index 0.
          SelectElements(selectedModel, (GenioElementType)(this.tscbElementType.SelectedItem!), true, ImageIndexElementOkSelected);
          UpdateModelSelectionStatus(selectedModel);
        }
      } else {
        SelectElements((GenioElementType)(this.tscbElementType.SelectedItem!), true, ImageIndexElementOkSelected);
      }
    }

    /// <summary>
    /// Mirrors the select handler: it clears the selection and restores the Ok icon, within the
    /// same scope rules.
    /// </summary>
    private void tsbDeselectElementsByType_Click(object sender, EventArgs e) {
      if (0 == this.tscbSelection.SelectedIndex) {
        if (selectedModel is not null) {
          SelectElements(selectedModel, (GenioElementType)(this.tscbElementType.SelectedItem!), false, ImageIndexElementOk);
          UpdateModelSelectionStatus(selectedModel);
        }
      } else {
        SelectElements((GenioElementType)(this.tscbElementType.SelectedItem!), false, ImageIndexElementOk);
      }
    }

    /// <summary>
    /// An empty mask does nothing. Otherwise the scope follows tscbSelection, as for the type
    /// buttons.
    /// </summary>
    private void tsbSelectElementsByMask_Click(object sender, EventArgs e) {
      if (!String.IsNullOrEmpty(this.tstbElementMask.Text)) {
        if (0 == this.tscbSelection.SelectedIndex) {
          if (selectedModel is not null) {
            SelectElements(selectedModel, this.tstbElementMask.Text, true, ImageIndexElementOkSelected);
            UpdateModelSelectionStatus(selectedModel);
          }
        } else {
          SelectElements(this.tstbElementMask.Text, true, ImageIndexElementOkSelected);
        }
      }
    }

    private void tsbDeselectElementsByMask_Click(object sender, EventArgs e) {
      if (!String.IsNullOrEmpty(this.tstbElementMask.Text)) {
        if (0 == this.tscbSelection.SelectedIndex) {
          if (selectedModel is not null) {
            SelectElements(selectedModel, this.tstbElementMask.Text, false, ImageIndexElementOk);
            UpdateModelSelectionStatus(selectedModel);
          }
        } else {
          SelectElements(this.tstbElementMask.Text, false, ImageIndexElementOk);
        }
      }
    }

    /// <summary>
    /// Lets the user pick a file and stores the file and its folder in Gio. The file is scanned
    /// when the new options need a rescan or when no models are listed yet. Before the scan the old
    /// data is cleared and a garbage collection is forced, the caption shows the file name, the
    /// options are assigned to the reader, and the selection tab is brought to front.
    /// </summary>
    private void tsbOpen_Click(object sender, EventArgs e) {
      var ofd = new System.Windows.Forms.OpenFileDialog() {
        InitialDirectory = Gio.GenioPath,
        DefaultExt = Localizer.GetString("OFDDefaultExtension"),
        Title = Localizer.GetString("OFDImportFile"),
        Filter = Localizer.GetString("OFDFilter"),
        FilterIndex = 0
      };
      if (ofd.ShowDialog() == DialogResult.OK)  {
        var options = GetImportOptions();
        options.FileName = ofd.FileName;
        Gio.FileName = ofd.FileName;
        Gio.GenioPath = Path.GetDirectoryName(ofd.FileName);
        // When no scan runs, Gio.FileName and Gio.GenioPath still change, but importOptions keeps
        // its old file name.
        if (importOptions.RequiresScan(options) == true || lvModels.Items.Count == 0) {
          reader.Data.Clear();
          GC.Collect();
          GC.WaitForPendingFinalizers();
          this.Text = Localizer.GetString("SUIFormCaption") + " : " + Path.GetFileName(Gio.FileName);
          importOptions = options;
          importOptions.Assign(reader);
          Gio.OptionsImport = importOptions;
          // The tab is switched before StartFileScan, so the scan's lists and log are in view
          // while it runs.
          this.tcMain.SelectedIndex = TabSelection;
          StartFileScan();
        }
      }
    }

    /// <summary>
    /// Runs the checks in order: option validation, a confirmation when the layer mask file is
    /// missing, saving the options, and refusing an empty selection. Read starts only after all of
    /// them pass.
    /// </summary>
    private void btnImport_Click(object sender, EventArgs e) {
      if (ValidateOptions() == false) {
        return;
      }
      // This tests Gio.OptionsImport, the last snapshot, which may be older than the controls;
      // Read then takes a new snapshot.
      if (File.Exists(Gio.OptionsImport.LayerMatcher.ConfigurationFile) == false) {
        if (MessageBox.Show(Localizer.GetString("SUIWarningImporterMissingTableFile"), Localizer.GetString("SUIWarningImporter"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
          return;
        }
      }
      ImportOptionsToRegistry();
      if (reader.NumberOfSelectedElements == 0) {
        MessageBox.Show(Localizer.GetString("ErrSelectionErrorNoneSelected"), Localizer.GetString("ErrSelectionErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      this.Read();
    }

    /// <summary>
    /// Opens Help/GenioC3D.pdf from beside this assembly through the shell, so the system's default
    /// viewer shows it. A missing file gives an error box naming its path.
    /// </summary>
    private void ShowHelp() {
      string pdfFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, "Help", "GenioC3D.pdf");
      if(File.Exists(pdfFile) == false) {
        MessageBox.Show(
          string.Format(CultureInfo.InvariantCulture, Localizer.GetString("ErrFileCannotFind"), pdfFile),
          Localizer.GetString("ErrCannotFindFileTitle"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error
        );
        return;
      }
      Process.Start(new ProcessStartInfo() { FileName = pdfFile, UseShellExecute = true });
    }

    private void GenioImportForm_HelpRequested(object sender, HelpEventArgs hlpevent) {
      this.ShowHelp();
      // Marking the request as handled keeps the default help handling from also running.
      hlpevent.Handled = true;
    }

    private void btnHelp_Click(object sender, EventArgs e) {
      this.ShowHelp();
    }

    /// <summary>
    /// After confirmation, reruns InitializeOptions to refill the lists and apply the defaults,
    /// then updates control enabling, rebuilds the snapshot, and saves the defaults to the registry
    /// so they also apply next time.
    /// </summary>
    private void btnReset_Click(object sender, EventArgs e) {
      if (MessageBox.Show(Localizer.GetString("AskResetOptionsToDefaults"), Localizer.GetString("SUITabOptions"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
        InitializeOptions();
        EnableDisableOptionControls();
        importOptions = GetImportOptions();
        ImportOptionsToRegistry();
      }
    }

    /// <summary>
    /// Each radio change recomputes all enabling. Both the button being cleared and the one being
    /// checked raise the event, so this runs twice per click, with the same result.
    /// </summary>
    private void rbLayersFromVariables_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    private void rbLayersAssign_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    private void rbLayersFromLabels_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    private void rbSitesFromVariables_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    private void rbSitesAssign_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    private void rbSitesSiteless_CheckedChanged(object sender, EventArgs e) {
      EnableDisableOptionControls();
    }

    /// <summary>
    /// A chosen file replaces the stored path in Tag and the label text. The list refresh below
    /// also runs when the dialog is cancelled, rereading the current file through GetImportOptions.
    /// </summary>
    private void btnLayersLoad_Click(object sender, EventArgs e) {
      var ofd = new System.Windows.Forms.OpenFileDialog() {
        DefaultExt = Localizer.GetString("OFDDefaultLayerMaskExtension"),
        Title = Localizer.GetString("OFDLoadLayerMask"),
        Filter = Localizer.GetString("OFDLayerMaskFilter"),
        FilterIndex = 0,
        InitialDirectory = Path.GetDirectoryName(lblLayerLabelMaskFile.Tag!.ToString())
      };
      if (ofd.ShowDialog() == DialogResult.OK) {
        lblLayerLabelMaskFile.Tag = ofd.FileName;
        lblLayerLabelMaskFile.Text = PathShortener(ofd.FileName, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
      }
      importOptions = GetImportOptions();
      importOptions.LayerMatcher.FillListView(this.lvLayerMasks);
      Gio.OptionsImport = importOptions;
    }

    /// <summary>
    /// Stores the chosen folder in the same way as the mask file, and rebuilds the snapshot whether
    /// or not a folder was chosen.
    /// </summary>
    private void btnSetPointFileFolder_Click(object sender, EventArgs e) {
      var fbd = new FolderBrowserDialog() {
        ShowNewFolderButton = true,
        Description = Localizer.GetString("FBTitleDefaultPointFileFolder")
      };
      if (fbd.ShowDialog() == DialogResult.OK) {
        lblPointFilesFolder.Tag = fbd.SelectedPath;
        lblPointFilesFolder.Text = PathShortener(fbd.SelectedPath, lblPointFilesFolder.Width, lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
      }
      importOptions = GetImportOptions();
      Gio.OptionsImport = importOptions;
    }

    private void btnLayersEdit_Click(object sender, EventArgs e) {
      try {
        // The configuration file opens in its associated program, and this waits for that program
        // to close, unless an open one was reused and no process started. The UI is blocked until
        // then, and the layer list is reloaded afterwards. A failure is shown.
        using var processMaskEdit = new Process() { StartInfo = { FileName = importOptions.LayerMatcher.ConfigurationFile, UseShellExecute = true } };
        if (processMaskEdit.Start())
          processMaskEdit.WaitForExit();
        importOptions = GetImportOptions();
        importOptions.LayerMatcher.FillListView(this.lvLayerMasks);
        Gio.OptionsImport = importOptions;
      } catch (Exception ex) {
        new GenioExceptionForm(ex).ShowDialog();
      }
    }

    /// <summary>
    /// While an operation runs, any tab change is undone by reselecting the selection tab.
    /// Otherwise, moving to the selection tab rescans the open file when RequiresScan reports that
    /// the options changed since the last scan.
    /// </summary>
    private void tcMain_SelectedIndexChanged(object sender, EventArgs e) {
      if (allowFormClosing) {
        if (this.tcMain.SelectedIndex == TabSelection) {
          var fileName = importOptions.FileName;
          if (!string.IsNullOrEmpty(fileName)) {
            var options = GetImportOptions();
            options.FileName = fileName;
            if (importOptions.RequiresScan(options)) {
              importOptions = options;
              importOptions.Assign(reader);
              Gio.OptionsImport = importOptions;
              StartFileScan();
            }
          }
        }
      } else {
        // Setting SelectedIndex here can raise this handler again, which then takes the same
        // branch.
        this.tcMain.SelectedIndex = TabSelection;
      }
    }

    /// <summary>
    /// Opens the debug view for the first selected element row, together with all the reader's
    /// data.
    /// </summary>
    private void miDebugDumpElement_Click(object sender, EventArgs e) {
      if (this.lvElements.SelectedItems.Count == 0) { return; }
      if (this.lvElements.SelectedItems[0].Tag is GenioElement g) {
        new GenioDebugForm(g, reader.Data).ShowDialog();
      }
    }

    /// <summary>
    /// Opens the debug view for the selected model row, together with all the reader's data.
    /// </summary>
    private void miDebugDumpModel_Click(object sender, EventArgs e) {
      if (this.lvModels.SelectedItems.Count == 0) { return; }
      if (this.lvModels.SelectedItems[0].Tag is GenioModel g) {
        new GenioDebugForm(g, reader.Data).ShowDialog();
      }
    }

    private void GenioImportForm_Load(object sender, EventArgs e) {

    }


        /// <summary>
        /// Designer-generated construction of all controls, image lists and event wiring. The image
        /// list keys fix the icon order that the ImageIndex constants depend on. Code elsewhere
        /// relies on several settings here: lvElements has check boxes, tscbElementType and the
        /// style lists are sorted, tstbElementMask upper-cases its input and takes at most four
        /// characters, and btnCancel returns a Cancel result when the form is shown as a dialog.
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
