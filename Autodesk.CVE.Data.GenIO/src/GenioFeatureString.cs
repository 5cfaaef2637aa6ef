/*
 * Reads feature strings whose records are the points themselves. ConvertRecord uses no extra
 * fields and returns the vector the base built, and VectorOf returns the record unchanged.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Feature string element: 3D points, with discontinuities.
    /// </summary>
    public class GenioFeatureString : GenioRecordString<Vec3D>
    {
        public override GenioElementType ElementType => GenioElementType.FeatureString;

        public GenioFeatureString() { }
        public GenioFeatureString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Vec3D record) => record;

        protected override Vec3D ConvertRecord(Vec3D vector, string[] fields, ref int index) => vector;
    }
}
