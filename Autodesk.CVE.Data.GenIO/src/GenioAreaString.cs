/*
 * Turns area string records into Record values. For each point, the record-string base supplies
 * the vector it has read, the record's fields and a shared field cursor. ConvertRecord then reads
 * the next seven fields in a fixed order: chainage, area, accumulated area, cut, accumulated cut,
 * fill and accumulated fill. VectorOf gives the stored point back to the base.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Area string element: each record holds a point, a chainage and the area, cut and fill values
    /// with their accumulations.
    /// </summary>
    public class GenioAreaString : GenioRecordString<GenioAreaString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.AreaString;

        public GenioAreaString() { }
        public GenioAreaString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        /// <summary>
        /// At least seven fields must remain from index. Each one is trimmed before parsing, and
        /// index moves forward by exactly seven, so the caller's cursor ends just past this
        /// record's values. If fewer fields remain, the array access throws.
        /// </summary>
        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            rec.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.Area = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.AccuArea = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.Cut = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.AccuCut = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.Fill = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.AccuFill = Conversion.GetGenioDouble(fields[index++].Trim());
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double Chainage;
            public double Area;
            public double AccuArea;
            public double Cut;
            public double AccuCut;
            public double Fill;
            public double AccuFill;
        }
    }
}
