using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Base of the string elements whose records start with a point (X and Y, where the
    /// terminator is checked, then its level) followed by fields of their own: it keeps the
    /// records and reads them. A line string marks its discontinuities and builds as a line; a point string
    /// builds from a single record.
    /// </summary>
    public abstract class GenioRecordString<TRecord> : GenioElement where TRecord : struct
    {
        private readonly List<TRecord> _records = new();
        private Vec2D _terminator;
        public override bool IsSupported => true;
        public override int RecordCount => _records.Count;
        public override Boundary Boundary2D
        {
            get
            {
                if (_records.Count == 0) { return null; }

                Boundary boundary = new();
                foreach (TRecord rec in _records)
                {
                    boundary.Apply(VectorOf(rec).AbsXAbsYRegularZ);
                }
                return boundary;
            }
        }

        public TRecord this[int index] => (index < _records.Count && index >= 0) ? _records[index] : throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);

        /// <summary>True for the strings whose records are built as single points.</summary>
        protected virtual bool IsPointString => false;

        protected GenioRecordString() { }
        protected GenioRecordString(OptionString option) : base(option) { }

        /// <summary>The level of a point: by default its Z field, which index then passes.</summary>
        protected virtual double ReadLevel(string[] fields, ref int index)
        {
            return Conversion.GetGenioDouble(fields[index++].Trim());
        }

        /// <summary>The point of a record.</summary>
        protected abstract Vec3D VectorOf(TRecord record);

        /// <summary>The record of a point whose own fields start at index; index ends past them.</summary>
        protected abstract TRecord ConvertRecord(Vec3D vector, string[] fields, ref int index);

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
            if (LocalIsValidRead && !IsPointString) CreateDiscontinuities();
            return LocalIsValidRead;
        }
        /// <summary>
        /// Fields come a record at a time; true means the terminator ended the string.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Vec3D vector = new();
                vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
                vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                if (Conversion.IsTerminator(vector, _terminator)) return true;
                vector.Z = ReadLevel(fields, ref index);
                if (LocalStringOption.IsUsingOrigin)
                {
                    vector.X = Conversion.AddOrigin(vector.X, LocalStringOption.OriginX);
                    vector.Y = Conversion.AddOrigin(vector.Y, LocalStringOption.OriginY);
                }
                _records.Add(ConvertRecord(vector, fields, ref index));
            }
            return false;
        }

        public override Vec3D GetCoordinate(int index)
        {
            return VectorOf(_records[index]);
        }

        /// <summary>
        /// This returns the new count and not the index. The first record added returns 1.
        /// </summary>
        public int AddRecord(TRecord record)
        {
            _records.Add(record);
            return _records.Count;
        }

        public override bool CanBuild(GenioBuildTarget target)
        {
            if (!IsPointString) return CanBuildDiscontinuityString(target, _records.Count, IsClosed);

            // Points are built one by one, so a single record is enough.
            if (_records.Count > 0)
            {
                CannotBuildReason = string.Empty;
                return true;
            }
            CannotBuildReason = Localizer.GetString("CannotBuildFewerThanOnePoint");
            return false;
        }
    }
}
