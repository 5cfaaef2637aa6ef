using Autodesk.CVE.Data.GenIO;
using Autodesk.CVE.Data.Mx;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// The options of one import, gathered from the import form. The defaults are the form's
    /// own defaults, for the groups where no radio button is checked.
    /// </summary>
    public class ImportOptions
    {
        public string FileName { get; set; } = string.Empty;
        public bool IgnoreDuplicateElements { get; set; } = true;
        public bool ReportProgressOnCommandLine { get; set; }
        public double DefaultZ { get; set; }
        public string PointFilesPath { get; set; } = string.Empty;
        public bool AddXRecordData { get; set; } = true;
        public bool AddXRecordDataToPoints { get; set; } = true;

        public string SurfaceStyleName { get; set; } = string.Empty;
        public string AlignmentStyleName { get; set; } = string.Empty;
        public string AlignmentLabelStyleName { get; set; } = string.Empty;
        public string ProfileStyleName { get; set; } = string.Empty;
        public string ProfileViewStyleName { get; set; } = string.Empty;
        public string FormatDescription { get; set; } = string.Empty;
        public string PointStyle { get; set; } = string.Empty;
        public string PointLabelStyle { get; set; } = string.Empty;

        public ElementNaming SurfaceNaming { get; set; } = ElementNaming.PrefixModelNameAndPostfixUniqueNumber;
        public SurfaceCreationType SurfaceCreation { get; set; } = SurfaceCreationType.Breaklines;

        public LayerMatcher LayerMatcher { get; } = new();
        public LayerAssignments LayerAssignment { get; set; } = LayerAssignments.FromStringWithVariables;
        public string LayerWithVariables { get; set; } = "GENIO [*modelname*]";

        /// <summary>Also the matcher's layer for labels no mask matches, so it must name a usable layer.</summary>
        public string LayerToAssign { get; set; } = "0";

        public SiteAssignments SiteAssignment { get; set; } = SiteAssignments.FromStringWithVariables;
        public string SiteWithVariables { get; set; } = "GENIO [*modelname*]";
        public string SiteToAssign { get; set; } = string.Empty;

        public AlignmentSpiralTypes AlignmentSpiralType { get; set; } = AlignmentSpiralTypes.Clothoid;

        /// <summary>True when other changes what a scan of the file finds: another file, or the duplicate rule.</summary>
        public bool RequiresScan(ImportOptions other)
        {
            return FileName != other.FileName || IgnoreDuplicateElements != other.IgnoreDuplicateElements;
        }

        /// <summary>Gives the reader the options its scan uses.</summary>
        public void Assign(GenioReader reader)
        {
            reader.FileName = FileName;
            reader.IgnoreDuplicateElements = IgnoreDuplicateElements;
        }

        /// <summary>Gives the model-file reader the file its scan reads.</summary>
        public void Assign(MxReader reader)
        {
            reader.FileName = FileName;
        }
    }
}
