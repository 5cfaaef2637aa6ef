// Stand-in for the models of the model-file data library: what the scan found of each model in a
// file, with only the members the model-file import form uses.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.CVE.Data.Mx
{
    /// <summary>The models found in a model file.</summary>
    public class MxData
    {
        private readonly List<MxModel> models = new List<MxModel>();

        public int ModelCount => models.Count;

        public MxModel this[int index] => models[index];

        internal void Add(MxModel model)
        {
            models.Add(model);
        }

        public void Clear()
        {
            models.Clear();
        }
    }

    /// <summary>A model of a model file and its elements.</summary>
    public class MxModel
    {
        private readonly List<MxElement> elements = new List<MxElement>();

        internal MxModel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public int ElementCount => elements.Count;

        public MxElement this[int index] => elements[index];

        /// <summary>True when the model holds a valid, supported element.</summary>
        public bool IsValid { get; private set; }

        /// <summary>Why the model is not valid.</summary>
        public string ErrorCondition { get; private set; }

        public MxModelStatus Status { get; private set; }

        public int SelectedElementCount => elements.Count(e => e.IsSelected);

        public int ValidSupportedElementCount { get; private set; }

        public int InvalidElementCount { get; private set; }

        public int UnsupportedElementCount { get; private set; }

        public bool IsSelected { get; set; }

        public ListViewItem ListItem { get; set; }

        /// <summary>
        /// The list items of all elements, or with validOnly of the valid, supported ones; null
        /// when there are none.
        /// </summary>
        public ListViewItem[] GetElementListItems(bool validOnly)
        {
            var items = elements.Where(e => !validOnly || (e.IsValid && e.IsSupported)).Select(e => e.ListItem).ToArray();
            return items.Length == 0 ? null : items;
        }

        internal void Add(MxElement element)
        {
            elements.Add(element);
        }

        /// <summary>Counts the elements the scan found and sets the status from the counts.</summary>
        internal void Validate()
        {
            InvalidElementCount = elements.Count(e => !e.IsValid);
            UnsupportedElementCount = elements.Count(e => e.IsValid && !e.IsSupported);
            ValidSupportedElementCount = elements.Count - InvalidElementCount - UnsupportedElementCount;
            IsValid = ValidSupportedElementCount > 0;
            if (InvalidElementCount == elements.Count)
            {
                Status = MxModelStatus.Error;
                ErrorCondition = "The model holds no valid element.";
            }
            else if (!IsValid)
            {
                Status = MxModelStatus.Unsupported;
                ErrorCondition = "No valid element of the model is supported.";
            }
            else
            {
                Status = UnsupportedElementCount > 0 ? MxModelStatus.UnsupportedVertexGroup : MxModelStatus.Ok;
            }
        }
    }
}
