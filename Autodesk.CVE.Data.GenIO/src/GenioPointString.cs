/*
 * Holds a string of standalone 3D points and writes them back out. Each record is itself the
 * point, so reading and output pass it through unchanged. IsPointString makes the shared record
 * base skip discontinuities and accept a single record for building.
 */
using Ignytion.Math.Core;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Point string element: unconnected 3D points.
    /// </summary>
    public class GenioPointString : GenioRecordString<Vec3D>
    {
        public override GenioElementType ElementType => GenioElementType.PointString;
        protected override bool IsPointString => true;

        public GenioPointString() { }
        public GenioPointString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Vec3D record) => record;

        protected override Vec3D ConvertRecord(Vec3D vector, string[] fields, ref int index) => vector;

        /// <summary>
        /// As GenioMasterString: comments, header, one line of X, Y and Z per point, then the
        /// terminator with the last point's Z.
        /// </summary>
        public override string GetOutputChunk(bool includeFormatOrderAngle)
        {
            // Commented strings indent every output line by three spaces, so a reader that treats
            // a line starting with a blank as a comment passes over them.
            string prefix = IsCommented ? "   " : string.Empty;
            StringBuilder sb = new();
            sb.Append(GetFormattedComments(prefix));
            sb.Append(GenioFormatter.AsStringHeader(prefix, LocalStringOption, ElementType, includeFormatOrderAngle, OutputUpperCase));
            for (int i = 0; i < RecordCount; i++)
            {
                sb.Append(prefix).Append(GenioFormatter.AsD2317(this[i].X)).Append(GenioFormatter.AsD2317(this[i].Y)).Append(GenioFormatter.AsD2317(this[i].Z)).Append("\r\n");
            }
            // An empty string gets no terminator line, since there is no last point to take Z from
            // and this[RecordCount - 1] would throw.
            if (RecordCount > 0)
            {
                // The terminator line is the option's terminator X and Y, with Z copied from the
                // last point; for example, a last point at Z 12.5 gives a terminator Z of 12.5.
                sb.Append(prefix).Append(GenioFormatter.AsD2317(LocalStringOption.TerminatorX)).Append(GenioFormatter.AsD2317(LocalStringOption.TerminatorY))
                    .Append(GenioFormatter.AsD2317(this[RecordCount - 1].Z)).Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
