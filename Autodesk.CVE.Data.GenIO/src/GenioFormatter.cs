using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Writes values and string headers in the fixed GENIO text layout, culture-invariant.
    /// </summary>
    public static class GenioFormatter
    {
        /// <summary>Zero in D23.17.</summary>
        private const string ZeroD2317 = "0.00000000000000000D+00";

        /// <summary>
        /// The value as a 23-character Fortran D23.17 field, e.g. 0.12350000000000000D+03; a
        /// negative value drops the leading zero (-.12345678901234567D+03).
        /// </summary>
        public static string AsD2317(double value)
        {
            // NaN and infinities have no D form; their invariant names still read back.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(CultureInfo.InvariantCulture).PadLeft(23);
            }
            if (value == 0.0) return ZeroD2317;

            // 17 significant digits read back to the same double.
            SplitDecimal(value, 16, out string digits, out int exponent);
            if (exponent > 99 || exponent < -99)
            {
                // A three-digit exponent leaves room for 16 digits only; rounding may bring the
                // exponent back to two digits, which is then padded to 17 digits.
                SplitDecimal(value, 15, out digits, out exponent);
                if (exponent <= 99 && exponent >= -99) digits += "0";
            }
            // Rounding just below double.MaxValue can pass it, which would read back as infinity.
            if (exponent > 308 && double.IsInfinity(double.Parse("0." + digits + "E" + exponent.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)))
            {
                digits = (long.Parse(digits, CultureInfo.InvariantCulture) - 1).ToString(CultureInfo.InvariantCulture);
            }

            StringBuilder sb = new(23);
            sb.Append(value < 0 ? "-." : "0.");
            sb.Append(digits);
            sb.Append('D');
            sb.Append(exponent < 0 ? '-' : '+');
            sb.Append(Math.Abs(exponent).ToString("00", CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>An A4 field: the text padded or cut to 4 characters, in upper or lower case.</summary>
        public static string AsAlphaNumericString(string text, bool upperCase)
        {
            string field = (text ?? string.Empty).PadRight(4).Substring(0, 4);
            return upperCase ? field.ToUpperInvariant() : field.ToLowerInvariant();
        }

        /// <summary>
        /// The header lines of a string element, each starting with prefix and ending in CR LF:
        /// the 001 FORMAT of the type when includeFormatOrderAngle is set, then the 080 statement.
        /// The whole header is upper or lower case.
        /// </summary>
        public static string AsStringHeader(string prefix, OptionString option, GenioElementType type, bool includeFormatOrderAngle, bool upperCase)
        {
            StringBuilder sb = new();
            if (includeFormatOrderAngle)
            {
                sb.Append(prefix).Append(GetFormatStatement(type)).Append("\r\n");
            }
            if (option != null)
            {
                sb.Append(prefix).Append(option.StringStatement.Trim()).Append("\r\n");
            }
            string header = sb.ToString();
            return upperCase ? header.ToUpperInvariant() : header.ToLowerInvariant();
        }

        /// <summary>
        /// The 001 FORMAT the writer uses for a type: three lines per record for geometry strings,
        /// two for master strings and one line of 3D23.17 for any other type.
        /// </summary>
        public static string GetFormatStatement(GenioElementType type)
        {
            switch (type)
            {
                case GenioElementType.MXGeometryString:
                    return "001FORMAT(3D23.17/3D23.17/2D23.17,4A4)";
                case GenioElementType.MXMasterString:
                    return "001FORMAT(3D23.17/3D23.17)";
                default:
                    return "001FORMAT(3D23.17)";
            }
        }

        /// <summary>
        /// Splits |value| into the mantissa digits after "0." (decimals + 1 of them) and the
        /// matching power of ten.
        /// </summary>
        private static void SplitDecimal(double value, int decimals, out string digits, out int exponent)
        {
            // "d.ddd…E+xxx" is d.ddd × 10^xxx, which is 0.dddd × 10^(xxx + 1).
            string text = Math.Abs(value).ToString("E" + decimals.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            int e = text.IndexOf('E');
            digits = text.Substring(0, 1) + text.Substring(2, e - 2);
            exponent = int.Parse(text.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture) + 1;
        }
    }
}
