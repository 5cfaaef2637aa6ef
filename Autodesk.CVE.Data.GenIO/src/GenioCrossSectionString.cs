/*
 * Turns the fields of one FORMAT record into a Record. ConvertRecord reads two fields starting at
 * index and leaves index just past them. VectorOf gives back the stored point.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Cross-section string element: each record holds a point, an offset and the raw text of an
    /// intersecting string.
    /// </summary>
    public class GenioCrossSectionString : GenioRecordString<GenioCrossSectionString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.CrossSectionString;

        public GenioCrossSectionString() { }
        public GenioCrossSectionString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            // Trim removes the column padding before parsing, so "  0.15D+02" gives 15. An offset
            // that cannot be parsed throws GenioException.
            rec.Offset = Conversion.GetGenioDouble(fields[index++].Trim());
            // Unlike the offset, this text is kept exactly as read, with its padding.
            rec.IntersectingString = fields[index++];
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double Offset;
            public string IntersectingString;
        }
    }
}
