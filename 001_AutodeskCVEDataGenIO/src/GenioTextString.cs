using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Text string element: each record holds a point, a text height, a circle bearing and the raw
    /// text.
    /// </summary>
    public class GenioTextString : GenioElement
    {
        private readonly List<Record> _records = new();
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.TextString;
        public override bool IsSupported => true;
        public override int RecordCount => _records.Count;
        public override Boundary Boundary2D
        {
            get
            {
                if (_records.Count == 0) { return null; }

                Boundary boundary = new();
                foreach (Record rec in _records)
                {
                    boundary.Apply(rec.Vector.AbsXAbsYRegularZ);
                }
                return boundary;
            }
        }

        public Record this[int index] => (index < _records.Count && index >= 0) ? _records[index] : throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);

        public GenioTextString() { }
        public GenioTextString(OptionString option) : base(option) { }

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
        /// Fields come six per record; true means the terminator ended the string.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Record rec = new();
                rec.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                if (Conversion.IsTerminator(rec.Vector, _terminator)) return true;
                rec.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Height = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.CircleBearing = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.TextString = fields[index++];
                if (LocalStringOption.IsUsingOrigin)
                {
                    rec.Vector.X += LocalStringOption.OriginX;
                    rec.Vector.Y += LocalStringOption.OriginY;
                }
                _records.Add(rec);
            }
            return false;
        }
        public override Vec3D GetCoordinate(int index)
        {
            return _records[index].Vector;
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
        public int AddRecord(Record record)
        {
            _records.Add(record);
            return _records.Count;
        }
        public struct Record
        {
            public Vec3D Vector;
            public double Height;
            public double CircleBearing;
            public string TextString;
        }
    }
}
