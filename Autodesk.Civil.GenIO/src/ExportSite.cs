namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Export options for one site. The three extract flags start false because they have no
    /// initializer.
    /// </summary>
    public class ExportSite : ExportElement
    {

        bool extractAlignments;
        bool extractFeatureLines;
        bool extractPlots;

        /// <summary>
        /// Boolean to specify whether to parent contained alignments to this site.
        /// </summary>
        public bool ExtractAlignments
        {
            get { return extractAlignments; }
            set { extractAlignments = value; }
        }
        /// <summary>
        /// Boolean to specify whether to parent contained feature lines to this site.
        /// </summary>
        public bool ExtractFeatureLines
        {
            get { return extractFeatureLines; }
            set { extractFeatureLines = value; }
        }
        /// <summary>
        /// Boolean to specify whether to extract plots contained by this site.
        /// </summary>
        public bool ExtractPlots
        {
            get { return extractPlots; }
            set { extractPlots = value; }
        }

        public override ExportElementType ElementType
        {
            get
            {
                return ExportElementType.C3DSite;
            }
        }

        public ExportSite() : base()
        {
        }

        /// <summary>
        /// Only the common fields are set here, and all three extract flags stay false.
        /// </summary>
        public ExportSite(string name, string handle, string description, string layerName) : base(name, handle, description, layerName)
        {
        }
    }
}
