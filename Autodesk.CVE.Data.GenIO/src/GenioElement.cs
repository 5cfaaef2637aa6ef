using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Base of every GENIO element: the options it was read with, its state in the import, its
    /// discontinuities, and the reading of its data lines from the file.
    /// </summary>
    public abstract class GenioElement
    {
        /// <summary>
        /// Reports progress of a long triangulation step; a total of 0 means the step is done.
        /// </summary>
        public delegate void TriangulationEventTrigger(string status, int current, int total);

        /// <summary>
        /// Converts the fields of one FORMAT record; true means the terminator was reached.
        /// </summary>
        protected delegate bool FieldConverter(ref string[] fields);

        /// <summary>
        /// Latin-1 maps every byte to one character, so FORMAT columns match file columns.
        /// </summary>
        private static readonly Encoding _fileEncoding = Encoding.GetEncoding(28591);

        private readonly List<string> _comments = new();

        protected OptionString LocalStringOption;
        protected OptionFormat LocalFormatOption;
        protected StreamReader LocalElementReader;
        protected internal bool LocalIsValid;
        protected bool LocalIsValidRead;
        protected int LocalDiscontinuityCount;
        protected GenioDiscontinuity[] LocalDiscontinuities;

        protected GenioElement()
        {
            LocalIsValid = true;
            CannotBuildReason = string.Empty;
            AngleOption = new OptionAngle();
        }

        protected GenioElement(OptionString option) : this()
        {
            LocalStringOption = option;
        }

        public abstract GenioElementType ElementType { get; }
        public abstract bool IsSupported { get; }
        public abstract int RecordCount { get; }

        public virtual string Name => LocalStringOption?.Name;
        public virtual GenioFileOffset Offset => LocalStringOption?.Offset;
        public virtual bool IsClosed => false;
        public virtual Boundary Boundary2D => null;

        /// <summary>
        /// Why the last CanBuild check failed; empty when the element can be built.
        /// </summary>
        public string CannotBuildReason { get; set; }
        /// <summary>
        /// Why the element is invalid or its read failed; null until something sets it.
        /// </summary>
        public string ErrorCondition { get; protected internal set; }
        public bool IsValid => LocalIsValid;
        public bool IsValidRead => LocalIsValidRead;
        public bool IsSelected { get; set; }

        /// <summary>
        /// Set by the reader once the element has been processed, so it is not imported twice.
        /// </summary>
        public bool IsUnavailable { get; internal set; }
        public ListViewItem ListItem { get; set; }
        public bool IsCommented { get; set; }
        public bool OutputUpperCase { get; set; }

        /// <summary>
        /// The 080 statement of the element; null for triangulations.
        /// </summary>
        public OptionString StringOption
        {
            get => LocalStringOption;
            internal set => LocalStringOption = value;
        }
        public OptionFormat FormatOption
        {
            get => LocalFormatOption;
            internal set => LocalFormatOption = value;
        }
        public OptionOrder OrderOption { get; internal set; }

        /// <summary>
        /// Never null unless the reader assigns null; callers read AngleType without a check.
        /// </summary>
        public OptionAngle AngleOption { get; internal set; }

        /// <summary>
        /// One entry per record; null when the element has no discontinuity data.
        /// </summary>
        public GenioDiscontinuity[] Discontinuities => LocalDiscontinuities;

        /// <summary>
        /// The number of Start entries in Discontinuities.
        /// </summary>
        public int DiscontinuityCount => LocalDiscontinuityCount;

        /// <summary>
        /// Resets the discontinuity state; true also drops the list item. IsValidRead is kept so
        /// the import result survives freeing the records.
        /// </summary>
        public virtual void Clear(bool clearListItems)
        {
            LocalDiscontinuities = null;
            LocalDiscontinuityCount = 0;
            if (clearListItems) ListItem = null;
        }

        public virtual bool Read(string fileName)
        {
            return false;
        }
        public virtual bool Read(string fileName, bool skipNull, bool skipPointRefs, bool skipAdjoining, TriangulationEventTrigger progressEvent)
        {
            return Read(fileName);
        }
        public virtual bool ReadOptimized(string fileName, bool skipNull, bool skipPointRefs, bool skipAdjoining, TriangulationEventTrigger progressEvent)
        {
            return Read(fileName, skipNull, skipPointRefs, skipAdjoining, progressEvent);
        }
        public virtual bool GenerateSurfaceBreaklines(TriangulationEventTrigger progressEvent)
        {
            return false;
        }

        public virtual Vec3D GetCoordinate(int index)
        {
            return new Vec3D();
        }
        public virtual Vec3D GetAbsCoordinate(int index)
        {
            Vec3D v = GetCoordinate(index);
            return new(Math.Abs(v.X), Math.Abs(v.Y), v.Z);
        }
        public virtual Vec3D GetAbsCoordinate(int index, double defaultZ)
        {
            return WithDefaultZ(GetAbsCoordinate(index), defaultZ);
        }
        /// <summary>
        /// The array overloads give X, Y and Z of every record in turn, from GetCoordinate and
        /// GetAbsCoordinate.
        /// </summary>
        public virtual double[] GetCoordinateArray()
        {
            return ToCoordinateArray(GetCoordinate);
        }
        public virtual double[] GetCoordinateArray(double defaultZ)
        {
            return ToCoordinateArray(index => WithDefaultZ(GetCoordinate(index), defaultZ));
        }
        public virtual double[] GetAbsCoordinateArray()
        {
            return ToCoordinateArray(GetAbsCoordinate);
        }
        public virtual double[] GetAbsCoordinateArray(double defaultZ)
        {
            return ToCoordinateArray(index => GetAbsCoordinate(index, defaultZ));
        }
        private static Vec3D WithDefaultZ(Vec3D v, double defaultZ)
        {
            // Both -999 and -999.9 count as a null level.
            if (v.Z == -999d || v.Z == -999.9) v.Z = defaultZ;
            return v;
        }
        private double[] ToCoordinateArray(Func<int, Vec3D> coordinate)
        {
            double[] coordinates = new double[RecordCount * 3];
            for (int rec = 0; rec < RecordCount; rec++)
            {
                Vec3D v = coordinate(rec);
                coordinates[rec * 3] = v.X;
                coordinates[rec * 3 + 1] = v.Y;
                coordinates[rec * 3 + 2] = v.Z;
            }
            return coordinates;
        }
        public virtual double[] GetAbsCoordinateAsArray(int index, double defaultZ)
        {
            Vec3D v = GetAbsCoordinate(index, defaultZ);
            return new[] { v.X, v.Y, v.Z };
        }

        /// <summary>
        /// Elements that cannot be imported keep the default false.
        /// </summary>
        public virtual bool CanBuild(GenioBuildTarget target)
        {
            return false;
        }

        public virtual bool Write(StreamWriter writer, bool includeFormatOrderAngle)
        {
            writer.Write(GetOutputChunk(includeFormatOrderAngle));
            return true;
        }
        public virtual string GetOutputChunk(bool includeFormatOrderAngle)
        {
            return string.Empty;
        }

        /// <summary>
        /// Marks each record's discontinuity from the signs of its X and Y; with no records the
        /// previous state is left as it was.
        /// </summary>
        protected void CreateDiscontinuities()
        {
            if (RecordCount == 0) return;
            LocalDiscontinuityCount = 0;
            LocalDiscontinuities = new GenioDiscontinuity[RecordCount];
            for (int index = 0; index < RecordCount; index++)
            {
                LocalDiscontinuities[index] = Conversion.GetGenioDiscontinuityType(GetCoordinate(index));
                if (LocalDiscontinuities[index] == GenioDiscontinuity.Start) LocalDiscontinuityCount++;
            }
        }

        /// <summary>
        /// Record indices of each continuous segment, or null without discontinuities. The pen
        /// lifts between a Start record and the record after it.
        /// </summary>
        public List<List<int>> GetDisconSegmentPoints()
        {
            if (LocalDiscontinuities == null || LocalDiscontinuityCount == 0) return null;

            List<List<int>> segments = new();
            List<int> segment = new();
            for (int index = 0; index < LocalDiscontinuities.Length; index++)
            {
                segment.Add(index);
                if (LocalDiscontinuities[index] == GenioDiscontinuity.Start)
                {
                    segments.Add(segment);
                    segment = new();
                }
            }
            // A Start on the last record leaves no open segment behind it.
            if (segment.Count > 0) segments.Add(segment);
            return segments;
        }

        /// <summary>
        /// Comment lines met before the element's statement, written back before its header.
        /// </summary>
        internal void AddComment(string text)
        {
            _comments.Add(text);
        }

        protected string GetFormattedComments(string prefix)
        {
            StringBuilder sb = new();
            foreach (string comment in _comments)
            {
                sb.AppendFormat("{0}   {1}\r\n", prefix, comment);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Opens the file and positions LocalElementReader on the first data line after the
        /// element's 080 or 090 statement.
        /// </summary>
        protected void CreateElementReader(string fileName)
        {
            CloseReader();
            GenioFileOffset offset = Offset ?? throw new GenioException(Localizer.GetString("ExceptionElementHasNoOffset"), GenioErrorReason.Reader, this);

            FileStream stream = new(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            LocalElementReader = new StreamReader(stream, _fileEncoding, false);
            stream.Seek(offset.FileOffset, SeekOrigin.Begin);
            LocalElementReader.DiscardBufferedData();
            // FileOffset is the start of the statement line itself, which is skipped.
            LocalElementReader.ReadLine();
        }

        protected void CloseReader()
        {
            LocalElementReader?.Dispose();
            LocalElementReader = null;
        }

        /// <summary>
        /// Cuts FORMAT records into fields and hands them to the converter until it reports the
        /// terminator; false on end of file or a parse error.
        /// </summary>
        protected bool ReadFields(FieldConverter converter)
        {
            return ReadRecords(converter, GetValidFormat(0));
        }

        /// <summary>
        /// As ReadFields, for records of numericFieldCount numbers followed by text fields; text
        /// fields missing from short lines arrive as empty strings.
        /// </summary>
        protected bool ReadFieldsBreak(FieldConverter converter, int numericFieldCount)
        {
            return ReadRecords(converter, GetValidFormat(numericFieldCount));
        }

        /// <summary>
        /// Needs at least two records, or three for a closed string whose last point repeats
        /// the first.
        /// </summary>
        protected bool CanBuildDiscontinuityString(GenioBuildTarget target, int recordCount, bool isClosed)
        {
            return CanBuildLineString(isClosed ? recordCount - 1 : recordCount);
        }

        protected bool CanBuildLineString(int recordCount)
        {
            if (recordCount < 2)
            {
                CannotBuildReason = Localizer.GetString("CannotBuildFewerThanTwoPoints");
                return false;
            }
            CannotBuildReason = string.Empty;
            return true;
        }

        /// <summary>
        /// The reader is closed before a throw, since the callers close it only after reading.
        /// </summary>
        private OptionFormat GetValidFormat(int numericFieldCount)
        {
            string key = null;
            if (LocalFormatOption == null) key = "ExceptionFormatMissing";
            else if (!LocalFormatOption.IsValid) key = "ExceptionFormatInvalid";
            else if (LocalFormatOption.FieldCount < numericFieldCount) key = "ExceptionFormatTooFewFields";
            if (key != null)
            {
                CloseReader();
                throw new GenioException(Localizer.GetString(key), GenioErrorReason.Format, LocalFormatOption);
            }
            return LocalFormatOption;
        }

        /// <summary>
        /// Each FORMAT record spans NumberOfLinesPerRecord lines, cut into fields by the FORMAT.
        /// </summary>
        private bool ReadRecords(FieldConverter converter, OptionFormat format)
        {
            string[] lines = new string[format.NumberOfLinesPerRecord];
            try
            {
                while (true)
                {
                    for (int line = 0; line < lines.Length; line++)
                    {
                        lines[line] = LocalElementReader.ReadLine();
                        if (lines[line] == null)
                        {
                            ErrorCondition = Localizer.GetString("ErrElementEndOfFile");
                            return false;
                        }
                    }

                    string[] fields = new string[format.FieldCount];
                    for (int field = 0; field < fields.Length; field++)
                    {
                        fields[field] = format.GetField(lines, field);
                    }

                    if (converter(ref fields)) return true;
                }
            }
            catch (GenioException ex)
            {
                ErrorCondition = ex.Message;
                return false;
            }
        }
    }
}
