using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// OSPP (feature polygon) string element: 2D points with a null level of -999.
    /// </summary>
    public class GenioOsppString : GenioElement
    {
        private readonly List<Vec3D> _records = new();
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.OsppString;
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

        public GenioOsppString() { }
        public GenioOsppString(OptionString option) : base(option) { }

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
            if (LocalIsValidRead) CreateDiscontinuities();
            return LocalIsValidRead;
        }
        /// <summary>
        /// Fields come two per record; true means the terminator ended the string.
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
                // The file holds X and Y only.
                point.Z = -999d;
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
            return CanBuildDiscontinuityString(target, _records.Count, IsClosed);
        }
        public int AddRecord(Vec3D record)
        {
            _records.Add(record);
            return _records.Count;
        }
    }
}
