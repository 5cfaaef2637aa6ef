using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The GENIO 001 statement, a Fortran FORMAT giving the columns of each data record, for
    /// example 001FORMAT(9I8/6A4,I8/5(3D23.17/),2D23.17).
    /// <para>
    /// Descriptors are Iw, Aw, Dw.d, Ew.d, Fw.d and nX (skip n columns), each with an optional
    /// repeat count; '/' starts a new line of the record and n(...) repeats a group, which may be
    /// nested. Case and blanks are ignored. A bad statement never throws: IsValid is false and
    /// ErrorCondition says why.
    /// </para>
    /// </summary>
    public class OptionFormat : IGenioOption
    {
        /// <summary>Largest repeat count, width or decimal count accepted.</summary>
        private const int MaxNumber = 9999;
        /// <summary>Largest number of expanded fields, skips and new lines in one record.</summary>
        private const int MaxExpandedNodes = 100000;

        private readonly List<OptionFormatNode> _nodes = new();
        private readonly List<OptionFormatNode> _fields = new();
        private readonly GenioFileOffset _offset;
        private int _numberOfLines;

        // Parser state: the statement in upper case without blanks, the 0-based column in the raw
        // statement of each of its characters, and the current character.
        private string _text;
        private int[] _columns;
        private int _index;

        public OptionFormat(string statement, long lineNumber, long fileOffset)
        {
            FormatStatement = statement ?? string.Empty;
            _offset = new GenioFileOffset(lineNumber, fileOffset);
            ErrorCondition = string.Empty;
            IsValid = Parse() && Expand();
            if (!IsValid)
            {
                // The nodes parsed before the error are kept, so NodeCount shows where it failed.
                _fields.Clear();
                _numberOfLines = 0;
            }
        }

        /// <summary>The raw 001 line.</summary>
        public string FormatStatement { get; }

        public GenioFileOffset Offset => _offset;

        public bool IsValid { get; }

        public string ErrorCondition { get; private set; }

        /// <summary>Number of nodes as written; a group counts as one node before its own nodes.</summary>
        public int NodeCount => _nodes.Count;

        /// <summary>Number of data fields in one record after expanding repeats; X and '/' are not fields.</summary>
        public int FieldCount => _fields.Count;

        /// <summary>Lines read for one record: the number of '/' after expanding repeats, plus one.</summary>
        public int NumberOfLinesPerRecord => _numberOfLines;

        /// <summary>The expanded field, with the line and column it starts at.</summary>
        public OptionFormatNode this[int field] => _fields[field];

        /// <summary>
        /// The text of a field cut from the lines of one record: empty beyond the end of a short
        /// line, and what is there, untrimmed, when the line ends inside the field.
        /// </summary>
        internal string GetField(string[] lines, int field)
        {
            OptionFormatNode node = _fields[field];
            string text = lines[node.Line];
            return node.Position >= text.Length ? string.Empty : text.Substring(node.Position, Math.Min(node.Width, text.Length - node.Position));
        }

        /// <summary>The nodes as written, in order, with their repeat counts.</summary>
        public OptionFormatNode[] GetNodes()
        {
            return _nodes.ToArray();
        }

        /// <summary>
        /// True when both formats are valid and lay out the same fields: types, widths, decimals,
        /// lines and columns, and the same number of lines per record.
        /// </summary>
        public bool Compare(OptionFormat other)
        {
            if (other == null || !IsValid || !other.IsValid) return false;
            if (_fields.Count != other._fields.Count || _numberOfLines != other._numberOfLines) return false;

            for (int i = 0; i < _fields.Count; i++)
            {
                OptionFormatNode a = _fields[i];
                OptionFormatNode b = other._fields[i];
                if (a.NodeType != b.NodeType || a.Width != b.Width || a.DecimalPlaces != b.DecimalPlaces ||
                    a.Line != b.Line || a.Position != b.Position)
                {
                    return false;
                }
            }
            return true;
        }

        private bool Parse()
        {
            StringBuilder text = new();
            List<int> columns = new();
            for (int i = 0; i < FormatStatement.Length; i++)
            {
                if (char.IsWhiteSpace(FormatStatement[i])) continue;
                text.Append(char.ToUpperInvariant(FormatStatement[i]));
                columns.Add(i);
            }
            _text = text.ToString();
            _columns = columns.ToArray();

            // The 001 code is optional, so FORMAT(...) alone is accepted too.
            _index = _text.StartsWith("001", StringComparison.Ordinal) ? 3 : 0;
            if (_text.IndexOf("FORMAT(", _index, StringComparison.Ordinal) != _index)
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionNotStatement"), "001 FORMAT");
                return false;
            }
            _index += 7;

            if (!ParseList()) return false;
            // Nothing may follow the closing parenthesis of FORMAT.
            if (_index != _text.Length) return SyntaxError();
            return true;
        }

        /// <summary>
        /// Parses the items of a list up to and including its closing parenthesis; the opening one
        /// has been read already.
        /// </summary>
        private bool ParseList()
        {
            // 0: an item or '/' must follow (start of the list or after a comma), 1: after an
            // item, 2: after a '/', which may be followed by anything.
            int state = 0;
            while (_index < _text.Length)
            {
                char c = _text[_index];
                if (c == ')')
                {
                    if (state == 0) return SyntaxError();
                    _index++;
                    return true;
                }
                if (c == ',')
                {
                    if (state == 0) return SyntaxError();
                    _index++;
                    state = 0;
                    continue;
                }
                if (c == '/')
                {
                    _nodes.Add(new OptionFormatNode(OptionFormatNodeType.NewLine, 1, 0, 0));
                    _index++;
                    state = 2;
                    continue;
                }
                // Fortran needs a comma between two items.
                if (state == 1) return SyntaxError();
                if (!ParseItem()) return false;
                state = 1;
            }
            // The statement ended before the closing parenthesis.
            return SyntaxError();
        }

        private bool ParseItem()
        {
            int repeat = ReadNumber();
            if (repeat == 0 || repeat > MaxNumber || _index >= _text.Length) return SyntaxError();
            if (repeat < 0) repeat = 1;

            char descriptor = _text[_index];
            _index++;
            switch (descriptor)
            {
                case '(':
                    OptionFormatNode group = new(OptionFormatNodeType.Group, repeat, 0, 0);
                    int groupIndex = _nodes.Count;
                    _nodes.Add(group);
                    if (!ParseList()) return false;
                    group.Width = _nodes.Count - groupIndex - 1;
                    return true;
                case 'X':
                    // nX is one skip of n columns.
                    _nodes.Add(new OptionFormatNode(OptionFormatNodeType.Skip, 1, repeat, 0));
                    return true;
                case 'I':
                case 'A':
                    {
                        int width = ReadNumber();
                        if (width <= 0 || width > MaxNumber) return SyntaxError();
                        _nodes.Add(new OptionFormatNode(descriptor == 'I' ? OptionFormatNodeType.Integer : OptionFormatNodeType.Alpha, repeat, width, 0));
                        return true;
                    }
                case 'D':
                case 'E':
                case 'F':
                    {
                        int width = ReadNumber();
                        if (width <= 0 || width > MaxNumber) return SyntaxError();
                        if (_index >= _text.Length || _text[_index] != '.') return SyntaxError();
                        _index++;
                        int decimals = ReadNumber();
                        if (decimals < 0 || decimals > MaxNumber) return SyntaxError();
                        OptionFormatNodeType type = descriptor == 'D' ? OptionFormatNodeType.Double :
                            descriptor == 'E' ? OptionFormatNodeType.Exponent : OptionFormatNodeType.Float;
                        _nodes.Add(new OptionFormatNode(type, repeat, width, decimals));
                        return true;
                    }
            }
            _index--;
            return SyntaxError();
        }

        /// <summary>
        /// Reads an unsigned number; -1 when there is no digit, MaxNumber + 1 when it is too large.
        /// </summary>
        private int ReadNumber()
        {
            int value = -1;
            while (_index < _text.Length && _text[_index] >= '0' && _text[_index] <= '9')
            {
                if (value < 0) value = 0;
                if (value <= MaxNumber) value = (value * 10) + (_text[_index] - '0');
                _index++;
            }
            return value > MaxNumber ? MaxNumber + 1 : value;
        }

        private bool SyntaxError()
        {
            // The 1-based character of the raw statement; past the end means it ended too soon.
            int column = _index < _columns.Length ? _columns[_index] + 1 : (_columns.Length == 0 ? 1 : _columns[_columns.Length - 1] + 2);
            ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrFormatSyntax"), column);
            return false;
        }

        /// <summary>
        /// Expands the written nodes into the fields of one record and sets the line and column of
        /// every node.
        /// </summary>
        private bool Expand()
        {
            if (CountExpanded(0, _nodes.Count) > MaxExpandedNodes)
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrFormatTooManyFields"), MaxExpandedNodes);
                return false;
            }

            int line = 0;
            int column = 0;
            bool[] placed = new bool[_nodes.Count];
            ExpandRange(0, _nodes.Count, ref line, ref column, placed);
            _numberOfLines = line + 1;

            if (_fields.Count == 0)
            {
                ErrorCondition = Localizer.GetString("ErrFormatNoFields");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the expanded fields, skips and new lines of nodes [start, end), stopping early
        /// once the limit is passed.
        /// </summary>
        private long CountExpanded(int start, int end)
        {
            long total = 0;
            int k = start;
            while (k < end && total <= MaxExpandedNodes)
            {
                OptionFormatNode node = _nodes[k];
                if (node.NodeType == OptionFormatNodeType.Group)
                {
                    total += node.RepeatCount * CountExpanded(k + 1, k + 1 + node.Width);
                    k += node.Width + 1;
                    continue;
                }
                total += node.RepeatCount;
                k++;
            }
            return total;
        }

        private void ExpandRange(int start, int end, ref int line, ref int column, bool[] placed)
        {
            int k = start;
            while (k < end)
            {
                OptionFormatNode node = _nodes[k];
                // A written node keeps the place of its first repetition.
                if (!placed[k])
                {
                    node.Line = line;
                    node.Position = column;
                    placed[k] = true;
                }

                switch (node.NodeType)
                {
                    case OptionFormatNodeType.Group:
                        for (int r = 0; r < node.RepeatCount; r++)
                        {
                            ExpandRange(k + 1, k + 1 + node.Width, ref line, ref column, placed);
                        }
                        k += node.Width + 1;
                        continue;
                    case OptionFormatNodeType.NewLine:
                        line++;
                        column = 0;
                        break;
                    case OptionFormatNodeType.Skip:
                        column += node.Width;
                        break;
                    default:
                        for (int r = 0; r < node.RepeatCount; r++)
                        {
                            _fields.Add(new OptionFormatNode(node.NodeType, 1, node.Width, node.DecimalPlaces) { Line = line, Position = column });
                            column += node.Width;
                        }
                        break;
                }
                k++;
            }
        }
    }
}
