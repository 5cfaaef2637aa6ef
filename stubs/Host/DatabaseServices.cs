// Stand-in for the CAD host API: the drawing database, object ids and handles, transactions,
// extension dictionaries and xrecords, all held in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A drawing object's handle: a number that is written as hex.</summary>
    public struct Handle
    {
        public Handle(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override string ToString() => Value.ToString("X", CultureInfo.InvariantCulture);
    }

    /// <summary>Names one object of the drawing by its handle. The default value is Null.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        internal ObjectId(Handle handle)
        {
            Handle = handle;
        }

        public static ObjectId Null => default;

        public Handle Handle { get; }

        public bool IsNull => Handle.Value == 0;

        public bool Equals(ObjectId other) => Handle.Value == other.Handle.Value;

        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);

        public override int GetHashCode() => Handle.Value.GetHashCode();

        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);

        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);

        public override string ToString() => "(" + Handle + ")";
    }

    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public enum DxfCode
    {
        Text = 1
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }

        public object Value { get; }

        public override string ToString() => "(" + TypeCode + "," + Value + ")";
    }

    public class ResultBuffer : IEnumerable
    {
        private readonly List<TypedValue> values = new List<TypedValue>();

        public ResultBuffer()
        {
        }

        public ResultBuffer(params TypedValue[] values)
        {
            this.values.AddRange(values);
        }

        internal int Count => values.Count;

        public void Add(TypedValue value) => values.Add(value);

        public IEnumerator GetEnumerator() => values.GetEnumerator();
    }

    /// <summary>
    /// Base of everything the drawing holds. It is also the COM object (AcadObject) of itself,
    /// so its Handle is the hex string that the COM side shows.
    /// </summary>
    public abstract class DBObject : AcadObject
    {
        public ObjectId ObjectId { get; internal set; }

        public ObjectId OwnerId { get; internal set; }

        public string Handle => ObjectId.Handle.ToString();

        public ObjectId ExtensionDictionary { get; private set; }

        /// <summary>Creates the extension dictionary once; a second call keeps the first.</summary>
        public void CreateExtensionDictionary()
        {
            if (!ExtensionDictionary.IsNull) return;
            if (ObjectId.IsNull) throw new InvalidOperationException("The object is not in the drawing.");
            var dictionary = new DBDictionary { OwnerId = ObjectId };
            Database.Drawing.Add(dictionary);
            ExtensionDictionary = dictionary.ObjectId;
        }

        // What Database.List shows for the object.
        internal virtual string ListLayer => "";
        internal virtual string ListName => "";
        internal virtual int ListVertices => 0;
        internal virtual int ListTriangles => 0;
        internal virtual int ListEntities => 0;
        internal virtual string ListDetail => OwnerId.IsNull ? "" : " owner=" + OwnerId.Handle;
    }

    /// <summary>An object that is drawn: it has a layer and a COM object, and adds to the extents.</summary>
    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";

        public object AcadObject => this;

        internal override string ListLayer => Layer;

        /// <summary>The points that the drawing extents are taken from.</summary>
        internal virtual IEnumerable<Point3d> ExtentPoints() => Enumerable.Empty<Point3d>();
    }

    public class DBDictionary : DBObject
    {
        private readonly Dictionary<string, ObjectId> entries =
            new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string entryName) => entries.ContainsKey(entryName);

        /// <summary>Throws KeyNotFoundException when the key is not there.</summary>
        public ObjectId GetAt(string entryName)
        {
            if (!entries.TryGetValue(entryName, out var id))
                throw new KeyNotFoundException("No dictionary entry '" + entryName + "'.");
            return id;
        }

        /// <summary>Adds the object to the drawing if needed and stores it under the key.</summary>
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            if (newValue.ObjectId.IsNull) Database.Drawing.Add(newValue);
            newValue.OwnerId = ObjectId;
            entries[searchKey] = newValue.ObjectId;
            return newValue.ObjectId;
        }

        internal string KeyOf(ObjectId id) => entries.FirstOrDefault(e => e.Value == id).Key ?? "";

        internal override int ListEntities => entries.Count;
    }

    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }

        internal override string ListName =>
            (Database.Drawing.Find(OwnerId) as DBDictionary)?.KeyOf(ObjectId) ?? "";

        internal override int ListEntities => Data?.Count ?? 0;
    }

    public sealed class HostApplicationServices
    {
        private HostApplicationServices()
        {
        }

        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        public static Database WorkingDatabase => Database.Drawing;

        public string MachineRegistryProductRootKey => @"Software\Autodesk\HostStandIn";
    }

    /// <summary>
    /// The one in-memory drawing. Objects live in it by ObjectId (their handle). The COM
    /// documents (AcadDocument, AeccDocument) and Application.DocumentManager.MdiActiveDocument
    /// all show this drawing.
    /// </summary>
    public sealed class Database
    {
        internal static readonly Database Drawing = new Database();

        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private readonly List<DBObject> order = new List<DBObject>();
        private long nextHandle = 1;

        private Database()
        {
            TransactionManager = new TransactionManager();
            // The COM documents seed the layer "0" and one default entry in each style collection.
            AcadDoc = new AcadDocument(this);
            CivilDoc = new AeccDocument(this);
        }

        internal AcadDocument AcadDoc { get; }

        internal AeccDocument CivilDoc { get; }

        public TransactionManager TransactionManager { get; }

        /// <summary>Returns ObjectId.Null when no object has the handle.</summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            return objects.TryGetValue(objHandle.Value, out var found) ? found.ObjectId : ObjectId.Null;
        }

        /// <summary>
        /// Lists what the drawing holds, one line per object: type, handle, layer, name, and the
        /// counts of vertices, triangles and entities (alignment or profile entities, breaklines,
        /// dictionary entries, xrecord values, site alignments).
        /// </summary>
        public static string List()
        {
            var text = new StringBuilder();
            foreach (var o in Drawing.order)
                text.AppendLine(string.Format(CultureInfo.InvariantCulture,
                    "{0} {1} layer={2} name=\"{3}\" vertices={4} triangles={5} entities={6}{7}",
                    o.GetType().Name, o.Handle, o.ListLayer, o.ListName, o.ListVertices, o.ListTriangles,
                    o.ListEntities, o.ListDetail));
            return text.ToString();
        }

        internal T Add<T>(T o) where T : DBObject
        {
            if (!o.ObjectId.IsNull) return o;
            o.ObjectId = new ObjectId(new Handle(nextHandle++));
            objects.Add(o.ObjectId.Handle.Value, o);
            order.Add(o);
            return o;
        }

        internal DBObject Find(ObjectId id) => objects.TryGetValue(id.Handle.Value, out var o) ? o : null;

        /// <summary>The drawing extents as {minX, minY, minZ} and {maxX, maxY, maxZ}; zeros when empty.</summary>
        internal void GetExtents(out double[] min, out double[] max)
        {
            min = null;
            max = null;
            foreach (var p in order.OfType<Entity>().SelectMany(e => e.ExtentPoints()))
            {
                if (min == null)
                {
                    min = new[] { p.X, p.Y, p.Z };
                    max = new[] { p.X, p.Y, p.Z };
                    continue;
                }

                min[0] = Math.Min(min[0], p.X);
                min[1] = Math.Min(min[1], p.Y);
                min[2] = Math.Min(min[2], p.Z);
                max[0] = Math.Max(max[0], p.X);
                max[1] = Math.Max(max[1], p.Y);
                max[2] = Math.Max(max[2], p.Z);
            }

            min ??= new double[3];
            max ??= new double[3];
        }
    }

    public sealed class TransactionManager
    {
        internal TransactionManager()
        {
        }

        public Transaction StartTransaction() => new Transaction();
    }

    /// <summary>
    /// Opens objects of the in-memory drawing. Objects change in place, so Commit and Abort only
    /// end the transaction; Abort does not undo changes.
    /// </summary>
    public sealed class Transaction : IDisposable
    {
        internal Transaction()
        {
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull) throw new ArgumentException("ObjectId is Null.", nameof(id));
            return Database.Drawing.Find(id) ??
                   throw new ArgumentException("No object " + id + " in the drawing.", nameof(id));
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add) Database.Drawing.Add(obj);
        }

        public void Commit()
        {
        }

        public void Abort()
        {
        }

        public void Dispose()
        {
        }
    }
}
