using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry2D;

namespace Autodesk.CVE.Data.GenIO;

/// <summary>
/// Contains all the logic and data for a MX interface string.
/// </summary>
public class GenioInterfaceString : GenioElement
{
    #region Inner Classes/Structures

    /// <summary>
    /// Stores the information for a single record within an interface string.
    /// </summary>
    public struct Record
    {
        /// <summary>
        /// Bearing at the point.
        /// </summary>
        public double Bearing;

        /// <summary>
        /// Perpendicular horizontal distance from the baseline.
        /// </summary>
        public double Offset;

        /// <summary>
        /// Location of the point in the project coordinate system.
        /// </summary>
        public Vec3D Vector;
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
    /// Initializes a new instance of the <see cref="GenioInterfaceString"/> class with
    /// default <see cref="OptionString"/>.
    /// </summary>
    public GenioInterfaceString()
        : base() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="GenioInterfaceString"/> class with
    /// specific <see cref="OptionString"/>.
    /// </summary>
    /// <param name="option">
    /// OptionString to define the way in which information in the interface
    /// string will be interpretted.
    /// </param>
    public GenioInterfaceString(OptionString option)
        : base(option) { }

    #endregion

    #region Public Properties

    /// <summary>
    /// M-Geometry interface string element type (MXInterfaceString).
    /// </summary>
    public override GenioElementType ElementType
    {
        get { return GenioElementType.MXInterfaceString; }
    }

    /// <summary>
    /// Always returns true since Genio interfaces are supported.
    /// </summary>
    public override bool IsSupported
    {
        get { return true; }
    }

    /// <summary>
    /// The number of records (vertices) in the element.
    /// </summary>
    public override int RecordCount
    {
        get { return _records.Count; }
    }

    /// <summary>
    /// Returns true if the string in the element is closed (forms a loop).
    /// </summary>
    public override bool IsClosed
    {
        get
        {
            // A string that has any discontinuity is never treated as closed. An empty string is
            // not closed either.
            if (_records.Count == 0 || LocalDiscontinuityCount != 0) return false;

            // Closure needs the first and last vertices to compare equal through Vec3D's ==
            // operator, Z included.
            return (_records[0].Vector == _records[_records.Count - 1].Vector);
        }
    }

    /// <summary>
    /// Returns the coordinates of all records contained within the element. If the 
    /// element contains no records, null is returned.
    /// </summary>
    public override Boundary Boundary2D
    {
        get
        {
            if (_records.Count == 0)
                return null;

            Boundary boundary = new Boundary();

            foreach (Record record in _records)
            {
                // The boundary is built from absolute X and Y with Z unchanged, matching the Abs
                // coordinate methods.
                boundary.Apply(record.Vector.AbsXAbsYRegularZ);
            }

            return boundary;
        }
    }

    public GenioInterfaceString.Record this[int index]
    {
        get
        {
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

        _terminator = new Vec2D(LocalStringOption.TerminatorX, LocalStringOption.TerminatorY);

        // Each interface record spans five fields: X, Y, Z, offset and bearing. The terminator is
        // checked after X and Y, as in the geometry string.
        LocalIsValidRead = ReadFields(ConvertFields);

        CloseReader();

        // Discontinuities are rebuilt only after a valid read. After a failed read, the
        // discontinuity state is left as the base Clear(false) set it.
        if (LocalIsValidRead) { CreateDiscontinuities(); }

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

            record.Vector.X = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Vector.Y = Conversion.GetGenioDouble(fields[index++].Trim());

            if (Conversion.IsTerminator(record.Vector, _terminator))
            {
                return true;
            }

            record.Vector.Z = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Offset = Conversion.GetGenioDouble(fields[index++].Trim());
            record.Bearing = Conversion.GetGenioDouble(fields[index++].Trim());

            // The origin shift is applied after the terminator test, so the terminator is matched
            // against raw file coordinates.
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
    /// Creates the array of discontinuities based upon the values contained in the 
    /// records in this element.
    /// </summary>
    private new void CreateDiscontinuities()
    {
        if (_records.Count != 0)
        {
            // The discontinuity array is aligned by index with _records. Only Start entries are
            // counted, and IsClosed relies on that count.
            LocalDiscontinuityCount = 0;

            LocalDiscontinuities = new GenioDiscontinuity[_records.Count];

            for (int i = 0; i < _records.Count; i++)
            {
                // The discontinuity type comes from the stored X and Y, which already include any
                // origin shift.
                LocalDiscontinuities[i] = Conversion.GetGenioDiscontinuityType(_records[i].Vector.X, _records[i].Vector.Y);

                if (LocalDiscontinuities[i] == GenioDiscontinuity.Start)
                    LocalDiscontinuityCount++;
            }
        }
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
        int numRecords = _records.Count;

        // For a closed string the repeated last vertex is left out. For example, a four-record
        // loop whose first and last records are equal yields three vertices, or nine entries.
        if (IsClosed) numRecords--;

        double[] coords = new double[numRecords * 3];

        int ci = 0;
        int ri = 0;

        while (ci < numRecords)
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
        int numRecords = _records.Count;

        if (IsClosed) numRecords--;

        double[] coords = new double[numRecords * 3];

        int ci = 0;
        int ri = 0;

        while (ci < numRecords)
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
        int numRecords = _records.Count;

        if (IsClosed) numRecords--;

        double[] coords = new double[numRecords * 3];

        int ci = 0;
        int ri = 0;

        while (ci < numRecords)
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
        int numRecords = _records.Count;

        if (IsClosed) numRecords--;

        double[] coords = new double[numRecords * 3];

        int ci = 0;
        int ri = 0;

        while (ci < numRecords)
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
    /// Returns true if this element contains discontinuities that can be used to 
    /// build various Civil3D objects
    /// </summary>
    /// <param name="target">
    /// The intended target for building.
    /// </param>
    public override bool CanBuild(GenioBuildTarget target)
    {
        // Closure is passed in so that the shared base check can treat a loop differently from an
        // open string.
        return CanBuildDiscontinuityString(target, _records.Count, IsClosed);
    }

    public int AddRecord(Record record)
    {
        _records.Add(record);
        return _records.Count;
    }

    #endregion
}
