using System.Globalization;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The GENIO 003 record order statement, comma separated:
    /// <c>003,f2,f3,NUMPOINTSPERRECORD,DIM1,DIM2,DIM3,DIM4,DIM5,DIM6</c>
    /// <para>
    /// Fields 2 and 3 are ignored; field 4 is the number of points per record (blank or 0 means
    /// 1) and fields 5 to 10 the dimensions of items 1 to 6 (blank means 0). A bad number makes
    /// the option invalid; the constructor never throws.
    /// </para>
    /// </summary>
    public class OptionOrder : IGenioOption
    {
        private readonly int[] _dimensions = new int[6];

        /// <summary>The default order, used when an element has no 003 statement.</summary>
        public OptionOrder()
        {
            OrderStatement = string.Empty;
            Offset = new GenioFileOffset();
            ErrorCondition = string.Empty;
            NumPointsPerRecord = 1;
            IsValid = true;
        }

        public OptionOrder(string statement, long lineNumber, long fileOffset)
        {
            OrderStatement = statement ?? string.Empty;
            Offset = new GenioFileOffset(lineNumber, fileOffset);
            ErrorCondition = string.Empty;
            NumPointsPerRecord = 1;
            IsValid = Parse();
        }

        /// <summary>The raw 003 line.</summary>
        public string OrderStatement { get; }

        public GenioFileOffset Offset { get; }

        public bool IsValid { get; }

        public string ErrorCondition { get; private set; }

        /// <summary>True when there is one point per record and no item dimension is set.</summary>
        public bool IsDefaultOrder
        {
            get
            {
                if (NumPointsPerRecord != 1) return false;
                foreach (int dimension in _dimensions)
                {
                    if (dimension != 0) return false;
                }
                return true;
            }
        }

        public int NumPointsPerRecord { get; private set; }

        /// <summary>The dimension of item i + 1 (fields 5 to 10), for i from 0 to 5.</summary>
        public int this[int i] => _dimensions[i];

        private bool Parse()
        {
            string[] fields = OrderStatement.Split(',');
            if (fields[0].Trim() != "003")
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionNotStatement"), "003");
                return false;
            }

            // Field numbers are 1-based, counting the 003 code as field 1.
            if (!TryGetInt(fields, 3, out int points)) return BadField(4);
            if (points > 0) NumPointsPerRecord = points;

            for (int i = 0; i < _dimensions.Length; i++)
            {
                if (!TryGetInt(fields, 4 + i, out _dimensions[i])) return BadField(5 + i);
            }
            return true;
        }

        /// <summary>A blank or missing field gives 0; false means a bad or negative number.</summary>
        private static bool TryGetInt(string[] fields, int index, out int value)
        {
            value = 0;
            string text = index < fields.Length ? fields[index].Trim() : string.Empty;
            if (text.Length == 0) return true;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value >= 0;
        }

        private bool BadField(int field)
        {
            ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionBadField"), field, "003");
            return false;
        }
    }
}
