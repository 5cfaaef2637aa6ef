/*
 * Hosts the dialog where a user picks models and elements from a model file and sets import
 * options before importing. The constructor keeps the reader and import builder, then Initialize
 * creates the controls, fills the combo boxes from the drawing's styles, sites and layers, and
 * applies defaults. After that, ImportOptionsFromRegistry runs and can replace those defaults, and
 * the enabled state of the option controls is worked out from the radio buttons. The resulting
 * ImportOptions is assigned to Gio.OptionsImport, and the reader's events are subscribed last,
 * once every control exists. Selection and import controls start disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.Mx;
using Microsoft.Win32;

namespace Autodesk.Civil.Mx
{
    public partial class MxImportForm : Form
    {
        // The custom app registry key path for saving/retrieving options.
        string AppRegistryPath = HostApplicationServices.Current.MachineRegistryProductRootKey + "\\Extension for GENIO\\Model File Import";

        /// <summary>
        /// Image indices for event rows; each value is a position in an image list, so reordering
        /// that list's images means changing these numbers too.
        /// </summary>
        const int ImageIndexEventError = 0;
        const int ImageIndexEventFound = 1;
        const int ImageIndexEventPart = 2;
        const int ImageIndexEventDupe = 3;
        const int ImageIndexEventOk = 4;
        const int ImageIndexEventWarning = 5;

        /// <summary>
        /// Image indices for model rows; index 4 has no constant, so ImageIndexModelOk skips to 5.
        /// </summary>
        const int ImageIndexModelEmpty = 0;
        const int ImageIndexModelInvalid = 1;
        const int ImageIndexModelUnsupported = 2;
        const int ImageIndexModelMixed = 3;
        const int ImageIndexModelOk = 5;

        /// <summary>
        /// Image indices for element rows, from invalid through the selected and imported states.
        /// </summary>
        const int ImageIndexElementInvalid = 0;
        const int ImageIndexElementUnsupported = 1;
        const int ImageIndexElementOk = 2;
        const int ImageIndexElementOkSelected = 3;
        const int ImageIndexElementOkImported = 4;
        const int ImageIndexElementNotOkImported = 5;

        /// <summary>
        /// Page positions in the tab control: selection first, options second.
        /// </summary>
        const int TabSelection = 0;
        const int TabOptions = 1;

        readonly HighResTimer highTimer = new HighResTimer();
        /// <summary>
        /// Set once by the constructor; Initialize subscribes this form's handlers to its scan,
        /// read, error and triangle optimization events.
        /// </summary>
        readonly MxReader reader;
        readonly MxImport importBuilder;
        /// <summary>
        /// Starts as null and stays null until some code assigns a model.
        /// </summary>
        private MxModel selectedModel = null;
        /// <summary>
        /// Built from the UI state at the end of Initialize and then assigned to Gio.OptionsImport.
        /// </summary>
        private ImportOptions importOptions;
        /// <summary>
        /// Column sorters for the models and elements list views, created in Initialize with one
        /// sort type per column.
        /// </summary>
        private SimpleListViewSorter lvSortModels;
        private SimpleListViewSorter lvSortElements;
        private int warningElements;
        private bool errorsEncountered;
        private bool hideBadModels;
        private bool hideBadElements;
        private bool updatingElements;
        /// <summary>
        /// Starts true, so closing the form is allowed by default.
        /// </summary>
        private bool allowFormClosing = true;
        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private ImageList ilEvents;
        private ImageList ilModels;
        private ImageList ilElements;
        private ContextMenuStrip ctmModels;
        private ToolStripMenuItem miSelectAllModels;
        private ToolStripMenuItem miDeselectAllModels;
        private ContextMenuStrip ctmElements;
        private ToolStripMenuItem miSelectAllElements;
        private ToolStripMenuItem miDeselectAllElements;
        private TabControl tcMain;
        private TabPage tpOptions;
        private TabPage tpSelection;
        private SplitContainer scMain;
        private ListView lvElements;
        private ColumnHeader chElementName;
        private ColumnHeader chElementSubref;
        private ColumnHeader chElementType;
        private ColumnHeader chElementContourLevel;
        private ColumnHeader chElementStatus;
        private ToolStrip toolStrip;
        private ToolStripButton tsbOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox tscbSelection;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox tscbElementType;
        private ToolStripButton tsbSelectElementsByType;
        private ToolStripButton tsbDeselectElementsByType;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabelStringName;
        private ToolStripTextBox tstbElementMask;
        private ToolStripButton tsbSelectElementsByMask;
        private ToolStripButton tsbDeselectElementsByMask;
        private ToolStripButton tsbHideBadElements;
        private ToolStripLabel toolStripLabelStrings;
        private ToolStripButton tsbHideBadModels;
        private ToolStripLabel toolStripLabelModels;
        private ImageList ilTabs;
        private ListView lvModels;
        private ColumnHeader chModelName;
        private ColumnHeader chModelElementCount;
        private ColumnHeader chModelElementCountInvalid;
        private ColumnHeader chModelElementCountUnsupported;
        private GroupBox gbOptions;
        private CheckBox cbReportProgressCommandLine;
        private Label labelDefaultZ;
        private NumericUpDown nudDefaultZ;
        private ListView lvEvents;
        private ColumnHeader chEventName;
        private ColumnHeader chEventModelName;
        private ColumnHeader chEventElementName;
        private ColumnHeader chEventElementType;
        private SplitContainer scEvents;
        private Button btnImport;
        private Button btnCancel;
        private Button btnHelp;
        private GroupBox gbSurfaceCreation;
        private RadioButton rbSurfacesFromPointFiles;
        private ComboBox cbSurfaceStyle;
        private GroupBox gbLayers;
        private RadioButton rbLayersFromLabels;
        private RadioButton rbLayersAssign;
        private RadioButton rbLayersFromVariables;
        private ComboBox cbLayers;
        private Label lblLayerLabelMaskFile;
        private Button btnLayersLoad;
        private ListView lvLayerMasks;
        private Button btnLayersEdit;
        private ColumnHeader chLayerLabelMask;
        private ColumnHeader chLayerLabelMaskName;
        private GroupBox gbSurfaces;
        private RadioButton rbSurfacesPrefixAndPostfix;
        private RadioButton rbSurfacesPostfixUniqueNumber;
        private RadioButton rbSurfacesPrefixModelName;
        private ColumnHeader chLayerLabelMaskColor;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem miSelectAllStringsInModel;
        private ToolStripMenuItem miDeselectAllStringsInModel;
        private Label labelSurfaceDisplayStyle;
        private GroupBox gbXRecords;
        private CheckBox cbAddXRecords;
        private CheckBox cbAddXRecordsToPoints;
        private GroupBox gbSites;
        private ComboBox cbSites;
        private RadioButton rbSitesAssign;
        private RadioButton rbSitesFromVariables;
        private GroupBox gbAlignmentOptions;
        private Label labelAlignmentLabelStyle;
        private ComboBox cbAlignmentLabelStyle;
        private Label labelAlignmentStyle;
        private ComboBox cbAlignmentStyle;
        private Label labelProfileStyle;
        private ComboBox cbProfileStyle;
        private Label labelProfileViewStyle;
        private ComboBox cbProfileViewStyle;
        private GroupBox gbAlignmentStyles;
        private Label labelAlignmentSpiralType;
        private ComboBox cbAlignmentSpiralType;
        private GroupBox gbDefaultFolders;
        private Label labelDefaultPointFileFolder;
        private Button btnSetPointFileFolder;
        private Label lblPointFilesFolder;
        private RadioButton rbSitesSiteless;
        private RadioButton rbSurfacesFromBreaklines;
        private Button btnReset;
        private GroupBox gbPointStyleOptions;
        private Label labelPointStyle;
        private ComboBox cbPointStyle;
        private TextBox tbFormatDescription;
        private Label labelFormatDescription;
        private Label labelPointLabelStyle;
        private ComboBox cbPointLabelStyle;
        private GroupBox gbProfileStyles;
        private ToolStripLabel toolStripLabelStringType;
        private ComboBox cbLayerWithVariables;
        private ComboBox cbSiteWithVariables;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;

        /// <summary>
        /// The reader must not be null, because Initialize subscribes to its events and would throw
        /// NullReferenceException on a null reader.
        /// </summary>
        public MxImportForm(MxReader reader, MxImport importBuilder)
        {
            this.reader = reader;
            this.importBuilder = importBuilder;
            Initialize();
        }

        /// <summary>
        /// Steps run in a fixed order: controls, localization, sorters, defaults, registry values,
        /// site correction, enabled states, options, events.
        /// </summary>
        private void Initialize()
        {
            // Must run first; every control field is null until InitializeComponent creates it,
            // and each later step touches those controls.
            InitializeComponent();

            // Localize user interface elements
            LocalizeUI();

            // Create sorter for ListView control according to column
            this.lvSortModels = new SimpleListViewSorter(this.lvModels, new Type[] { 
                typeof(SimpleListViewTextCaseInsensitiveSort),  typeof(SimpleListViewIntegerSort), 
                typeof(SimpleListViewIntegerSort), typeof(SimpleListViewIntegerSort) });
            // The sort types line up with the element columns by position: name, subref and type
            // as case-insensitive text, contour level as a float, status as text. The models
            // sorter above uses text for the name and integers for its three count columns.
            this.lvSortElements = new SimpleListViewSorter(this.lvElements, new Type[] { 
                typeof(SimpleListViewTextCaseInsensitiveSort),  typeof(SimpleListViewTextCaseInsensitiveSort), 
                typeof(SimpleListViewTextCaseInsensitiveSort), typeof(SimpleListViewFloatSort),
                typeof(SimpleListViewTextCaseInsensitiveSort) });

            // Initialize selection options and defaults
            InitializeOptions();

            // Import options from registry
            ImportOptionsFromRegistry();

            // Disable selection controls where needed
            EnableSelectionControls(false);

            // Disable controls in the Options and Selection tabs where needed
            if (Gio.AeccDoc.Sites.Count == 0)
            {
                //set the radiobuttons
                if (rbSitesAssign.Checked)
                    rbSitesFromVariables.Checked = true;

                // This check runs after the registry values are loaded, so a saved "assign to
                // site" choice is moved to "from variables" when the drawing has no sites. The
                // button is then disabled, and no choice is left that points at an empty site
                // list.
                rbSitesAssign.Enabled = false;
            
            }
            // set appropriate state for the controls
            EnableDisableOptionControls();

            //set the content for the import options based on UI settings
            importOptions = GetImportOptions();
            // Fills the layer masks list view from the layer matcher of the options just built, so
            // the list matches the current settings.
            importOptions.LayerMatcher.FillListView(lvLayerMasks);

            // The options are made available through Gio.OptionsImport, and FileName is reset so
            // no earlier file name carries into this session.
            Gio.OptionsImport = importOptions;
            Gio.OptionsImport.FileName = string.Empty;

            // Hook up event handlers
            reader.OnModelFound += new EventHandler<MxScanItemEventArgs>(this.ModelFoundEventHandler);
            reader.OnScanProgress += new EventHandler<MxProgressEventArgs>(this.ScanProgressEventHandler);
            reader.OnError += new EventHandler<MxErrorEventArgs>(this.ErrorEventHandler);
            reader.OnReadProgress += ReadProgressEventHandler;
            reader.OnElementRead += ReadEventHandler;
            reader.OnTriangleOptimization += TriangleOptimizationEventHandler;
        }

        /// <summary>
        /// Returns the path shortened to fit 80% of the given pixel width; for example, a width of
        /// 101 gives (int)80.8 = 80 pixels. With TextFormatFlags.ModifyString, MeasureText writes
        /// the shortened text into the string it is given, so the path is copied first to keep the
        /// caller's string unchanged.
        /// </summary>
        static string PathShortener(string path, int width, Font font, TextFormatFlags formatFlags)
        {
            var shortFileName = string.Copy(path);
            TextRenderer.MeasureText(shortFileName, font, new Size((int)(width * 0.8), 0), formatFlags | TextFormatFlags.ModifyString);
            return shortFileName;
        }

        /// <summary>
        /// Fills every list and combo box and sets the default value of each option control; the
        /// values loaded from the registry later in Initialize can replace these.
        /// </summary>
        private void InitializeOptions()
        {
            // Build up list of selection options
            this.tscbSelection.Items.Clear();
            // Index 0 means the current model and index 1 means all models; the current model is
            // the default.
            this.tscbSelection.Items.Add(Localizer.GetString("SUICurrentModel"));
            this.tscbSelection.Items.Add(Localizer.GetString("SUIAllModels"));
            this.tscbSelection.SelectedIndex = 0;

            // Build up list of element types
            this.tscbElementType.Items.Clear();
            // Element types in the order they appear in the type filter; SelectedIndex 0 makes
            // AsciiPointWithCodes the default.
            this.tscbElementType.Items.Add(MxElementType.AsciiPointWithCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiPointLinePolygonWithCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiContourWithCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiPointWithoutCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiPointLinePolygonWithoutCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiContourWithoutCodes);
            this.tscbElementType.Items.Add(MxElementType.AsciiPointDescriptionCodeList);
            this.tscbElementType.Items.Add(MxElementType.AsciiPointLineArcDescriptionCodeList);
            this.tscbElementType.Items.Add(MxElementType.AsciiContourDescriptionCodeList);
            this.tscbElementType.Items.Add(MxElementType.MicrosurvInpFile);
            this.tscbElementType.Items.Add(MxElementType.TrimbleMicrosurv300Inp);
            this.tscbElementType.Items.Add(MxElementType.LandXML11);
            this.tscbElementType.Items.Add(MxElementType.LandXML12);
            this.tscbElementType.Items.Add(MxElementType.LandXML20);
            this.tscbElementType.Items.Add(MxElementType.ExcelXlsxKoordinaten);
            this.tscbElementType.Items.Add(MxElementType.ExcelXlsKoordinaten);
            this.tscbElementType.Items.Add(MxElementType.ExcelCsvKoordinaten);
            this.tscbElementType.Items.Add(MxElementType.GsiRawDataAutodetect);
            this.tscbElementType.Items.Add(MxElementType.G3dTinFile);
            this.tscbElementType.Items.Add(MxElementType.Triangulation);
            this.tscbElementType.SelectedIndex = 0;

            // Build up list of surface styles
            this.cbSurfaceStyle.Items.Clear();
            // The localized default style name is always added first, even if the drawing has no
            // style of that name.
            string surfaceDefaultStyle = Localizer.GetString("CFGMXSurfaceStyleName");

            // Add the default surface style by name
            this.cbSurfaceStyle.Items.Add(surfaceDefaultStyle);

            // Now add all other surface styles
            for (int i = 0; i < Gio.AeccDoc.SurfaceStyles.Count; ++i)
            {
                // Drawing styles whose names match the default ignoring case are skipped, so the
                // default name appears only once in the list.
                if (string.Compare(surfaceDefaultStyle,
                    Gio.AeccDoc.SurfaceStyles[i].Name, true, CultureInfo.InvariantCulture) != 0)
                    this.cbSurfaceStyle.Items.Add(Gio.AeccDoc.SurfaceStyles[i].Name);
            };

            // Set the active selection to the default
            this.cbSurfaceStyle.SelectedItem = surfaceDefaultStyle;

            // Build up list of point styles
            cbPointStyle.Items.Clear();
            // Index 0 is the localized "none" entry, so drawing style i sits at combo index i + 1;
            // the point label list below uses the same layout.
            cbPointStyle.Items.Add(Localizer.GetString("StyleNone"));
            for (int i = 0; i < Gio.AeccDoc.PointStyles.Count; ++i)
                cbPointStyle.Items.Add(Gio.AeccDoc.PointStyles[i].Name);
            cbPointStyle.SelectedIndex = 0;

            // Build up list of point label styles
            cbPointLabelStyle.Items.Clear();
            cbPointLabelStyle.Items.Add(Localizer.GetString("StyleNone"));
            for (int i = 0; i < Gio.AeccDoc.PointLabelStyles.Count; ++i)
                cbPointLabelStyle.Items.Add(Gio.AeccDoc.PointLabelStyles[i].Name);
            cbPointLabelStyle.SelectedIndex = 0;

            // Build up list of alignment styles
            cbAlignmentStyle.Items.Clear();
            // This list has no "none" entry, so the drawing needs at least one alignment style; on
            // an empty list, setting SelectedIndex to 0 throws ArgumentOutOfRangeException. The
            // same holds for the label, profile and profile view style lists below.
            for (int i = 0; i < Gio.AeccDoc.AlignmentStyles.Count; ++i)
                cbAlignmentStyle.Items.Add(Gio.AeccDoc.AlignmentStyles[i].Name);
            cbAlignmentStyle.SelectedIndex = 0;

            // Build up list of alignment label styles
            cbAlignmentLabelStyle.Items.Clear();
            for (int i = 0; i < Gio.AeccDoc.AlignmentLabelStyleSets.Count; ++i)
                cbAlignmentLabelStyle.Items.Add(Gio.AeccDoc.AlignmentLabelStyleSets[i].Name);
            cbAlignmentLabelStyle.SelectedIndex = 0;

            // Build up list of profile styles
            cbProfileStyle.Items.Clear();
            for (int i = 0; i < Gio.AeccDoc.LandProfileStyles.Count; ++i)
                cbProfileStyle.Items.Add(Gio.AeccDoc.LandProfileStyles[i].Name);
            cbProfileStyle.SelectedIndex = 0;

            // Build up list of profile view styles
            cbProfileViewStyle.Items.Clear();
            for (int i = 0; i < Gio.AeccDoc.ProfileViewStyles.Count; ++i)
                cbProfileViewStyle.Items.Add(Gio.AeccDoc.ProfileViewStyles[i].Name);
            cbProfileViewStyle.SelectedIndex = 0;

            // Build up list of alignment spiral type styles
            cbAlignmentSpiralType.Items.Clear();
            // Spiral types are stored as their enum names; index 0 makes Clothoid the default.
            cbAlignmentSpiralType.Items.AddRange(new string[] { 
                AlignmentSpiralTypes.Clothoid.ToString(),
                AlignmentSpiralTypes.JapCubic.ToString(),
                AlignmentSpiralTypes.SineHalfWave.ToString(),
                AlignmentSpiralTypes.Bloss.ToString(),
                AlignmentSpiralTypes.CubicParabola.ToString(),
                AlignmentSpiralTypes.Sinusoidal.ToString(),
                AlignmentSpiralTypes.BiQuadratic.ToString()
            });
            cbAlignmentSpiralType.SelectedIndex = 0;

            //Build up list of sites
            cbSites.Items.Clear();
            // With no sites the list stays empty and nothing is selected; Initialize later
            // disables the "assign to site" option in that case.
            for (int i = 0; i < Gio.AeccDoc.Sites.Count; ++i)
            {
                cbSites.Items.Add(Gio.AeccDoc.Sites.Item(i).Name);
            }

            //set active to first site in list
            if (Gio.AeccDoc.Sites.Count > 0)
            {
                cbSites.SelectedItem = (Gio.AeccDoc.Sites.Item(0).Name);
            }

            //fill layers
            cbLayers.Items.Clear();
            // Layer names come from the drawing's layer table; SelectedIndex 0 needs at least one
            // layer to be present.
            for (int i = 0; i < Gio.AcadDoc.Layers.Count; ++i)
            {
                cbLayers.Items.Add(Gio.AcadDoc.Layers.Item(i).Name);
            }
            cbLayers.SelectedIndex = 0;

            // Initialize options page
            nudDefaultZ.Maximum = decimal.MaxValue;
            nudDefaultZ.Minimum = decimal.MinValue;
            nudDefaultZ.Value = decimal.Zero;
            tbFormatDescription.Text = Localizer.GetString("DefaultFormatDescription");

            //fill layer label options with the system variables
            cbLayerWithVariables.Text = "GENIO [*modelname*]";
            cbLayerWithVariables.Items.Clear();
            cbLayerWithVariables.Items.Add("GENIO [*modelname*]");
            cbLayerWithVariables.Items.Add("GENIO [*stringlabel*]");
            cbLayerWithVariables.Items.Add("GENIO [*stringtype*]");
            cbLayerWithVariables.Items.Add("GENIO [*modelname* - *stringlabel*]");
            cbLayerWithVariables.Items.Add("GENIO [*modelname* - *stringtype*]");
            cbLayerWithVariables.Items.Add("*modelname*");
            cbLayerWithVariables.Items.Add("*stringlabel*");
            cbLayerWithVariables.Items.Add("*stringtype*");

            //fill site options with the system variables
            cbSiteWithVariables.Text = "GENIO [*modelname*]";
            cbSiteWithVariables.Items.Clear();
            cbSiteWithVariables.Items.Add("GENIO [*modelname*]");
            cbSiteWithVariables.Items.Add("GENIO [*stringlabel*]");
            cbSiteWithVariables.Items.Add("GENIO [*stringtype*]");
            cbSiteWithVariables.Items.Add("GENIO [*modelname* - *stringlabel*]");
            cbSiteWithVariables.Items.Add("GENIO [*modelname* - *stringtype*]");
            cbSiteWithVariables.Items.Add("*modelname*");
            cbSiteWithVariables.Items.Add("*stringlabel*");
            cbSiteWithVariables.Items.Add("*stringtype*");


            // set default options for the layer label mask file
            var labelFile = String.Empty;
            // If the key or the value is missing, or the value is empty, the path falls back to
            // Default.tbl in the folder of the running assembly.
            using (var regKey = Registry.LocalMachine.OpenSubKey(AppRegistryPath))
                if (regKey != null)
                    labelFile = (string)regKey.GetValue("LayerLabelMaskFile");
            if (string.IsNullOrEmpty(labelFile))
                labelFile = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Default.tbl");

            //set label for file name with abbreviation, with max 80% of the width of the field
            lblLayerLabelMaskFile.Text = PathShortener(labelFile, lblLayerLabelMaskFile.Width, lblLayerLabelMaskFile.Font, TextFormatFlags.PathEllipsis);
            lblLayerLabelMaskFile.Tag = labelFile;

            //set default options for the default point file folder
            lblPointFilesFolder.Text = PathShortener(Gio.AeccDoc.Path, lblPointFilesFolder.Width, lblPointFilesFolder.Font, TextFormatFlags.PathEllipsis);
            lblPointFilesFolder.Tag = Gio.AeccDoc.Path;

            //set commandline progress reporting
            cbReportProgressCommandLine.Checked=false;

            // set the radiobuttons
            rbLayersFromVariables.Checked = true;
            rbLayersAssign.Checked = false;
            rbLayersFromLabels.Checked = false;

            //set the radiobuttons
            rbSitesFromVariables.Checked = true;
            rbSitesSiteless.Checked = false;
            rbSitesAssign.Checked = false;

            //set the cbAddXRecords
            cbAddXRecords.Checked = true;
            cbAddXRecordsToPoints.Checked = true;

            // set the radiobuttons
            rbSurfacesPrefixModelName.Checked = false;
            rbSurfacesPostfixUniqueNumber.Checked = false;
            rbSurfacesPrefixAndPostfix.Checked = true;
            rbSurfacesFromBreaklines.Checked = true;
            rbSurfacesFromPointFiles.Checked = false;
        }

        /// <summary>
        /// Switches the import button, the selection toolbar items and both list views together;
        /// Initialize passes false, so these stay disabled until a later call passes true.
        /// </summary>
        private void EnableSelectionControls(bool flag)
        {
            /* enable or disable the selection controls */
            btnImport.Enabled = flag;
            tsbSelectElementsByType.Enabled = flag;
            tsbSelectElementsByMask.Enabled = flag;
            tsbDeselectElementsByType.Enabled = flag;
            tsbDeselectElementsByMask.Enabled = flag;
            tsbHideBadElements.Enabled = flag;
            tsbHideBadModels.Enabled = flag;
            tstbElementMask.Enabled = flag;
            tscbSelection.Enabled = flag;
            tscbElementType.Enabled = flag;
            toolStripLabelStrings.Enabled = flag;
            toolStripLabelModels.Enabled = flag;
            toolStripLabelStringName.Enabled = flag;
            lvElements.Enabled = flag;
            lvModels.Enabled = flag;
        }

        /// <summary>
        /// Switches only the cancel button and the open button, separately from the selection
        /// controls.
        /// </summary>
        private void EnableProcessControls(bool flag)
        {
            /* enable or disable the process controls */
            btnCancel.Enabled = flag;
            tsbOpen.Enabled = flag;
        }

        /// <summary>
        /// Sets each option control's enabled state from the checked radio buttons, one branch per
        /// layer group and one per site group. If no button in a group is checked, that group's
        /// controls keep their current state. Initialize calls this after the site correction, so
        /// the site combo boxes match any choice that was forced.
        /// </summary>
        private void EnableDisableOptionControls()
        {
            // set the layer options in state
            if (rbLayersFromVariables.Checked)
            {
                //set if we get the layer name from variables
                cbLayerWithVariables.Enabled = true;
                // With layers taken from variables, only the template combo is active; the fixed
                // layer combo and the mask file controls are disabled.
                cbLayers.Enabled = false;
                lblLayerLabelMaskFile.Enabled = false;
                lvLayerMasks.Enabled = false;
                btnLayersLoad.Enabled = false;
                btnLayersEdit.Enabled = false;
            }
            else if (rbLayersAssign.Checked)
            {
                //set if we have to assign the graphics to 1 layer
                cbLayerWithVariables.Enabled = false;
                // With one assigned layer, only the layer combo is active.
                cbLayers.Enabled = true;
                lblLayerLabelMaskFile.Enabled = false;
                lvLayerMasks.Enabled = false;
                btnLayersLoad.Enabled = false;
                btnLayersEdit.Enabled = false;
            }
            else if (rbLayersFromLabels.Checked)
            {
                //set if we have to assign the graphics to layers based on mask file
                cbLayerWithVariables.Enabled = false;
                cbLayers.Enabled = false;
                // With layers taken from labels, the mask file label, the mask list and its load
                // and edit buttons are active, and both combos are disabled.
                lblLayerLabelMaskFile.Enabled = true;
                lvLayerMasks.Enabled = true;
                btnLayersLoad.Enabled = true;
                btnLayersEdit.Enabled = true;

            }

            // set the sites options in state
            if (rbSitesFromVariables.Checked)
            {
                // Sites from variables enable the template combo; assigning a site enables the
                // site list instead; siteless disables both.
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
    }
}
