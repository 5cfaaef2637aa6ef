/*
 * Holds a long-section string as an ordered list of records, each a 3D point with a distance and
 * an intersecting-string field, and turns it into coordinates for the rest of the library. Read
 * clears old records, opens the element reader, sets the terminator, and passes each batch of text
 * fields to ConvertFields, which parses records until the terminator point appears.
 * Discontinuities are then created from the loaded records. The Abs getters strip the sign of X
 * and Y, and the defaultZ forms swap in a default for a Z of -999 or -999.9. A closed string has
 * its repeated last point left out of the arrays.
 */
using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioLongSectionString : GenioElement
    {
        /// <summary>
        /// Records in file order. Read and AddRecord append to this list and Clear empties it, so
        /// RecordCount, IsClosed and every getter reflect it.
        /// </summary>
        private readonly List<Record> _records = new();
        /// <summary>
        /// Stop point built in Read from the option's TerminatorX and TerminatorY. ConvertFields
        /// compares each parsed X and Y against it, so it must be set before ReadFields runs.
        /// </summary>
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.MXLongSectionString;
        public override bool IsSupported => true;
        public override int RecordCount => _records.Count;
        /// <summary>
        /// Closed only when there is at least one record, no discontinuities were recorded, and the
        /// first point equals the last.
        /// </summary>
        public override bool IsClosed => (_records.Count == 0 || LocalDiscontinuityCount != 0) ? false : _records[0].Vector == _records[^1].Vector;
        public override Boundary Boundary2D
        {
            get
            {
                // No records gives null rather than an empty boundary, so callers must check for
                // it.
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
        /// Checked access: an index outside 0..Count-1 throws a GenioException carrying this
        /// element. GetCoordinate and the other getters index the list directly instead.
        /// </summary>
        public Record this[int index] => (index < _records.Count && index >= 0) ? _records[index] : throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);

        public GenioLongSectionString() { }
        public GenioLongSectionString(OptionString option) : base(option) { }

        public override void Clear(bool clearListItems)
        {
            _records.Clear();
            base.Clear(clearListItems);
        }

        public override bool Read(string fileName)
        {
            // Clearing first stops a second Read from appending to the records of an earlier one.
            Clear(false);
            CreateElementReader(fileName);
            _terminator = new(LocalStringOption.TerminatorX, LocalStringOption.TerminatorY);
            LocalIsValidRead = ReadFields(ConvertFields);
            CloseReader();
            // Discontinuities are built only from a fully valid read, after the reader is closed.
            if (LocalIsValidRead) CreateDiscontinuities();
            return LocalIsValidRead;
        }
        /// <summary>
        /// Parses one batch of fields, five per record, in the order X, Y, Z, distance,
        /// intersecting string. The batch must hold whole records, since a short tail would index
        /// past the array. Returns true as soon as a terminator X and Y is met, skipping the rest
        /// of the batch, and false when the batch ends without one.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Record rec = new();
                rec.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                // The terminator test uses only X and Y, so the rest of that row is never parsed
                // and the terminator row is not added.
                if (Conversion.IsTerminator(rec.Vector, _terminator)) return true;
                rec.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Distance = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.IntersectingString = fields[index++];
                // The origin is added to the size of X and Y, so a negative X or Y keeps its sign
                // after the shift.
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
            // Only an exact -999 or -999.9 is replaced. For example, Z = -999 with defaultZ = 12.5
            // returns 12.5, while Z = -999.5 is returned unchanged.
            if (z == -999d || z == -999.9) z = defaultZ;
            Record rec = _records[index];
            return new(Math.Abs(rec.Vector.X), Math.Abs(rec.Vector.Y), z);
        }
        public override double[] GetCoordinateArray()
        {
            int count = _records.Count;
            // For a closed string the last record repeats the first, so it is dropped. Four
            // records with the first equal to the last give three points, a nine-element array.
            if (IsClosed) count -= 1;
            double[] coordinates = new double[count * 3];
            for (int rec = 0, index = 0; rec < count; rec++)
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
            int count = _records.Count;
            if (IsClosed) count -= 1;
            double[] coordinates = new double[count * 3];
            for (int rec = 0, index = 0; rec < count; rec++)
            {
                double z = _records[rec].Vector.Z;
                if (z == -999d || z == -999.9) z = defaultZ;
                coordinates[index] = _records[rec].Vector.X;
                coordinates[index + 1] = _records[rec].Vector.Y;
                coordinates[index + 2] = z;
                index += 3;
            }
            return coordinates;
        }
        public override double[] GetAbsCoordinateArray()
        {
            int count = _records.Count;
            if (IsClosed) count -= 1;
            double[] coordinates = new double[count * 3];
            for (int rec = 0, index = 0; rec < count; rec++)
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
            int count = _records.Count;
            if (IsClosed) count -= 1;
            double[] coordinates = new double[count * 3];
            for (int rec = 0, index = 0; rec < count; rec++)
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
            // Passes the record count and closed state so the shared check can judge whether the
            // target can be built.
            return CanBuildDiscontinuityString(target, _records.Count, IsClosed);
        }
        public int AddRecord(Record record)
        {
            _records.Add(record);
            return _records.Count;
        }
        /// <summary>
        /// A value type: the indexer returns a copy, so changing a returned Record's fields does
        /// not alter the stored list.
        /// </summary>
        public struct Record
        {
            public Vec3D Vector;
            public double Distance;
            public string IntersectingString;
        }
    }
}
