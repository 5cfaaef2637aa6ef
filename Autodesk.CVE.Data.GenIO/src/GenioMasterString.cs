/*
 * Holds a master string as a list of records, each a 3D point with chainage, bearing and
 * horizontal radius, and can both read it from text fields and write it back out as text. Reading
 * parses six fields per record until the terminator point, then builds discontinuities. Writing
 * emits comments, a header, two lines per record and a closing terminator pair. The terminator
 * pair puts the option's TerminatorX and TerminatorY in the same field places that ConvertFields
 * checks, so written output ends where the parser stops. Coordinate getters and arrays read the
 * same record list.
 */
using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioMasterString : GenioElement
    {
        private readonly List<Record> _records = new();
        private Vec2D _terminator;
        public override GenioElementType ElementType => GenioElementType.MXMasterString;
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

        public GenioMasterString() { }
        public GenioMasterString(OptionString option) : base(option) { }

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
        /// Six fields per record in the order X, Y, Z, chainage, bearing, horizontal radius,
        /// matching the two three-value lines GetOutputChunk writes per record. Returns true on the
        /// terminator and false when the batch ends without it. A partial trailing record would
        /// index past the array.
        /// </summary>
        internal bool ConvertFields(ref string[] fields)
        {
            int index = 0;
            while (index < fields.Length)
            {
                Record rec = new();
                rec.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());
                // Only X and Y are tested, so the terminator's Z, chainage, bearing and radius are
                // never parsed or stored.
                if (Conversion.IsTerminator(rec.Vector, _terminator)) return true;
                rec.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.Bearing = Conversion.GetGenioDouble(fields[index++].Trim());
                rec.HorizontalRadius = Conversion.GetGenioDouble(fields[index++].Trim());
                // The origin is added to the size of X and Y, so discontinuity signs survive the shift.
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
            // Z is replaced only when it exactly equals -999 or -999.9. With Z = -999 and defaultZ
            // = 3 the result is (|X|, |Y|, 3).
            if (z == -999d || z == -999.9) z = defaultZ;
            Record rec = _records[index];
            return new(Math.Abs(rec.Vector.X), Math.Abs(rec.Vector.Y), z);
        }
        /// <summary>
        /// Every record is included, three doubles each. IsClosed is not used here to drop a
        /// repeated end point, unlike the long-section string.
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
            // Uses IsClosed from the base element, along with the count, to decide whether the
            // target can be built.
            return CanBuildDiscontinuityString(target, _records.Count, IsClosed);
        }
        public int AddRecord(Record record)
        {
            _records.Add(record);
            return _records.Count;
        }
        /// <summary>
        /// Writes the whole chunk in one call and reports true regardless of content. Any exception
        /// from the writer propagates.
        /// </summary>
        public override bool Write(StreamWriter writer, bool includeFormatOrderAngle)
        {
            writer.Write(GetOutputChunk(includeFormatOrderAngle));
            return true;
        }
        /// <summary>
        /// Builds the text for this string: the comment block, the header from the string option
        /// and element type, then a pair of lines per record and a terminator pair. Values are
        /// written as stored in the records, signs included, with no origin handling here. Every
        /// line ends in CRLF whatever the platform.
        /// </summary>
        public override string GetOutputChunk(bool includeFormatOrderAngle)
        {
            StringBuilder sb = new();
            string prefix = string.Empty;
            // A commented element gets three spaces before every line, and the comments and header
            // are given the same prefix.
            if (IsCommented) prefix = "   ";
            sb.Append(GetFormattedComments(prefix));
            sb.Append(GenioFormatter.AsStringHeader(prefix, LocalStringOption, ElementType, includeFormatOrderAngle, OutputUpperCase));

            // Two lines per record: X Y Z, then chainage, bearing and radius. Three records
            // produce six lines.
            for (int index = 0; index < _records.Count; index++)
            {
                sb.AppendFormat("{0}{1}{2}{3}\r\n", prefix, GenioFormatter.AsD2317(_records[index].Vector.X), GenioFormatter.AsD2317(_records[index].Vector.Y), GenioFormatter.AsD2317(_records[index].Vector.Z));
                sb.AppendFormat("{0}{1}{2}{3}\r\n", prefix, GenioFormatter.AsD2317(_records[index].Chainage), GenioFormatter.AsD2317(_records[index].Bearing), GenioFormatter.AsD2317(_records[index].HorizontalRadius));
            }
            // An empty string gets only comments and header, with no terminator pair.
            if (_records.Count > 0)
            {   // Terminator set
                int index = _records.Count - 1;
                // The terminator pair reuses the last record's Z, chainage, bearing and radius, so
                // only X and Y differ from that record. With three records the output has eight
                // data lines.
                sb.AppendFormat("{0}{1}{2}{3}\r\n", prefix, GenioFormatter.AsD2317(LocalStringOption.TerminatorX), GenioFormatter.AsD2317(LocalStringOption.TerminatorY), GenioFormatter.AsD2317(_records[index].Vector.Z));
                sb.AppendFormat("{0}{1}{2}{3}\r\n", prefix, GenioFormatter.AsD2317(_records[index].Chainage), GenioFormatter.AsD2317(_records[index].Bearing), GenioFormatter.AsD2317(_records[index].HorizontalRadius));
            }
            return sb.ToString();
        }
        /// <summary>
        /// A value type: the indexer returns a copy, so changes to it do not reach the stored list.
        /// </summary>
        public struct Record
        {
            public Vec3D Vector;
            public double Chainage;
            public double Bearing;
            public double HorizontalRadius;
        }
    }
}
