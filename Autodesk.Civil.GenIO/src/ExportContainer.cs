/*
 * Holds the flat list of export elements and counts how many of them are selected.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.GenIO
{
    public class ExportContainer
    {
        private List<ExportElement> elements = new List<ExportElement>();

        public ExportContainer()
        {
        }

        /// <summary>
        /// Returns the live list itself with no copy, so callers add and remove elements on it
        /// directly.
        /// </summary>
        public List<ExportElement> Elements
        {
            get { return this.elements; }
        }

        /// <summary>
        /// Recounted on every read by scanning the whole list. An empty list gives 0.
        /// </summary>
        public int SelectedElementsCount
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < this.elements.Count; i++)
                {
                    if (this.elements[i].IsSelected == true)
                    {
                        ret++;
                    }
                }
                return ret;
            }
        }
    }
}
