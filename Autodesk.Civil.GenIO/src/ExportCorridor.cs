/*
 * Describes a corridor chosen for export: an ExportElement that reports the C3DCorridor type, plus
 * two flags, both false by default, that ask for its feature lines and sample lines to be
 * extracted as well.
 */
namespace Autodesk.Civil.GenIO
{
    public class ExportCorridor : ExportElement
    {
        private bool extractFeatureLines = false;
        private bool extractSampleLines = false;

        public bool ExtractFeatureLines
        {
            get { return this.extractFeatureLines; }
            set { this.extractFeatureLines = value; }
        }

        public bool ExtractSampleLines
        {
            get { return this.extractSampleLines; }
            set { this.extractSampleLines = value; }
        }

        public override ExportElementType ElementType
        {
            get
            {
                return ExportElementType.C3DCorridor;
            }
        }

        /// <summary>
        /// Leaves name, handle, description and layer null, to be filled in later through the base
        /// properties.
        /// </summary>
        public ExportCorridor() : base()
        {
        }

        public ExportCorridor(string name, string handle, string description, string layerName)
            : base(name, handle, description, layerName)
        {
        }
    }
}
