using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// This class implements the IComparer interface. It is used for 
    /// sorting data in the list view.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted.
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (e.g. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object.
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Constructor.  Initializes various elements.
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'.
            ColumnToSort = 0;

            // Initialize the sort order to 'none'.
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object.
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares 
        /// the two items that are passed in using a case-insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared.</param>
        /// <param name="y">Second object to be compared.</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;

            // Compare the column text, result is negative if the row comes alphabetically before;
            // positive if the row comes after; and zero if the two rows are in the same position.
            compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text,
                        listviewY.SubItems[ColumnToSort].Text);

            // Reverse the sign (+/-) for a descending sort (since the sign determines
            // which row comes first).
            if (OrderOfSort == SortOrder.Ascending)
                return compareResult;
            else if (OrderOfSort == SortOrder.Descending)
                return (-compareResult);
            else
                return 0;
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            get
            {
                return ColumnToSort;
            }
            set
            {
                ColumnToSort = value;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            get
            {
                return OrderOfSort;
            }
            set
            {
                OrderOfSort = value;
            }
        }
    }

    [Serializable]
    public class SimpleListViewTextSort : IComparer
    {
        public SimpleListViewTextSort(int column, bool ascending)
        {
            vColumn = column;
            vAscending = ascending;
        }

        public int Compare(object x, object y) // IComparer Member
        {
            var lhs = x as ListViewItem;
            var rhs = y as ListViewItem;

            // Anything that is not a ListViewItem compares as equal instead of throwing.
            if (lhs == null || rhs == null)
                return 0;

            var lhsSubItems = lhs.SubItems;
            var rhsSubItems = rhs.SubItems;

            var lhsText = lhsSubItems.Count > vColumn ? lhsSubItems[vColumn].Text : string.Empty;
            var rhsText = rhsSubItems.Count > vColumn ? rhsSubItems[vColumn].Text : string.Empty;

            var result = 0;
            // Either text being empty, including a column index past the item's last subitem,
            // falls back to an ordinal CompareTo, so an empty cell sorts before any non-empty one
            // and never reaches the numeric or date parsers.
            if (lhsText.Length == 0 || rhsText.Length == 0)
                result = lhsText.CompareTo(rhsText);
            else
                result = OnCompare(lhsText, rhsText);

            // Negating after OnCompare reverses every comparer type the same way, including the
            // empty-text fallback.
            if (!vAscending)
                result = -result;

            return result;
        }

        protected virtual int OnCompare(string lhs, string rhs)
        {
            return string.Compare(lhs, rhs, ignoreCase: false, System.Globalization.CultureInfo.InvariantCulture);
        }

        private readonly int vColumn;
        private readonly bool vAscending;
    }

    [Serializable]
    public class SimpleListViewTextCaseInsensitiveSort : SimpleListViewTextSort
    {
        public SimpleListViewTextCaseInsensitiveSort(int column, bool ascending)
            : base(column, ascending)
        {
        }

        protected override int OnCompare(string lhs, string rhs)
        {
            return string.Compare(lhs, rhs, ignoreCase: true, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [Serializable]
    public class SimpleListViewDateSort : SimpleListViewTextSort
    {
        public SimpleListViewDateSort(int column, bool ascending)
            : base(column, ascending)
        {
        }

        protected override int OnCompare(string lhs, string rhs)
        {
            // Both cells must parse as dates in the invariant culture; a non-empty cell that does
            // not parse makes DateTime.Parse throw out of the sort.
            var lhsDate = DateTime.Parse(lhs, System.Globalization.CultureInfo.InvariantCulture);
            var rhsDate = DateTime.Parse(rhs, System.Globalization.CultureInfo.InvariantCulture);

            return lhsDate.CompareTo(rhsDate);
        }
    }

    [Serializable]
    public class SimpleListViewIntegerSort : SimpleListViewTextSort
    {
        public SimpleListViewIntegerSort(int column, bool ascending)
            : base(column, ascending)
        {
        }

        protected override int OnCompare(string lhs, string rhs)
        {
            var lhsInteger = int.Parse(lhs, System.Globalization.CultureInfo.InvariantCulture);
            var rhsInteger = int.Parse(rhs, System.Globalization.CultureInfo.InvariantCulture);

            // CompareTo gives the sign without overflow, even for int.MinValue and 1.
            return lhsInteger.CompareTo(rhsInteger);
        }
    }

    [Serializable]
    public class SimpleListViewFloatSort : SimpleListViewTextSort
    {
        public SimpleListViewFloatSort(int column, bool ascending)
            : base(column, ascending)
        {
        }

        protected override int OnCompare(string lhs, string rhs)
        {
            var lhsFloat = double.Parse(lhs, System.Globalization.CultureInfo.InvariantCulture);
            var rhsFloat = double.Parse(rhs, System.Globalization.CultureInfo.InvariantCulture);

            var difference = lhsFloat - rhsFloat;

            // The sign is taken from the difference rather than returned as a cast, so 0.4 - 0.1
            // gives 1 and not 0 after truncation.
            return (difference > 0d) ? 1 : (difference < 0d) ? -1 : 0;
        }
    }

    [Serializable]
    public class SimpleListViewSorter
    {
        public SimpleListViewSorter(ListView list, Type[] comparers)
        {
            // -1 matches no column, so the first Sort call always starts ascending.
            vColumn = -1;
            vAscending = true;
            vList = list;
            vComparers = comparers;
        }

        public void Sort(int column)
        {
            // The comparers array needs one entry per sortable column, indexed by column number.
            if (column < 0 || column >= vComparers.Length)
                throw new IndexOutOfRangeException();

            // Clicking the same column again flips the direction; a new column always starts
            // ascending.
            if (column == vColumn)
                vAscending = !vAscending;
            else
            {
                vColumn = column;
                vAscending = true;
            }

            // Each type in the comparers array must derive from SimpleListViewTextSort and have a
            // public (int, bool) constructor, or CreateInstance or the cast fails.
            var comparer = (SimpleListViewTextSort)Activator.CreateInstance(vComparers[vColumn], vColumn, vAscending);
            // Assigning a new sorter makes the ListView sort again, so every call re-sorts the
            // list.
            vList.ListViewItemSorter = comparer;
        }

        private int vColumn;
        private bool vAscending;
        private readonly System.Type[] vComparers;
        /// <summary>
        /// A control is not serializable, so only the column, direction and comparer types are
        /// kept.
        /// </summary>
        [NonSerialized]
        private readonly ListView vList;
    }
}
