using System.Globalization;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The GENIO 090 triangulation statement, as GenioTriangulation writes it:
    /// <c>090,NAME,TYPE,7709,FACES,XMIN,YMIN,XMAX,YMAX,</c>
    /// <para>
    /// TYPE is TRIN (standard), ISOS (full iso-pachyte) or QISO (partial iso-pachyte), blank
    /// meaning TRIN. The constant 7709 and the bounds are not kept. A missing name, an unknown
    /// type or a bad face count makes the option invalid; the constructor never throws.
    /// </para>
    /// </summary>
    public class OptionTriangulation : IGenioOption
    {
        public OptionTriangulation(string statement, long lineNumber, long fileOffset)
        {
            TriangulationStatement = statement ?? string.Empty;
            Offset = new GenioFileOffset(lineNumber, fileOffset);
            Name = string.Empty;
            ErrorCondition = string.Empty;
            TriangulationType = GenioTriangulationType.Standard;
            IsValid = Parse();
        }

        /// <summary>The triangulation label, trimmed.</summary>
        public string Name { get; private set; }

        /// <summary>Number of faces that follow the statement, 8 lines each.</summary>
        public int NumTriangles { get; private set; }

        public GenioTriangulationType TriangulationType { get; private set; }

        /// <summary>The raw 090 line.</summary>
        public string TriangulationStatement { get; }

        public GenioFileOffset Offset { get; }

        public bool IsValid { get; }

        public string ErrorCondition { get; private set; }

        private bool Parse()
        {
            string[] fields = TriangulationStatement.Split(',');
            if (fields[0].Trim() != "090")
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionNotStatement"), "090");
                return false;
            }

            // Field numbers are 1-based, counting the 090 code as field 1.
            Name = GetField(fields, 1);
            if (Name.Length == 0) return BadField(2);

            switch (GetField(fields, 2).ToUpperInvariant())
            {
                case "":
                case "TRIN":
                    TriangulationType = GenioTriangulationType.Standard;
                    break;
                case "ISOS":
                    TriangulationType = GenioTriangulationType.FullIsoPachyte;
                    break;
                case "QISO":
                    TriangulationType = GenioTriangulationType.PartialIsoPachyte;
                    break;
                default:
                    return BadField(3);
            }

            if (!int.TryParse(GetField(fields, 4), NumberStyles.Integer, CultureInfo.InvariantCulture, out int faces) || faces < 0) return BadField(5);
            NumTriangles = faces;
            return true;
        }

        /// <summary>The trimmed field, or empty when the statement is shorter.</summary>
        private static string GetField(string[] fields, int index)
        {
            return index < fields.Length ? fields[index].Trim() : string.Empty;
        }

        private bool BadField(int field)
        {
            ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionBadField"), field, "090");
            return false;
        }
    }
}
