using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Contour string element: 2D points whose level is the ContourLevel of the 080 statement.
    /// </summary>
    public class GenioContourString : GenioRecordString<Vec3D>
    {
        public override GenioElementType ElementType => GenioElementType.ContourString;

        public GenioContourString() { }
        public GenioContourString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Vec3D record) => record;

        protected override Vec3D ConvertRecord(Vec3D vector, string[] fields, ref int index) => vector;

        /// <summary>The file holds X and Y only.</summary>
        protected override double ReadLevel(string[] fields, ref int index)
        {
            return LocalStringOption.ContourLevel;
        }
    }
}
