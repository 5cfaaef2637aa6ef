/*
 * Builds text records from an already-read point and three consecutive fields: height, circle
 * bearing and text, read in that order. Each read advances the shared index, so entering with
 * index 4 leaves it at 7.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Text string element: each record holds a point, a text height, a circle bearing and the raw
    /// text.
    /// </summary>
    public class GenioTextString : GenioRecordString<GenioTextString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.TextString;
        protected override bool IsPointString => true;

        public GenioTextString() { }
        public GenioTextString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            // Numeric fields are trimmed before Conversion.GetGenioDouble, whose exceptions pass
            // to the caller; too few fields throws IndexOutOfRangeException.
            rec.Height = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.CircleBearing = Conversion.GetGenioDouble(fields[index++].Trim());
            // Unlike the numbers, the text is kept untrimmed.
            rec.TextString = fields[index++];
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double Height;
            public double CircleBearing;
            public string TextString;
        }
    }
}
