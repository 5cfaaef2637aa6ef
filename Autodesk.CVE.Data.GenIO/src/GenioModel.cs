/*
 * Holds a scanned model of alignment elements and writes horizontal and vertical alignments out as
 * comma-separated text records. GenioHorizontalAlignment.GetOutputChunk writes a 300/305 header,
 * then each horizontal entity's chunk built with its previous and next neighbours, a 999
 * terminator, and then each attached GenioVerticalAlignment. Each profile in turn writes its
 * comments, a VALGN header and a record count, then one chunk per vertical entity built with its
 * predecessor, and its own 999. GenioModel collects GenioElement instances and indexes their names
 * for duplicate checks. ValidateScannedData must run after scanning, because its counts set the
 * status and size the valid-only list returned by GetElementListItems.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Horizontal straight entity whose output record is chosen first by its local constraint
    /// (floating, fixed or free) and then by its tangent constraint type.
    /// </summary>
    public class GenioHorizontalAlignmentEntityTangent : GenioHorizontalAlignmentEntity
    {
        /// <summary>
        /// Starts as Invalid, which the output switch writes the same way as TwoPoints when the
        /// entity is fixed.
        /// </summary>
        private GenioHorizontalAlignmentEntityTangentConstraintType _tangentConstraintType = GenioHorizontalAlignmentEntityTangentConstraintType.Invalid;

        public GenioHorizontalAlignmentEntityTangentConstraintType TangentConstraintType
        {
            get => _tangentConstraintType;
            set => _tangentConstraintType = value;
        }

        /// <summary>
        /// Two points the line passes through; they are written only by the fixed two-point (SX)
        /// form.
        /// </summary>
        public Vec3D PassThroughPoint1 { get; set; }
        public Vec3D PassThroughPoint2 { get; set; }
        /// <summary>
        /// Easting and Northing are read as three-element vectors: index 0 feeds the first-record
        /// and next-is-fixed cases, index 2 the last-record case, and index 1 the cases that favour
        /// the previous neighbour.
        /// </summary>
        public Vec3D Easting { get; set; }
        public Vec3D Northing { get; set; }
        public double Length { get; set; }

        public override GenioHorizontalAlignmentEntityType EntityType => GenioHorizontalAlignmentEntityType.Tangent;

        /// <summary>
        /// index is the one-based record number written after 301; the neighbours are null at the
        /// ends of the alignment and decide which coordinate a floating tangent writes.
        /// </summary>
        public override string GetOutputChunk(
            int index,
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity,
            bool outputUpperCase)
        {
            var builder = new System.Text.StringBuilder();
            bool written = false;
            // Every path inside this branch sets written, so a floating tangent always produces
            // exactly one SL line, and the constraint switch below runs only for entities that are
            // not floating.
            if (LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating)
            {
                // First record: the start coordinates (index 0) are used, e.g. index 1,
                // Easting[0]=100.5, Northing[0]=200 gives "301,1,SL,X1=100.5,Y1=200," before case
                // conversion.
                if (previousEntity == null)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[0], Northing[0]);
                    written = true;
                }
                // The !written test means a lone entity that is both first and last writes only
                // its start point, not a second line with index 2.
                if (nextEntity == null && !written)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[2], Northing[2]);
                    written = true;
                }
                // Both neighbours are non-null here, so their ConstraintType can be read; a fixed
                // previous neighbour wins over a fixed next one, and the floating checks come only
                // after both fixed checks.
                if (!written)
                {
                    if (previousEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[1], Northing[1]);
                        written = true;
                    }
                    else if (nextEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[0], Northing[0]);
                        written = true;
                    }
                    else if (previousEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[1], Northing[1]);
                        written = true;
                    }
                    else if (nextEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[0], Northing[0]);
                        written = true;
                    }
                    else
                    {
                        // Neither neighbour is fixed or floating, so the index-1 coordinates are
                        // used by default.
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[1], Northing[1]);
                        written = true;
                    }
                }
            }

            if (!written)
            {
                // Enum values without a case here write nothing from this entity; only the
                // neighbour additions below are added.
                switch (_tangentConstraintType)
                {
                    // A fixed two-point tangent becomes an SX line holding the first point plus a
                    // 305 continuation line holding the second point.
                    case GenioHorizontalAlignmentEntityTangentConstraintType.TwoPoints:
                        if (LocalConstraintType != GenioHorizontalAlignmentEntityConstraintType.Fixed)
                        {
                            break;
                        }
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SX,X1={1},Y1={2},\r\n", index, PassThroughPoint1.X, PassThroughPoint1.Y);
                        builder.AppendFormat(CultureInfo.InvariantCulture, "305,X2={0},Y2={1}\r\n", PassThroughPoint2.X, PassThroughPoint2.Y);
                        break;

                    // An entity whose tangent type was never set is written the same way as a
                    // two-point tangent, provided it is fixed.
                    case GenioHorizontalAlignmentEntityTangentConstraintType.Invalid:
                        if (LocalConstraintType != GenioHorizontalAlignmentEntityConstraintType.Fixed)
                        {
                            break;
                        }
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SX,X1={1},Y1={2},\r\n", index, PassThroughPoint1.X, PassThroughPoint1.Y);
                        builder.AppendFormat(CultureInfo.InvariantCulture, "305,X2={0},Y2={1}\r\n", PassThroughPoint2.X, PassThroughPoint2.Y);
                        break;

                    case GenioHorizontalAlignmentEntityTangentConstraintType.ThroughPoint:
                        if (LocalConstraintType != GenioHorizontalAlignmentEntityConstraintType.Floating)
                        {
                            break;
                        }
                        builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SL,X1={1},Y1={2},\r\n", index, Easting[0], Northing[0]);
                        break;

                    // A free tangent with no constraint is written as an SE line carrying only the
                    // record number and no coordinates.
                    case GenioHorizontalAlignmentEntityTangentConstraintType.None:
                        if (LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Free)
                        {
                            builder.AppendFormat(CultureInfo.InvariantCulture, "301,{0},SE\r\n", index);
                        }
                        break;
                }
            }

            // Neighbours can add text to this entity's chunk; they get the same case flag, and the
            // case conversion below covers their text too.
            if (previousEntity != null)
                builder.Append(previousEntity.GetOutputChunkAdditionAsFromPrevious(outputUpperCase));

            if (nextEntity != null)
                builder.Append(nextEntity.GetOutputChunkAdditionAsFromNext(outputUpperCase));

            // The whole chunk, including keywords such as SL or SX, is folded to one case; digits
            // and separators are unchanged.
            return !outputUpperCase
                ? builder.ToString().ToLowerInvariant()
                : builder.ToString().ToUpperInvariant();
        }

        /// <summary>
        /// The tangent keeps only value and vector properties, so nothing is reset here.
        /// </summary>
        public override void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Base for vertical profile entities; each subclass writes its own line format and can compare
    /// its constraint with the previous entity's.
    /// </summary>
    public class GenioVerticalAlignmentEntity
    {
        /// <summary>
        /// internal so that subclasses can read the constraint of the previousEntity passed to them
        /// directly.
        /// </summary>
        internal GenioVerticalAlignmentEntityConstraintType _constraintType;
        /// <summary>
        /// Defaults to Crest, so circular and parabolic curves have their radius negated unless
        /// CurveType is changed to something else.
        /// </summary>
        internal GenioVerticalAlignmentEntityCurveType _curveType = GenioVerticalAlignmentEntityCurveType.Crest;

        public GenioVerticalAlignmentEntityCurveType CurveType
        {
            get => _curveType;
            set => _curveType = value;
        }

        public GenioVerticalAlignmentEntityConstraintType ConstraintType
        {
            get => _constraintType;
            set => _constraintType = value;
        }

        public virtual GenioVerticalAlignmentEntityType EntityType => GenioVerticalAlignmentEntityType.Undefined;

        /// <summary>
        /// Protected, so only subclasses can be created; the base type itself writes an empty
        /// chunk.
        /// </summary>
        protected GenioVerticalAlignmentEntity()
        {
        }

        /// <summary>
        /// indentSpace is written as a prefix to every line, so profiles after the first come out
        /// indented.
        /// </summary>
        public virtual string GetOutputChunk(GenioVerticalAlignmentEntity previousEntity,
            string indentSpace) =>
            string.Empty;

        public virtual void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Vertical curve with unequal halves, written as two lines; the profile therefore counts it as
    /// two records.
    /// </summary>
    public class GenioVerticalAlignmentEntityCurveAsymmetricParabola : GenioVerticalAlignmentEntity
    {
        public Vec2D Station { get; set; }
        public Vec2D Elevation { get; set; }
        public Vec2D Grade { get; set; }
        /// <summary>
        /// Station, Elevation and Grade are read as pairs: index 0 holds the start values and index
        /// 1 the end values.
        /// </summary>
        public Vec2D AsymmetricLength { get; set; }
        public double Length { get; set; }
        public double K { get; set; }
        public double HighLowPointElevation { get; set; }
        public double HighLowPointStation { get; set; }

        public override GenioVerticalAlignmentEntityType EntityType => GenioVerticalAlignmentEntityType.CurveAsymmetricParabola;

        /// <summary>
        /// Always emits two lines: the high/low point with a fixed 0.000 grade, then the end
        /// station, elevation and end grade.
        /// </summary>
        public override string GetOutputChunk(GenioVerticalAlignmentEntity previousEntity,
            string indentSpace)
        {
            var builder = new System.Text.StringBuilder();
            // Only the first entity of a profile states the start station and elevation; later
            // ones leave those fields empty and continue from the previous end.
            if (previousEntity == null)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2},,,{3},{4},0.000\r\n", indentSpace, Station[0], Elevation[0], HighLowPointStation, HighLowPointElevation);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0},,,,,{1},{2},{3}\r\n", indentSpace, Station[1], Elevation[1], Grade[1]);
            }
            else
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0},,,,,{1},{2},0.000\r\n", indentSpace, HighLowPointStation, HighLowPointElevation);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0},,,,,{1},{2},{3}\r\n", indentSpace, Station[1], Elevation[1], Grade[1]);
            }

            return builder.ToString();
        }

        public override void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Circular vertical curve written as one line with a signed radius in the first field.
    /// </summary>
    public class GenioVerticalAlignmentEntityCurveCircular : GenioVerticalAlignmentEntity
    {
        public Vec2D Station { get; set; }
        public Vec2D Elevation { get; set; }
        public double Length { get; set; }
        public double Radius { get; set; }
        public double K { get; set; }
        public double M { get; set; }

        public override GenioVerticalAlignmentEntityType EntityType => GenioVerticalAlignmentEntityType.CurveCircular;

        /// <summary>
        /// The radius sign encodes curve direction: with Radius 500 a Crest writes -500 and any
        /// other curve type writes 500.
        /// </summary>
        public override string GetOutputChunk(GenioVerticalAlignmentEntity previousEntity,
            string indentSpace)
        {
            var builder = new System.Text.StringBuilder();
            var radius = Radius;
            if (_curveType == GenioVerticalAlignmentEntityCurveType.Crest)
            {
                radius = -Radius;
            }

            var radiusValue = radius;
            // An infinite radius, positive or negative, cannot be written as a number, so 999999.9
            // is written in its place.
            if (double.IsInfinity(radius))
            {
                radiusValue = 999999.9;
            }

            // The first entity writes start and end station/elevation; later ones write only the
            // end and leave four empty fields.
            if (previousEntity == null)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},{2},{3},,,{4},{5}\r\n", indentSpace, radiusValue, Station[0], Elevation[0], Station[1], Elevation[1]);
            }
            else
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},,,,,{2},{3}\r\n", indentSpace, radiusValue, Station[1], Elevation[1]);
            }

            return builder.ToString();
        }

        public override void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Symmetric parabolic vertical curve, written in the same signed-radius line format as the
    /// circular curve.
    /// </summary>
    public class GenioVerticalAlignmentEntityCurveSymmetricParabola : GenioVerticalAlignmentEntity
    {
        public Vec2D Station { get; set; }
        public Vec2D Elevation { get; set; }
        public double Length { get; set; }
        public double Radius { get; set; }
        public double K { get; set; }
        public double M { get; set; }

        public override GenioVerticalAlignmentEntityType EntityType => GenioVerticalAlignmentEntityType.CurveSymmetricParabola;

        public override string GetOutputChunk(GenioVerticalAlignmentEntity previousEntity,
            string indentSpace)
        {
            var builder = new System.Text.StringBuilder();

            var radius = Radius;
            if (_curveType == GenioVerticalAlignmentEntityCurveType.Crest)
            {
                radius = -Radius;
            }

            var radiusValue = radius;
            if (double.IsInfinity(radius))
            {
                radiusValue = 999999.9;
            }

            // Besides the first entity, a fixed entity that follows a fixed entity also restates
            // its start point, because the two fixed ends do not have to meet.
            if (previousEntity == null || (_constraintType == GenioVerticalAlignmentEntityConstraintType.Fixed && previousEntity._constraintType == GenioVerticalAlignmentEntityConstraintType.Fixed))
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},{2},{3},,,{4},{5}\r\n", indentSpace, radiusValue, Station[0], Elevation[0], Station[1], Elevation[1]);
            }
            else
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},,,,,{2},{3}\r\n", indentSpace, radiusValue, Station[1], Elevation[1]);
            }

            return builder.ToString();
        }

        public override void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Straight vertical grade written with a radius field of 0.
    /// </summary>
    public class GenioVerticalAlignmentEntityTangent : GenioVerticalAlignmentEntity
    {
        public Vec2D Station { get; set; }
        public Vec2D Elevation { get; set; }
        public Vec2D Grade { get; set; }
        public double Length { get; set; }

        public override GenioVerticalAlignmentEntityType EntityType => GenioVerticalAlignmentEntityType.Tangent;

        public override string GetOutputChunk(GenioVerticalAlignmentEntity previousEntity,
            string indentSpace)
        {
            var builder = new System.Text.StringBuilder();
            // Same rule as the symmetric parabola: the start point is written for the first entity
            // or when both this entity and its predecessor are fixed.
            if (previousEntity == null || (_constraintType == GenioVerticalAlignmentEntityConstraintType.Fixed && previousEntity._constraintType == GenioVerticalAlignmentEntityConstraintType.Fixed))
            {
                // The literal 0 after the indent is the radius field; e.g. with no indent,
                // stations 0 and 100 and elevations 10 and 12 give "0,0,10,,,100,12".
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}0,{1},{2},,,{3},{4}\r\n", indentSpace, Station[0], Elevation[0], Station[1], Elevation[1]);
            }
            else
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}0,,,,,{1},{2}\r\n", indentSpace, Station[1], Elevation[1]);
            }

            return builder.ToString();
        }

        public override void Clear(bool clearListItems)
        {
        }
    }

    /// <summary>
    /// Horizontal alignment element that owns its ordered entities and the vertical profiles that
    /// are written after it.
    /// </summary>
    public class GenioHorizontalAlignment : GenioElement
    {
        private readonly List<GenioVerticalAlignment> _profiles = new List<GenioVerticalAlignment>();
        private readonly List<GenioHorizontalAlignmentEntity> _records = new List<GenioHorizontalAlignmentEntity>();
        public string Label { get; set; }

        public List<GenioVerticalAlignment> Profiles => _profiles;

        public double StartChainage { get; set; }

        public double ShiftX { get; set; }

        public double ShiftY { get; set; }

        public double StationInterval { get; set; }

        public double StationIntervalSpirals { get; set; }

        public bool IsMetric { get; set; }

        public override GenioElementType ElementType => GenioElementType.MajorOptionHorizontalAlignment;

        public override bool IsSupported => true;

        public override int RecordCount => _records.Count;

        /// <summary>
        /// Read-only positional access; an index outside 0..RecordCount-1 throws a GenioException
        /// instead of the list's own exception.
        /// </summary>
        public GenioHorizontalAlignmentEntity this[int index]
        {
            get
            {
                if (index >= _records.Count || index < 0)
                {
                    throw new GenioException(Localizer.GetString("ExceptionRecordIndexOutOfBounds"), GenioErrorReason.GenioElement, this);
                }

                return _records[index];
            }
        }

        public GenioHorizontalAlignment()
        {
        }

        public GenioHorizontalAlignment(OptionString option) : base(option)
        {
        }

        /// <summary>
        /// Entities and profiles are dropped before the base element clears its own state.
        /// </summary>
        public override void Clear(bool clearListItems)
        {
            _records.Clear();
            _profiles.Clear();
            base.Clear(clearListItems);
        }

        /// <summary>
        /// Returns the new count, which equals the one-based record number this entity gets on
        /// output.
        /// </summary>
        public int AddRecord(GenioHorizontalAlignmentEntity record)
        {
            _records.Add(record);
            return _records.Count;
        }

        /// <summary>
        /// Always reports success; any write failure surfaces as an exception from the writer.
        /// </summary>
        public override bool Write(System.IO.StreamWriter writer, bool includeFormatOrderAngle)
        {
            writer.Write(GetOutputChunk(includeFormatOrderAngle));
            return true;
        }

        /// <summary>
        /// The header and the records apply case separately, since each entity converts its own
        /// chunk with the same flag.
        /// </summary>
        public override string GetOutputChunk(bool includeFormatOrderAngle)
        {
            var outputText = new System.Text.StringBuilder();
            var builder = new System.Text.StringBuilder();
            var startChainageValue = StartChainage;
            // Values within ±0.1 are rounded to 7 decimals so that tiny noise such as 1E-9 is
            // written as 0 and not in exponent form.
            if (StartChainage < 0.1f && StartChainage > -0.1f)
            {
                startChainageValue = Math.Round(StartChainage, 7);
            }

            // The same start chainage is written for both the SC and CF fields.
            builder.AppendFormat(CultureInfo.InvariantCulture, "300,LB={0},SC={1},CF={2},\r\n", Label, startChainageValue, startChainageValue);
            builder.AppendFormat(CultureInfo.InvariantCulture, "305,CE={0},CT={1},", StationInterval, StationIntervalSpirals);
            // The unit keyword ends the 305 line: ME for metric, IM otherwise.
            if (IsMetric)
            {
                builder.Append("ME\r\n");
            }
            else
            {
                builder.Append("IM\r\n");
            }

            if (OutputUpperCase)
            {
                outputText.Append(builder.ToString().ToUpperInvariant());
            }
            else
            {
                outputText.Append(builder.ToString().ToLowerInvariant());
            }

            // Records
            for (int i = 0; i < _records.Count; i++)
            {
                // Neighbours stay null at the ends; with three records, record 1 gets only a next,
                // record 2 gets both, and record 3 gets only a previous.
                GenioHorizontalAlignmentEntity previousEntity = null;
                GenioHorizontalAlignmentEntity nextEntity = null;

                if (i == 0)
                {
                    if (i < _records.Count - 1)
                    {
                        nextEntity = _records[i + 1];
                    }
                }
                else
                {
                    previousEntity = _records[i - 1];
                    if (i < _records.Count - 1)
                    {
                        nextEntity = _records[i + 1];
                    }
                }

                // i + 1 makes record numbers one-based in the 301 lines.
                outputText.Append(_records[i].GetOutputChunk(i + 1, previousEntity, nextEntity, OutputUpperCase));
            }

            // Terminates the horizontal records; profiles follow directly after it.
            outputText.Append("999\r\n");

            // Only the first profile is written without indentation; every later one is indented
            // by three spaces.
            var isFirstProfile = true;
            for (int i = 0; i < _profiles.Count; i++)
            {
                outputText.Append(_profiles[i].GetOutputChunk(isFirstProfile, OutputUpperCase));
                isFirstProfile = false;
            }

            return outputText.ToString();
        }
    }

    /// <summary>
    /// Vertical profile of a horizontal alignment, holding comment lines and entities that are
    /// written as a VALGN block.
    /// </summary>
    public class GenioVerticalAlignment
    {
        private readonly List<string> _comments = new List<string>();
        private readonly List<GenioVerticalAlignmentEntity> _records = new List<GenioVerticalAlignmentEntity>();

        public GenioElementType ElementType => GenioElementType.MajorOptionVerticalAlignment;

        public string Label { get; set; }

        public int RecordCount => _records.Count;

        public List<string> Comments => _comments;

        public string ModelName { get; set; }

        public Vec2D Chainage { get; set; }

        /// <summary>
        /// Only the entities are removed; comments, label, model name and chainage are kept.
        /// </summary>
        public void Clear()
        {
            _records.Clear();
        }

        public int AddRecord(GenioVerticalAlignmentEntity record)
        {
            _records.Add(record);
            return _records.Count;
        }

        /// <summary>
        /// Comments come before the header and keep their case, since only the main block is
        /// converted to upper or lower case.
        /// </summary>
        public string GetOutputChunk(bool isFirstProfile, bool outputUpperCase)
        {
            var builder = new System.Text.StringBuilder();
            var commentBuilder = new System.Text.StringBuilder();
            var space = "";
            if (!isFirstProfile)
            {
                space = "   ";
            }

            for (int j = 0; j < _comments.Count; j++)
            {
                // Each comment gets the profile indent plus three more spaces.
                commentBuilder.AppendFormat("{0}   {1}\r\n", space, _comments[j]);
            }

            // Counts output lines, not entities: an asymmetric parabola writes two lines, so
            // tangent, asymmetric, tangent gives 4.
            int numberOfRecords = 0;
            for (int i = 0; i < _records.Count; i++)
            {
                numberOfRecords++;
                if (_records[i].EntityType == GenioVerticalAlignmentEntityType.CurveAsymmetricParabola)
                {
                    numberOfRecords++;
                }
            }

            var chainageStart = Chainage[0];
            // Same ±0.1 rounding as the horizontal start chainage, applied to the start and end
            // separately.
            if (Chainage[0] < .1f && Chainage[0] > -.1f)
            {
                chainageStart = Math.Round(Chainage[0], 7);
            }

            var chainageEnd = Chainage[1];
            if (Chainage[1] < .1f && Chainage[1] > -.1f)
            {
                chainageEnd = Math.Round(Chainage[1], 7);
            }

            // ModelName must be set, since Trim is called on it; the trimmed name fills both
            // fields.
            builder.AppendFormat("{0}VALGN,{1},{2}\r\n", space, ModelName.Trim(), ModelName.Trim());
            // Header line: label, start and end chainage, three empty fields, the line count, and
            // a literal 2.
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1},{2},{3},,,,{4},2\r\n", space, Label, chainageStart, chainageEnd, numberOfRecords);

            // Records
            for (int i = 0; i < _records.Count; i++)
            {
                // The first entity gets a null predecessor, which makes it write its start point.
                GenioVerticalAlignmentEntity previousEntity = null;

                if (i != 0)
                {
                    previousEntity = _records[i - 1];
                }

                builder.Append(_records[i].GetOutputChunk(previousEntity, space));
            }

            // Indented like the rest of the block, so the terminator lines up with its profile.
            builder.AppendFormat("{0}999\r\n", space);
            if (!outputUpperCase)
            {
                return commentBuilder?.ToString() + builder.ToString().ToLowerInvariant();
            }

            return commentBuilder?.ToString() + builder.ToString().ToUpperInvariant();
        }
    }

    /// <summary>
    /// Scanned model holding elements in file order, plus status and counts produced by
    /// ValidateScannedData.
    /// </summary>
    [Serializable]
    public class GenioModel : IGenioOption
    {
        /// <summary>
        /// Maps each non-empty element name to the first element added under it; used only for
        /// duplicate checks.
        /// </summary>
        private readonly Hashtable _elementNameCache = new Hashtable();

        private readonly List<GenioElement> _elements = new List<GenioElement>();

        /// <summary>
        /// Line number and byte offset where the model starts; only the three-argument constructor
        /// sets them.
        /// </summary>
        private readonly GenioFileOffset _offset = new GenioFileOffset();

        private GenioModelStatus _status;
        private string _errorCondition;
        private bool _isValid;

        public GenioFileOffset Offset => _offset;

        public bool IsValid => _isValid;

        public string ErrorCondition => _errorCondition;

        public string Name { get; set; }

        public GenioModelStatus Status => _status;

        public int ElementCount => _elements.Count;

        /// <summary>
        /// Counted afresh on each read, unlike the validation counts, which are stored.
        /// </summary>
        public int SelectedElementCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _elements.Count; i++)
                {
                    if (_elements[i].IsSelected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// These four counts are set only by ValidateScannedData and stay unchanged until it runs
        /// again.
        /// </summary>
        public int InvalidElementCount { get; private set; }

        public int UnsupportedElementCount { get; private set; }

        public int UnavailableElementCount { get; private set; }

        public int ValidSupportedElementCount { get; private set; }

        public bool IsSelected { get; set; }

        public ListViewItem ListItem { get; set; }

        public bool IsDeleteCreateWritten { get; set; }

        /// <summary>
        /// True as soon as any element is a horizontal alignment; false for an empty model.
        /// </summary>
        public bool HasHorizontalAlignments
        {
            get
            {
                for (int i = 0; i < _elements.Count; i++)
                {
                    if (_elements[i].ElementType == GenioElementType.MajorOptionHorizontalAlignment)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when any element is of another type; an empty model gives false for both this and
        /// HasHorizontalAlignments.
        /// </summary>
        public bool HasOtherThanHorizontalAlignments
        {
            get
            {
                for (int i = 0; i < _elements.Count; i++)
                {
                    if (_elements[i].ElementType != GenioElementType.MajorOptionHorizontalAlignment)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Positional access that throws a GenioException for an index outside 0..ElementCount-1.
        /// </summary>
        public GenioElement this[int index]
        {
            get
            {
                if (index >= _elements.Count || index < 0)
                {
                    throw new GenioException(Localizer.GetString("ExceptionElementDimensionOutOfBounds"),
                        GenioErrorReason.GenioModel, this);
                }

                return _elements[index];
            }
        }

        public GenioModel(string name, long lineNumber, long fileOffset)
        {
            Name = name;
            _offset.LineNumber = lineNumber;
            _offset.FileOffset = fileOffset;
        }

        public GenioModel(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Every element is appended, even one with a repeated name, but only the first element
        /// with a given name is kept in the name cache.
        /// </summary>
        public int AddElement(GenioElement element)
        {
            var elementName = element.Name;

            if (!string.IsNullOrEmpty(elementName) && !_elementNameCache.ContainsKey(elementName))
            {
                _elementNameCache.Add(elementName, element);
            }

            _elements.Add(element);
            return _elements.Count;
        }

        /// <summary>
        /// Null, empty and space-containing names are never reported as duplicates, even when such
        /// a name was added before.
        /// </summary>
        public bool IsElementDuplicate(string elementName)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                return false;
            }

            if (elementName.IndexOf(' ') != -1)
            {
                return false;
            }

            if (_elementNameCache.ContainsKey(elementName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each element is cleared with clearListItems true before the lists are emptied; status,
        /// error text and counts are left as they were.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                _elements[i].Clear(true);
            }

            _elements.Clear();
            _elementNameCache.Clear();
            Name = string.Empty;
            ListItem = null;
        }

        /// <summary>
        /// Scans from the last element back, so the most recently added element with an angle
        /// option wins; null if none has one.
        /// </summary>
        public OptionAngle GetLastEncounteredAngleOption()
        {
            for (int i = _elements.Count - 1; i >= 0; i--)
            {
                if (_elements[i].AngleOption != null)
                {
                    return _elements[i].AngleOption;
                }
            }

            return null;
        }

        /// <summary>
        /// validOnly selects elements that are valid, supported and available, based on counts from
        /// the last validation.
        /// </summary>
        public ListViewItem[] GetElementListItems(bool validOnly)
        {
            if (!validOnly)
            {
                return GetElementListItemsAll();
            }

            return GetElementListItems();
        }

        private ListViewItem[] GetElementListItems()
        {
            // Returns null, not an empty array, when no element qualifies or validation has not
            // run.
            if (ValidSupportedElementCount < 1)
            {
                return null;
            }

            var listItems = new ListViewItem[ValidSupportedElementCount];
            int pointer = 0;
            for (int i = 0; i < _elements.Count; i++)
            {
                // The pointer check keeps the array in bounds if elements changed after
                // validation; if fewer now qualify, trailing slots stay null.
                if (_elements[i].IsValid && _elements[i].IsSupported && !_elements[i].IsUnavailable && pointer < listItems.Length)
                {
                    listItems[pointer] = _elements[i].ListItem;
                    pointer++;
                }
            }

            return listItems;
        }

        private ListViewItem[] GetElementListItemsAll()
        {
            // Null for an empty model; otherwise one entry per element in order, which may itself
            // be null.
            if (_elements.Count == 0)
            {
                return null;
            }

            var listItems = new ListViewItem[_elements.Count];
            for (int i = 0; i < _elements.Count; i++)
            {
                listItems[i] = _elements[i].ListItem;
            }

            return listItems;
        }

        /// <summary>
        /// Sets IsValid, Status and ErrorCondition from the elements' flags and returns IsValid.
        /// </summary>
        public bool ValidateScannedData()
        {
            _isValid = true;
            // An empty model returns before the counters are reset, so they keep any earlier
            // values.
            if (_elements.Count == 0)
            {
                _errorCondition = Localizer.GetString("ErrModelHasNoElements");
                _status = GenioModelStatus.Empty;
                _isValid = false;
                return _isValid;
            }

            InvalidElementCount = 0;
            UnsupportedElementCount = 0;
            UnavailableElementCount = 0;
            ValidSupportedElementCount = 0;

            // One element can add to several counters, for example both invalid and unsupported.
            foreach (var element in _elements)
            {
                if (!element.IsValid)
                {
                    InvalidElementCount++;
                }

                if (!element.IsSupported)
                {
                    UnsupportedElementCount++;
                }

                if (element.IsUnavailable)
                {
                    UnavailableElementCount++;
                }

                if (element.IsValid && element.IsSupported && !element.IsUnavailable)
                {
                    ValidSupportedElementCount++;
                }
            }

            // Unavailable elements alone do not change the result: a model with no invalid or
            // unsupported elements is Ok.
            if (InvalidElementCount == 0 && UnsupportedElementCount == 0)
            {
                _status = GenioModelStatus.Ok;
                _isValid = true;
                return _isValid;
            }

            // Does not return, so AllInvalid can still be replaced by AllUnsupported or
            // AllUnavailable below; if neither applies, the checks below keep AllInvalid, since
            // the count sum is not below the total and _isValid is already false.
            if (InvalidElementCount == _elements.Count)
            {
                _errorCondition = Localizer.GetString("ErrModelHasNoValidElements");
                _status = GenioModelStatus.AllInvalid;
                _isValid = false;
            }

            if (UnsupportedElementCount == _elements.Count)
            {
                _errorCondition = Localizer.GetString("ErrModelHasNoSupportedElements");
                _status = GenioModelStatus.AllUnsupported;
                _isValid = false;
                return _isValid;
            }

            if (UnavailableElementCount == _elements.Count)
            {
                _errorCondition = Localizer.GetString("ErrModelHasNoAvailalbeElements");
                _status = GenioModelStatus.AllUnavailable;
                _isValid = false;
                return IsValid;
            }

            // For example, 4 elements with 1 invalid and 1 unsupported give 2 < 4, so the model is
            // Mixed and stays valid.
            if (InvalidElementCount + UnsupportedElementCount < _elements.Count)
            {
                _status = GenioModelStatus.Mixed;
            }
            else if (_isValid)
            {
                // Invalid and unsupported elements together leave no element to import.
                _errorCondition = Localizer.GetString("ErrModelHasNoValidElements");
                // For example, 4 elements with 2 invalid and the other 2 unsupported reach the
                // total, so the model is Mixed but not valid.
                _status = GenioModelStatus.Mixed;
                _isValid = false;
            }

            return _isValid;
        }
    }
}
