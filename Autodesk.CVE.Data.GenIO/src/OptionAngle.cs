using System.Globalization;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// The GENIO 017 angle unit statement, <c>017,UNIT</c>, where UNIT is NORMAL, RADIANS,
    /// DEGREES, GRADS, DMS or QUADS (any case) or the number 0 to 5 of that unit. A missing or
    /// unknown unit makes the option invalid; the constructor never throws.
    /// </summary>
    public class OptionAngle : IGenioOption
    {
        /// <summary>The default unit Normal, used when an element has no 017 statement.</summary>
        public OptionAngle()
        {
            AngleStatement = string.Empty;
            Offset = new GenioFileOffset();
            ErrorCondition = string.Empty;
            AngleType = OptionAngleType.Normal;
            IsValid = true;
        }

        public OptionAngle(string statement, long lineNumber, long fileOffset)
        {
            AngleStatement = statement ?? string.Empty;
            Offset = new GenioFileOffset(lineNumber, fileOffset);
            ErrorCondition = string.Empty;
            AngleType = OptionAngleType.Normal;
            IsValid = Parse();
        }

        public OptionAngleType AngleType { get; private set; }

        /// <summary>The raw 017 line; empty for the default.</summary>
        public string AngleStatement { get; }

        public GenioFileOffset Offset { get; }

        public bool IsValid { get; }

        public string ErrorCondition { get; private set; }

        private bool Parse()
        {
            string[] fields = AngleStatement.Split(',');
            if (fields[0].Trim() != "017")
            {
                ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionNotStatement"), "017");
                return false;
            }

            string unit = fields.Length > 1 ? fields[1].Trim().ToUpperInvariant() : string.Empty;
            switch (unit)
            {
                case "NORMAL":
                case "0":
                    AngleType = OptionAngleType.Normal;
                    return true;
                case "RADIANS":
                case "1":
                    AngleType = OptionAngleType.Radians;
                    return true;
                case "DEGREES":
                case "2":
                    AngleType = OptionAngleType.Degrees;
                    return true;
                case "GRADS":
                case "3":
                    AngleType = OptionAngleType.Grads;
                    return true;
                case "DMS":
                case "4":
                    AngleType = OptionAngleType.Dms;
                    return true;
                case "QUADS":
                case "5":
                    AngleType = OptionAngleType.Quads;
                    return true;
            }

            ErrorCondition = string.Format(CultureInfo.CurrentCulture, Localizer.GetString("ErrOptionBadField"), 2, "017");
            return false;
        }
    }
}
