namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// One edit descriptor of a 001 FORMAT statement, either as written (with its repeat count)
    /// or as one expanded field of a record.
    /// </summary>
    public class OptionFormatNode
    {
        /// <summary>How often the descriptor is repeated; 1 for expanded fields, '/' and X.</summary>
        public int RepeatCount { get; internal set; }

        public OptionFormatNodeType NodeType { get; internal set; }

        /// <summary>
        /// Columns taken by one field; for X the number of columns skipped, for a Group the
        /// number of nodes that follow it inside the group, for '/' 0.
        /// </summary>
        public int Width { get; internal set; }

        /// <summary>Digits after the decimal point of D, E and F descriptors; 0 otherwise.</summary>
        public int DecimalPlaces { get; internal set; }

        /// <summary>0-based start column within its line (of the first repetition for written nodes).</summary>
        public int Position { get; internal set; }

        /// <summary>0-based line of the record the node is on (of the first repetition for written nodes).</summary>
        public int Line { get; internal set; }

        internal OptionFormatNode() { }

        internal OptionFormatNode(OptionFormatNodeType nodeType, int repeatCount, int width, int decimalPlaces)
        {
            NodeType = nodeType;
            RepeatCount = repeatCount;
            Width = width;
            DecimalPlaces = decimalPlaces;
        }
    }
}
