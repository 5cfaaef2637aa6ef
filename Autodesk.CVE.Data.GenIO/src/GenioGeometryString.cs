using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO;

/// <summary>
/// Contains all the logic and data required for a MXGeometry string.
/// </summary>
public class GenioGeometryString : GenioElement
{
    #region Inner Classes/Structures

    /// <summary>
    /// Stores the information for a single record within a geometry string.
    /// </summary>
    public struct Record
    {
        /// <summary>
        /// Chainage in geometry models. In Genio standard file this is actually only read and written 
        /// if there is a profile connected to this element
        /// </summary>
        public double Chainage;

        /// <summary>
        /// Vertical grade in geometry models. In Genio standard file this is actually only read and written 
        /// if there is a profile connected to this element
        /// </summary>
        public double Grade;

        /// <summary>
        /// Horizontal 4-character classification code. This is used to determine how the 
        /// string is broken into Civil3D alignment entities. In Genio standard file this is also 
        /// used to define the type of alignment entities connecting points together.
        /// </summary>
        public string Hcode;

        /// <summary>
        /// Name of the horizontal alignment entity. In Genio standard file this value is
        /// only populated at Terminating points of horizontal alignment entities.
        /// </summary>
        public string Hname;

        /// <summary>
        /// M-Value for geometry string elements. 
        /// </summary>
        public double Mvalue;

        /// <summary>
        /// Radius of a curve. In Genio standard file this is actually only read and written 
        /// if there is a profile connected to this element
        /// </summary>
        public double Radius;

        /// <summary>
        /// Bearing of curve tangent at the point. In Genio standard file this is actually only read and written 
        /// if there is a quad-X profile connected to this element
        /// </summary>
        public double TangentalBearing;

        /// <summary>
        /// Vertical 4-character classification code. This is used to determine that type of 
        /// terminating points for profile entities. In Genio standard file this is also used 
        /// to define the type of profile entities connecting those terminating points together.
        /// </summary>
        public string Vcode;

        /// <summary>
        /// Location of the point in the project coordinate system.
        /// </summary>
        public Vec3D Vector;

        /// <summary>
        /// Name of the vertical profile entity. In Genio standard file this is not used but 
        /// has been added to Autodesk Ext standart to include profile Alignment Name.
        /// </summary>
        public string Vname;
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// List of records in the element.
    /// </summary>
    private readonly List<Record> _records = new();

    /// <summary>
    /// The value for vertex coordinates which signals the terminator record.
    /// </summary>
    private Vec2D _terminator;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GenioGeometryString"/> class with
    /// default <see cref="OptionString"/>.
    /// </summary>
    public GenioGeometryString()
        : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="GenioGeometryString"/> class with
    /// specific <see cref="OptionString"/>.
    /// </summary>
    /// <param name="option">
    /// OptionString to define the way in which information in the geometry
    /// string will be interpretted.
    /// </param>
    public GenioGeometryString(OptionString option)
        : base(option) { }

    #endregion

    #region Public Properties

    /// <summary>
    /// Element type of this element (MXGeometryString).
    /// </summary>
    public override GenioElementType ElementType
    {
        get { return GenioElementType.MXGeometryString; }
    }

    /// <summary>
    /// Always returns true since Genio geo strings are supported.
    /// </summary>
    public override bool IsSupported
    {
        get { return true; }
    }

    /// <summary>
    /// Number of records (vertices in the string).
    /// </summary>
    public override int RecordCount
    {
        get { return _records.Count; }
    }

    /// <summary>
    /// Number of records which have a horizontal classification code.
    /// </summary>
    public int NumRecordsWithHorizontalCode
    {
        get
        {
            int count = 0;

            for (int i = 0; i < _records.Count; i++)
            {
                // An all-blank code counts as no code, so the four-space filler written in
                // ConvertFields is never counted.
                if (!String.IsNullOrEmpty(_records[i].Hcode.Trim()))
                    count++;
            }

            return count;
        }
    }

    /// <summary>
    /// Returns all records in the string with a horizontal code. If no records have a 
    /// horizontal code, null is returned.
    /// </summary>
    public GenioGeometryString.Record[] RecordsWithHorizontalCode
    {
        get
        {
            // The count is taken first so that the result array can be sized exactly. It must use
            // the same blank test as the loop below, or the index would overrun or leave trailing
            // default records.
            int count = NumRecordsWithHorizontalCode;

            // Callers must handle null here rather than an empty array when no record has a
            // horizontal code.
            if (count == 0)
                return null;

            Record[] records = new Record[count];

            int idx = 0;

            for (int i = 0; i < _records.Count; i++)
            {
                if (!String.IsNullOrEmpty(_records[i].Hcode.Trim()))
                {
                    records[idx] = _records[i];
                    idx++;
                }
            }

            return records;
        }
    }

    /// <summary>
    /// Number of records which have a vertical classification code.
    /// </summary>
    public int NumRecordsWithVerticalCode
    {
        get
        {
            int count = 0;

            for (int i = 0; i < _records.Count; i++)
            {
                if (!String.IsNullOrEmpty(_records[i].Vcode.Trim()))
                    count++;
            }

            return count;
        }
    }

    /// <summary>
    /// Returns all records in the string with a vertical code. If no records have a 
    /// vertical code, null is returned.
    /// </summary>
    public GenioGeometryString.Record[] RecordsWithVerticalCode
    {
        get
        {
            // This uses the same count-then-fill pattern as the horizontal codes. The count and
            // the loop must test Vcode in the same way.
            int count = NumRecordsWithVerticalCode;

            if (count == 0)
                return null;

            Record[] records = new Record[count];

            int idx = 0;

            for (int i = 0; i < _records.Count; i++)
            {
                if (!String.IsNullOrEmpty(_records[i].Vcode.Trim()))
                {
                    records[idx] = _records[i];
                    idx++;
                }
            }

            return records;
        }
    }

    /// <summary>
    /// Returns the indexed record within the string.
    /// </summary>
    /// <param name="index">
    /// The integer index of the desired record.
    /// The records are stored in the order they are read from the S/MX feature.
    /// </param>
    public GenioGeometryString.Record this[int index]
    {
        get
        {
            // The non-short-circuit | evaluates both bounds, and either one failing throws a
            // GenioException in place of the list's own exception.
            if (index >= _records.Count | index < 0)
            {
                throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);
            }

            return _records[index];
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Clears the contents of the element.
    /// </summary>
    /// <param name="clearListItems">
    /// Setting this to TRUE will cause the element to clear the 'PassedList' result from the
    /// last read operation. If this value is false and the records from the prior read were passed
    /// to this element, the prior records will remain in the list.
    /// </param>
    public override void Clear(bool clearListItems)
    {
        _records.Clear();
        base.Clear(clearListItems);
    }

    /// <summary>
    /// Reads the information from the file and populates the fields.
    /// </summary>
    /// <param name="fileName">
    /// File name (including path) for data to be read.
    /// </param>
    public override bool Read(string fileName)
    {
        Clear(false);

        CreateElementReader(fileName);

        // The terminator is rebuilt from the current option on every read, so a changed
        // TerminatorX or TerminatorY in the option takes effect on the next read and not earlier.
        _terminator = new Vec2D(LocalStringOption.TerminatorX, LocalStringOption.TerminatorY);

        // Each geometry record spans twelve fields: eight numbers followed by four codes. The 8
        // passed here is the numeric count for the reader, and ConvertFields walks the twelve
        // fields of every record in that fixed order.
        LocalIsValidRead = ReadFieldsBreak(ConvertFields, 8);

        CloseReader();

        return LocalIsValidRead;
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Method to convert the broken S/MX fields to usable numeric and string
    /// types.
    /// </summary>
    /// <param name="fields">
    /// The fields to convert.
    /// </param>
    /// <returns>
    /// True if the method encounteres a terminator. False otherwise.
    /// </returns>
    internal bool ConvertFields(ref string[] fields)
    {
        int index = 0;

        while (index < fields.Length)
        {
            Record record = new Record();

            // Only X and Y are parsed before the terminator test. A terminator record stops the
            // read without its remaining fields being taken into a record.
            record.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());

            // A terminator ends the string and is never stored, so RecordCount excludes it.
            // Returning true tells the reader that the string is complete.
            if (Conversion.IsTerminator(record.Vector, _terminator))
            {
                return true;
            }

            record.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Chainage = Conversion.GetGenioDouble(fields[index++].Trim());
            record.TangentalBearing = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Radius = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Grade = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Mvalue = Conversion.GetGenioDouble(fields[index++].Trim());

            // Codes are not trimmed here, so their padding is kept as read. Callers trim them
            // before testing for emptiness or matching them.
            string[] codes = new string[4];

            for (int j = 0; j < 4; j++)
            {
                codes[j] = fields[index++];

                // A missing or empty code becomes four spaces, which keeps Hcode and Vcode
                // non-null. This is what lets the code-count properties call Trim without a null
                // check.
                if (string.IsNullOrEmpty(codes[j]))
                {
                    codes[j] = "    ";
                }
            }

            record.Hcode = codes[0];
            record.Vcode = codes[1];
            record.Hname = codes[2];
            record.Vname = codes[3];

            // The origin is added after the terminator test. The terminator is therefore matched
            // against the raw file values, while stored coordinates are shifted by OriginX and
            // OriginY. For example, a raw X of 120.5 with OriginX 1000 is stored as 1120.5, and a
            // negative -120.5 as -1120.5, keeping its sign.
            if (LocalStringOption.IsUsingOrigin)
            {
                record.Vector.X = Conversion.AddOrigin(record.Vector.X, LocalStringOption.OriginX);
                record.Vector.Y = Conversion.AddOrigin(record.Vector.Y, LocalStringOption.OriginY);
            }

            _records.Add(record);
        }

        return false;
    }

    /// <summary>
    /// Returns the coordinate at the indexed position.
    /// </summary>
    /// <param name="index">
    /// Index of the desired coordinate (0-based).
    /// </param>
    /// <returns>
    /// Vec3D containing the indexed coordinate.
    /// </returns>
    public override Vec3D GetCoordinate(int index)
    {
        return _records[index].Vector;
    }

    /// <summary>
    /// Returns the coordinate at the indexed position with coordinates transformed
    /// relative to an ABSX/ABSY spatial reference.
    /// </summary>
    /// <param name="index">
    /// Index of the desired coordinate (0-based).
    /// </param>
    /// <returns>
    /// Vec3D containing the indexed coordinate.
    /// </returns>
    public override Vec3D GetAbsCoordinate(int index)
    {
        // The Abs forms drop the sign of X and Y but keep Z as stored. For example, (-250.0, 80.0,
        // 12.3) becomes (250.0, 80.0, 12.3).
        return new Vec3D(Math.Abs(_records[index].Vector.X), Math.Abs(_records[index].Vector.Y), _records[index].Vector.Z);
    }

    /// <summary>
    /// Returns the coordinate at the indexed position with coordinates transformed
    /// relative to an ABSX/ABSY spatial reference.
    /// </summary>
    /// <param name="index">
    /// Index of the desired coordinate (0-based).
    /// </param>
    /// <param name="defaultZ">
    /// Value to use for the Z-coordinate if the vertex contains no Z-coordinate 
    /// (value = -999 or -999.9).
    /// </param>
    /// <returns>
    /// Vec3D containing the indexed coordinate.
    /// </returns>
    public override Vec3D GetAbsCoordinate(int index, double defaultZ)
    {
        double elevation = _records[index].Vector.Z;

        // Z values of -999.0 and -999.9 mark a vertex with no elevation and are swapped for
        // defaultZ. The comparison is exact, so a value such as -999.00001 stays as it is.
        if (elevation == -999.0 || elevation == -999.9)
            elevation = defaultZ;

        return new Vec3D(Math.Abs(_records[index].Vector.X), Math.Abs(_records[index].Vector.Y), elevation);
    }

    /// <summary>
    /// Returns the coordinates of all vertices in the string contained within
    /// a flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </summary>
    /// <returns>
    /// Flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </returns>
    public override double[] GetCoordinateArray()
    {
        // The array is interleaved per vertex as X, Y, Z and holds three entries per record. Two
        // records give [X0, Y0, Z0, X1, Y1, Z1].
        double[] coords = new double[_records.Count * 3];

        int ci = 0;
        int ri = 0;

        while (ci < _records.Count)
        {
            coords[ri++] = _records[ci].Vector.X;
            coords[ri++] = _records[ci].Vector.Y;
            coords[ri++] = _records[ci].Vector.Z;
            ci++;
        }

        return coords;
    }

    /// <summary>
    /// Returns the coordinates of all vertices in the string contained within
    /// a flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </summary>
    /// <param name="defaultZ">
    /// Value to use for the Z-coordinate if the vertex contains no Z-coordinate 
    /// (value = -999 or -999.9).
    /// </param>
    /// <returns>
    /// Flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </returns>
    public override double[] GetCoordinateArray(double defaultZ)
    {
        double[] coords = new double[_records.Count * 3];

        int ci = 0;
        int ri = 0;

        while (ci < _records.Count)
        {
            double elevation = _records[ci].Vector.Z;

            if (elevation == -999.0 || elevation == -999.9)
                elevation = defaultZ;

            coords[ri++] = _records[ci].Vector.X;
            coords[ri++] = _records[ci].Vector.Y;
            coords[ri++] = elevation;

            ci++;
        }

        return coords;
    }

    /// <summary>
    /// Returns the coordinates of all vertices in the string contained within
    /// a flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates with coordinates transformed
    /// relative to an ABSX/ABSY spatial reference.
    /// </summary>
    /// <returns>
    /// Flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </returns>
    public override double[] GetAbsCoordinateArray()
    {
        double[] coords = new double[_records.Count * 3];

        int ci = 0;
        int ri = 0;

        while (ci < _records.Count)
        {
            coords[ri++] = Math.Abs(_records[ci].Vector.X);
            coords[ri++] = Math.Abs(_records[ci].Vector.Y);
            coords[ri++] = _records[ci].Vector.Z;
            ci++;
        }

        return coords;
    }

    /// <summary>
    /// Returns the coordinates of all vertices in the string contained within
    /// a flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates with coordinates transformed
    /// relative to an ABSX/ABSY spatial reference.
    /// </summary>
    /// <param name="defaultZ">
    /// Value to use for the Z-coordinate if the vertex contains no Z-coordinate 
    /// (value = -999 or -999.9).
    /// </param>
    /// <returns>
    /// Flat array containing all X-coordinates followed by all Y-coordinates 
    /// followed by all Z-coordinates.
    /// </returns>
    public override double[] GetAbsCoordinateArray(double defaultZ)
    {
        double[] coords = new double[_records.Count * 3];

        int ci = 0;
        int ri = 0;

        while (ci < _records.Count)
        {
            double elevation = _records[ci].Vector.Z;

            if (elevation == -999.0 || elevation == -999.9)
                elevation = defaultZ;

            coords[ri++] = Math.Abs(_records[ci].Vector.X);
            coords[ri++] = Math.Abs(_records[ci].Vector.Y);
            coords[ri++] = elevation;

            ci++;
        }

        return coords;
    }

    /// <summary>
    /// Returns the coordinates of the indexed record from this string in a flat array 
    /// containing the X-coordinate followed by the Y-coordinates followed by the 
    /// Z-coordinate with coordinates transformed relative to an ABSX/ABSY spatial reference.
    /// </summary>
    /// <param name="defaultZ">
    /// Value to use for the Z-coordinate if the vertex contains no Z-coordinate 
    /// (value = -999 or -999.9).
    /// </param>
    /// <returns>
    /// Flat array containing the X-coordinate followed by the Y-coordinates followed by the 
    /// Z-coordinate.
    /// </returns>
    public override double[] GetAbsCoordinateAsArray(int index, double defaultZ)
    {
        double elevation = _records[index].Vector.Z;

        if (elevation == -999.0 || elevation == -999.9)
            elevation = defaultZ;

        double[] coords = new double[3];

        coords[0] = Math.Abs(_records[index].Vector.X);
        coords[1] = Math.Abs(_records[index].Vector.Y);
        coords[2] = elevation;

        return coords;
    }

    /// <summary>
    /// Returns true if this element contains classification codes that can
    /// be used to build alignments and profiles in Civil3D.
    /// </summary>
    /// <param name="target">
    /// The intended target for building.
    /// </param>
    public override bool CanBuild(GenioBuildTarget target)
    {
        switch (target)
        {
            case GenioBuildTarget.AutodeskCivil3D:

                // The checks run in order, and the first failure sets CannotBuildReason and
                // returns. Later checks can therefore assume at least two records, two coded
                // records and a coded first record.
                if (_records.Count < 2)
                {
                    CannotBuildReason = Localizer.GetString("CannotBuildFewerThanTwoPoints");
                    return false;
                }

                if (NumRecordsWithHorizontalCode < 2)
                {
                    CannotBuildReason = Localizer.GetString("CannotBuildFewerThanTwoHCodes");
                    return false;
                }

                if (string.IsNullOrEmpty(_records[0].Hcode.Trim()))
                {
                    CannotBuildReason = Localizer.GetString("CannotBuildFirstNoHCode");
                    return false;
                }

                // The entity list is aligned by index with _records, so index i of an InvalidCode
                // entry names the record whose code is reported.
                List<GenioAlignmentEntityType> entityTypes = GetAlignmentEntityTypesList();

                int badEntity = 0;
                string badCode = string.Empty;

                for (int i = 0; i < entityTypes.Count; i++)
                {
                    if (entityTypes[i] == GenioAlignmentEntityType.InvalidCode)
                    {
                        badEntity++;
                        badCode = _records[i].Hcode.Trim().ToUpperInvariant();
                        // Only the first unrecognised code is reported, and the loop stops there.
                        break;
                    }
                }

                if (badEntity > 0)
                {
                    CannotBuildReason = Localizer.GetString("CannotBuildUnrecognizedHCode") + " (" + badCode + ")";
                    return false;
                }

                return true;

            // Dynamite and any other target are never buildable from a geometry string, and
            // CannotBuildReason is left unchanged.
            case GenioBuildTarget.Dynamite:
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns a list of the horizontal alignment entities implied by
    /// the horizontal classification codes in this element.
    /// </summary>
    public List<GenioAlignmentEntityType> GetAlignmentEntityTypesList()
    {
        List<GenioAlignmentEntityType> list = new List<GenioAlignmentEntityType>(_records.Count);

        for (int i = 0; i < _records.Count; i++)
        {
            // Codes are matched after trimming and upper-casing, so " st01" and "ST01" are treated
            // the same.
            string hcode = _records[i].Hcode.Trim().ToUpperInvariant();

            // 1. No code
            if (hcode == "")
                list.Add(GenioAlignmentEntityType.NoCode);

            // 2. Lines
            else if (hcode.StartsWith("ST") || hcode.StartsWith("TT") || hcode.StartsWith("PT") || hcode == "PBT")
                list.Add(GenioAlignmentEntityType.Straight);

            // 3. Arcs
            else if (hcode.StartsWith("SC") || hcode.StartsWith("PC") || hcode == "PRC" || hcode == "PBC")
                list.Add(GenioAlignmentEntityType.Arc);

            //4. Spirals
            else if (hcode.StartsWith("TS") || hcode.StartsWith("CS") || hcode.StartsWith("SS"))
            {
                // A spiral code must match one of these exactly to get a specific spiral type. Any
                // other TS, CS or SS code, such as "TS99", becomes the generic Spiral type.
                switch (hcode)
                {
                    case ("TS00"):
                    case ("CS00"):
                    case ("SS00"):
                        list.Add(GenioAlignmentEntityType.SpiralClothoid);
                        break;

                    case ("TS01"):
                    case ("CS01"):
                    case ("SS01"):
                        list.Add(GenioAlignmentEntityType.SpiralBloss);
                        break;

                    case ("TS02"):
                    case ("CS02"):
                    case ("SS02"):
                        list.Add(GenioAlignmentEntityType.SpiralCubicParabola);
                        break;

                    case ("TS03"):
                    case ("CS03"):
                    case ("SS03"):
                        list.Add(GenioAlignmentEntityType.SpiralBiQuadratic);
                        break;

                    case ("TS04"):
                    case ("CS04"):
                    case ("SS04"):
                        list.Add(GenioAlignmentEntityType.SpiralSine);
                        break;

                    default:
                        list.Add(GenioAlignmentEntityType.Spiral);
                        break;

                }
            }

            // 5. PAC or PAT should be attached to the entity
            else if (hcode == "PAC" || hcode == "PAT")
                list.Add(GenioAlignmentEntityType.None);

            // 6. Unrecognized code
            else
                list.Add(GenioAlignmentEntityType.InvalidCode);
        }

        return list;
    }

    /// <summary>
    /// Returns a list of the vertical profile entities implied by
    /// the vertical classification codes in this element.
    /// </summary>
    public List<GenioProfileEntityType> GetProfileEntityTypesList()
    {
        List<GenioProfileEntityType> list = new List<GenioProfileEntityType>(_records.Count);

        for (int i = 0; i < _records.Count; i++)
        {
            GenioProfileEntityType entity = GenioProfileEntityType.NoCode;

            // If this record has an elevation coordinate, it is possible to be a terminating point 
            // for a profile entity
            if (_records[i].Vector.Z != -999.0 && _records[i].Vector.Z != -999.9)
            {
                // Matching is exact after trimming, so the inner space in "PB T" and "PB C" is
                // significant. Codes that are not listed stay NoCode and are not marked invalid.
                switch (_records[i].Vcode.Trim().ToUpperInvariant())
                {
                    //None
                    case "PAC":
                    case "PAT":
                        entity = GenioProfileEntityType.None;
                        break;

                    //Quad-X point
                    case "VMX":
                    case "VX":
                    case "VM":
                        entity = GenioProfileEntityType.Midpoint;
                        break;

                    //Grade
                    case "PBT":
                    case "PT":
                    case "PB T":
                        entity = GenioProfileEntityType.Grade;
                        break;

                    //Fixed Grade
                    case "TT":
                        entity = GenioProfileEntityType.FixedGrade;
                        break;

                    //Parabolic curve
                    case "PBC":
                    case "PCC":
                    case "PRC":
                    case "PC":
                        entity = GenioProfileEntityType.Curve;
                        break;

                    //Circular curve
                    case "PB C":
                        entity = GenioProfileEntityType.CircularCurve;
                        break;

                    //Quad-X curve
                    case "XXXX":
                        entity = GenioProfileEntityType.QuadX;
                        break;
                }
            }

            list.Add(entity);
        }

        return list;
    }

    public GenioGeometryString.Record[] GetAllRecords()
    {
        Record[] records = new Record[_records.Count];

        for (int i = 0; i < _records.Count; i++)
        {
            records[i] = _records[i];
        }

        return records;
    }

    /// <summary>
    /// This returns the new count and not the index. The first record added returns 1.
    /// </summary>
    public int AddRecord(Record record)
    {
        _records.Add(record);
        return _records.Count;
    }

    /// <summary>
    /// Writes the the information in this element to a file.
    /// to the file passed to the method.
    /// </summary>
    /// <param name="writer">
    /// StreamWriter from a GenioFile.
    /// </param>
    public override bool Write(StreamWriter writer, bool includeFormatOrderAngle)
    {
        writer.Write(GetOutputChunk(includeFormatOrderAngle));
        return true;
    }

    public override string GetOutputChunk(bool includeFormatOrderAngle)
    {
        StringBuilder sb = new StringBuilder();

        string prefix = string.Empty;

        // Commented elements are written with a three-space prefix on every line, including the
        // comment and header lines.
        if (IsCommented)
            prefix = "   ";

        // Add Comments.
        sb.Append(GetFormattedComments(prefix));

        // Add the record header.
        sb.Append(GenioFormatter.AsStringHeader(prefix, LocalStringOption, ElementType, includeFormatOrderAngle, OutputUpperCase));

        for (int i = 0; i < _records.Count; i++)
        {
            // Each record is written as three lines: X Y Z, then chainage, bearing and radius,
            // then grade, M-value and the four codes. This is the same order in which
            // ConvertFields reads them back.
            sb.AppendFormat("{0}{1}{2}{3}\r\n",
                prefix,
                GenioFormatter.AsD2317(_records[i].Vector.X),
                GenioFormatter.AsD2317(_records[i].Vector.Y),
                GenioFormatter.AsD2317(_records[i].Vector.Z)
                );

            sb.AppendFormat("{0}{1}{2}{3}\r\n",
                prefix,
                GenioFormatter.AsD2317(_records[i].Chainage),
                GenioFormatter.AsD2317(_records[i].TangentalBearing),
                GenioFormatter.AsD2317(_records[i].Radius)
                );

            sb.AppendFormat("{0}{1}{2}{3}{4}{5}{6}\r\n",
                prefix,
                GenioFormatter.AsD2317(_records[i].Grade),
                GenioFormatter.AsD2317(_records[i].Mvalue),
                GenioFormatter.AsAlphaNumericString(_records[i].Hcode, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[i].Vcode, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[i].Hname, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[i].Vname, OutputUpperCase)
                );
        }

        // The terminator is written only when there are records. It copies the last record's Z and
        // its remaining fields, and only X and Y are replaced by the terminator values.
        if (_records.Count > 0)
        {
            int last = _records.Count - 1;

            //Terminator record
            sb.AppendFormat("{0}{1}{2}{3}\r\n",
                prefix,
                GenioFormatter.AsD2317(LocalStringOption.TerminatorX),
                GenioFormatter.AsD2317(LocalStringOption.TerminatorY),
                GenioFormatter.AsD2317(_records[last].Vector.Z)
                );

            sb.AppendFormat("{0}{1}{2}{3}\r\n",
                prefix,
                GenioFormatter.AsD2317(_records[last].Chainage),
                GenioFormatter.AsD2317(_records[last].TangentalBearing),
                GenioFormatter.AsD2317(_records[last].Radius)
                );

            sb.AppendFormat("{0}{1}{2}{3}{4}{5}{6}\r\n",
                prefix,
                GenioFormatter.AsD2317(_records[last].Grade),
                GenioFormatter.AsD2317(_records[last].Mvalue),
                GenioFormatter.AsAlphaNumericString(_records[last].Hcode, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[last].Vcode, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[last].Hname, OutputUpperCase),
                GenioFormatter.AsAlphaNumericString(_records[last].Vname, OutputUpperCase)
                );

        }

        return sb.ToString();
    }

    #endregion
}
