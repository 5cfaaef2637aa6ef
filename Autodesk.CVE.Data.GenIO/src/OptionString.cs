using System.Globalization;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The GENIO 080 string statement, positional and comma separated:
    /// <c>080,LABEL,DIMENSION,SUBREFERENCE,CONTOURLEVEL,OPTIMIZATIONMETHOD,OPTIMIZINGTOLERANCE,ORIGINX,ORIGINY,TERMINATORX,TERMINATORY</c>
    /// <para>
    /// Every field after the label may be blank or missing: numbers are then 0, the origin is
    /// used only when ORIGINX or ORIGINY is given, and each terminator value defaults to 0.0.
    /// Numbers may use a Fortran D exponent. A missing label or a bad number makes the option
    /// invalid; the constructor never throws.
    /// </para>
    /// </summary>
    public class OptionString : IGenioOption
    {
        public OptionString(string statement, long lineNumber, long fileOffset)
        {
            StringStatement = statement ?? string.Empty;
            Offset = new GenioFileOffset(lineNumber, fileOffset);
            Name = string.Empty;
            Subreference = string.Empty;
            ErrorCondition = string.Empty;
            TerminatorDefaultX = true;
            TerminatorDefaultY = true;
            IsValid = Parse();
        }

        public GenioFileOffset Offset { get; }

        /// <summary>The string label, trimmed.</summary>
        public string Name { get; private set; }

        /// <summary>The raw 080 line.</summary>
        public string StringStatement { get; }

        /// <summary>2 or 3; 0 when not given.</summary>
        public int Dimension { get; private set; }

        public string Subreference { get; private set; }

        public double ContourLevel { get; private set; }

        public int OptimizationMethod { get; private set; }

        public double OptimizingTolerance { get; private set; }

        /// <summary>True when ORIGINX or ORIGINY is given; the origin is then added to every point.</summary>
        public bool IsUsingOrigin { get; private set; }

        public double OriginX { get; private set; }

        public double OriginY { get; private set; }

        public double TerminatorX { get; private set; }

        public double TerminatorY { get; private set; }

        /// <summary>True when TERMINATORX was not given and the default 0.0 is used.</summary>
        public bool TerminatorDefaultX { get; private set; }

        /// <summary>True when TERMINATORY was not given and the default 0.0 is used.</summary>
        public bool TerminatorDefaultY { get; private set; }

        public bool IsValid { get; }

        public string ErrorCondition { get; private set; }

        private bool Parse()
        {
            string[] fields = StringStatement.Split(',');
            if (fields[0].Trim() != "080")
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionNotStatement"), "080");
                return false;
            }

            // Field numbers in messages are 1-based, counting the 080 code as field 1.
            Name = GetField(fields, 1);
            if (Name.Length == 0) return BadField(2);

            string text = GetField(fields, 2);
            if (text.Length > 0)
            {
                if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int dimension) || dimension < 0) return BadField(3);
                Dimension = dimension;
            }

            Subreference = GetField(fields, 3);

            if (!TryGetDouble(fields, 4, out double contourLevel, out _)) return BadField(5);
            ContourLevel = contourLevel;

            text = GetField(fields, 5);
            if (text.Length > 0)
            {
                if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int method)) return BadField(6);
                OptimizationMethod = method;
            }

            if (!TryGetDouble(fields, 6, out double tolerance, out _)) return BadField(7);
            OptimizingTolerance = tolerance;

            if (!TryGetDouble(fields, 7, out double originX, out bool hasOriginX)) return BadField(8);
            if (!TryGetDouble(fields, 8, out double originY, out bool hasOriginY)) return BadField(9);
            OriginX = originX;
            OriginY = originY;
            IsUsingOrigin = hasOriginX || hasOriginY;

            if (!TryGetDouble(fields, 9, out double terminatorX, out bool hasTerminatorX)) return BadField(10);
            if (!TryGetDouble(fields, 10, out double terminatorY, out bool hasTerminatorY)) return BadField(11);
            TerminatorX = terminatorX;
            TerminatorY = terminatorY;
            TerminatorDefaultX = !hasTerminatorX;
            TerminatorDefaultY = !hasTerminatorY;
            return true;
        }

        /// <summary>The trimmed field, or empty when the statement is shorter.</summary>
        private static string GetField(string[] fields, int index)
        {
            return index < fields.Length ? fields[index].Trim() : string.Empty;
        }

        /// <summary>A blank or missing field gives 0 and isGiven false; false means a bad number.</summary>
        private static bool TryGetDouble(string[] fields, int index, out double value, out bool isGiven)
        {
            value = 0.0;
            string text = GetField(fields, index);
            isGiven = text.Length > 0;
            if (!isGiven) return true;
            try
            {
                // A lower-case header (OutputUpperCase off) writes the exponent as d.
                value = Conversion.GetGenioDouble(text.ToUpperInvariant());
                return true;
            }
            catch (GenioException)
            {
                return false;
            }
        }

        private bool BadField(int field)
        {
            ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionBadField"), field, "080");
            return false;
        }
    }
}
