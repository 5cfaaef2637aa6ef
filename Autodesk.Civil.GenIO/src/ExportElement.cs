/*
 * Defines the common record for every entry in the export tree. An abstract base holds identity
 * (name, handle, description, layer), selection and export status, an error text, extraction
 * timing, an export id and the TreeNode the entry is shown as. Each subclass overrides ElementType
 * to report its kind. Two small subclasses stand for tree entries that are not drawing objects: a
 * flag node and a parent node that groups others.
 */
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Base class for building the model on the import window
    /// </summary>
    public abstract class ExportElement
    {
        /// <summary>
        /// Protected so that subclass constructors can set it, because the public IsNodeParent has
        /// no setter. Only ExportNodeParent sets it to true.
        /// </summary>
        protected bool elementIsNodeParent;
        private bool isSelected;
        private bool isExported;
        private string errorCondition;
        private string name;
        private string description;
        private string handle;
        private string layerName;

        private float extractionTimeMs;
        private long exportId;
        /// <summary>
        /// Links the element to its tree entry. The element never creates this node itself.
        /// </summary>
        private TreeNode node;

        public bool IsNodeParent
        {
            get { return this.elementIsNodeParent; }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        public bool IsExported
        {
            get { return this.isExported; }
            set { this.isExported = value; }
        }

        public string ErrorCondition
        {
            get { return this.errorCondition; }
            set { this.errorCondition = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string Handle
        {
            get { return this.handle; }
            set { this.handle = value; }
        }

        public string LayerName
        {
            get { return this.layerName; }
            set { this.layerName = value; }
        }

        public float ExtractionTimeMs
        {
            get { return extractionTimeMs; }
            set { extractionTimeMs = value; }
        }

        public long ExportId
        {
            get { return exportId; }
            set { exportId = value; }
        }
        public TreeNode Node
        {
            get { return this.node; }
            set { this.node = value; }
        }

        /// <summary>
        /// Returns Undefined unless a subclass overrides it, and every subclass shown here does
        /// override it.
        /// </summary>
        public virtual ExportElementType ElementType
        {
            get { return ExportElementType.Undefined; }
        }

        public ExportElement()
        {
        }

        /// <summary>
        /// Stores the four values as given, with no null or empty checks.
        /// </summary>
        public ExportElement(string name, string handle, string description, string layerName)
        {
            this.name = name;
            this.handle = handle;
            this.description = description;
            this.layerName = layerName;

        }
    }

    public class ExportNodeFlag : ExportElement
    {
        public override ExportElementType ElementType
        {
            get { return ExportElementType.NodeFlag; }
        }

        /// <summary>
        /// Sets only Name, so handle, description and layer stay null. The explicit false matches
        /// the field's default.
        /// </summary>
        public ExportNodeFlag(string name)
        {
            this.Name = name;
            this.elementIsNodeParent = false;
        }

    }

    public class ExportNodeParent : ExportElement
    {
        public override ExportElementType ElementType
        {
            get { return ExportElementType.NodeParent; }
        }
        /// <summary>
        /// The only constructor shown that makes IsNodeParent true.
        /// </summary>
        public ExportNodeParent(string name)
        {
            this.Name = name;
            this.elementIsNodeParent = true;
        }
    }
}
