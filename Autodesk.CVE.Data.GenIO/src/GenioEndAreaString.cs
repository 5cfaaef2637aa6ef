/*
 * Turns end-area string records into Record values. For each point the record-string base passes
 * in, ConvertRecord reads the next three trimmed fields as chainage, cut and fill, and VectorOf
 * returns the stored point.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// End-area string element: each record holds a point, a chainage and the cut and fill areas.
    /// </summary>
    public class GenioEndAreaString : GenioRecordString<GenioEndAreaString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.EndAreaString;

        public GenioEndAreaString() { }
        public GenioEndAreaString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        /// <summary>
        /// Values are assigned by position, so the FORMAT columns must follow the order chainage,
        /// cut, fill. At least three fields must remain from index, and index ends three past where
        /// it started.
        /// </summary>
        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            rec.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.Cut = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.Fill = Conversion.GetGenioDouble(fields[index++].Trim());
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double Chainage;
            public double Cut;
            public double Fill;
        }
    }
}
