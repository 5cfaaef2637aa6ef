/*
 * Holds a mass-haul string as a list of records, each a 3D point with a chainage and six volume
 * values, read from text fields and exposed as coordinates. Read follows the same order as the
 * other string elements: clear, open the reader, set the terminator, parse batches through
 * ConvertFields until the terminator point, close, then create discontinuities. It has no closed
 * test of its own, so every coordinate array holds all records, and its build check looks only at
 * the record count.
 */
using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioMassHaulString : GenioElement
    {
        /// <summary>
        /// The only store of records. RecordCount, Boundary2D and all coordinate getters read it in
        /// list order.
        /// </summary>
        private readonly List<Record> _records = new();
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.MXMassHaulString;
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

        /// <summary>
        /// Bounds-checked read that throws a GenioException naming this element. GetCoordinate and
        /// the Abs getters index the list directly and do not add this check.
        /// </summary>
        public Record this[int index] => (index < _records.Count && index >= 0) ? _records[index] : throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);

        public GenioMassHaulString() { }
        public GenioMassHaulString(OptionString option) : base(option) { }
        public override void Clear(bool clearListItems)
        {
            _records.Clear();
            base.Clear(clearListItems);
        }
        public override bool Read(string fileName)
        {
            // Clearing first means each Read replaces the record list rather than extending it.
            Clear(false);
            CreateElementReader(fileName);
            _terminator = new(LocalStringOption.TerminatorX, LocalStringOption.TerminatorY);
            LocalIsValidRead = ReadFields(ConvertFields);
            CloseReader();
            if (LocalIsValidRead) CreateDiscontinuities();
            return LocalIsValidRead;
        }
        /// <summary>
        /// Each record takes ten fields in this fixed order: X, Y, Z, chainage, fill volume, cut
        /// volume, then Volume1 to Volume4. A batch that is not a whole number of records would
        /// index past the array. Returns true when a terminator row is met, which ends parsing of
        /// this batch, and false when the batch runs out first.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Record rec = new();
                rec.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                // A terminator is recognised from X and Y alone, before the remaining eight fields
                // are read, and it is never added to the list.
                if (Conversion.IsTerminator(rec.Vector, _terminator)) return true;
                rec.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.FillVolume = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.CutVolume = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Volume1 = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Volume2 = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Volume3 = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Volume4 = Conversion.GetGenioDouble(fields[index++].Trim());
                // The origin shift applies to the size of X and Y, keeping any sign that marks a
                // discontinuity.
                if (LocalStringOption.IsUsingOrigin)
                {
                    rec.Vector.X = Conversion.AddOrigin(rec.Vector.X, LocalStringOption.OriginX);
                    rec.Vector.Y = Conversion.AddOrigin(rec.Vector.Y, LocalStringOption.OriginY);
                }
                _records.Add(rec);
            }
            return false;
        }
        public override Vec3D GetCoordinate(int index)
        {
            return _records[index].Vector;
        }
        public override Vec3D GetAbsCoordinate(int index)
        {
            Record rec = _records[index];
            return new(Math.Abs(rec.Vector.X), Math.Abs(rec.Vector.Y), rec.Vector.Z);
        }

        public override Vec3D GetAbsCoordinate(int index, double defaultZ)
        {
            double z = _records[index].Vector.Z;
            // Exact match on -999 or -999.9 only. Z = -999.9 with defaultZ = 0 gives 0, while
            // other negative levels pass through.
            if (z == -999d || z == -999.9) z = defaultZ;
            Record rec = _records[index];
            return new(Math.Abs(rec.Vector.X), Math.Abs(rec.Vector.Y), z);
        }
        /// <summary>
        /// Three doubles per record, X, Y, Z in order. With 3 records the array has 9 entries and
        /// record 2 starts at index 6. No record is dropped, as there is no closed-string handling
        /// here.
        /// </summary>
        public override double[] GetCoordinateArray()
        {
            double[] coordinates = new double[_records.Count * 3];
            for (int rec = 0, index = 0; rec < _records.Count; rec++)
            {
                coordinates[index] = _records[rec].Vector.X;
                coordinates[index + 1] = _records[rec].Vector.Y;
                coordinates[index + 2] = _records[rec].Vector.Z;
                index += 3;
            }
            return coordinates;
        }
        public override double[] GetCoordinateArray(double defaultZ)
        {
            double[] coordinates = new double[_records.Count * 3];
            for (int rec = 0, index = 0; rec < _records.Count; rec++)
            {
                double z = _records[rec].Vector.Z;
                // Same substitution rule as GetAbsCoordinate with a default Z, but X and Y keep
                // their sign in this variant.
                if (z == -999d || z == -999.9) z = defaultZ;
                coordinates[index] = _records[rec].Vector.X;
                coordinates[index + 1] = _records[rec].Vector.Y;
                coordinates[index + 2] = z;
                index += 3;
            }
            return coordinates;
        }
        /// <summary>
        /// Signs of X and Y are removed, but Z is copied as is, with no default substitution.
        /// </summary>
        public override double[] GetAbsCoordinateArray()
        {
            double[] coordinates = new double[_records.Count * 3];
            for (int rec = 0, index = 0; rec < _records.Count; rec++)
            {
                coordinates[index] = Math.Abs(_records[rec].Vector.X);
                coordinates[index + 1] = Math.Abs(_records[rec].Vector.Y);
                coordinates[index + 2] = _records[rec].Vector.Z;
                index += 3;
            }
            return coordinates;
        }
        public override double[] GetAbsCoordinateArray(double defaultZ)
        {
            double[] coordinates = new double[_records.Count * 3];
            for (int rec = 0, index = 0; rec < _records.Count; rec++)
            {
                double z = _records[rec].Vector.Z;
                if (z == -999d || z == -999.9) z = defaultZ;
                coordinates[index] = Math.Abs(_records[rec].Vector.X);
                coordinates[index + 1] = Math.Abs(_records[rec].Vector.Y);
                coordinates[index + 2] = z;
                index += 3;
            }
            return coordinates;
        }
        public override bool CanBuild(GenioBuildTarget target)
        {
            // The target is not consulted; only the number of records decides whether a line
            // string can be built.
            return CanBuildLineString(_records.Count);
        }
        /// <summary>
        /// Appends without parsing, origin shift or discontinuity creation, and returns the new
        /// count, for example 1 after adding to an empty string.
        /// </summary>
        public int AddRecord(Record record)
        {
            _records.Add(record);
            return _records.Count;
        }
        /// <summary>
        /// A value type, so the indexer hands back a copy and edits to it are not written back.
        /// </summary>
        public struct Record
        {
            public Vec3D Vector;
            public double Chainage;
            public double FillVolume;
            public double CutVolume;
            public double Volume1;
            public double Volume2;
            public double Volume3;
            public double Volume4;
        }
    }
}
