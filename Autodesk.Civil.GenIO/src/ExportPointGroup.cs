/*
 * Describes a point group chosen for export: an ExportElement with no data of its own that reports
 * the C3DPointGroup type.
 */
namespace Autodesk.Civil.GenIO
{
    public class ExportPointGroup : ExportElement
    {
        public override ExportElementType ElementType
        {
            get
            {
                return ExportElementType.C3DPointGroup;
            }
        }

        public ExportPointGroup() : base()
        {
        }

        public ExportPointGroup(string name, string handle, string description, string layerName)
            : base(name, handle, description, layerName)
        {
        }
    }
}
