using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// OSPP (feature polygon) string element: 2D points with a null level of -999.
    /// </summary>
    public class GenioOsppString : GenioRecordString<Vec3D>
    {
        public override GenioElementType ElementType => GenioElementType.OsppString;

        public GenioOsppString() { }
        public GenioOsppString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Vec3D record) => record;

        protected override Vec3D ConvertRecord(Vec3D vector, string[] fields, ref int index) => vector;

        protected override double ReadLevel(string[] fields, ref int index)
        {
            return -999d;
        }
    }
}
