// Stand-in for the CAD host API: the civil add-on's alignments and their entities, profiles and
// profile views. What a caller reads back (end points, stations, bounding boxes) is computed from
// what it gave.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AECC.Interop.Land
{
    public enum AeccAlignmentSpiralType
    {
        aeccAlignmentSpiralClothoid,
        aeccAlignmentSpiralBiQuadratic,
        aeccAlignmentSpiralBloss,
        aeccAlignmentSpiralCubicParabola,
        aeccAlignmentSpiralJapCubic,
        aeccAlignmentSpiralSineHalfWave,
        aeccAlignmentSpiralSinusoidal
    }

    public enum AeccProfileType
    {
        /// <summary>
        /// This stub declares only aeccFinishedGround. Civil 3D's AeccProfileType has other members
        /// as well, such as aeccExistingGround, so code that names them will not compile against
        /// this stub.
        /// </summary>
        aeccFinishedGround
    }

    public enum AeccProfileVerticalCurveType
    {
        aeccCrest,
        aeccSag
    }

    // ---- alignments ----

    public sealed class AeccAlignments
    {
        private readonly List<AeccAlignment> alignments = new List<AeccAlignment>();

        internal AeccAlignments()
        {
        }

        public int Count => alignments.Count;

        public IAeccAlignment Item(int index) => alignments[index];

        public IAeccAlignment Add(string name, string layer, AeccStyle alignmentStyle, AeccStyle labelStyleSet)
        {
            var alignment = Database.Drawing.Add(new AeccAlignment(name, layer, alignmentStyle, labelStyleSet));
            alignments.Add(alignment);
            return alignment;
        }
    }

    public interface IAeccAlignment
    {
        string Handle { get; }
        string Name { get; }

        /// <summary>Station at the start of the first entity.</summary>
        double ReferencePointStation { get; set; }

        double StartingStation { get; }

        /// <summary>StartingStation plus the lengths of all entities.</summary>
        double EndingStation { get; }

        AeccAlignmentEntities Entities { get; }
        AeccProfiles Profiles { get; }
        AeccProfileViews ProfileViews { get; }

        /// <summary>Plan extents of the entities, each as double[3] (Z = 0).</summary>
        void GetBoundingBox(out object minPoint, out object maxPoint);

        /// <summary>
        /// The point at station, offset to the right (negative: left), and the direction of the
        /// alignment there in radians anticlockwise from the X axis. Stations beyond the ends are
        /// taken on the first or last entity.
        /// </summary>
        void PointLocation(double station, double offset, out double easting, out double northing,
            out double bearing);
    }

    public sealed class AeccAlignment : Entity, IAeccAlignment
    {
        internal AeccAlignment(string name, string layer, AeccStyle style, AeccStyle labelStyleSet)
        {
            Name = name;
            Layer = layer ?? "0";
            Style = style;
            LabelStyleSet = labelStyleSet;
            Entities = new AeccAlignmentEntities();
            Profiles = new AeccProfiles();
            ProfileViews = new AeccProfileViews(this);
        }

        public string Name { get; }
        public AeccStyle Style { get; }
        public AeccStyle LabelStyleSet { get; }
        public double ReferencePointStation { get; set; }
        public double StartingStation => ReferencePointStation;
        public double EndingStation => ReferencePointStation + Entities.List.Sum(e => e.Length);
        public AeccAlignmentEntities Entities { get; }
        public AeccProfiles Profiles { get; }
        public AeccProfileViews ProfileViews { get; }

        public void GetBoundingBox(out object minPoint, out object maxPoint)
        {
            var points = ExtentPoints().ToList();
            if (points.Count == 0)
            {
                minPoint = new double[3];
                maxPoint = new double[3];
                return;
            }

            minPoint = new[] { points.Min(p => p.X), points.Min(p => p.Y), 0.0 };
            maxPoint = new[] { points.Max(p => p.X), points.Max(p => p.Y), 0.0 };
        }

        public void PointLocation(double station, double offset, out double easting, out double northing,
            out double bearing)
        {
            var along = station - StartingStation;
            var index = 0;
            while (index < Entities.List.Count - 1 && along > Entities.List[index].Length)
                along -= Entities.List[index++].Length;
            var (x, y, dx, dy) = Entities.List[index].Locate(along);
            easting = x + offset * dy;
            northing = y - offset * dx;
            bearing = Math.Atan2(dy, dx);
        }

        internal override IEnumerable<Point3d> ExtentPoints() =>
            Entities.List.SelectMany(e => e.Samples).Select(p => new Point3d(p.X, p.Y, 0));

        internal override string ListName => Name;
        internal override int ListEntities => Entities.List.Count;

        internal override string ListDetail => string.Format(CultureInfo.InvariantCulture,
            " stations={0}..{1}", StartingStation, EndingStation);
    }

    public interface IAeccAlignmentEntity
    {
        /// <summary>Id of the entity within its alignment, from 1; 0 means "none".</summary>
        int Id { get; }

        double Length { get; }
    }

    public interface IAeccAlignmentTangent : IAeccAlignmentEntity
    {
        double EndEasting { get; }
        double EndNorthing { get; }
    }

    public interface IAeccAlignmentArc : IAeccAlignmentEntity
    {
        double EndEasting { get; }
        double EndNorthing { get; }
        double Radius { get; }
        bool Clockwise { get; }
    }

    public interface IAeccAlignmentSpiral : IAeccAlignmentEntity
    {
        double EndEasting { get; }
        double EndNorthing { get; }

        /// <summary>Radius at the start and at the end; infinite where the spiral is straight.</summary>
        double RadiusIn { get; }

        double RadiusOut { get; }
        bool Clockwise { get; }
        AeccAlignmentSpiralType SpiralType { get; }
    }

    /// <summary>
    /// Fixed alignment entities. Points are {X, Y, ...}; only X and Y are used. Each entity
    /// follows the one whose id is given (0 for the first).
    /// </summary>
    public sealed class AeccAlignmentEntities
    {
        internal readonly List<AeccAlignmentEntity> List = new List<AeccAlignmentEntity>();

        internal AeccAlignmentEntities()
        {
        }

        public int Count => List.Count;

        /// <summary>The entity at this (0-based) position along the alignment.</summary>
        public IAeccAlignmentEntity Item(int index) => List[index];

        /// <summary>A tangent from start to end.</summary>
        public IAeccAlignmentEntity AddFixedLine1(double[] startPoint, double[] endPoint)
        {
            var previous = List.LastOrDefault();
            return Append(new AeccAlignmentTangent(startPoint[0], startPoint[1], endPoint[0], endPoint[1],
                previous?.EndDirection));
        }

        /// <summary>
        /// An arc on the circle through startPoint, middlePoint (a point of the arc between its
        /// ends) and endPoint, turning the way that passes middlePoint. It ends where the ray from
        /// the centre through endPoint meets the circle.
        /// </summary>
        public IAeccAlignmentEntity AddFixedCurve1(int previousEntityId, double[] startPoint, double[] middlePoint,
            double[] endPoint)
        {
            Previous(previousEntityId);
            // The centre of the circle, from the middle and end points taken relative to the start.
            double bx = middlePoint[0] - startPoint[0], by = middlePoint[1] - startPoint[1];
            double ex = endPoint[0] - startPoint[0], ey = endPoint[1] - startPoint[1];
            var d = 2 * (bx * ey - by * ex);
            var ux = (ey * (bx * bx + by * by) - by * (ex * ex + ey * ey)) / d;
            var uy = (bx * (ex * ex + ey * ey) - ex * (bx * bx + by * by)) / d;
            return Append(new AeccAlignmentArc(startPoint[0], startPoint[1], startPoint[0] + ux, startPoint[1] + uy,
                endPoint[0], endPoint[1], (bx, by)));
        }

        /// <summary>
        /// A spiral of the given length from startPoint, heading toward intersectionPoint (or on
        /// from the previous entity when that point gives no direction). Its curvature goes
        /// linearly from 1/radiusIn to 1/radiusOut (an infinite or zero radius is straight).
        /// clockwise = true turns right. Every spiral type is laid out as a clothoid.
        /// </summary>
        public IAeccAlignmentEntity AddFixedSpiral2(int previousEntityId, double[] startPoint,
            double[] intersectionPoint, double radiusIn, double radiusOut, double length, bool clockwise,
            AeccAlignmentSpiralType spiralType)
        {
            var previous = Previous(previousEntityId);
            return Append(new AeccAlignmentSpiral(startPoint[0], startPoint[1], intersectionPoint[0],
                intersectionPoint[1], radiusIn, radiusOut, length, clockwise, spiralType, previous?.EndDirection));
        }

        private AeccAlignmentEntity Previous(int id)
        {
            if (id == 0) return null;
            return List.FirstOrDefault(e => e.Id == id) ??
                   throw new ArgumentException("No alignment entity with id " + id + ".", nameof(id));
        }

        private AeccAlignmentEntity Append(AeccAlignmentEntity entity)
        {
            entity.Id = List.Count == 0 ? 1 : List.Max(e => e.Id) + 1;
            List.Add(entity);
            return entity;
        }
    }

    public abstract class AeccAlignmentEntity : IAeccAlignmentEntity
    {
        public int Id { get; internal set; }
        public double StartEasting { get; protected set; }
        public double StartNorthing { get; protected set; }
        public double EndEasting { get; protected set; }
        public double EndNorthing { get; protected set; }
        public double Length { get; protected set; }

        /// <summary>Unit direction (X, Y) at the end.</summary>
        internal (double X, double Y) EndDirection { get; set; }

        /// <summary>Points along the entity, for the bounding box and extents.</summary>
        internal List<Point3d> Samples { get; } = new List<Point3d>();

        /// <summary>The point at this distance from the start, and the unit direction there.</summary>
        internal abstract (double X, double Y, double DX, double DY) Locate(double along);

        internal static (double X, double Y) Unit(double x, double y, (double X, double Y)? otherwise)
        {
            var length = Math.Sqrt(x * x + y * y);
            if (length > 0 && !double.IsNaN(length) && !double.IsInfinity(length)) return (x / length, y / length);
            return otherwise ?? (0.0, 1.0);
        }
    }

    public sealed class AeccAlignmentTangent : AeccAlignmentEntity, IAeccAlignmentTangent
    {
        internal AeccAlignmentTangent(double x0, double y0, double x1, double y1, (double X, double Y)? previous)
        {
            StartEasting = x0;
            StartNorthing = y0;
            EndEasting = x1;
            EndNorthing = y1;
            Length = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            EndDirection = Unit(x1 - x0, y1 - y0, previous);
            Samples.Add(new Point3d(x0, y0, 0));
            Samples.Add(new Point3d(x1, y1, 0));
        }

        internal override (double X, double Y, double DX, double DY) Locate(double along) =>
            (StartEasting + EndDirection.X * along, StartNorthing + EndDirection.Y * along, EndDirection.X,
                EndDirection.Y);
    }

    public sealed class AeccAlignmentArc : AeccAlignmentEntity, IAeccAlignmentArc
    {
        internal AeccAlignmentArc(double x0, double y0, double cx, double cy, double x1, double y1,
            (double X, double Y) ahead)
        {
            Radius = Math.Sqrt((x0 - cx) * (x0 - cx) + (y0 - cy) * (y0 - cy));
            if (!(Radius > 0) || double.IsInfinity(Radius))
                throw new ArgumentException("The arc's start and centre give no radius.");
            var toEnd = Unit(x1 - cx, y1 - cy, null);
            CenterEasting = cx;
            CenterNorthing = cy;
            StartEasting = x0;
            StartNorthing = y0;
            EndEasting = cx + Radius * toEnd.X;
            EndNorthing = cy + Radius * toEnd.Y;

            var a0 = Math.Atan2(y0 - cy, x0 - cx);
            var a1 = Math.Atan2(EndNorthing - cy, EndEasting - cx);
            var sweepAnticlockwise = Wrap(a1 - a0);
            var sweepClockwise = Wrap(a0 - a1);
            // The anticlockwise tangent at the start is the radius turned left by 90 degrees; the
            // arc turns the way whose start tangent leans toward ahead.
            var anticlockwise = -(y0 - cy) * ahead.X + (x0 - cx) * ahead.Y >= 0;
            Clockwise = !anticlockwise;
            var sweep = anticlockwise ? sweepAnticlockwise : sweepClockwise;
            var sign = anticlockwise ? 1.0 : -1.0;
            startAngle = a0;
            Length = Radius * sweep;
            EndDirection = (-Math.Sin(a1) * sign, Math.Cos(a1) * sign);
            for (var i = 0; i <= 32; i++)
            {
                var a = a0 + sign * sweep * i / 32;
                Samples.Add(new Point3d(cx + Radius * Math.Cos(a), cy + Radius * Math.Sin(a), 0));
            }
        }

        private readonly double startAngle;

        public double Radius { get; }
        public double CenterEasting { get; }
        public double CenterNorthing { get; }
        public bool Clockwise { get; }

        internal override (double X, double Y, double DX, double DY) Locate(double along)
        {
            var sign = Clockwise ? -1.0 : 1.0;
            var a = startAngle + sign * along / Radius;
            return (CenterEasting + Radius * Math.Cos(a), CenterNorthing + Radius * Math.Sin(a), -Math.Sin(a) * sign,
                Math.Cos(a) * sign);
        }

        private static double Wrap(double angle)
        {
            var full = 2 * Math.PI;
            angle %= full;
            return angle < 0 ? angle + full : angle;
        }
    }

    public sealed class AeccAlignmentSpiral : AeccAlignmentEntity, IAeccAlignmentSpiral
    {
        private const int Steps = 256;

        internal AeccAlignmentSpiral(double x0, double y0, double xi, double yi, double radiusIn, double radiusOut,
            double length, bool clockwise, AeccAlignmentSpiralType spiralType, (double X, double Y)? previous)
        {
            if (!(length > 0) || double.IsInfinity(length))
                throw new ArgumentException("A spiral needs a positive length.", nameof(length));
            StartEasting = x0;
            StartNorthing = y0;
            RadiusIn = radiusIn;
            RadiusOut = radiusOut;
            Length = length;
            Clockwise = clockwise;
            SpiralType = spiralType;

            var start = Unit(xi - x0, yi - y0, previous);
            startHeading = Math.Atan2(start.Y, start.X);
            for (var i = 0; i <= 32; i++)
            {
                var point = Locate(length * i / 32);
                Samples.Add(new Point3d(point.X, point.Y, 0));
            }

            var end = Locate(length);
            EndEasting = end.X;
            EndNorthing = end.Y;
            EndDirection = (end.DX, end.DY);
        }

        private readonly double startHeading;

        public double RadiusIn { get; }
        public double RadiusOut { get; }
        public bool Clockwise { get; }
        public AeccAlignmentSpiralType SpiralType { get; }

        /// <summary>
        /// Curvature here changes linearly with distance whatever the SpiralType. In Civil 3D, the
        /// non-clothoid types (biquadratic, Bloss, cubic parabola, sinusoidal and the rest) follow
        /// their own curves, so their end points and headings differ from what this stub gives.
        /// </summary>
        private double Heading(double s) => startHeading + (Clockwise ? -1.0 : 1.0) *
            (Curvature(RadiusIn) * s + (Curvature(RadiusOut) - Curvature(RadiusIn)) * s * s / (2 * Length));

        /// <summary>Simpson's rule over steps of Length / Steps at most: x' = cos(heading), y' = sin(heading).</summary>
        internal override (double X, double Y, double DX, double DY) Locate(double along)
        {
            var steps = Math.Max(1, (int)Math.Ceiling(along / Length * Steps));
            var h = along / steps;
            double x = StartEasting, y = StartNorthing;
            for (var i = 0; i < steps; i++)
            {
                double a = Heading(i * h), m = Heading((i + 0.5) * h), b = Heading((i + 1) * h);
                x += h / 6 * (Math.Cos(a) + 4 * Math.Cos(m) + Math.Cos(b));
                y += h / 6 * (Math.Sin(a) + 4 * Math.Sin(m) + Math.Sin(b));
            }

            return (x, y, Math.Cos(Heading(along)), Math.Sin(Heading(along)));
        }

        private static double Curvature(double radius) =>
            radius > 0 && !double.IsInfinity(radius) ? 1.0 / radius : 0.0;
    }

    // ---- profiles ----

    public sealed class AeccProfiles
    {
        private readonly List<AeccProfile> profiles = new List<AeccProfile>();

        internal AeccProfiles()
        {
        }

        internal IEnumerable<AeccProfile> All => profiles;

        public int Count => profiles.Count;

        public AeccProfile Item(int index) => profiles[index];

        public AeccProfile Add(string name, AeccProfileType type, string styleName)
        {
            var profile = Database.Drawing.Add(new AeccProfile(name, type, styleName));
            profiles.Add(profile);
            return profile;
        }
    }

    public sealed class AeccProfile : Entity
    {
        internal AeccProfile(string name, AeccProfileType type, string styleName)
        {
            Name = name;
            Type = type;
            StyleName = styleName;
        }

        public string Name { get; }
        public AeccProfileType Type { get; }
        public string StyleName { get; }
        public AeccProfileEntities Entities { get; } = new AeccProfileEntities();

        /// <summary>Start of the first entity and end of the last; 0 when there are none.</summary>
        public double StartingStation => Entities.List.Count == 0 ? 0 : Entities.List.Min(e => e.StartStation);

        public double EndingStation => Entities.List.Count == 0 ? 0 : Entities.List.Max(e => e.EndStation);

        /// <summary>The elevation of the entity that holds the station; throws where none does.</summary>
        public double ElevationAt(double station)
        {
            var entity = Entities.List.FirstOrDefault(e => e.StartStation <= station && station <= e.EndStation) ??
                         throw new ArgumentOutOfRangeException(nameof(station), "No profile entity at the station.");
            return entity.ElevationAt(station);
        }

        internal override string ListName => Name;
        internal override int ListEntities => Entities.List.Count;
    }

    /// <summary>Profile entities; points are {station, elevation}.</summary>
    public sealed class AeccProfileEntities
    {
        internal readonly List<AeccProfileEntity> List = new List<AeccProfileEntity>();

        internal AeccProfileEntities()
        {
        }

        public int Count => List.Count;

        public AeccProfileEntity Item(int index) => List[index];

        public AeccProfileEntity AddFixedTangent(double[] startPoint, double[] endPoint)
        {
            var entity = new AeccProfileEntity(startPoint, endPoint);
            List.Add(entity);
            return entity;
        }

        public AeccProfileEntity AddFixedSymmetricParabolaByTwoPointsAndRadius(double[] startPoint,
            double[] endPoint, AeccProfileVerticalCurveType curveType, double radius)
        {
            var entity = new AeccProfileParabola(startPoint, endPoint, curveType, radius);
            List.Add(entity);
            return entity;
        }
    }

    public class AeccProfileEntity
    {
        internal AeccProfileEntity(double[] startPoint, double[] endPoint)
        {
            StartStation = startPoint[0];
            StartElevation = startPoint[1];
            EndStation = endPoint[0];
            EndElevation = endPoint[1];
        }

        public double StartStation { get; }
        public double StartElevation { get; }
        public double EndStation { get; }
        public double EndElevation { get; }

        /// <summary>On the straight line from start to end.</summary>
        internal virtual double ElevationAt(double station) => StartElevation +
            (EndElevation - StartElevation) * (station - StartStation) / (EndStation - StartStation);
    }

    public sealed class AeccProfileParabola : AeccProfileEntity
    {
        internal AeccProfileParabola(double[] startPoint, double[] endPoint, AeccProfileVerticalCurveType curveType,
            double radius) : base(startPoint, endPoint)
        {
            CurveType = curveType;
            Radius = radius;
        }

        public AeccProfileVerticalCurveType CurveType { get; }
        public double Radius { get; }

        /// <summary>
        /// On the parabola through start and end whose second derivative is 1 / Radius, turning
        /// down for a crest and up for a sag.
        /// </summary>
        internal override double ElevationAt(double station) => base.ElevationAt(station) +
            (CurveType == AeccProfileVerticalCurveType.aeccCrest ? -1 : 1) * (station - StartStation) *
            (station - EndStation) / (2 * Radius);
    }

    // ---- profile views ----

    public sealed class AeccProfileViews
    {
        private readonly List<AeccProfileView> views = new List<AeccProfileView>();
        private readonly AeccAlignment alignment;

        internal AeccProfileViews(AeccAlignment alignment)
        {
            this.alignment = alignment;
        }

        public int Count => views.Count;

        public IAeccProfileView Item(int index) => views[index];

        public IAeccProfileView Add(string name, string layer, double[] origin, AeccStyle profileViewStyle,
            AeccStyle profileStyle)
        {
            var view = Database.Drawing.Add(new AeccProfileView(name, layer, origin, alignment, profileViewStyle,
                profileStyle));
            views.Add(view);
            return view;
        }
    }

    public interface IAeccProfileView
    {
        string Handle { get; }
        string Name { get; }

        /// <summary>
        /// Lower-left and upper-right corners, each as double[3] (Z = 0). The view is as wide as
        /// the alignment's station range and as tall as the elevation range of its profiles.
        /// </summary>
        void GetBoundingBox(out object minPoint, out object maxPoint);

        /// <summary>Moves the view by toPoint - fromPoint.</summary>
        void Move(double[] fromPoint, double[] toPoint);
    }

    public sealed class AeccProfileView : Entity, IAeccProfileView
    {
        private readonly AeccAlignment alignment;
        private double x;
        private double y;

        internal AeccProfileView(string name, string layer, double[] origin, AeccAlignment alignment,
            AeccStyle style, AeccStyle profileStyle)
        {
            Name = name;
            Layer = layer ?? "0";
            this.alignment = alignment;
            Style = style;
            ProfileStyle = profileStyle;
            x = origin?.Length > 0 ? origin[0] : 0;
            y = origin?.Length > 1 ? origin[1] : 0;
        }

        public string Name { get; }
        public AeccStyle Style { get; }
        public AeccStyle ProfileStyle { get; }

        public void GetBoundingBox(out object minPoint, out object maxPoint)
        {
            Corners(out var min, out var max);
            minPoint = min;
            maxPoint = max;
        }

        public void Move(double[] fromPoint, double[] toPoint)
        {
            x += toPoint[0] - fromPoint[0];
            y += toPoint[1] - fromPoint[1];
        }

        private void Corners(out double[] min, out double[] max)
        {
            var elevations = alignment.Profiles.All.SelectMany(p => p.Entities.List)
                .SelectMany(e => new[] { e.StartElevation, e.EndElevation }).ToList();
            var height = elevations.Count == 0 ? 0 : elevations.Max() - elevations.Min();
            var width = alignment.EndingStation - alignment.StartingStation;
            min = new[] { x, y, 0.0 };
            max = new[] { x + width, y + height, 0.0 };
        }

        internal override IEnumerable<Point3d> ExtentPoints()
        {
            Corners(out var min, out var max);
            yield return new Point3d(min[0], min[1], 0);
            yield return new Point3d(max[0], max[1], 0);
        }

        internal override string ListName => Name;

        internal override string ListDetail
        {
            get
            {
                Corners(out var min, out var max);
                return string.Format(CultureInfo.InvariantCulture, " box=({0},{1})-({2},{3})", min[0], min[1],
                    max[0], max[1]);
            }
        }
    }
}
