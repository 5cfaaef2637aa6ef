// Stand-in for the elements of the model-file data library: what the scan found of an element and,
// once read, its vertices and a triangulation's faces, with only the members the model-file import
// form and its builder use.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.CVE.Data.Mx
{
    /// <summary>An element of a model: a string of vertices.</summary>
    public class MxElement
    {
        /// <summary>The vertices read, each of 2 or 3 values; empty between the scan and the read.</summary>
        internal readonly List<double[]> Vertices = new List<double[]>();

        internal MxElement(MxElementType elementType, string name, string subReference, long dataOffset)
        {
            ElementType = elementType;
            Name = name;
            SubReference = subReference;
            DataOffset = dataOffset;
        }

        public string Name { get; }

        public MxElementType ElementType { get; }

        public string SubReference { get; }

        /// <summary>The number of values of every vertex (2 or 3); 0 when the vertices mix both.</summary>
        public int Dimension { get; private set; }

        /// <summary>The z of the first vertex, the level of a contour.</summary>
        public double ContourLevel { get; private set; }

        /// <summary>The character position of the element's line in the file.</summary>
        public long DataOffset { get; }

        public bool IsValid { get; internal set; } = true;

        /// <summary>False when the vertices mix 2D and 3D.</summary>
        public bool IsSupported { get; private set; } = true;

        public bool IsSelected { get; set; }

        /// <summary>True once the element has been read, so it cannot be read again.</summary>
        public bool IsUnavailable { get; internal set; }

        public bool IsValidRead { get; internal set; }

        /// <summary>Why the last CanBuild gave false; empty when it gave true.</summary>
        public string CannotBuildReason { get; protected set; } = string.Empty;

        /// <summary>Why the element is not valid or was not read.</summary>
        public string ErrorCondition { get; internal set; }

        public ListViewItem ListItem { get; set; }

        /// <summary>True when the element's data has been read and is enough to build it.</summary>
        public virtual bool CanBuild(MxBuildTarget target)
        {
            CannotBuildReason = IsValidRead ? string.Empty : ErrorCondition;
            return IsValidRead;
        }

        /// <summary>The vertices read as x, y, z triples; a 2D vertex takes defaultZ.</summary>
        public double[] GetCoordinates(double defaultZ)
        {
            var coordinates = new double[Vertices.Count * 3];
            for (var i = 0; i < Vertices.Count; i++)
            {
                coordinates[i * 3] = Vertices[i][0];
                coordinates[i * 3 + 1] = Vertices[i][1];
                coordinates[i * 3 + 2] = Vertices[i].Length == 3 ? Vertices[i][2] : defaultZ;
            }
            return coordinates;
        }

        /// <summary>Takes a data line of the element, a vertex; returns what is wrong with it, or null.</summary>
        internal virtual string Parse(string[] fields)
        {
            if (fields[0] == "TRIANGLE") return "Only a Triangulation element has faces.";
            if (fields.Length > 3) return "A vertex has 2 or 3 values.";
            var vertex = new double[fields.Length];
            for (var i = 0; i < fields.Length; i++)
            {
                if (!double.TryParse(fields[i], NumberStyles.Float, CultureInfo.InvariantCulture, out vertex[i]))
                    return "Not a number: " + fields[i];
            }
            if (vertex.Length < 2) return "A vertex has 2 or 3 values.";
            if (Vertices.Count == 0)
            {
                Dimension = vertex.Length;
                if (Dimension == 3) ContourLevel = vertex[2];
            }
            else if (vertex.Length != Dimension)
            {
                Dimension = 0;
                IsSupported = false;
            }
            Vertices.Add(vertex);
            return null;
        }

        /// <summary>What is wrong with the element once all its lines are taken, or null.</summary>
        internal virtual string Validate()
        {
            return Vertices.Count == 0 ? "The element has no vertices." : null;
        }

        /// <summary>Drops the data taken.</summary>
        internal virtual void ClearData()
        {
            Vertices.Clear();
        }
    }

    /// <summary>A triangulated surface: vertices and faces that join three of them.</summary>
    public class MxTriangulation : MxElement
    {
        private readonly List<int[]> faces = new List<int[]>();

        internal MxTriangulation(string name, string subReference, long dataOffset)
            : base(MxElementType.Triangulation, name, subReference, dataOffset)
        {
        }

        /// <summary>The number of faces the scan found.</summary>
        public int NumRecords { get; internal set; }

        /// <summary>The faces read, each as three 0-based vertex indexes.</summary>
        public IReadOnlyList<int[]> Faces => faces;

        /// <summary>Set for a read that takes the points only, without duplicates and faces.</summary>
        internal bool PointsOnly { get; set; }

        /// <summary>True when the data read gives a surface: a face, or three points when read without faces.</summary>
        public override bool CanBuild(MxBuildTarget target)
        {
            if (!base.CanBuild(target)) return false;
            if (PointsOnly ? Vertices.Count >= 3 : faces.Count > 0) return true;
            CannotBuildReason = PointsOnly ? "A surface needs three points." : "The triangulation has no faces.";
            return false;
        }

        /// <summary>Takes a vertex or a face ("TRIANGLE a b c").</summary>
        internal override string Parse(string[] fields)
        {
            if (fields[0] != "TRIANGLE") return base.Parse(fields);
            var face = new int[3];
            if (fields.Length != 4) return "A face has three vertex indexes.";
            for (var i = 0; i < 3; i++)
            {
                if (!int.TryParse(fields[i + 1], NumberStyles.None, CultureInfo.InvariantCulture, out face[i]))
                    return "Not a vertex index: " + fields[i + 1];
            }
            if (!PointsOnly) faces.Add(face);
            return null;
        }

        internal override string Validate()
        {
            if (faces.Any(face => face.Any(index => index >= Vertices.Count)))
                return "A face refers to a vertex the triangulation lacks.";
            return base.Validate();
        }

        internal override void ClearData()
        {
            base.ClearData();
            faces.Clear();
        }

        /// <summary>Drops the vertices at the x, y of an earlier one.</summary>
        internal void RemoveDuplicatePoints()
        {
            var seen = new HashSet<(double, double)>();
            Vertices.RemoveAll(vertex => !seen.Add((vertex[0], vertex[1])));
        }
    }
}
