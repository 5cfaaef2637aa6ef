/*
 * Builds volume records from an already-read point and seven consecutive numeric fields: chainage,
 * fill, cut and four further volume values, always read in that order. ConvertRecord advances the
 * shared index once per field, so entering with index 2 leaves it at 9.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Volume string element: each record holds a point, a chainage, fill and cut volumes and four
    /// further volume values.
    /// </summary>
    public class GenioVolumeString : GenioRecordString<GenioVolumeString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.VolumeString;

        public GenioVolumeString() { }
        public GenioVolumeString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            // Each field is trimmed before Conversion.GetGenioDouble; an exception from it, or an
            // IndexOutOfRangeException when fewer than seven fields remain, passes to the caller
            // and no record is returned.
            rec.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.FillVolume = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.CutVolume = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.VolumeInfo1 = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.VolumeInfo2 = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.VolumeInfo3 = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.VolumeInfo4 = Conversion.GetGenioDouble(fields[index++].Trim());
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double Chainage;
            public double FillVolume;
            public double CutVolume;
            public double VolumeInfo1;
            public double VolumeInfo2;
            public double VolumeInfo3;
            public double VolumeInfo4;
        }
    }
}
