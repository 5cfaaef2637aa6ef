using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Point string element: unconnected 3D points.
    /// </summary>
    public class GenioPointString : GenioElement
    {
        private readonly List<Vec3D> _records = new();
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.PointString;
        public override bool IsSupported => true;
        public override int RecordCount => _records.Count;
        public override Boundary Boundary2D
        {
            get
            {
                if (_records.Count == 0) { return null; }

                Boundary boundary = new();
                foreach (Vec3D point in _records)
                {
                    boundary.Apply(point.AbsXAbsYRegularZ);
                }
                return boundary;
            }
        }

        public Vec3D this[int index] => (index < _records.Count && index >= 0) ? _records[index] : throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);

        public GenioPointString() { }
        public GenioPointString(OptionString option) : base(option) { }

        public override void Clear(bool clearListItems)
        {
            _records.Clear();
            base.Clear(clearListItems);
        }
        public override bool Read(string fileName)
        {
            Clear(false);
            CreateElementReader(fileName);
            _terminator = new(LocalStringOption.TerminatorX, LocalStringOption.TerminatorY);
            LocalIsValidRead = ReadFields(ConvertFields);
            CloseReader();
            return LocalIsValidRead;
        }
        /// <summary>
        /// Fields come three per record; true means the terminator ended the string.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Vec3D point = new();
                point.X = Conversion.GetGenioDouble(fields[index++].Trim());
                point.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                if (Conversion.IsTerminator(point, _terminator)) return true;
                point.Z = Conversion.GetGenioDouble(fields[index++].Trim());
                if (LocalStringOption.IsUsingOrigin)
                {
                    point.X += LocalStringOption.OriginX;
                    point.Y += LocalStringOption.OriginY;
                }
                _records.Add(point);
            }
            return false;
        }
        public override Vec3D GetCoordinate(int index)
        {
            return _records[index];
        }

        public override bool CanBuild(GenioBuildTarget target)
        {
            // Points are built one by one, so a single record is enough.
            if (_records.Count > 0)
            {
                CannotBuildReason = string.Empty;
                return true;
            }
            CannotBuildReason = Localizer.GetString("CannotBuildFewerThanOnePoint");
            return false;
        }
        public int AddRecord(Vec3D record)
        {
            _records.Add(record);
            return _records.Count;
        }
        /// <summary>
        /// As GenioMasterString: comments, header, one line of X, Y and Z per point, then the
        /// terminator with the last point's Z.
        /// </summary>
        public override string GetOutputChunk(bool includeFormatOrderAngle)
        {
            string prefix = IsCommented ? "   " : string.Empty;
            StringBuilder sb = new();
            sb.Append(GetFormattedComments(prefix));
            sb.Append(GenioFormatter.AsStringHeader(prefix, LocalStringOption, ElementType, includeFormatOrderAngle, OutputUpperCase));
            foreach (Vec3D point in _records)
            {
                sb.Append(prefix).Append(GenioFormatter.AsD2317(point.X)).Append(GenioFormatter.AsD2317(point.Y)).Append(GenioFormatter.AsD2317(point.Z)).Append("\r\n");
            }
            if (_records.Count > 0)
            {
                sb.Append(prefix).Append(GenioFormatter.AsD2317(LocalStringOption.TerminatorX)).Append(GenioFormatter.AsD2317(LocalStringOption.TerminatorY))
                    .Append(GenioFormatter.AsD2317(_records[_records.Count - 1].Z)).Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
