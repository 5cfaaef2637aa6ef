/*
 * Shows diagnostic text about one GENIO element or one GENIO model from a GenioData set in a
 * Windows Forms window, and offers text-file exports and reports across the whole data set. The
 * constructor that runs fixes the mode: one sets element and the other sets model. Each disables
 * the drop-down and items its mode cannot serve, and both fill the output box straight away.
 * Refresh rebuilds the whole text from the element or model, while each report and each 'show as
 * export' view replaces that text. Reports walk every model in data, so they work in either mode,
 * and exports take a path from a save dialog and write comma-separated coordinates after the
 * counts that describe them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Form that contains functionality to display debug infomration and statistics of 
    /// GENIO Model(s) and their Elements.
    /// </summary>
    public class GenioDebugForm : Form
    {
        #region Helper Variables

        /// <summary>
        /// Set only by the element constructor and null in model mode. RefreshData tests it before
        /// model, and every String Functions action reads it, which is why that drop-down is
        /// disabled in model mode.
        /// </summary>
        private readonly GenioElement     element;
        /// <summary>
        /// Set only by the model constructor and null in element mode. GetModelData and
        /// GetModelElements return an empty string when it is null, while the Model Functions
        /// exports read it without a check and rely on their drop-down being disabled in element
        /// mode.
        /// </summary>
        private readonly GenioModel           model;
        /// <summary>
        /// The whole data set, set by both constructors. The Global Functions reports iterate over
        /// its ModelCount models, so it must be non-null in either mode.
        /// </summary>
        private readonly GenioData             data;
        /// <summary>
        /// Starts false and is flipped by tsbShowDetails_Click. Only RefreshDataElement reads it,
        /// to decide whether the per-record dump from GetElementData is appended, so toggling it in
        /// model mode leaves the output unchanged.
        /// </summary>
        private          bool         showDetails;

        #endregion
        #region Designer Generated

        private System.ComponentModel.IContainer components;

        private StatusStrip     statusStrip;
        private ToolStrip             toolStrip;
        /// <summary>
        /// The single output surface. The refresh methods assign its Text and then append to it,
        /// and every report or export view overwrites Text with its own result, so nothing from a
        /// previous view survives. The bad-data checks also recolour its background.
        /// </summary>
        private RichTextBox        rtbOutput;

        private ToolStripButton              tsbRefresh;
        private ToolStripSeparator     toolStripSeparator1;
        /// <summary>
        /// Holds the element actions: mesh export, the two string exports, triangle analysis and
        /// the export view. The model constructor disables the whole drop-down.
        /// </summary>
        private ToolStripDropDownButton tsddbStringFunctions;
        /// <summary>
        /// Holds the model-wide exports and the model export view; the element constructor disables
        /// the whole drop-down.
        /// </summary>
        private ToolStripDropDownButton  tsddbModelFunctions;
        private ToolStripMenuItem           tsmiExportMesh;
        private ToolStripSeparator     toolStripSeparator2;
        private ToolStripSeparator     toolStripSeparator3;
        /// <summary>
        /// Holds the reports over all models in data. Neither constructor disables it, so it is
        /// available in both modes.
        /// </summary>
        private ToolStripDropDownButton tsddbGlobalFunctions;

        private ToolStripMenuItem   tsmiReportNo001;
        private ToolStripMenuItem   tsmiReportNo003;
        private ToolStripMenuItem   tsmiReportInvalidStrings;
        private ToolStripMenuItem   tsmiReportUndefinedStrings;
        private ToolStripMenuItem   tsmiReportModels;

        /// <summary>
        /// Toggles showDetails and swaps its own image between the Invalid_Hide and Invalid_Show
        /// resources to show the current state.
        /// </summary>
        private ToolStripButton        tsbShowDetails;
        private ToolStripLabel        tsLabelDetails;

        /// <summary>
        /// Shows a progress message during the long loops and is set back to an empty string when
        /// they finish.
        /// </summary>
        private ToolStripStatusLabel    statusLabel;
        /// <summary>
        /// Driven by DumpMXTriangleString, GetReportSceneBoundary and AnalyzeTriangles, which set
        /// Maximum, advance Value per item and reset it to 0 afterwards. Setting Value above
        /// Maximum throws, so Maximum must be set before any loop advances it.
        /// </summary>
        private ToolStripProgressBar    progressBar;
        private ToolStripMenuItem       tsmiExportMeshAll;
        private ToolStripMenuItem          tsmiExportString;
        private ToolStripMenuItem       tsmiExportStringAll;
        private ToolStripMenuItem      tsmiExportStringDiscon;
        private ToolStripMenuItem   tsmiExportStringDisconAll;
        private ToolStripSeparator         toolStripSeparator4;
        private ToolStripSeparator         toolStripSeparator5;
        private ToolStripMenuItem       tsmiReportCannotBuildC3D;
        private ToolStripMenuItem     tsmiReportCannotBuildDVSP;
        private ToolStripMenuItem        tsmiReportSceneBoundary;
        private ToolStripSeparator         toolStripSeparator6;
        private ToolStripMenuItem         tsmiShowStringExport;
        private ToolStripSeparator         toolStripSeparator7;
        private ToolStripSeparator         toolStripSeparator8;
        private ToolStripSeparator         toolStripSeparator9;
        private ToolStripMenuItem         tsmiShowModelExport;
        /// <summary>
        /// Runs AnalyzeTriangles; the element constructor leaves it enabled only for a triangle
        /// element that has been read.
        /// </summary>
        private ToolStripMenuItem       tsmiAnalyzeTriangleString;
        private ToolStripSeparator        toolStripSeparator10;

        private ToolStripMenuItem tsmiReportDisconStrings;

        #endregion
        #region Constructor(s)

        /// <summary>
        /// GENIO Debug Form Constructor taking a GENIO element as input.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="data"></param>
        public GenioDebugForm(GenioElement element, GenioData data)
        {
            // Must come first: it creates every control and menu item, and the enabling code and
            // RefreshDataElement below dereference them.
            InitializeComponent();
            this.data = data;
            this.element = element;

            // In element mode the model field stays null and the model exports read it without a
            // check, so their drop-down is switched off.
            tsddbModelFunctions.Enabled = false;

            // Make the different types of element export 'enabled' in the toolbar
            // or disable in the toolbar so options not available.
            if ((element.ElementType != GenioElementType.Triangle) || (!element.IsValidRead))
            {
                // Mesh export and triangle analysis work only on a triangle element that has been
                // read. For example, a read contour element or an unread triangle element gets
                // both items disabled.
                tsmiExportMesh.Enabled = false;
                tsmiAnalyzeTriangleString.Enabled = false;
            }
            // The string exports are the mirror case: they need a read element that is not a
            // triangle. A read triangle element disables them, while a read feature element keeps
            // them.
            if ((!element.IsValidRead) || (element.ElementType == GenioElementType.Triangle))
            {
                tsmiExportString.Enabled = false;
                tsmiExportStringDiscon.Enabled = false;
            }
            // Exporting with discontinuities additionally needs a Discontinuities array, so a read
            // string without one can be exported only as a plain string.
            if (element.Discontinuities == null)
                tsmiExportStringDiscon.Enabled = false;

            // Fills the output box with the element view straight away. showDetails is still false
            // here, so the record dump is not included yet.
            RefreshDataElement();
        }

        /// <summary>
        /// GENIO Debug Form Constructor taking a GENIO model as input.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="data"></param>
        public GenioDebugForm(GenioModel model, GenioData data)
        {
            // Same ordering rule as the element constructor: the controls must exist before they
            // are enabled or written to.
            InitializeComponent();
            this.data = data;
            this.model = model;

            // In model mode the element field stays null and every String Functions action reads
            // it, so that drop-down is switched off. The combined mesh export is then kept only if
            // some read triangle element exists.
            tsddbStringFunctions.Enabled = false;

            // Make the different types of model export 'enabled' in the toolbar
            // or disable in the toolbar so options not available.
            if (!ModelHasValidReadTriangleStrings())
                tsmiExportMeshAll.Enabled = false;
            // Both model string exports need at least one read element that is not a triangle. The
            // model export view stays enabled whatever the model holds.
            if (!ModelHasValidReadStrings())
            {
                tsmiExportStringAll.Enabled = false;
                tsmiExportStringDisconAll.Enabled = false;
            }

            // Fills the output box with the model header and its element table.
            RefreshDataModel();
        }

        // Function to test if the model is valid to export structure strings
        private bool ModelHasValidReadTriangleStrings()
        {
            // A linear scan that stops at the first element that is both a triangle and read. An
            // empty model, or one with only unread triangles, gives false and disables the
            // combined mesh export.
            for (int i = 0; i < model.ElementCount; i++)
            {
                GenioElement elm = model[i];
                if (elm.ElementType == GenioElementType.Triangle && elm.IsValidRead)
                    return true;
            }
            return false;
        }

        // Function to test if the model is valid to export non structure strings
        private bool ModelHasValidReadStrings()
        {
            // The same scan with the type test inverted: it returns true at the first read element
            // of any type other than Triangle, and false for an empty model.
            for (int i = 0; i < model.ElementCount; i++)
            {
                GenioElement elm = model[i];
                if (elm.ElementType != GenioElementType.Triangle && elm.IsValidRead)
                    return true;
            }
            return false;
        }

        #endregion
        #region Data Refresh Handling

        /// <summary>
        /// Handle refresh request of the data.
        /// </summary>
        private void RefreshData()
        {
            // The element test comes first. Each constructor sets only one of the two fields, so
            // only one branch does any work.
            if (element != null)
            {
                // Refresh the element debug data.
                RefreshDataElement();
            }
            else if (model != null)
            {
                // Refresh the model debug data.
                RefreshDataModel();
            }
        }

        /// <summary>
        /// Handle refresn of the element data.
        /// </summary>
        private void RefreshDataElement()
        {
            // Output element header details.
            rtbOutput.Text = GetElementDetails();

            // Output element supported options.
            rtbOutput.Text += GetElementOptions();

            // Output element data (if we are asked to show).
            if (showDetails)
                rtbOutput.Text += GetElementData();
        }

        /// <summary>
        /// Handle refresh of the Model data.
        /// </summary>
        private void RefreshDataModel()
        {
            // Output model header details.
            rtbOutput.Text = GetModelData();

            // Output model elements details.
            rtbOutput.Text += GetModelElements();
        }

        #endregion 
        #region Data Gathering

        /// <summary>
        /// Get the element 'header details' bundled as a string.
        /// </summary>
        /// <returns>The Element header details as one large string</returns>
        private string GetElementDetails()
        {
            // Use a StringBuilder to create potentially multiline string.
            StringBuilder elementDetails = new StringBuilder();

            // Build the Global element details
            elementDetails.Append("\n");
            // A missing name turns the background salmon and puts a marker text in place of the
            // bracketed name; the element type is shown either way.
            if (String.IsNullOrEmpty(element.Name))
            {
                // all C3D elements seem to have NAMES, so this will most likely be a DVSP element
                rtbOutput.BackColor = Color.LightSalmon;
                elementDetails.AppendFormat("  Element Name : {0} - ({1})\n\n", "!!! NAME IS EMPTY !!!", element.ElementType);
            }
            else
                elementDetails.AppendFormat("  Element Name : [{0}] - ({1})\n\n", element.Name, element.ElementType);
            // An invalid element also turns the background salmon and shows its ErrorCondition
            // after the flag. No method here sets the background back to the LightYellow from
            // InitializeComponent, so the salmon colour remains for later refreshes.
            if (!element.IsValid)
            {
                rtbOutput.BackColor = Color.LightSalmon;
                elementDetails.AppendFormat("       IsValid : {0} ({1})\n", element.IsValid, element.ErrorCondition);
            }
            else
                elementDetails.AppendFormat("       IsValid : {0}\n", element.IsValid);
            // The four flags are printed as bool text, True or False, aligned on the colon like
            // the rest of the header.
            elementDetails.AppendFormat("   IsSupported : {0}\n", element.IsSupported);
            elementDetails.AppendFormat("    IsSelected : {0}\n", element.IsSelected);
            elementDetails.AppendFormat("   IsValidRead : {0}\n", element.IsValidRead);
            elementDetails.AppendFormat("      IsClosed : {0}\n", element.IsClosed);
            elementDetails.Append("\n");

            // Build the Option element details
            if (element.ElementType == GenioElementType.Triangle)
            {
                // Local cache...
                GenioTriangulation cachedElement = element as GenioTriangulation;

                // check for valid cast
                if (cachedElement == null)
                {
                    // An element typed as Triangle that is not a GenioTriangulation is reported
                    // here, instead of the option access below throwing.
                    rtbOutput.BackColor = Color.LightSalmon;
                    elementDetails.Append("\n\n!!! ERROR IN ELEMENT CAST !!!\n\n");
                }
                else if (cachedElement.TriangulationOption == null)
                    elementDetails.Append("\n\n!!! TRIANGULATION OPTION IS NULL !!!\n\n");
                else
                {
                    // Triangulation 090 Option
                    elementDetails.AppendFormat("    LineNumber : {0}\n", cachedElement.TriangulationOption.Offset.LineNumber);
                    // The triangulation option's Offset supplies the line and file positions. Its
                    // NumTriangles value is the same one DumpMXTriangleString uses as the 'before'
                    // figure.
                    elementDetails.AppendFormat("   File Offset : {0}\n\n", cachedElement.TriangulationOption.Offset.FileOffset);
                    elementDetails.AppendFormat("    Option 090 : {0}\n\n", cachedElement.TriangulationOption.TriangulationStatement);
                    elementDetails.AppendFormat("          Type : {0}\n", cachedElement.TriangulationOption.TriangulationType);
                    elementDetails.AppendFormat("   # Triangles : {0}\n", cachedElement.TriangulationOption.NumTriangles);
                }
            }
            else
            {
                // String 080 Option
                elementDetails.AppendFormat("   Line Number : {0}\n", element.StringOption.Offset.LineNumber);
                // For every non-triangle type the 080 string option is read without a null check,
                // so a non-triangle element must carry a StringOption.
                elementDetails.AppendFormat("   File Offset : {0}\n\n", element.StringOption.Offset.FileOffset);
                elementDetails.AppendFormat("    Option 080 : {0}\n\n", element.StringOption.StringStatement);
                elementDetails.AppendFormat("    Dimensions : {0}\n", element.StringOption.Dimension);
                elementDetails.AppendFormat("        Subref : [{0}]\n\n", element.StringOption.Subreference);
                elementDetails.AppendFormat(" Contour Level : {0}\n", element.StringOption.ContourLevel);
                elementDetails.AppendFormat("  Optimization : {0}\n", element.StringOption.OptimizationMethod);
                elementDetails.AppendFormat("     Tolerance : {0}\n\n", element.StringOption.OptimizingTolerance);
                // Origin X and Y are printed with the IsUsingOrigin flag in parentheses, and each
                // terminator value is printed with its matching TerminatorDefault flag.
                elementDetails.AppendFormat(" Origin (use?) : {0}, {1} ({2})\n", element.StringOption.OriginX, element.StringOption.OriginY, element.StringOption.IsUsingOrigin);
                elementDetails.AppendFormat(" Term X (def?) : {0} ({1})\n", element.StringOption.TerminatorX, element.StringOption.TerminatorDefaultX);
                elementDetails.AppendFormat(" Term Y (def?) : {0} ({1})\n", element.StringOption.TerminatorY, element.StringOption.TerminatorDefaultY);
            }

            // Build the Format 001 Option element details
            elementDetails.Append("\n");
            // Every element type, triangle or not, then gets the format, order and angle lines. A
            // null option prints a fixed message instead of a statement.
            if (element.FormatOption == null)
                elementDetails.Append("    Format 001 : NOT assigned, this element is invalid\n");
            else
                elementDetails.AppendFormat("    Format 001 : {0}\n", element.FormatOption.FormatStatement);

            // Build the Order 003 Option element details
            if (element.OrderOption == null)
                elementDetails.Append("     Order 003 : NOT assigned, requires default\n");
            else
                elementDetails.AppendFormat("     Order 003 : {0}\n", element.OrderOption.OrderStatement);

            // Build the Angle 017 Option element details
            if (element.AngleOption == null)
                elementDetails.Append("     Angle 017 : NOT assigned, requires default\n");
            else
                elementDetails.AppendFormat("     Angle 017 : {0}\n", element.AngleOption.AngleType);

            // The text starts with a newline and ends without a blank line; RefreshDataElement
            // appends GetElementOptions directly after it.
            return elementDetails.ToString();
        }

        /// <summary>
        /// Get the element 'option details' bundled as a string.
        /// </summary>
        /// <returns>The Element Option details as one large string</returns>
        private string GetElementOptions()
        {
            // Use a StringBuilder to create potentially multiline string.
            StringBuilder elementDetails = new StringBuilder();
            // Each of the three sections below appears only when its option is present, so an
            // element with none of them yields just this newline.
            elementDetails.Append("\n");

            // Output Option 001 details...
            if (element.FormatOption != null)
            {
                elementDetails.Append("Format:\n\n");
                // An invalid option prints only its ErrorCondition, with none of its count, node
                // or field lines.
                if (!element.FormatOption.IsValid)
                    elementDetails.AppendFormat("  Error : {0}\n", element.FormatOption.ErrorCondition);
                else
                {
                    elementDetails.AppendFormat("  LineNumber of format nodes     : {0}\n", element.FormatOption.NodeCount);
                    elementDetails.AppendFormat("  LineNumber of lines per record : {0}\n", element.FormatOption.NumberOfLinesPerRecord);
                    elementDetails.AppendFormat("  Number of fields               : {0}\n\n", element.FormatOption.FieldCount);
                    // One row per format node showing repeat count, node type, width, decimal
                    // places and position, with the index padded to three characters, e.g. "Node [
                    // 0] :  3 x ...". The node array comes from GetNodes and is indexed by the
                    // same i, so it must hold at least NodeCount entries.
                    for (int i = 0; i < element.FormatOption.NodeCount; i++)
                    {
                        OptionFormatNode[] nodes = element.FormatOption.GetNodes();
                        elementDetails.AppendFormat("  Node [{0,3}] : {1,2} x {2,-12} spanning {3,2} chars with {4,2} decplc, at pos {5,2}\n",
                            i, nodes[i].RepeatCount, nodes[i].NodeType, nodes[i].Width, nodes[i].DecimalPlaces, nodes[i].Position);
                    }
                    elementDetails.Append("\n");
                    // Fields come from the option's own indexer, 0 to FieldCount - 1, and show
                    // only type and width.
                    for (int i = 0; i < element.FormatOption.FieldCount; i++)
                    {
                        elementDetails.AppendFormat(" Field [{0,3}] : {1,-12} spanning {2,2} chars\n", i, element.FormatOption[i].NodeType, element.FormatOption[i].Width);
                    }
                }
            }

            // Output record order details...
            if (element.OrderOption != null)
            {
                elementDetails.Append("\nOrder:\n\n");
                // Same invalid rule as the format section: the ErrorCondition replaces the field
                // list.
                if (!element.OrderOption.IsValid)
                    elementDetails.AppendFormat("  Error : {0}\n", element.OrderOption.ErrorCondition);
                else
                {
                    elementDetails.AppendFormat("  IsDefault                          : {0}\n", element.OrderOption.IsDefaultOrder);
                    elementDetails.AppendFormat("  Field  4, # Points per record      : {0,3}\n", element.OrderOption.NumPointsPerRecord);
                    // Indexer positions 0 to 5 are labelled as fields 5 to 10, so a valid order
                    // option must answer all six indices.
                    elementDetails.AppendFormat("  Field  5, Dimension of first  item : {0,3}\n", element.OrderOption[0]);
                    elementDetails.AppendFormat("  Field  6, Dimension of second item : {0,3}\n", element.OrderOption[1]);
                    elementDetails.AppendFormat("  Field  7, Dimension of third  item : {0,3}\n", element.OrderOption[2]);
                    elementDetails.AppendFormat("  Field  8, Dimension of fourth item : {0,3}\n", element.OrderOption[3]);
                    elementDetails.AppendFormat("  Field  9, Dimension of fifth  item : {0,3}\n", element.OrderOption[4]);
                    elementDetails.AppendFormat("  Field 10, Dimension of sixth  item : {0,3}\n", element.OrderOption[5]);
                }
            }

            // Output angle details...
            if (element.AngleOption != null)
            {
                elementDetails.Append("\nAngle:\n\n");
                // The angle section shows either the error or the AngleType, never both.
                if (!element.AngleOption.IsValid)
                    elementDetails.AppendFormat("  Error : {0}\n", element.AngleOption.ErrorCondition);
                else
                    elementDetails.AppendFormat("  Angle Type : {0}\n", element.AngleOption.AngleType);
            }

            // Together with GetElementDetails this makes up the part of the element view that is
            // always shown.
            return elementDetails.ToString();
        }

        /// <summary>
        /// Get the element 'data' bundled as a string.
        /// </summary>
        /// <returns>The Element Data as one large string</returns>
        private string GetElementData()
        {
            // Picks the per-type dump for the element, or a one-line message. It is the only
            // caller of the DumpMX methods.
            string dump;
            // Unread elements get a message and never reach the dump methods.
            if (!element.IsValidRead)
                dump = "\nThe element has not been read yet!\n";
            else
            {
                // Each case casts element to the class that matches its ElementType. A mismatch
                // between the type tag and the runtime class throws InvalidCastException here
                // instead of falling through.
                switch (element.ElementType)
                {
                    case GenioElementType.Contour:
                        dump = DumpMXContourString((GenioContourString)element);
                        break;
                    case GenioElementType.FeaturePolygon:
                        dump = DumpMXOsppString((GenioOsppString)element);
                        break;
                    case GenioElementType.Feature:
                        dump = DumpMXFeatureString((GenioFeatureString)element);
                        break;
                    case GenioElementType.FeaturePoints:
                        dump = DumpMXPointString((GenioPointString)element);
                        break;
                    case GenioElementType.Interface:
                        dump = DumpMXInterfaceString((GenioInterfaceString)element);
                        break;
                    case GenioElementType.CrossSection:
                        dump = DumpMXCrossSectionString((GenioCrossSectionString)element);
                        break;
                    case GenioElementType.Longsection:
                        dump = DumpMXLongSectionString((GenioLongSectionString)element);
                        break;
                    case GenioElementType.MasterAlignment:
                        dump = DumpMXMasterString((GenioMasterString)element);
                        break;
                    case GenioElementType.Geometry:
                        dump = DumpMXGeometryString((GenioGeometryString)element);
                        break;
                    case GenioElementType.Text:
                        dump = DumpMXTextString((GenioTextString)element);
                        break;
                    case GenioElementType.SurveyStation:
                        dump = DumpMXSurveyStationString((GenioSurveyStationString)element);
                        break;
                    case GenioElementType.SurveyObservation:
                        dump = DumpMXSurveyObservationString((GenioSurveyObservationString)element);
                        break;
                    case GenioElementType.SurveyObject:
                        dump = DumpMXSurveyObjectString((GenioSurveyObjectString)element);
                        break;
                    case GenioElementType.Cadastre:
                        dump = DumpMXCadastreString((GenioCadastreString)element);
                        break;
                    case GenioElementType.Triangle:
                        dump = DumpMXTriangleString((GenioTriangulation)element);
                        break;
                    case GenioElementType.Area:
                        dump = DumpMXAreaString((GenioAreaString)element);
                        break;
                    case GenioElementType.EndArea:
                        dump = DumpMXEndAreaString((GenioEndAreaString)element);
                        break;
                    case GenioElementType.Volume:
                        dump = DumpMXVolumeString((GenioVolumeString)element);
                        break;
                    case GenioElementType.SchemeVolume:
                        dump = DumpMXSchemeVolumeString((GenioSchemeVolumeString)element);
                        break;
                    case GenioElementType.MassHaul:
                        dump = DumpMXMassHaulString((GenioMassHaulString)element);
                        break;
                    case GenioElementType.FeatureBreakline:
                    case GenioElementType.DotCell:
                    case GenioElementType.LcpDtm:
                    case GenioElementType.GobSurface:
                        // These four types are recognised but have no dump method, so they get a
                        // fixed message even when read.
                        dump = "\nThe element does not support reading and/or data dumping yet!\n";
                        break;
                    default:
                        // Any other value, Unknown included, lands here.
                        // GetReportUndefinedElements lists the Unknown elements across all models.
                        dump = "\nThe element is unknown or undefined!\n";
                        break;
                }
            }
            // Always assigned, since every path through the if and the switch sets dump.
            return dump;
        }

        /// <summary>
        /// Dump the MX Contour string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXContourString(GenioContourString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // With no segment list the whole string counts as one segment, so the header shows 1
            // rather than 0.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            // CanBuild is asked for both build targets on every dump, and each result is printed
            // as True or False.
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));
            
            // The dashes mark the column widths used by the row format below: 7 for the index and
            // colon, and 16 each for X and Y.
            records.Append("  Index                X                Y  Discontinuity\n");
            records.Append("------- ---------------- ----------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                // X and Y get at least one integer digit and exactly six decimals, right-aligned
                // in 16 characters; e.g. 1234.5 prints as "     1234.500000" and -12.3 as "
                // -12.300000". Discontinuities is indexed by record number, so it must hold at
                // least RecordCount entries.
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000}  {3}\n", i, elm[i].X, elm[i].Y, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                // Printed only when segments exist: one row per segment with its point count and
                // the first and last record indices it holds.
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    // The last entry is read at Count - 1, so every segment must hold at least one
                    // index. For example, a segment holding records 10 to 24 in order prints count
                    // 15, first 10 and last 24.
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count- 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Osspace string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXOsppString(GenioOsppString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Same layout and rules as the contour dump: X, Y and the discontinuity flag per
            // record, then the segment table when segments exist.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y  Discontinuity\n");
            records.Append("------- ---------------- ----------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                // The discontinuity value is printed in its default string form after two spaces,
                // with no fixed width.
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000}  {3}\n", i, elm[i].X, elm[i].Y, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Feature string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXFeatureString(GenioFeatureString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // The feature dump adds a Z column of width 12 with six decimals, so 87.1 becomes "
            // 87.100000". Segments are counted as in the contour dump.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                // Records are read through the element indexer directly as X, Y and Z. The later
                // types reach their coordinates through a Vector property instead.
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000}  {4}\n", i, elm[i].X, elm[i].Y, elm[i].Z, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Points string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXPointString(GenioPointString elm)
        {
            // Point strings print no segment count and no discontinuity column; they list only the
            // coordinates.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z\n");
            records.Append("------- ---------------- ---------------- ------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000}\n", i, elm[i].X, elm[i].Y, elm[i].Z);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Interface string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXInterfaceString(GenioInterfaceString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Interface records carry a Vector plus Offset and Bearing, each printed like Z with
            // six decimals in 12 characters.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));
            
            records.Append("  Index                X                Y            Z       Offset      Bearing  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000}  {6}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Offset, elm[i].Bearing, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX CrossSection string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXCrossSectionString(GenioCrossSectionString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Cross-section records add Offset and IntersectingString. The latter is left-aligned
            // in at least four characters inside brackets, so "AB" prints as "[AB  ]" and a longer
            // name widens the row.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z       Offset   Name  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} [{5,-4}]  {6}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Offset, elm[i].IntersectingString, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX LongSection string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXLongSectionString(GenioLongSectionString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Same as the cross-section dump except that the fifth column is the record's Distance
            // instead of Offset.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Distance   Name  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} [{5,-4}]  {6}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Distance, elm[i].IntersectingString, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Master string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXMasterString(GenioMasterString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Master alignment records add Chainage, Bearing and HorizontalRadius. The radius gets
            // 16 characters, and the discontinuity follows after a single space here rather than
            // two.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage      Bearing         H.Radius  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ----------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                // The four leading '#' placeholders do not cap the integer digits in a .NET custom
                // format; larger values simply print in full and widen the row.
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,16:####0.000000} {7}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].Bearing, elm[i].HorizontalRadius, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Geometry string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXGeometryString(GenioGeometryString elm)
        {
            // Geometry dumps have no discontinuities. Each row shows the coordinates, chainage,
            // tangent bearing, radius, grade and M value as numbers, then four bracketed codes and
            // names left-aligned in four characters.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage  Tan Bearing           Radius        Grade       MValue  HCode  VCode  HName  VName\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ---------------- ------------ ------------ ------ ------ ------ ------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,16:#######0.000000} {7,12:####0.000000} {8,12:####0.000000} [{9,-4}] [{10,-4}] [{11,-4}] [{12,-4}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].TangentalBearing, elm[i].Radius, elm[i].Grade, elm[i].Mvalue, elm[i].Hcode, elm[i].Vcode, elm[i].Hname, elm[i].Vname);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Text string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXTextString(GenioTextString elm)
        {
            // Text records have no Z column: Height and CircleBearing take the numeric slots, and
            // the text itself is printed in brackets at full length.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            H           CB  Text String\n");
            records.Append("------- ---------------- ---------------- ------------ ------------  ----------------------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000}  [{5}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Height, elm[i].CircleBearing, elm[i].TextString);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX SurveyStation string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXSurveyStationString(GenioSurveyStationString elm)
        {
            // Survey station rows show X, Y, Z and the Station value, bracketed and left-aligned
            // in four characters.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z  Station\n");
            records.Append("------- ---------------- ---------------- ------------  -------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000}  [{4,-4}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Station);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX SurveyObservation string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXSurveyObservationString(GenioSurveyObservationString elm)
        {
            // Observation rows end with Observation right-aligned in eight characters inside
            // brackets, e.g. "[     123]".
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z        O\n");
            records.Append("------- ---------------- ---------------- ------------ --------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} [{4,8}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Observation);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX SurveyObject string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXSurveyObjectString(GenioSurveyObjectString elm)
        {
            // Survey object records are laid out exactly like survey observations; both print an
            // Observation value as the last column.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z        O\n");
            records.Append("------- ---------------- ---------------- ------------ --------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} [{4,8}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Observation);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Cadastre string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXCadastreString(GenioCadastreString elm)
        {
            // Cadastre rows print SymRefBearing in the wide 16-character coordinate format, then
            // SurveyPoint, FeatureCode and CadastralPoint left-aligned in 8, 4 and 16 characters.
            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z    SymRefBearing SurvPoint  Code   Cadastral Point\n");
            records.Append("------- ---------------- ---------------- ------------ ---------------- ---------- ------ ----------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,16:#######0.000000} [{5,-8}] [{6,-4}] [{7,-16}]\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].SymRefBearing, elm[i].SurveyPoint, elm[i].FeatureCode, elm[i].CadastralPoint);
            }
            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Area string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXAreaString(GenioAreaString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Area dumps include the discontinuity segments. They print chainage plus three value
            // pairs, Area, Cut and Fill, each next to its accumulated total.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage         Area    Accu Area          Cut     Accu Cut         Fill    Accu Fill  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ------------ ------------ ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,12:####0.000000} {7,12:####0.000000} {8,12:####0.000000} {9,12:####0.000000} {10,12:####0.000000}  {11}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].Area, elm[i].AccuArea, elm[i].Cut, elm[i].AccuCut, elm[i].Fill, elm[i].AccuFill, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Endarea string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXEndAreaString(GenioEndAreaString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // End-area rows carry Chainage, Cut and Fill and then the discontinuity flag; segments
            // are handled as in the other string dumps.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage          Cut         Fill  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,12:####0.000000}  {7}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].Cut, elm[i].Fill, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Volume string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXVolumeString(GenioVolumeString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Volume rows print FillVolume before CutVolume, matching the header order, then
            // VolumeInfo1 to VolumeInfo4 under VI1 to VI4.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage         Fill          Cut          VI1          VI2          VI3          VI4  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ------------ ------------ ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,12:####0.000000} {7,12:####0.000000} {8,12:####0.000000} {9,12:####0.000000} {10,12:####0.000000}  {11}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].FillVolume, elm[i].CutVolume, elm[i].VolumeInfo1,
                    elm[i].VolumeInfo2, elm[i].VolumeInfo3, elm[i].VolumeInfo4, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX SchemeVolume string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXSchemeVolumeString(GenioSchemeVolumeString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Identical layout to the volume dump, read from the scheme volume record type.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage         Fill          Cut          VI1          VI2          VI3          VI4  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ------------ ------------ ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,12:####0.000000} {7,12:####0.000000} {8,12:####0.000000} {9,12:####0.000000} {10,12:####0.000000}  {11}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].FillVolume, elm[i].CutVolume, elm[i].VolumeInfo1,
                    elm[i].VolumeInfo2, elm[i].VolumeInfo3, elm[i].VolumeInfo4, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX MassHaul string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private static string DumpMXMassHaulString(GenioMassHaulString elm)
        {
            // Get the discontinuity segments
            var discons = elm.GetDisconSegmentPoints();
            // Same header as the volume dumps, but the four extra columns are the record's Volume1
            // to Volume4 properties.
            int count = 1;
            if (discons != null)
                count = discons.Count;

            StringBuilder records = new StringBuilder();
            records.AppendFormat("\nNumber of records : {0}\n", elm.RecordCount);
            records.AppendFormat("    # DC Segments : {0}\n", count);
            records.AppendFormat("   Can Build  C3D : {0}\n", elm.CanBuild(GenioBuildTarget.CivilMap));
            records.AppendFormat("   Can Build DVSP : {0}\n\n", elm.CanBuild(GenioBuildTarget.DynamiteVSP));

            records.Append("  Index                X                Y            Z     Chainage         Fill          Cut          VI1          VI2          VI3          VI4  Discontinuity\n");
            records.Append("------- ---------------- ---------------- ------------ ------------ ------------ ------------ ------------ ------------ ------------ ------------  -------------\n");
            for (int i = 0; i < elm.RecordCount; i++)
            {
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000} {4,12:####0.000000} {5,12:####0.000000} {6,12:####0.000000} {7,12:####0.000000} {8,12:####0.000000} {9,12:####0.000000} {10,12:####0.000000}  {11}\n",
                    i, elm[i].Vector.X, elm[i].Vector.Y, elm[i].Vector.Z, elm[i].Chainage, elm[i].FillVolume, elm[i].CutVolume, elm[i].Volume1,
                    elm[i].Volume2, elm[i].Volume3, elm[i].Volume4, elm.Discontinuities[i]);
            }

            // The discon segments as well
            if (discons != null)
            {
                records.Append("\nSegment  Point Count   First   Last\n");
                records.Append("-------  -----------  ------ ------\n");
                for (int i = 0; i < discons.Count; i++)
                {
                    records.AppendFormat("{0,6}:  {1,11}  {2,6} {3,6}\n", i, discons[i].Count, discons[i][0], discons[i][discons[i].Count - 1]);
                }
            }

            return records.ToString();
        }

        /// <summary>
        /// Dump the MX Triangle string to string.
        /// </summary>
        /// <param name="elm">The element to dump.</param>
        /// <returns>The element data dumped as a string.</returns>
        private string DumpMXTriangleString(GenioTriangulation elm)
        {
            // Besides building the text, this method drives the status label and the progress bar
            // while it formats. For a triangulation without faces it also switches off the two
            // string exports in the menu.
            StringBuilder records = new StringBuilder();

            // Runs on every detail refresh, not just once, and nothing here turns the items back
            // on.
            if (elm.Faces.Count == 0)
            {
                tsmiExportString.Enabled = false;
                tsmiExportStringDiscon.Enabled = false;
            }

            // calculate some stats.
            int numOriginalFaces = elm.TriangulationOption.NumTriangles;
            // Counts three points for each triangle listed in the option, with no sharing between
            // faces; e.g. 500 triangles give 1500.
            int numOriginalPoints = elm.TriangulationOption.NumTriangles * 3;
            // Faces dropped between the option's triangle count and the faces held now; e.g. 500
            // listed and 400 kept gives 100.
            int numRemoved = numOriginalFaces - elm.Faces.Count;
            // Percentage of points kept, truncated toward zero by the cast. Example: 1500 points
            // before and 420 after give (100 / 1500) * 420 = 28. Zero triangles give 0.
            int percentPoints = numOriginalPoints == 0 ? 0 : (int)((100f / numOriginalPoints) * elm.Points.Count);

            records.Append("\nTriangle Optimization Statistic:\n\n");
            records.AppendFormat("               Number of points before : {0,10}\n", numOriginalPoints);
            records.AppendFormat("                Number of points after : {0,10}\n", elm.Points.Count);
            records.AppendFormat("                      Points remaining : {0,9}%\n\n", percentPoints);
            // The face statistics are skipped entirely when no faces remain.
            if (elm.Faces.Count != 0)
            {
                // Truncated like the point percentage; e.g. 400 faces before and 300 after give
                // (100 / 400) * 300 = 75.
                int percentFaces = (int)((100f / numOriginalFaces) * elm.Faces.Count);
                records.AppendFormat("   Number of faces before optimization : {0,10}\n", numOriginalFaces);
                records.AppendFormat("    Number of faces after optimization : {0,10}\n", elm.Faces.Count);
                records.AppendFormat("               Number of faces removed : {0,10}\n", numRemoved);
                records.AppendFormat("                       Faces remaining : {0,9}%\n\n", percentFaces);
            }

            // show the mesh.
            progressBar.Value = 0;
            // The bar advances once per point row and once per face row. With 260 points and 400
            // faces, Maximum is 661 and the bar stops at 660.
            progressBar.Maximum = elm.Points.Count + elm.Faces.Count + 1;
            statusLabel.Text = "Accessing and formatting data...";
            // Lets the window paint the new status text and the reset bar before the formatting
            // loops occupy the UI thread.
            Application.DoEvents();

            records.Append("  Point                X                Y            Z\n");
            records.Append("------- ---------------- ---------------- ------------\n");
            for (int i = 0; i < elm.Points.Count; i++)
            {
                // Value is incremented once before each row, so it stays within Maximum.
                progressBar.Value++;
                records.AppendFormat("{0,6}: {1,16:#######0.000000} {2,16:#######0.000000} {3,12:####0.000000}\n", i, elm.Points[i].X, elm.Points[i].Y, elm.Points[i].Z);
            }
            if (elm.Faces.Count != 0)
            {
                records.Append("\n   Face        A        B        C  GC\n");
                records.Append("------- -------- -------- --------  ------\n");
                for (int i = 0; i < elm.Faces.Count; i++)
                {
                    progressBar.Value++;
                    // Face indices are printed as stored, next to the bracketed GroupCode;
                    // OutputMesh writes the same indices plus 1.
                    records.AppendFormat("{0,6}: {1,8} {2,8} {3,8}  [{4}]\n", i, elm.Faces[i].IndexA, elm.Faces[i].IndexB, elm.Faces[i].IndexC, elm.Faces[i].GroupCode);
                }
            }
            // Clears the status text and the bar, so the form shows no progress once the text is
            // returned.
            statusLabel.Text = String.Empty;
            progressBar.Value = 0;

            return records.ToString();
        }

        /// <summary>
        /// Get the model 'header details' bundled as a string.
        /// </summary>
        /// <returns>The Model header details as one large string</returns>
        private string GetModelData()
        {
            // Covers element mode, where model is null; RefreshDataModel then gets an empty
            // header.
            if (model == null)
                return string.Empty;

            StringBuilder records = new StringBuilder();
            records.Append("\n");
            // The model name in brackets, followed by its Status in parentheses.
            records.AppendFormat("      Model Name : [{0}] ({1})\n\n", model.Name, model.Status);
            // An invalid model turns the background salmon, as an invalid element does in
            // GetElementDetails, and shows its ErrorCondition.
            if (!model.IsValid)
            {
                rtbOutput.BackColor = Color.LightSalmon;
                records.AppendFormat("         IsValid : {0} ({1})\n", model.IsValid, model.ErrorCondition);
            }
            else
                records.AppendFormat("         IsValid : {0}\n", model.IsValid);
            records.AppendFormat("      IsSelected : {0}\n", model.IsSelected);
            records.Append("\n");
            // These counts come straight from the model's own properties; they are not recomputed
            // from the element list below.
            records.AppendFormat("        Elements : {0}\n", model.ElementCount);
            records.AppendFormat("         Invalid : {0}\n", model.InvalidElementCount);
            records.AppendFormat("     Unsupported : {0}\n", model.UnsupportedElementCount);
            records.AppendFormat(" Valid/Supported : {0}\n", model.ValidSupportedElementCount);
            records.AppendFormat("        Selected : {0}\n", model.SelectedElementCount);
            records.Append("\n");
            // Line number and file offset from the model's Offset.
            records.AppendFormat("     Line Number : {0}\n", model.Offset.LineNumber);
            records.AppendFormat("     File Offset : {0}\n", model.Offset.FileOffset);

            return records.ToString();
        }

        /// <summary>
        /// Get the list of model elements, in report format, bundled as a string.
        /// </summary>
        /// <returns>The model element report details as one large string</returns>
        private string GetModelElements()
        {
            // Same null guard as GetModelData.
            if (model == null)
                return string.Empty;

            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Name         Line     Offset Valid Read  Suprt Selct Type\n");
            records.Append("------- ------ ---------- ---------- ----- ----- ----- ----- ------------------------------\n");
            // One row per element with its name in four-character brackets, the line, the file
            // offset, the four flags and the type. Each flag is left-aligned in five characters so
            // that "True" and "False" line up.
            for (int i = 0; i < model.ElementCount; i++)
            {
                records.AppendFormat("{0,6}: [{1,-4}] {2,10} {3,10} {4,-5} {5,-5} {6,-5} {7,-5} {8,-5}\n",
                    i, model[i].Name, model[i].Offset.LineNumber, model[i].Offset.FileOffset, model[i].IsValid, model[i].IsValidRead, model[i].IsSupported, model[i].IsSelected, model[i].ElementType);
            }
            return records.ToString();
        }

        /// <summary>
        /// Get the list of model elements without a format 001 element bundled as a string.
        /// </summary>
        private void GetReportElementsNo001()
        {
            // Lists every element in every model whose FormatOption is null. The Index column
            // holds the model index m, so all rows from one model share it.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                              Label        Line     Offset\n");
            records.Append("------- ---------------------------------- ------ ---------- ----------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                // This local hides the model field inside the loop, so the report works the same
                // in element mode, where the field is null.
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];
                    // Only a missing option qualifies; an option that is present but invalid is
                    // not listed here.
                    if (elm.FormatOption == null)
                    {
                        records.AppendFormat("{0,6}: {1,-34} [{2,-4}] {3,10} {4,10}\n",
                        m, model.Name, elm.Name, elm.Offset.LineNumber, elm.Offset.FileOffset);
                    }
                }
            }
            // Replaces whatever the output box held; an empty data set leaves only the header.
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Get the list of model elements without an Order 003 element bundled as a string.
        /// </summary>
        private void GetReportElementsNo003()
        {
            // Same shape as the 001 report but tests OrderOption. GetElementDetails shows such
            // elements as requiring a default.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                              Label        Line     Offset\n");
            records.Append("------- ---------------------------------- ------ ---------- ----------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];
                    if (elm.OrderOption == null)
                    {
                        records.AppendFormat("{0,6}: {1,-34} [{2,-4}] {3,10} {4,10}\n",
                        m, model.Name, elm.Name, elm.Offset.LineNumber, elm.Offset.FileOffset);
                    }
                }
            }
            rtbOutput.Text = records.ToString();
        }


        /// <summary>
        /// Get the list of model elements that are not currently valid a big string formatted for the report.
        /// </summary>
        private void GetReportInvalidElements()
        {
            // Lists elements whose IsValid is false, with their ErrorCondition in a last column of
            // no fixed width.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                              Label        Line     Offset Condition\n");
            records.Append("------- ---------------------------------- ------ ---------- ---------- ---------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];
                    // Uses the element's own IsValid, whether or not the element has been read.
                    if (!elm.IsValid)
                    {
                        records.AppendFormat("{0,6}: {1,-34} [{2,-4}] {3,10} {4,10} {5}\n",
                        m, model.Name, elm.Name, elm.Offset.LineNumber, elm.Offset.FileOffset, elm.ErrorCondition);
                    }                    
                }// end e
            }// end m
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Get the list of model elements that are not currently supported bundled as a string.
        /// </summary>
        private void GetReportUndefinedElements()
        {
            // Lists elements whose ElementType is Unknown, the same ones GetElementData calls
            // unknown or undefined.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                              Label        Line     Offset\n");
            records.Append("------- ---------------------------------- ------ ---------- ----------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];
                    if (elm.ElementType == GenioElementType.Unknown)
                    {
                        records.AppendFormat("{0,6}: {1,-34} [{2,-4}] {3,10} {4,10}\n",
                        m, model.Name, elm.Name, elm.Offset.LineNumber, elm.Offset.FileOffset);
                    }
                }// end e
            }// end m
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Get the list of models bundled as a report string.
        /// </summary>
        private void GetReportModels()
        {
            // One row per model in data, valid or not. ErrorCondition is printed for every model.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                                  Elms  Valid       Line     Offset  Condition\n");
            records.Append("------- ---------------------------------- --------  ----- ---------- ----------  ---------\n");
            for (int i = 0; i < data.ModelCount; i++)
            {
                GenioModel model = data[i];
                records.AppendFormat("{0,6}: {1,-34} {2,8}  {3,-5} {4,10} {5,10}  {6}\n",
                    i, model.Name, model.ElementCount, model.IsValid, model.Offset.LineNumber, model.Offset.FileOffset, model.ErrorCondition);
            }
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Get the report of elements that cannot be built for Civil Map.
        /// </summary>
        private void GetReportCannotBuildC3D()
        {
            // A thin wrapper that fixes the target for the menu handler; GetReportCannotBuild
            // builds the report.
            GetReportCannotBuild(GenioBuildTarget.CivilMap);
        }
        
        /// <summary>
        /// Get the report of elements that cannot be built for Dynamite VSP.
        /// </summary>
        private void GetReportCannotBuildDVSP()
        {
            // The same wrapper for the DynamiteVSP target.
            GetReportCannotBuild(GenioBuildTarget.DynamiteVSP);
        }

        /// <summary>
        /// Get the report of elements that cannot be built for the target.
        /// </summary>
        private void GetReportCannotBuild(GenioBuildTarget target)
        {
            // Lists every element, read or not and of any type, for which CanBuild returns false
            // for the given target.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                                 Elm  Segmnts        PC  Closed  Type\n");
            records.Append("------- ---------------------------------- ------  -------  --------  ------  --------------------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];
                    if (!elm.CanBuild(target))
                    {
                        // Shown when the element has no segment list; otherwise the segment count
                        // is formatted with the invariant culture.
                        string countString = "null";
                        var discons = elm.GetDisconSegmentPoints();
                        if (discons != null)
                            countString = discons.Count.ToString(CultureInfo.InvariantCulture);

                        // PC is the element's RecordCount, and Closed is its IsClosed flag.
                        records.AppendFormat("{0,6}: {1,-34} [{2,-4}]  {3,7}  {4,8}  {5,-6}  {6}\n",
                            m, model.Name, elm.Name, countString, elm.RecordCount, elm.IsClosed, elm.ElementType);
                    }
                }// end e
            }// end m
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Calculate and report the boundary of the scene.
        /// </summary>
        private void GetReportSceneBoundary()
        {
            // We'll track how many coordinates we've checked
            long numCheckedCoordinates = 0;
            
            // work out the size of the scene
            int numElements = 0;
            // The total number of elements across all models, used only as the bar's Maximum
            // below.
            for (int i = 0; i < data.ModelCount; i++)
                numElements += data[i].ElementCount;

            progressBar.Value = 0;
            progressBar.Maximum = numElements;
            statusLabel.Text = "Accessing and formatting data...";
            Application.DoEvents();

            // Starting from the extreme doubles means the first coordinate replaces both bounds.
            // With no coordinates at all, Min shows Double.MaxValue and Max shows Double.MinValue.
            Vec3D min = new Vec3D(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            Vec3D max = new Vec3D(Double.MinValue, Double.MinValue, Double.MinValue);

            // enumerate all models/elements/points searching for min/max.
            for (int i = 0; i < data.ModelCount; i++)
            {
                GenioModel model = data[i];
                for (int j = 0; j < model.ElementCount; j++)
                {
                    // get the element.
                    GenioElement elm = model[j];
                    // A null element is skipped and the scan goes on.
                    if (elm != null)
                    {
                        // Get top and bottom coordinate
                        for (int m = 0; m < elm.RecordCount; m++)
                        {
                            // Each record's coordinate comes from GetCoordinate. Only X and Y take
                            // part; Z is ignored.
                            var record = elm.GetCoordinate(m);

                            // Negative X and Y are made positive before comparing, so the bounds
                            // cover absolute values. For example, (-5, 3) and (2, -8) become (5,
                            // 3) and (2, 8), giving Min (2, 3) and Max (5, 8).
                            if (record.X < 0)
                                record.X *= -1;
                            if (record.Y < 0)
                                record.Y *= -1;

                            // Test max for X and Y
                            if (record.X > max.X)
                                max.X = record.X;
                            if (record.Y > max.Y)
                                max.Y = record.Y;

                            // Test min for X and Y
                            if (record.X < min.X)
                                min.X = record.X;
                            if (record.Y < min.Y)
                                min.Y = record.Y;

                            // Counts every coordinate examined; the report doubles this figure for
                            // the X and Y values.
                            numCheckedCoordinates++;
                        }
                    }
                }
            }
            statusLabel.Text = String.Empty;
            progressBar.Value = 0;

            // Show the bounding box scene edge points
            StringBuilder records = new StringBuilder();
            records.Append("\n                        X                  Y\n");
            records.Append("       ------------------ ------------------\n");
            // The bounds print in default double form, right-aligned in 18 characters, not in the
            // six-decimal format of the dumps.
            records.AppendFormat(" Min : {0,18} {1,18}\n", min.X, min.Y);
            records.AppendFormat(" Max : {0,18} {1,18}\n", max.X, max.Y);
            records.AppendFormat("\n Total Coordinates Checked : {0} ({1} doubles)\n", numCheckedCoordinates, numCheckedCoordinates*2);
            rtbOutput.Text = records.ToString();
        }
        /// <summary>
        /// Get the list of model elements with discontinuities bundled as a report string.
        /// </summary>
        private void GetReportDisconStrings()
        {
            // Lists every element that has discontinuity segments and checks whether its Start and
            // End markers pair up.
            StringBuilder records = new StringBuilder();
            records.Append("\n  Index Model                                 Elm  Segmnts  Start    End  Match Type\n");
            records.Append("------- ---------------------------------- ------  ------- ------ ------ ------ --------------------\n");
            for (int m = 0; m < data.ModelCount; m++)
            {
                GenioModel model = data[m];
                for (int e = 0; e < model.ElementCount; e++)
                {
                    GenioElement elm = model[e];

                    var discons = elm.GetDisconSegmentPoints();
                    // Elements without a segment list are left out entirely.
                    if (discons == null)
                        continue;

                    // Quick analysis to count the stats...
                    int starts = 0;
                    int ends = 0;
                    int matches = 0;
                    // True only while the previous entry was a Start, so an End counts as a match
                    // only when the entry right before it is a Start.
                    bool hasStarted = false;
                    // The scan covers the full Length of Discontinuities, whatever RecordCount is.
                    for (int i = 0; i < elm.Discontinuities.Length; i++)
                    {
                        switch (elm.Discontinuities[i])
                        {
                            case GenioDiscontinuity.Start:
                                starts++;
                                hasStarted = true;
                                break;
                            case GenioDiscontinuity.End:
                                ends++;
                                if (hasStarted)
                                    matches++;
                                // An End clears the flag, so a second End straight after a matched
                                // pair counts as an end but not as a match.
                                hasStarted = false;
                                break;
                            // Any marker other than Start or End cancels a pending start. For
                            // example, Start, End, Start, another value, End gives starts 2, ends
                            // 2 and matches 1.
                            default:
                                hasStarted = false;
                                break;
                        }
                    }
                        
                    // The Segmnts column comes from GetDisconSegmentPoints, while starts, ends and
                    // matches come from the scan above, so the two can be compared row by row.
                    records.AppendFormat("{0,6}: {1,-34} [{2,-4}]  {3,7} {4,6} {5,6} {6,6}  {7}\n",
                        m, model.Name, elm.Name, discons.Count, starts, ends, matches, elm.ElementType);

                    // Any imbalance, as in the example above, adds a dashed line under the row. An
                    // element whose starts, ends and matches are all equal gets no line.
                    if (starts != ends || matches != starts || matches != ends)
                        records.Append("                                                           --------------------\n");
                }// end e
            }// end m
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Reports how the faces of the element's triangulation refer to each other through their
        /// Adjoining values, and lists the faces that have a vertex at Z -999 or -999.9. It returns
        /// without output unless the element is a read GenioTriangulation with at least one face.
        /// Nonzero Adjoining values are used as 1-based face numbers, and 0 is counted separately.
        /// </summary>
        private void AnalyzeTriangles()
        {
            // Same precondition sequence as OutputMesh, so on unsuitable elements the action does
            // nothing.
            if (!element.IsValidRead)
                return;
            if (element.ElementType != GenioElementType.Triangle)
                return;

            // get the triangle faces
            GenioTriangulation tri = element as GenioTriangulation;
            if (tri == null)
                return;
            if (tri.Faces.Count == 0)
                return;

            // report.
            progressBar.Value = 0;
            progressBar.Maximum = tri.Faces.Count;
            statusLabel.Text = "Analyzing triangles...";
            Application.DoEvents();

            // Check for zero and create array of adjoining matches
            int zero = 0;
            // matches[k] ends up holding how many Adjoining slots, across all faces, name face k +
            // 1. Each nonzero value must lie in 1..Faces.Count, or the index is out of range.
            int[] matches = new int[tri.Faces.Count];

            for (int fi = 0; fi < tri.Faces.Count; fi++)
            {
                // Example: if face 1 names face 2 in slot A, face 2 names face 1 in slot A and all
                // other slots are 0, then zero is 4 and matches[0] and matches[1] are both 1.
                if (tri.Faces[fi].AdjoiningA == 0)
                    zero++;
                else
                    matches[tri.Faces[fi].AdjoiningA - 1]++;

                if (tri.Faces[fi].AdjoiningB == 0)
                    zero++;
                else
                    matches[tri.Faces[fi].AdjoiningB - 1]++;

                if (tri.Faces[fi].AdjoiningC == 0)
                    zero++;
                else
                    matches[tri.Faces[fi].AdjoiningC - 1]++;

                // Each of the three passes advances the bar exactly Faces.Count times, and the bar
                // is reset to 0 between them, so Value never passes Maximum.
                progressBar.Value++;
            }

            // Count the matching adjoining tris
            progressBar.Value = 0;
            int noMatch = 0;
            int oneMatch = 0;
            int twoMatch = 0;
            int threeMatch = 0;
            int fourPlusMatch = 0;
            for (int fi = 0; fi < tri.Faces.Count; fi++)
            {
                // Buckets faces by how often they are referenced: 0, 1, 2, 3, or more than 3. In
                // the example above, both faces fall in the single bucket.
                if (matches[fi] == 0)
                    noMatch++;
                else if (matches[fi] == 1)
                    oneMatch++;
                else if (matches[fi] == 2)
                    twoMatch++;
                else if (matches[fi] == 3)
                    threeMatch++;
                else if (matches[fi] > 3)
                    fourPlusMatch++;
                progressBar.Value++;
            }

            // count all null triangles first
            progressBar.Value = 0;
            // The first pass only counts qualifying faces, so that the array below can be sized
            // exactly.
            int noTriCount = 0;
            for (int pi = 0; pi < tri.Faces.Count; pi++)
            {
                // A face qualifies when any of its three vertices has Z exactly equal to -999 or
                // -999.9, compared as doubles. Its vertex indices must be valid positions in
                // Points.
                if (tri.Points[tri.Faces[pi].IndexA].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexA].Z == -999.9 ||
                    tri.Points[tri.Faces[pi].IndexB].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexB].Z == -999.9 ||
                    tri.Points[tri.Faces[pi].IndexC].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexC].Z == -999.9)
                {
                    noTriCount++;
                }
                progressBar.Value++;
            }

            // we've counted now create and fill an array.
            progressBar.Value = 0;
            // The second pass repeats the same test to fill the array, so the two conditions must
            // stay identical or the array is over- or under-filled.
            int[] noTri = new int[noTriCount];
            noTriCount = 0;
            for (int pi = 0; pi < tri.Faces.Count; pi++)
            {
                if (tri.Points[tri.Faces[pi].IndexA].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexA].Z == -999.9 ||
                    tri.Points[tri.Faces[pi].IndexB].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexB].Z == -999.9 ||
                    tri.Points[tri.Faces[pi].IndexC].Z == -999 ||
                    tri.Points[tri.Faces[pi].IndexC].Z == -999.9)
                {
                    // Stored 1-based, so the face at index 4 is kept as 5; the listing below
                    // subtracts 1 to reach it again.
                    noTri[noTriCount] = (pi + 1);
                    noTriCount++;
                }
                progressBar.Value++;
            }

            // finished.
            statusLabel.Text = String.Empty;
            progressBar.Value = 0;

            // show report.
            StringBuilder records = new StringBuilder();
            records.Append("\n");
            // The number of slots holding 0, over all three slots of all faces.
            records.AppendFormat("  Number of Adjoining Index 0 found    : {0}\n\n", zero);
            records.AppendFormat("  Number of Zero    Adjoined Triangles : {0}\n", noMatch);
            records.AppendFormat("  Number of Single  Adjoined Triangles : {0}\n", oneMatch);
            records.AppendFormat("  Number of Double  Adjoined Triangles : {0}\n", twoMatch);
            records.AppendFormat("  Number of Tripple Adjoined Triangles : {0}\n", threeMatch);
            records.AppendFormat("  Number of > 3     Adjoined Triangles : {0}\n", fourPlusMatch);
            records.AppendFormat("\n  All Null Triangles (1-based index) : {0} - And their Adjoining Triangles\n\n", noTri.Length);
            // Each listed face shows its three Adjoining values exactly as stored.
            for (int l = 0; l < noTri.Length; l++)
                records.AppendFormat("{0,10} - {1,8} {2,8} {3,8}\n", noTri[l], tri.Faces[noTri[l] - 1].AdjoiningA, tri.Faces[noTri[l] - 1].AdjoiningB, tri.Faces[noTri[l] - 1].AdjoiningC);
            rtbOutput.Text = records.ToString();
        }

        /// <summary>
        /// Shows the element as GetOutputChunk produces it, replacing the output box text; no file
        /// is written.
        /// </summary>
        private void ShowExportString()
        {
            rtbOutput.Text = element.GetOutputChunk(true);
        }

        /// <summary>
        /// The text-only counterpart of the model exports. It reads the model field, so it is
        /// reachable only through the Model Functions drop-down.
        /// </summary>
        private void ShowExportModel()
        {
            // The model as the export writes it, with the elements that have been read.
            StringBuilder chunk = new StringBuilder(GenioWriter.GetModelStatement(model));
            // Unread elements are left out, matching the IsValidRead filters of the model file
            // exports.
            for (int i = 0; i < model.ElementCount; i++)
            {
                if (model[i].IsValidRead)
                    chunk.Append(model[i].GetOutputChunk(true));
            }
            rtbOutput.Text = chunk.Append(GenioWriter.EndOfModel).ToString();
        }

        #endregion
        #region Control Handlers

        /// <summary>
        /// Rebuilds the element or model view, replacing any report text in the box.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void tsbShowDetails_Click(object sender, EventArgs e)
        {
            // Flips the flag and shows the matching icon, then rebuilds so that the record dump
            // appears or disappears at once.
            if (showDetails)
            {
                showDetails = false;
                tsbShowDetails.Image = Properties.Resources.Invalid_Hide;
            }
            else
            {
                showDetails = true;
                tsbShowDetails.Image = Properties.Resources.Invalid_Show;
            }
            RefreshData();
        }

        /// <summary>
        /// Each handler below forwards to one method. Their menu items are enabled or disabled in
        /// the constructors and in DumpMXTriangleString.
        /// </summary>
        private void OutputMesh_Click(object sender, EventArgs e)
        {
            OutputMesh();
        }

        private void tsmiExportString_Click(object sender, EventArgs e)
        {
            OutputString();
        }

        private void tsmiExportStringDiscon_Click(object sender, EventArgs e)
        {
            OutputStringDiscon();
        }

        private void tsmiShowStringExport_Click(object sender, EventArgs e)
        {
            ShowExportString();
        }

        private void tsmiAnalyzeTriangleString_Click(object sender, EventArgs e)
        {
            AnalyzeTriangles();
        }

        private void tsmiExportMeshAll_Click(object sender, EventArgs e)
        {
            OutputMeshAll();
        }

        private void tsmiExportStringAll_Click(object sender, EventArgs e)
        {
            OutputStringAll();
        }

        private void tsmiExportStringDisconAll_Click(object sender, EventArgs e)
        {
            OutputStringDisconAll();
        }

        private void tsmiShowModelExport_Click(object sender, EventArgs e)
        {
            ShowExportModel();
        }

        /// <summary>
        /// The report handlers work in both modes, because each report reads only data.
        /// </summary>
        private void tsmiReportNo001_Click(object sender, EventArgs e)
        {
            GetReportElementsNo001();
        }

        private void tsmiReportNo003_Click(object sender, EventArgs e)
        {
            GetReportElementsNo003();
        }

        private void tsmiReportInvalidStrings_Click(object sender, EventArgs e)
        {
            GetReportInvalidElements();
        }

        private void tsmiReportUndefinedStrings_Click(object sender, EventArgs e)
        {
            GetReportUndefinedElements();
        }

        private void tsmiReportModels_Click(object sender, EventArgs e)
        {
            GetReportModels();
        }

        private void tsmiReportCannotBuildC3D_Click(object sender, EventArgs e)
        {
            GetReportCannotBuildC3D();
        }

        private void tsmiReportCannotBuildDVSP_Click(object sender, EventArgs e)
        {
            GetReportCannotBuildDVSP();
        }

        private void tsmiReportSceneBoundary_Click(object sender, EventArgs e)
        {
            GetReportSceneBoundary();
        }

        private void tsmiReportDisconStrings_Click(object sender, EventArgs e)
        {
            GetReportDisconStrings();
        }

        #endregion
        #region Export Handling

        /// <summary>
        /// Writes one triangulation as a text mesh: the point count, the face count, one "X,Y,Z"
        /// line per point, then one line of three 1-based point numbers per face.
        /// </summary>
        private void OutputMesh()
        {
            // all kinds of precondition checks...
            if (!element.IsValidRead)
                return;
            // These checks repeat the constructor's enabling test, so a call on an unsuitable
            // element returns before any dialog opens.
            if (element.ElementType != GenioElementType.Triangle)
                return;

            // get the triangle faces
            GenioTriangulation tri = element as GenioTriangulation;
            if (tri == null)
                return;
            // A triangulation without faces produces no dialog and no file.
            if (tri.Faces.Count == 0)
                return;

            // open a save file dialog
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMMesh.txt"
            };

            // write out a file to the selected location
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Any exception while creating or writing the file is shown in a message box, and
                // the method then returns normally.
                try
                {
                    // StreamWriter creates or overwrites the chosen file, and the using block
                    // disposes it even when a write throws.
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        // write out the sizes
                        sw.WriteLine(tri.Points.Count);
                        // The two counts lead the file, so a reader knows how many point lines and
                        // face lines follow.
                        sw.WriteLine(tri.Faces.Count);

                        // write out points
                        for (int p = 0; p < tri.Points.Count; p++)
                        {
                            sw.WriteLine("{0},{1},{2}", tri.Points[p].X, tri.Points[p].Y, tri.Points[p].Z);
                        }

                        // write out faces
                        for (int f = 0; f < tri.Faces.Count; f++)
                        {
                            // Face indices are stored 0-based and written 1-based, so a face on
                            // points 0, 1 and 2 is written as "1,2,3".
                            sw.WriteLine("{0},{1},{2}", (tri.Faces[f].IndexA + 1), (tri.Faces[f].IndexB + 1), (tri.Faces[f].IndexC + 1));
                        }
                        sw.Close();
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save mesh file! " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Merges every read triangulation in the model that has faces into one mesh file, in the
        /// same layout as OutputMesh. A first pass totals the points and faces for the header.
        /// </summary>
        private void OutputMeshAll()
        {
            // get total faces
            int totalFaces = 0;
            int totalPoints = 0;
            // The totals use the same filter as the two writing passes: read Triangle elements
            // that cast to GenioTriangulation and have faces.
            for (int el = 0; el < model.ElementCount; el++)
            {
                GenioElement elm = model[el];
                if (elm.ElementType == GenioElementType.Triangle)
                {
                    if (elm.IsValidRead)
                    {
                        GenioTriangulation tri = elm as GenioTriangulation;
                        if (tri != null)
                        {
                            if (tri.Faces.Count != 0)
                            {
                                totalFaces += tri.Faces.Count;
                                totalPoints += tri.Points.Count;
                            }
                        }
                    }
                }
            }
            // With no qualifying triangulation there is no dialog and no file.
            if (totalFaces == 0 || totalPoints == 0)
                return;

            // open a save file dialog
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMMesh.txt"
            };

            // write out a file to the selected location
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        // write out th sizes
                        sw.WriteLine(totalPoints);
                        sw.WriteLine(totalFaces);

                        // write out all the points.
                        for (int el = 0; el < model.ElementCount; el++)
                        {
                            // All points are written first, element by element in model order, so
                            // each triangulation's points form one consecutive block.
                            GenioElement elm = model[el];
                            if (elm.ElementType == GenioElementType.Triangle)
                            {
                                if (elm.IsValidRead)
                                {
                                    GenioTriangulation tri = elm as GenioTriangulation;
                                    if (tri != null)
                                    {
                                        if (tri.Faces.Count != 0)
                                        {
                                            for (int p = 0; p < tri.Points.Count; p++)
                                                sw.WriteLine("{0},{1},{2}", tri.Points[p].X, tri.Points[p].Y, tri.Points[p].Z);
                                        }
                                    }
                                }
                            }
                        }

                        // write out all the faces
                        int ptIndex = 0;
                        // ptIndex keeps a running count of the points written for earlier
                        // triangulations. It turns each element's local indices into positions in
                        // the merged point list.
                        for (int el = 0; el < model.ElementCount; el++)
                        {
                            GenioElement elm = model[el];
                            // The face pass must skip exactly the elements the point pass skipped,
                            // or the offsets point into the wrong block.
                            if (elm.ElementType == GenioElementType.Triangle && elm.IsValidRead)
                            {
                                GenioTriangulation tri = elm as GenioTriangulation;
                                if (tri != null)
                                {
                                    if (tri.Faces.Count != 0)
                                    {
                                        for (int f = 0; f < tri.Faces.Count; f++)
                                            sw.WriteLine("{0},{1},{2}", (tri.Faces[f].IndexA + 1 + ptIndex), (tri.Faces[f].IndexB + 1 + ptIndex), (tri.Faces[f].IndexC + 1 + ptIndex));
                                        // ptIndex moves on only after this element's faces are
                                        // written. For example, if the first triangulation has 10
                                        // points, a face 0, 1, 2 of the second is written as
                                        // "11,12,13".
                                        ptIndex += tri.Points.Count;
                                    }
                                }
                            }
                        }
                        sw.Close();
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save mesh file! " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes one string block: the name, the segment count 1, the record count, then one
        /// "X,Y,Z" line per record. WriteDisconString uses the same block shape with several
        /// segments, each carrying its own count.
        /// </summary>
        private static void WriteString(GenioElement elm, TextWriter sw)
        {
            string name = elm.StringOption.Name;
            // An empty or null name is written as the fixed placeholder "NoNa", so the name line
            // is never blank.
            if (String.IsNullOrEmpty(name))
                name = "NoNa";

            sw.WriteLine(name);
            sw.WriteLine("1");
            sw.WriteLine(elm.RecordCount);
            for (int p = 0; p < elm.RecordCount; p++)
            {
                Vec3D pos = elm.GetCoordinate(p);

                // Negative X and Y are written as positive values, as in the scene boundary scan;
                // Z is written unchanged.
                if (pos.X < 0)
                    pos.X *= -1;
                if (pos.Y < 0)
                    pos.Y *= -1;

                sw.WriteLine("{0},{1},{2}", pos.X, pos.Y, pos.Z);
            }
        }

        /// <summary>
        /// Writes the element to a file as a single string block; the leading "1" is the number of
        /// blocks that follow.
        /// </summary>
        private void OutputString()
        {
            // A string with fewer than two records produces no dialog and no file.
            if (element.RecordCount < 2)
                return;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMShape.txt"
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        sw.WriteLine("1");
                        WriteString(element, sw);
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save strings file! " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes every read non-triangle element with at least two records as one block each. A
        /// first pass counts those elements for the file header.
        /// </summary>
        private void OutputStringAll()
        {
            int numElements = 0;
            // This counting filter must match the writing filter below, since the count written
            // first tells a reader how many blocks follow.
            for (int el = 0; el < model.ElementCount; el++)
            {
                GenioElement elm = model[el];
                if (elm.ElementType != GenioElementType.Triangle)
                {
                    if (elm.IsValidRead)
                    {
                        if (elm.RecordCount >= 2)
                            numElements++;
                    }
                }
            }
            if (numElements == 0)
                return;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMShape.txt"
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        sw.WriteLine(numElements);
                        for (int el = 0; el < model.ElementCount; el++)
                        {
                            GenioElement elm = model[el];
                            if (elm.ElementType != GenioElementType.Triangle)
                            {
                                if (elm.IsValidRead)
                                {
                                    if (elm.RecordCount >= 2)
                                        WriteString(elm, sw);
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save strings file! " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes a string split at its discontinuity segments: the name, the segment count, then
        /// each segment's point count and points. Without a segment list it falls back to the
        /// single-segment block from WriteString.
        /// </summary>
        private static void WriteDisconString(GenioElement elm, TextWriter sw)
        {
            // Get discon segments
            var segments = elm.GetDisconSegmentPoints();
            if (segments == null)
            {
                WriteString(elm, sw);
                return;
            }

            // Write out the element

            string name = elm.StringOption.Name;
            if (String.IsNullOrEmpty(name))
                name = "NoNa";

            sw.WriteLine(name);
            // For example, two segments holding record indices 0..4 and 5..9 give "2", then "5"
            // and five point lines, then "5" and five more.
            sw.WriteLine(segments.Count);
            for (int s = 0; s < segments.Count; s++)
            {
                sw.WriteLine(segments[s].Count);
                for (int p = 0; p < segments[s].Count; p++)
                {
                    // Segments hold record indices, which GetCoordinate resolves; X and Y are made
                    // positive as in WriteString.
                    Vec3D pos = elm.GetCoordinate(segments[s][p]);

                    if (pos.X < 0)
                        pos.X *= -1;
                    if (pos.Y < 0)
                        pos.Y *= -1;

                    sw.WriteLine("{0},{1},{2}", pos.X, pos.Y, pos.Z);
                }
            }
        }

        /// <summary>
        /// Exports the element split at its discontinuities, but falls back to the plain
        /// OutputString export whenever there is nothing to split.
        /// </summary>
        private void OutputStringDiscon()
        {
            if (element.RecordCount < 2)
                return;

            // Without a discontinuity array the plain export runs instead and shows its own
            // dialog.
            if (element.Discontinuities == null)
            {
                OutputString();
                return;
            }

            int count = 0;
            var discons = element.GetDisconSegmentPoints();
            if (discons != null)
                count = discons.Count;

            // The plain export also runs when DiscontinuityCount is 0 or there is a single
            // segment. With no segment list count stays 0, so that case reaches the dialog, and
            // WriteDisconString writes the plain block itself.
            if (element.DiscontinuityCount == 0 || count == 1)
            {
                OutputString();
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMShape.txt"
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        // One block follows, split into its segments.
                        sw.WriteLine("1");
                        WriteDisconString(element, sw);
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save strings file! " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Model-wide version of OutputStringDiscon. It counts read non-triangle elements with at
        /// least two records, then writes each with WriteDisconString, which writes the plain block
        /// for elements without segments.
        /// </summary>
        private void OutputStringDisconAll()
        {
            int numElements = 0;
            for (int el = 0; el < model.ElementCount; el++)
            {
                GenioElement elm = model[el];
                if (elm.ElementType != GenioElementType.Triangle)
                {
                    if (elm.IsValidRead)
                    {
                        if (elm.RecordCount >= 2)
                            numElements++;
                    }
                }
            }
            if (numElements == 0)
                return;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                InitialDirectory = "C:\\",
                Filter = "txt files (*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = "C:\\GOMShape.txt"
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
                    {
                        // The header counts elements, not segments; each block carries its own
                        // segment count.
                        sw.WriteLine(numElements);
                        for (int el = 0; el < model.ElementCount; el++)
                        {
                            GenioElement elm = model[el];
                            if (elm.ElementType != GenioElementType.Triangle)
                            {
                                if (elm.IsValidRead)
                                {
                                    if (elm.RecordCount >= 2)
                                        WriteDisconString(elm, sw);
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Error: Could not save strings file! " + ex.Message);
                }
            }
        }
        #endregion
        #region Designer stuff

        /// <summary>
        /// Disposed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Standard Form disposal: components is disposed only on an explicit Dispose, then the
            // base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the status strip, with a springing label and a 150-pixel continuous progress bar.
        /// Builds the tool strip with Refresh, the three function drop-downs and the right-aligned
        /// details toggle, and a docked output box with word wrap off so the wide table rows stay
        /// on one line. Every menu item's Click is wired here to the handlers above, and layout is
        /// suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GenioDebugForm));
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            toolStrip = new ToolStrip();
            tsbRefresh = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsddbStringFunctions = new ToolStripDropDownButton();
            tsmiExportMesh = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            tsmiExportString = new ToolStripMenuItem();
            tsmiExportStringDiscon = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            tsmiAnalyzeTriangleString = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            tsmiShowStringExport = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            tsddbModelFunctions = new ToolStripDropDownButton();
            tsmiExportMeshAll = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            tsmiExportStringAll = new ToolStripMenuItem();
            tsmiExportStringDisconAll = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            tsmiShowModelExport = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            tsddbGlobalFunctions = new ToolStripDropDownButton();
            tsmiReportNo001 = new ToolStripMenuItem();
            tsmiReportNo003 = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            tsmiReportModels = new ToolStripMenuItem();
            tsmiReportInvalidStrings = new ToolStripMenuItem();
            tsmiReportUndefinedStrings = new ToolStripMenuItem();
            tsmiReportDisconStrings = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            tsmiReportCannotBuildC3D = new ToolStripMenuItem();
            tsmiReportCannotBuildDVSP = new ToolStripMenuItem();
            tsmiReportSceneBoundary = new ToolStripMenuItem();
            tsbShowDetails = new ToolStripButton();
            tsLabelDetails = new ToolStripLabel();
            rtbOutput = new RichTextBox();
            statusStrip.SuspendLayout();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] {
            statusLabel,
            progressBar});
            statusStrip.Location = new Point(0, 573);
            statusStrip.Name = "statusStrip";
            statusStrip.RenderMode = ToolStripRenderMode.Professional;
            statusStrip.Size = new Size(810, 22);
            statusStrip.TabIndex = 0;
            // 
            // statusLabel
            // 
            statusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text; 
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(643, 17);
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.AutoSize = false;
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(150, 16);
            progressBar.Step = 1;
            progressBar.Style = ProgressBarStyle.Continuous;
            // 
            // toolStrip
            // 
            toolStrip.Items.AddRange(new ToolStripItem[] {
            tsbRefresh,
            toolStripSeparator1,
            tsddbStringFunctions,
            toolStripSeparator2,
            tsddbModelFunctions,
            toolStripSeparator3,
            tsddbGlobalFunctions,
            tsbShowDetails,
            tsLabelDetails}); 
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(810, 25);
            toolStrip.TabIndex = 1;
            // 
            // tsbRefresh
            // 
            tsbRefresh.Image = Properties.Resources.Refresh;
            tsbRefresh.ImageTransparentColor = Color.Magenta;
            tsbRefresh.Name = "tsbRefresh";
            tsbRefresh.Size = new Size(65, 22);
            tsbRefresh.Text = "Refresh";
            tsbRefresh.Click += Refresh_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsddbStringFunctions
            // 
            tsddbStringFunctions.DropDownItems.AddRange(new ToolStripItem[] {
            tsmiExportMesh,
            toolStripSeparator6,
            tsmiExportString,
            tsmiExportStringDiscon,
            toolStripSeparator7,
            tsmiAnalyzeTriangleString,
            toolStripSeparator10,
            tsmiShowStringExport});
            tsddbStringFunctions.Image = Properties.Resources.String;
            tsddbStringFunctions.ImageTransparentColor = Color.Magenta;
            tsddbStringFunctions.Name = "tsddbStringFunctions";
            tsddbStringFunctions.Size = new Size(113, 22);
            tsddbStringFunctions.Text = "String Functions";
            // 
            // tsmiExportMesh
            // 
            tsmiExportMesh.Image = Properties.Resources.Save;
            tsmiExportMesh.Name = "tsmiExportMesh";
            tsmiExportMesh.Size = new Size(256, 22);
            tsmiExportMesh.Text = "Export Triangle String to File...";
            tsmiExportMesh.Click += OutputMesh_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(253, 6);
            // 
            // tsmiExportString
            // 
            tsmiExportString.Image = Properties.Resources.Save;
            tsmiExportString.Name = "tsmiExportString";
            tsmiExportString.Size = new Size(256, 22);
            tsmiExportString.Text = "Export String to File...";
            tsmiExportString.Click += tsmiExportString_Click;
            // 
            // tsmiExportStringDiscon
            // 
            tsmiExportStringDiscon.Image = Properties.Resources.Save;
            tsmiExportStringDiscon.Name = "tsmiExportStringDiscon";
            tsmiExportStringDiscon.Size = new Size(256, 22);
            tsmiExportStringDiscon.Text = "Export String to File (with discon)...";
            tsmiExportStringDiscon.Click += tsmiExportStringDiscon_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(253, 6);
            // 
            // tsmiAnalyzeTriangleString
            // 
            tsmiAnalyzeTriangleString.Image = Properties.Resources.Find;
            tsmiAnalyzeTriangleString.Name = "tsmiAnalyzeTriangleString";
            tsmiAnalyzeTriangleString.Size = new Size(256, 22);
            tsmiAnalyzeTriangleString.Text = "Analyze Triangle String (req. flags!)";
            tsmiAnalyzeTriangleString.Click += tsmiAnalyzeTriangleString_Click;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(253, 6);
            // 
            // tsmiShowStringExport
            // 
            tsmiShowStringExport.Image = Properties.Resources.Find;
            tsmiShowStringExport.Name = "tsmiShowStringExport";
            tsmiShowStringExport.Size = new Size(256, 22);
            tsmiShowStringExport.Text = "Show as GENIO Export";
            tsmiShowStringExport.Click += tsmiShowStringExport_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsddbModelFunctions
            // 
            tsddbModelFunctions.DropDownItems.AddRange(new ToolStripItem[] {
            tsmiExportMeshAll,
            toolStripSeparator8,
            tsmiExportStringAll,
            tsmiExportStringDisconAll,
            toolStripSeparator9,
            tsmiShowModelExport});
            tsddbModelFunctions.Image = Properties.Resources.Model;
            tsddbModelFunctions.ImageTransparentColor = Color.Magenta;
            tsddbModelFunctions.Name = "tsddbModelFunctions";
            tsddbModelFunctions.Size = new Size(113, 22);
            tsddbModelFunctions.Text = "Model Functions";
            // 
            // tsmiExportMeshAll
            // 
            tsmiExportMeshAll.Image = Properties.Resources.Save;
            tsmiExportMeshAll.Name = "tsmiExportMeshAll";
            tsmiExportMeshAll.Size = new Size(275, 22);
            tsmiExportMeshAll.Text = "Export All Triangle Strings to File...";
            tsmiExportMeshAll.Click += tsmiExportMeshAll_Click;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(272, 6);
            // 
            // tsmiExportStringAll
            // 
            tsmiExportStringAll.Image = Properties.Resources.Save;
            tsmiExportStringAll.Name = "tsmiExportStringAll";
            tsmiExportStringAll.Size = new Size(275, 22);
            tsmiExportStringAll.Text = "Export All Strings to File...";
            tsmiExportStringAll.Click += tsmiExportStringAll_Click;
            // 
            // tsmiExportStringDisconAll
            // 
            tsmiExportStringDisconAll.Image = Properties.Resources.Save;
            tsmiExportStringDisconAll.Name = "tsmiExportStringDisconAll";
            tsmiExportStringDisconAll.Size = new Size(275, 22);
            tsmiExportStringDisconAll.Text = "Export All Strings to File (with discon)...";
            tsmiExportStringDisconAll.Click += tsmiExportStringDisconAll_Click;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(272, 6);
            // 
            // tsmiShowModelExport
            // 
            tsmiShowModelExport.Image = Properties.Resources.Find;
            tsmiShowModelExport.Name = "tsmiShowModelExport";
            tsmiShowModelExport.Size = new Size(275, 22);
            tsmiShowModelExport.Text = "Show as GENIO Export";
            tsmiShowModelExport.Click += tsmiShowModelExport_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tsddbGlobalFunctions
            // 
            tsddbGlobalFunctions.DropDownItems.AddRange(new ToolStripItem[] {
            tsmiReportNo001,
            tsmiReportNo003,
            toolStripSeparator4,
            tsmiReportModels,
            tsmiReportInvalidStrings,
            tsmiReportUndefinedStrings,
            tsmiReportDisconStrings,
            toolStripSeparator5,
            tsmiReportCannotBuildC3D,
            tsmiReportCannotBuildDVSP,
            tsmiReportSceneBoundary});
            tsddbGlobalFunctions.Image = Properties.Resources.Global;
            tsddbGlobalFunctions.ImageTransparentColor = Color.Magenta;
            tsddbGlobalFunctions.Name = "tsddbGlobalFunctions";
            tsddbGlobalFunctions.Size = new Size(114, 22);
            tsddbGlobalFunctions.Text = "Global Functions";
            // 
            // tsmiReportNo001
            // 
            tsmiReportNo001.Image = Properties.Resources.Debug_Info;
            tsmiReportNo001.Name = "tsmiReportNo001";
            tsmiReportNo001.Size = new Size(271, 22);
            tsmiReportNo001.Text = "Report: Strings without 001";
            tsmiReportNo001.Click += tsmiReportNo001_Click;
            // 
            // tsmiReportNo003
            // 
            tsmiReportNo003.Image = Properties.Resources.Debug_Info;
            tsmiReportNo003.Name = "tsmiReportNo003";
            tsmiReportNo003.Size = new Size(271, 22);
            tsmiReportNo003.Text = "Report: Strings without 003";
            tsmiReportNo003.Click += tsmiReportNo003_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(268, 6);
            // 
            // tsmiReportModels
            // 
            tsmiReportModels.Image = Properties.Resources.Debug_Info;
            tsmiReportModels.Name = "tsmiReportModels";
            tsmiReportModels.Size = new Size(271, 22);
            tsmiReportModels.Text = "Report: Models";
            tsmiReportModels.Click += tsmiReportModels_Click;
            // 
            // tsmiReportInvalidStrings
            // 
            tsmiReportInvalidStrings.Image = Properties.Resources.Debug_Info;
            tsmiReportInvalidStrings.Name = "tsmiReportInvalidStrings";
            tsmiReportInvalidStrings.Size = new Size(271, 22);
            tsmiReportInvalidStrings.Text = "Report: Invalid Strings";
            tsmiReportInvalidStrings.Click += tsmiReportInvalidStrings_Click;
            // 
            // tsmiReportUndefinedStrings
            // 
            tsmiReportUndefinedStrings.Image = Properties.Resources.Debug_Info;
            tsmiReportUndefinedStrings.Name = "tsmiReportUndefinedStrings";
            tsmiReportUndefinedStrings.Size = new Size(271, 22);
            tsmiReportUndefinedStrings.Text = "Report: Undefined Strings";
            tsmiReportUndefinedStrings.Click += tsmiReportUndefinedStrings_Click;
            // 
            // tsmiReportDisconStrings
            // 
            tsmiReportDisconStrings.Image = Properties.Resources.Debug_Info;
            tsmiReportDisconStrings.Name = "tsmiReportDisconStrings";
            tsmiReportDisconStrings.Size = new Size(271, 22);
            tsmiReportDisconStrings.Text = "Report: Strings with Discontinuities";
            tsmiReportDisconStrings.Click += tsmiReportDisconStrings_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(268, 6);
            // 
            // tsmiReportCannotBuildC3D
            // 
            tsmiReportCannotBuildC3D.Image = Properties.Resources.Debug_Info;
            tsmiReportCannotBuildC3D.Name = "tsmiReportCannotBuildC3D";
            tsmiReportCannotBuildC3D.Size = new Size(271, 22);
            tsmiReportCannotBuildC3D.Text = "Report: Cannot Build for Civil 3D";
            tsmiReportCannotBuildC3D.Click += tsmiReportCannotBuildC3D_Click;
            // 
            // tsmiReportCannotBuildDVSP
            // 
            tsmiReportCannotBuildDVSP.Image = Properties.Resources.Debug_Info;
            tsmiReportCannotBuildDVSP.Name = "tsmiReportCannotBuildDVSP";
            tsmiReportCannotBuildDVSP.Size = new Size(271, 22);
            tsmiReportCannotBuildDVSP.Text = "Report: Cannot Build for Dynamite VSP";
            tsmiReportCannotBuildDVSP.Click += tsmiReportCannotBuildDVSP_Click;
            // 
            // tsmiReportSceneBoundary
            // 
            tsmiReportSceneBoundary.Image = Properties.Resources.Debug_Info;
            tsmiReportSceneBoundary.Name = "tsmiReportSceneBoundary";
            tsmiReportSceneBoundary.Size = new Size(271, 22);
            tsmiReportSceneBoundary.Text = "Report: Scene Boundary";
            tsmiReportSceneBoundary.Click += tsmiReportSceneBoundary_Click;
            // 
            // tsbShowDetails
            // 
            tsbShowDetails.Alignment = ToolStripItemAlignment.Right;
            tsbShowDetails.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbShowDetails.Image = Properties.Resources.Invalid_Hide;
            tsbShowDetails.ImageTransparentColor = Color.Magenta;
            tsbShowDetails.Name = "tsbShowDetails";
            tsbShowDetails.Size = new Size(23, 22);
            tsbShowDetails.Text = "Show/Hide report details";
            tsbShowDetails.Click += tsbShowDetails_Click;
            // 
            // tsLabelDetails
            // 
            tsLabelDetails.Alignment = ToolStripItemAlignment.Right;
            tsLabelDetails.Name = "tsLabelDetails";
            tsLabelDetails.Size = new Size(46, 22);
            tsLabelDetails.Text = "Details :";
            // 
            // rtbOutput
            // 
            rtbOutput.BackColor = Color.LightYellow;
            rtbOutput.Dock = DockStyle.Fill;
            rtbOutput.Font = new Font("Arial monospaced for SAP", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            rtbOutput.Location = new Point(0, 25);
            rtbOutput.Name = "rtbOutput";
            rtbOutput.Size = new Size(810, 548);
            rtbOutput.TabIndex = 2;
            rtbOutput.Text = "";
            rtbOutput.WordWrap = false;
            // 
            // GenioDebugForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(810, 595);
            Controls.Add(rtbOutput);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(600, 400);
            Name = "GenioDebugForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "GENIO Importer Debug Form";
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
