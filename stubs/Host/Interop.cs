// Stand-in for the CAD host API: the COM application and document, layers, model space,
// 3D polylines and text, all in the one in-memory drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public sealed class AcadApplication
    {
        internal static readonly AcadApplication Instance = new AcadApplication();

        private AcadApplication()
        {
        }

        public AcadDocument ActiveDocument => Database.Drawing.AcadDoc;

        /// <summary>
        /// Gives the civil application for a prog id that starts with
        /// "AeccXUiLand.AeccApplication"; any other prog id fails as COM would.
        /// </summary>
        public object GetInterfaceObject(string progId)
        {
            if (progId != null && progId.StartsWith("AeccXUiLand.AeccApplication", StringComparison.OrdinalIgnoreCase))
                return AeccApplication.Instance;
            throw new COMException("No COM server for '" + progId + "' in the host stand-in.");
        }

        /// <summary>Nothing is shown, so there is nothing to zoom.</summary>
        public void ZoomExtents()
        {
        }
    }

    public sealed class AcadDocument
    {
        internal AcadDocument(Database db)
        {
            Layers = new AcadLayers(db);
        }

        public AcadLayers Layers { get; }

        public AcadModelSpace ModelSpace { get; } = new AcadModelSpace();

        /// <summary>The object with this hex handle; with no such object it throws, as COM does.</summary>
        public object HandleToObject(string handle)
        {
            var id = Database.Drawing.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);
            return Database.Drawing.Find(id) ?? throw new COMException("No object with the handle '" + handle + "'.");
        }

        /// <summary>
        /// Each "\x03" (Ctrl+C) cancels the running command; any other text goes to
        /// Document.CommandQueue.
        /// </summary>
        public void SendCommand(string command)
        {
            var document = Application.DocumentManager.MdiActiveDocument;
            if (command.IndexOf('\x03') >= 0) document.CommandInProgress = "";
            var rest = command.Replace("\x03", "");
            if (rest.Length > 0) Document.CommandQueue.Enqueue(rest);
        }
    }
}

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>A COM object of the drawing; every DBObject is one.</summary>
    public interface AcadObject
    {
        string Handle { get; }
    }

    public sealed class AcadLayers
    {
        private readonly List<AcadLayer> layers = new List<AcadLayer>();

        internal AcadLayers(Database db)
        {
            layers.Add(db.Add(new AcadLayer("0")));
        }

        public int Count => layers.Count;

        public AcadLayer Item(int index) => layers[index];

        /// <summary>Returns the layer of that name (ignoring case), creating it if missing.</summary>
        public AcadLayer Add(string name)
        {
            var layer = layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            if (layer != null) return layer;
            layer = Database.Drawing.Add(new AcadLayer(name));
            layers.Add(layer);
            return layer;
        }
    }

    public sealed class AcadLayer : DBObject
    {
        internal AcadLayer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Colour index (ACI); 7 by default.</summary>
        public int Color { get; set; } = 7;

        internal override string ListName => Name;
        internal override string ListDetail => " color=" + Color;
    }

    public sealed class AcadModelSpace
    {
        internal AcadModelSpace()
        {
        }

        /// <summary>Adds a 3D polyline through the points given as X, Y, Z triples.</summary>
        public Acad3DPolyline Add3DPoly(double[] pointsArray)
        {
            if (pointsArray == null || pointsArray.Length < 6 || pointsArray.Length % 3 != 0)
                throw new ArgumentException("A 3D polyline needs at least two X, Y, Z triples.", nameof(pointsArray));
            return Database.Drawing.Add(new Acad3DPolyline((double[])pointsArray.Clone()));
        }

        /// <summary>Adds a text at the insertion point {X, Y, Z}.</summary>
        public AcadText AddText(string textString, double[] insertionPoint, double height)
        {
            return Database.Drawing.Add(new AcadText
            {
                TextString = textString,
                InsertionPoint = (double[])insertionPoint.Clone(),
                Height = height
            });
        }
    }

    public sealed class Acad3DPolyline : Entity
    {
        internal Acad3DPolyline(double[] coordinates)
        {
            Coordinates = coordinates;
        }

        /// <summary>The vertices as X, Y, Z triples.</summary>
        public double[] Coordinates { get; }

        public bool Closed { get; set; }

        internal IEnumerable<Point3d> Vertices()
        {
            for (var i = 0; i + 2 < Coordinates.Length; i += 3)
                yield return new Point3d(Coordinates[i], Coordinates[i + 1], Coordinates[i + 2]);
        }

        internal override IEnumerable<Point3d> ExtentPoints() => Vertices();
        internal override int ListVertices => Coordinates.Length / 3;
    }

    public sealed class AcadText : Entity
    {
        internal AcadText()
        {
        }

        public string TextString { get; set; }

        public double[] InsertionPoint { get; set; }

        public double Height { get; set; }

        /// <summary>Rotation in radians, anticlockwise from the X axis.</summary>
        public double Rotation { get; set; }

        internal override string ListName => TextString;

        internal override IEnumerable<Point3d> ExtentPoints()
        {
            var p = InsertionPoint;
            yield return new Point3d(p[0], p[1], p.Length > 2 ? p[2] : 0);
        }
    }
}
