namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Export options for one surface. Mesh, boundary and contour extraction are all off by
    /// default.
    /// </summary>
    public class ExportSurface : ExportElement
    {
        
        private ExportSurfaceType surfaceType;
        bool extractMesh = false;
        bool extractBoundary = false;
        bool extractContours = false;

        public ExportSurfaceType SurfaceType
        {
            get { return this.surfaceType; }
            set { this.surfaceType = value; }
        }

        /// <summary>
        /// Specifies that the surface triangle mesh should be extracted.
        /// </summary>
        public bool ExtractMesh
        {
            get { return this.extractMesh; }
            set { this.extractMesh = value; }
        }

        /// <summary>
        /// Specifies that the surface boundaries should be extracted.
        /// </summary>
        public bool ExtractBoundary
        {
            get { return this.extractBoundary; }
            set { this.extractBoundary = value; }
        }

        /// <summary>
        /// Specifies that the surface should calculate surface contours at the interval of the contour dictionary.
        /// </summary>
        public bool ExtractContours
        {
            get { return this.extractContours; }
            set { this.extractContours = value; }
        }

        public override ExportElementType ElementType
        {
            get { return ExportElementType.C3DSurface; }
        }

        /// <summary>
        /// With this constructor SurfaceType keeps the enum's default value until it is set.
        /// </summary>
        public ExportSurface()
        {
        }

        /// <summary>
        /// Unlike the other element types, the surface type is fixed at construction here.
        /// </summary>
        public ExportSurface(string name, string handle, string description, string layerName,
                             ExportSurfaceType surfaceType)
            : base(name, handle, description, layerName)
        {
            this.surfaceType = surfaceType;
        }
    }
}
