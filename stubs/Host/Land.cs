// Stand-in for the CAD host API: the civil add-on's COM document and database, styles, sites,
// points and TIN surfaces, in the one in-memory drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;

namespace Autodesk.AECC.Interop.Land
{
    /// <summary>The civil application, from AcadApplication.GetInterfaceObject("AeccXUiLand.AeccApplication").</summary>
    public sealed class AeccApplication
    {
        internal static readonly AeccApplication Instance = new AeccApplication();

        private AeccApplication()
        {
        }

        public AeccDocument ActiveDocument => Database.Drawing.CivilDoc;
    }

    /// <summary>The civil view of the one drawing; each style collection starts with one "Standard" entry.</summary>
    public sealed class AeccDocument
    {
        internal AeccDocument(Database db)
        {
            SurfaceStyles = new AeccStyles<AeccSurfaceStyle>(db, n => new AeccSurfaceStyle(n));
            PointStyles = new AeccStyles<AeccPointStyle>(db, n => new AeccPointStyle(n));
            PointLabelStyles = new AeccStyles<AeccLabelStyle>(db, n => new AeccLabelStyle(n));
            AlignmentStyles = new AeccStyles<AeccStyle>(db, n => new AeccStyle(n));
            AlignmentLabelStyleSets = new AeccStyles<AeccStyle>(db, n => new AeccStyle(n));
            LandProfileStyles = new AeccStyles<AeccStyle>(db, n => new AeccStyle(n));
            ProfileViewStyles = new AeccStyles<AeccStyle>(db, n => new AeccStyle(n));
            Database = new AeccDatabase(this);
        }

        public AeccDatabase Database { get; }

        public AeccSites Sites { get; } = new AeccSites();

        public AeccAlignments AlignmentsSiteless { get; } = new AeccAlignments();

        public AeccSurfaces Surfaces { get; } = new AeccSurfaces();

        internal AeccPoints Points { get; } = new AeccPoints();

        public AeccStyles<AeccSurfaceStyle> SurfaceStyles { get; }
        public AeccStyles<AeccPointStyle> PointStyles { get; }
        public AeccStyles<AeccLabelStyle> PointLabelStyles { get; }
        public AeccStyles<AeccStyle> AlignmentStyles { get; }
        public AeccStyles<AeccStyle> AlignmentLabelStyleSets { get; }
        public AeccStyles<AeccStyle> LandProfileStyles { get; }
        public AeccStyles<AeccStyle> ProfileViewStyles { get; }

        /// <summary>Folder of the drawing file (the temp folder by default).</summary>
        public string Path { get; set; } = System.IO.Path.GetTempPath();

        /// <summary>
        /// A fixed default here; in the host, Name is the file name of the drawing that is open.
        /// </summary>
        public string Name { get; set; } = "Drawing1.dwg";

        /// <summary>"ExtMin" and "ExtMax" give the drawing extents as double[3]; other names give null.</summary>
        public object GetVariable(string name)
        {
            // The extents are worked out again on each call from the ExtentPoints of every entity
            // added so far; the host's GetVariable reads any system variable by name, while this
            // stub knows only these two.
            AutoCAD.DatabaseServices.Database.Drawing.GetExtents(out var min, out var max);
            if (string.Equals(name, "ExtMin", StringComparison.OrdinalIgnoreCase)) return min;
            if (string.Equals(name, "ExtMax", StringComparison.OrdinalIgnoreCase)) return max;
            return null;
        }
    }

    /// <summary>The civil database: the same points, surfaces and surface styles as the document.</summary>
    public sealed class AeccDatabase
    {
        private readonly AeccDocument document;

        internal AeccDatabase(AeccDocument document)
        {
            this.document = document;
        }

        public AeccPoints Points => document.Points;

        public AeccSurfaces Surfaces => document.Surfaces;

        public AeccStyles<AeccSurfaceStyle> SurfaceStyles => document.SurfaceStyles;
    }

    // ---- styles ----

    public interface IAeccPointStyle
    {
        string Name { get; }
    }

    public interface IAeccLabelStyle
    {
        string Name { get; }
    }

    public class AeccStyle : DBObject
    {
        internal AeccStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }

        internal override string ListName => Name;
    }

    public sealed class AeccPointStyle : AeccStyle, IAeccPointStyle
    {
        internal AeccPointStyle(string name) : base(name)
        {
        }
    }

    public sealed class AeccLabelStyle : AeccStyle, IAeccLabelStyle
    {
        internal AeccLabelStyle(string name) : base(name)
        {
        }
    }

    public sealed class AeccSurfaceStyle : AeccStyle
    {
        internal AeccSurfaceStyle(string name) : base(name)
        {
        }

        public AeccSurfaceStyleElement TriangleStyle { get; } = new AeccSurfaceStyleElement();

        public AeccSurfaceStyleElement BoundaryStyle { get; } = new AeccSurfaceStyleElement();
    }

    public sealed class AeccSurfaceStyleElement
    {
        internal AeccSurfaceStyleElement()
        {
        }

        public AeccDisplayStyle DisplayStyle2d { get; } = new AeccDisplayStyle();

        public AeccDisplayStyle DisplayStyle3d { get; } = new AeccDisplayStyle();
    }

    public sealed class AeccDisplayStyle
    {
        internal AeccDisplayStyle()
        {
        }

        public bool Visible { get; set; } = true;

        /// <summary>Colour index (ACI).</summary>
        public int Color { get; set; } = 256;
    }

    /// <summary>A style collection; it starts with one entry named "Standard".</summary>
    public sealed class AeccStyles<T> where T : AeccStyle
    {
        private readonly List<T> styles = new List<T>();
        private readonly Func<string, T> create;

        internal AeccStyles(Database db, Func<string, T> create)
        {
            this.create = create;
            styles.Add(db.Add(create("Standard")));
        }

        public int Count => styles.Count;

        public T this[int index] => styles[index];

        public T Add(string name)
        {
            var style = Database.Drawing.Add(create(name));
            styles.Add(style);
            return style;
        }
    }

    // ---- sites ----

    public sealed class AeccSites
    {
        private readonly List<AeccSite> sites = new List<AeccSite>();

        internal AeccSites()
        {
        }

        public int Count => sites.Count;

        public AeccSite Item(int index) => sites[index];

        public AeccSite Add(string name)
        {
            var site = Database.Drawing.Add(new AeccSite(name));
            sites.Add(site);
            return site;
        }
    }

    public sealed class AeccSite : DBObject
    {
        internal AeccSite(string name)
        {
            Name = name;
            Alignments = new AeccAlignments();
        }

        public string Name { get; }

        public AeccAlignments Alignments { get; }

        internal override string ListName => Name;
        internal override int ListEntities => Alignments.Count;
    }

    // ---- points ----

    /// <summary>Points in the order they were added; point numbers run 1, 2, 3 … in that order.</summary>
    public sealed class AeccPoints
    {
        private readonly List<AeccPoint> points = new List<AeccPoint>();
        private readonly Dictionary<int, AeccPoint> byNumber = new Dictionary<int, AeccPoint>();

        internal AeccPoints()
        {
        }

        public int Count => points.Count;

        /// <summary>Appends count points given as X, Y, Z triples; firstIndex is the index of the first.</summary>
        public void AddMultiple(int count, double[] coordinates, out int firstIndex)
        {
            if (coordinates == null || coordinates.Length < count * 3)
                throw new ArgumentException("Fewer than count X, Y, Z triples.", nameof(coordinates));
            firstIndex = points.Count;
            var number = points.Count == 0 ? 1 : points[points.Count - 1].Number + 1;
            var document = Database.Drawing.CivilDoc;
            for (var i = 0; i < count; i++)
            {
                var point = Database.Drawing.Add(new AeccPoint(number + i, coordinates[3 * i],
                    coordinates[3 * i + 1], coordinates[3 * i + 2])
                {
                    Style = document.PointStyles[0],
                    LabelStyle = document.PointLabelStyles[0]
                });
                points.Add(point);
                byNumber.Add(point.Number, point);
            }
        }

        /// <summary>The point with this (1-based) number.</summary>
        public AeccPoint Find(int pointNumber)
        {
            return byNumber.TryGetValue(pointNumber, out var point)
                ? point
                : throw new ArgumentException("No point number " + pointNumber + ".", nameof(pointNumber));
        }

        /// <summary>The point at this (0-based) index.</summary>
        public AeccPoint Item(int index) => points[index];
    }

    public sealed class AeccPoint : Entity
    {
        internal AeccPoint(int number, double easting, double northing, double elevation)
        {
            Number = number;
            Easting = easting;
            Northing = northing;
            Elevation = elevation;
        }

        public int Number { get; }
        public double Easting { get; }
        public double Northing { get; }
        public double Elevation { get; }
        public string Description { get; set; } = "";
        public string DescriptionFormat { get; set; } = "";
        public IAeccPointStyle Style { get; set; }
        public IAeccLabelStyle LabelStyle { get; set; }

        internal override IEnumerable<Point3d> ExtentPoints()
        {
            yield return new Point3d(Easting, Northing, Elevation);
        }

        internal override string ListName => Number.ToString(CultureInfo.InvariantCulture);
        internal override int ListVertices => 1;

        internal override string ListDetail => string.Format(CultureInfo.InvariantCulture,
            " xyz=({0},{1},{2}) description=\"{3}\"", Easting, Northing, Elevation, Description);
    }

    // ---- TIN surfaces ----

    public sealed class AeccTinCreationData
    {
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>Name of the surface style.</summary>
        public string Style { get; set; }

        public string Layer { get; set; }
        public string BaseLayer { get; set; }
    }

    /// <summary>The same surfaces whether reached from the document or the database.</summary>
    public sealed class AeccSurfaces
    {
        private readonly List<AeccTinSurface> surfaces = new List<AeccTinSurface>();

        internal AeccSurfaces()
        {
        }

        public int Count => surfaces.Count;

        public IAeccTinSurface this[int index] => surfaces[index];

        public IAeccTinSurface AddTinSurface(AeccTinCreationData creationData)
        {
            var surface = Database.Drawing.Add(new AeccTinSurface(creationData));
            surfaces.Add(surface);
            return surface;
        }
    }

    public interface IAeccTinSurface
    {
        string Handle { get; }
        string Name { get; }
        AeccTinSurfaceDefinitionProperties DefinitionProperties { get; }
        AeccSurfacePointFiles PointFiles { get; }
        AeccSurfaceBreaklines Breaklines { get; }

        /// <summary>Forms the triangles from the point-file points and the breaklines.</summary>
        void Rebuild();

        /// <summary>The triangles of the last Rebuild as double[], nine values (X, Y, Z of three vertices) each.</summary>
        object OutputTriangles { get; }
    }

    public sealed class AeccTinSurfaceDefinitionProperties
    {
        internal AeccTinSurfaceDefinitionProperties()
        {
        }

        /// <summary>
        /// Only stored; nothing in this stub reads it, so Rebuild gives the same triangles whatever
        /// its value.
        /// </summary>
        public bool UseAddPoint { get; set; }
    }

    /// <summary>Point files added to a surface; their points are read when the file is added.</summary>
    public sealed class AeccSurfacePointFiles
    {
        internal readonly List<string> Files = new List<string>();
        internal readonly List<Point3d> Points = new List<Point3d>();

        internal AeccSurfacePointFiles()
        {
        }

        /// <summary>
        /// Reads a "PENZ" file (point number, easting, northing, elevation per line, separated by
        /// spaces, with '.' as the decimal sign). Lines that do not parse are skipped. The three
        /// flags are accepted and not used.
        /// </summary>
        public void Add(string fileName, string fileFormat, bool option1, bool option2, bool option3)
        {
            if (fileFormat == null || !fileFormat.StartsWith("PENZ", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Only PENZ point files are read.", nameof(fileFormat));
            foreach (var line in File.ReadAllLines(fileName))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 4) continue;
                if (double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var e) &&
                    double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var n) &&
                    double.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var z))
                    Points.Add(new Point3d(e, n, z));
            }

            Files.Add(fileName);
        }
    }

    /// <summary>Breaklines of a surface: the vertices of the 3D polylines given.</summary>
    public sealed class AeccSurfaceBreaklines
    {
        internal readonly List<Point3d[]> Lines = new List<Point3d[]>();

        internal AeccSurfaceBreaklines()
        {
        }

        /// <summary>Each entity must be a 3D polyline (Acad3DPolyline).</summary>
        public void AddStandardBreakline(AcadObject[] entities, string description, double value)
        {
            // This stub does not use the description or the value; it keeps only the polyline
            // vertices as they are now. The lines are gathered first, so one entity that is not a
            // 3D polyline throws before any line of the call is kept.
            var lines = new List<Point3d[]>();
            foreach (var entity in entities)
            {
                if (!(entity is Acad3DPolyline polyline))
                    throw new ArgumentException("A breakline must be a 3D polyline.", nameof(entities));
                lines.Add(polyline.Vertices().ToArray());
            }

            Lines.AddRange(lines);
        }
    }

    public sealed class AeccTinSurface : Entity, IAeccTinSurface
    {
        private List<Point3d[]> triangles = new List<Point3d[]>();

        internal AeccTinSurface(AeccTinCreationData data)
        {
            Name = data.Name;
            Description = data.Description;
            Style = data.Style;
            Layer = data.Layer ?? "0";
            BaseLayer = data.BaseLayer;
        }

        public string Name { get; }
        public string Description { get; }
        public string Style { get; }
        public string BaseLayer { get; }
        public AeccTinSurfaceDefinitionProperties DefinitionProperties { get; } = new AeccTinSurfaceDefinitionProperties();
        public AeccSurfacePointFiles PointFiles { get; } = new AeccSurfacePointFiles();
        public AeccSurfaceBreaklines Breaklines { get; } = new AeccSurfaceBreaklines();

        /// <summary>
        /// Triangulates the point-file points and breakline vertices with NetTopologySuite: a
        /// conforming Delaunay triangulation with the breaklines as constraints, or a plain
        /// Delaunay triangulation when there are none. Each triangle vertex takes its Z from the
        /// input point at the same X, Y (the first one given there); a vertex that the
        /// triangulation added takes the Z of the nearest input point.
        /// </summary>
        public void Rebuild()
        {
            var zAt = new Dictionary<(double, double), double>();
            var sites = new List<Coordinate>();
            foreach (var p in PointFiles.Points.Concat(Breaklines.Lines.SelectMany(l => l)))
            {
                if (zAt.ContainsKey((p.X, p.Y))) continue;
                zAt.Add((p.X, p.Y), p.Z);
                sites.Add(new Coordinate(p.X, p.Y));
            }

            triangles = new List<Point3d[]>();
            if (sites.Count < 3) return;

            var factory = new GeometryFactory();
            var constraints = Breaklines.Lines
                .Select(l => l.Select(p => new Coordinate(p.X, p.Y)).ToArray())
                .Where(c => c.Length >= 2 && c.Skip(1).Any(q => !q.Equals2D(c[0])))
                .Select(c => factory.CreateLineString(c))
                .ToArray();

            Geometry result;
            if (constraints.Length == 0)
            {
                var builder = new DelaunayTriangulationBuilder();
                builder.SetSites(sites);
                result = builder.GetTriangles(factory);
            }
            else
            {
                var builder = new ConformingDelaunayTriangulationBuilder();
                builder.SetSites(factory.CreateMultiPointFromCoords(sites.ToArray()));
                builder.Constraints = factory.CreateMultiLineString(constraints);
                result = builder.GetTriangles(factory);
            }

            for (var i = 0; i < result.NumGeometries; i++)
            {
                var ring = ((Polygon)result.GetGeometryN(i)).ExteriorRing.Coordinates;
                triangles.Add(new[] { Vertex(ring[0]), Vertex(ring[1]), Vertex(ring[2]) });
            }

            Point3d Vertex(Coordinate c)
            {
                if (zAt.TryGetValue((c.X, c.Y), out var z)) return new Point3d(c.X, c.Y, z);
                var nearest = zAt.OrderBy(k => (k.Key.Item1 - c.X) * (k.Key.Item1 - c.X) +
                                               (k.Key.Item2 - c.Y) * (k.Key.Item2 - c.Y)).First();
                return new Point3d(c.X, c.Y, nearest.Value);
            }
        }

        /// <summary>The triangles of the last Rebuild.</summary>
        internal IReadOnlyList<Point3d[]> Triangles => triangles;

        public object OutputTriangles => triangles.SelectMany(t => t).SelectMany(p => new[] { p.X, p.Y, p.Z }).ToArray();

        internal override IEnumerable<Point3d> ExtentPoints() =>
            triangles.Count > 0
                ? triangles.SelectMany(t => t)
                : PointFiles.Points.Concat(Breaklines.Lines.SelectMany(l => l));

        internal override string ListName => Name;
        internal override int ListVertices => PointFiles.Points.Concat(Breaklines.Lines.SelectMany(l => l))
            .Select(p => (p.X, p.Y)).Distinct().Count();
        internal override int ListTriangles => triangles.Count;
        internal override int ListEntities => Breaklines.Lines.Count;
    }
}
