/*
 * Describes a set of points chosen for export: an ExportElement with no extra data that reports
 * the C3DPoints type.
 */
namespace Autodesk.Civil.GenIO
{
    public class ExportPoints : ExportElement
    {
        public override ExportElementType ElementType
        {
            get
            {
                return ExportElementType.C3DPoints;
            }
        }

        public ExportPoints() : base()
        {
        }

        public ExportPoints(string name, string handle, string description, string layerName)
            : base(name, handle, description, layerName)
        {
        }
    }
}
