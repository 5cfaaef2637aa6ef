using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;

namespace Autodesk.Civil.GenIO
{
    /// <summary>
    /// Writes drawing objects to a GENIO file in the form GenioReader and GenioImport read back:
    /// an alignment with its first profile as a geometry string sampled along its stations, a TIN
    /// surface as a triangulation, and the points as a point string, each in its model. Every
    /// written object is then tagged with an MXGENIO1 xrecord, as GenioImport tags what it builds.
    /// </summary>
    public class GenioWriter
    {
        private const string XrecordKey = "MXGENIO1";

        /// <summary>The radius GENIO gives a straight.</summary>
        private const double Straight = 999999.9;

        /// <summary>The level GENIO gives a point that has none.</summary>
        private const double NullLevel = -999.0;

        /// <summary>Stations closer than this are one.</summary>
        private const double Tolerance = 1e-6;

        /// <summary>The statement that ends a model.</summary>
        internal const string EndOfModel = "GEOF\r\n";

        /// <summary>The statement that opens a model, before its first element.</summary>
        internal static string GetModelStatement(GenioModel model) => "GENIO," + model.Name + "\r\n";

        public GenioWriter()
        {
        }

        /// <summary>
        /// Writes the selected (IsSelected) elements of the container to fileName, model by model;
        /// sets on each written element IsExported, ExportId, ExtractionTimeMs, and ErrorCondition
        /// (a Localizer text) when it fails; returns the number of elements written.
        /// </summary>
        public int Write(string fileName, ExportContainer container)
        {
            var models = new List<GenioModel>();
            var written = new List<(ExportElement Element, GenioElement Genio, GenioModel Model, List<ObjectId> Objects)>();
            var timer = new HighResTimer();
            foreach (ExportElement element in container.Elements.Where(e => e.IsSelected))
            {
                timer.Start();
                element.IsExported = false;
                element.ExportId = 0;
                element.ErrorCondition = null;
                var objects = new List<ObjectId>();
                string modelName = null;
                GenioElement genio;
                try
                {
                    genio = element switch
                    {
                        ExportAlignment alignment => ExtractAlignment(alignment, objects, out modelName),
                        ExportSurface { ExtractMesh: true } surface => ExtractSurface(surface, objects, out modelName),
                        ExportPoints points => ExtractPoints(points, objects, out modelName),
                        _ => Fail(element, "SUIElementUnsupportedType")
                    };
                }
                catch (Exception)
                {
                    // Above all a handle that names no object, or an object of another kind.
                    genio = Fail(element, element is ExportAlignment ? "ErrAlignmentInvalid" : "SUIFailedBuildException");
                }
                timer.Stop();
                element.ExtractionTimeMs = (float)timer.ElapsedTime.Milliseconds;
                if (genio == null) continue;

                genio.OutputUpperCase = true;
                GenioModel model = models.FirstOrDefault(m => m.Name == modelName);
                if (model == null) models.Add(model = new GenioModel(modelName));
                model.AddElement(genio);
                written.Add((element, genio, model, objects));
            }

            using (var writer = new StreamWriter(fileName))
            {
                foreach (GenioModel model in models)
                {
                    for (int i = 0; i < model.ElementCount; i++)
                    {
                        // The model's header goes out once, before its first element.
                        if (!model.IsDeleteCreateWritten) writer.Write(GetModelStatement(model));
                        model.IsDeleteCreateWritten = true;
                        model[i].Write(writer, true);
                    }
                    writer.Write(EndOfModel);
                }
                writer.Write("FINISH\r\n");
            }

            // Tagged as GenioImport tags what it builds, with this file.
            var tagger = new GenioImport();
            var options = new ImportOptions { FileName = fileName };
            for (int i = 0; i < written.Count; i++)
            {
                foreach (ObjectId id in written[i].Objects)
                {
                    tagger.AssignExtendedData(id, written[i].Model.Name, written[i].Genio.Name, written[i].Genio.ElementType, string.Empty, options);
                }
                written[i].Element.IsExported = true;
                written[i].Element.ExportId = i + 1;
            }
            return written.Count;
        }

        /// <summary>
        /// A geometry string with a record at the start of each entity (coded as GenioImport reads
        /// it), one every station interval between, and a PAT record at the end. The first
        /// profile gives the levels, and a vertical code at the start and end of its entities.
        /// </summary>
        private static GenioElement ExtractAlignment(ExportAlignment export, List<ObjectId> objects, out string modelName)
        {
            var alignment = (IAeccAlignment)Gio.AcadDoc.HandleToObject(export.Handle);
            objects.Add(GenioImport.GetObjectId(export.Handle));
            string label = GetNames(export.ModelName, export.StringLabel, objects[0], export.Name, "G", out modelName);
            AeccAlignmentEntities entities = alignment.Entities;
            if (entities.Count == 0) return Fail(export, "ErrNoAlignmentEntitiesFound");

            var samples = new List<AlignmentStationSample>();
            double start = alignment.StartingStation;
            for (int i = 0; i < entities.Count; i++)
            {
                IAeccAlignmentEntity entity = entities.Item(i);
                string hcode = GetHcode(entity);
                if (hcode == null) return Fail(export, "ErrAlignmentEntityUnsupported");
                double interval = entity is IAeccAlignmentSpiral ? export.StationIntervalSpirals : export.StationInterval;
                for (double along = 0; along < entity.Length - Tolerance; along += interval)
                {
                    samples.Add(new AlignmentStationSample { Station = start + along, CivAlignmentMxHcode = along == 0 ? hcode : "", CivAlignmentEntityId = entity.Id });
                }
                start += entity.Length;
            }
            samples.Add(new AlignmentStationSample { Station = start, CivAlignmentMxHcode = "PAT" });

            AeccProfile profile = alignment.Profiles.Count > 0 ? alignment.Profiles.Item(0) : null;
            if (profile?.Entities.Count == 0) profile = null;
            for (int i = 0; profile != null && i < profile.Entities.Count; i++)
            {
                AlignmentStationSample sample = GetSample(samples, profile.Entities.Item(i).StartStation);
                sample.CivProfileEntityIndex = i;
                sample.CivProfileMxVcode = "PT";
                if (profile.Entities.Item(i) is AeccProfileParabola parabola)
                {
                    sample.CivProfileMxVcode = "PC";
                    sample.ProfileRadius = parabola.CurveType == AeccProfileVerticalCurveType.aeccCrest ? -parabola.Radius : parabola.Radius;
                }
            }
            if (profile != null) GetSample(samples, profile.EndingStation).CivProfileMxVcode = "PT";

            var geometry = new GenioGeometryString(new OptionString("080," + label + ",12,", 0, 0));
            int index = 0;
            start = alignment.StartingStation;
            foreach (AlignmentStationSample sample in samples)
            {
                // A station on an entity boundary belongs to the entity it starts.
                while (index < entities.Count - 1 && sample.Station > start + entities.Item(index).Length - Tolerance)
                {
                    start += entities.Item(index++).Length;
                }
                alignment.PointLocation(sample.Station, 0, out double easting, out double northing, out double direction);
                double z = NullLevel;
                if (profile != null && sample.Station > profile.StartingStation - Tolerance && sample.Station < profile.EndingStation + Tolerance)
                {
                    z = profile.ElevationAt(Math.Min(Math.Max(sample.Station, profile.StartingStation), profile.EndingStation));
                }
                sample.Coordinate = new Point3d(easting, northing, z);
                // GENIO bearings run clockwise from north; the host's direction runs anticlockwise from east.
                sample.Bearing = Math.Atan2(Math.Cos(direction), Math.Sin(direction));
                if (sample.Bearing < 0) sample.Bearing += 2 * Math.PI;
                sample.AlignmentRadius = GetRadius(entities.Item(index), sample.Station - start);
                geometry.AddRecord(new GenioGeometryString.Record
                {
                    Vector = new Vec3D(easting, northing, z),
                    Chainage = sample.Station,
                    TangentalBearing = sample.Bearing,
                    Radius = sample.AlignmentRadius,
                    Grade = sample.Grade,
                    // GenioImport takes K = 10000 / Mvalue, negative on a crest.
                    Mvalue = sample.ProfileRadius == 0 ? 0 : 10000 / sample.ProfileRadius,
                    Hcode = sample.CivAlignmentMxHcode,
                    Vcode = sample.CivProfileMxVcode
                });
            }
            return geometry;
        }

        /// <summary>The surface's triangles, three points each.</summary>
        private static GenioElement ExtractSurface(ExportSurface export, List<ObjectId> objects, out string modelName)
        {
            var triangles = (double[])((IAeccTinSurface)Gio.AcadDoc.HandleToObject(export.Handle)).OutputTriangles;
            objects.Add(GenioImport.GetObjectId(export.Handle));
            string label = GetNames(null, null, objects[0], export.Name, "", out modelName);
            var triangulation = new GenioTriangulation(new OptionTriangulation(string.Format(CultureInfo.InvariantCulture, "090,{0},TRIN,7709,{1},", label, triangles.Length / 9), 0, 0));
            for (int i = 0; i < triangles.Length; i += 3)
            {
                int count = triangulation.AddPoint(new Vec3D(triangles[i], triangles[i + 1], triangles[i + 2]));
                if (count % 3 == 0) triangulation.AddFace(new GenioTriangulationFace("    ", count - 3, count - 2, count - 1));
            }
            return triangulation;
        }

        /// <summary>Every point of the drawing; a string without points would have no terminator.</summary>
        private static GenioElement ExtractPoints(ExportPoints export, List<ObjectId> objects, out string modelName)
        {
            AeccPoints points = Gio.AeccDb.Points;
            modelName = null;
            if (points.Count == 0) return Fail(export, "SUIFailedBuildException");
            for (int i = 0; i < points.Count; i++)
            {
                objects.Add(GenioImport.GetObjectId(points.Item(i).Handle));
            }
            // GenioReader takes a 3D string for a point string only when its label starts with P.
            string label = GetNames(null, null, objects[0], export.Name, "P", out modelName);
            if (!label.StartsWith("P")) label = Clean("P" + label, 4);
            var pointString = new GenioPointString(new OptionString("080," + label + ",3,", 0, 0));
            for (int i = 0; i < points.Count; i++)
            {
                pointString.AddRecord(new Vec3D(points.Item(i).Easting, points.Item(i).Northing, points.Item(i).Elevation));
            }
            return pointString;
        }

        /// <summary>
        /// Returns the string label and gives the model name: each the one given, else the one
        /// stored in the object's MXGENIO1 xrecord, else made from the object's name (a label
        /// then starting with kind). Labels keep 4 of [A-Z0-9], model names 26 of [A-Z0-9 ], as
        /// LabelEditor takes them.
        /// </summary>
        private static string GetNames(string modelName, string label, ObjectId id, string name, string kind, out string model)
        {
            string[] stored = GetStoredNames(id);
            string derived = Clean(name, 26) ?? "";
            if (derived.StartsWith(kind)) derived = derived.Substring(kind.Length);
            label = Clean(label, 4) ?? Clean(stored?[1], 4) ?? Clean(kind + derived, 4);
            model = Clean(modelName, 26) ?? Clean(stored?[0], 26) ?? Clean(name, 26) ?? label;
            return label;
        }

        /// <summary>Upper case, cut to length, with only letters, digits and single inner spaces (none in a label); null when empty.</summary>
        private static string Clean(string text, int length)
        {
            string clean = Regex.Replace((text ?? "").ToUpperInvariant(), length == 4 ? "[^A-Z0-9]" : "[^A-Z0-9 ]", "");
            clean = Regex.Replace(clean, " +", " ").Trim();
            clean = clean.Substring(0, Math.Min(length, clean.Length)).Trim();
            return clean.Length == 0 ? null : clean;
        }

        /// <summary>The model name and string label of the object's MXGENIO1 xrecord, or null without one.</summary>
        internal static string[] GetStoredNames(ObjectId id)
        {
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                DBObject dbObject = transaction.GetObject(id, OpenMode.ForRead);
                if (dbObject.ExtensionDictionary.IsNull) return null;
                var dictionary = (DBDictionary)transaction.GetObject(dbObject.ExtensionDictionary, OpenMode.ForRead);
                if (!dictionary.Contains(XrecordKey)) return null;
                // Third and fourth, as GenioImport writes them.
                string[] values = ((Xrecord)transaction.GetObject(dictionary.GetAt(XrecordKey), OpenMode.ForRead)).Data
                    .Cast<TypedValue>().Select(v => v.Value as string).ToArray();
                return values.Length > 3 ? new[] { values[2], values[3] } : null;
            }
        }

        /// <summary>The sample at the station, inserted in station order when there is none.</summary>
        private static AlignmentStationSample GetSample(List<AlignmentStationSample> samples, double station)
        {
            int index = samples.FindIndex(s => s.Station > station - Tolerance);
            if (index >= 0 && samples[index].Station < station + Tolerance) return samples[index];
            var sample = new AlignmentStationSample { Station = station };
            samples.Insert(index < 0 ? samples.Count : index, sample);
            return sample;
        }

        /// <summary>
        /// The code GenioGeometryString reads back as the entity's type: ST a tangent, SC an arc,
        /// and for a spiral TS (from a straight), CS (into one) or SS, with its type number; null
        /// for any other entity.
        /// </summary>
        private static string GetHcode(IAeccAlignmentEntity entity)
        {
            if (entity is IAeccAlignmentTangent) return "ST";
            if (entity is IAeccAlignmentArc) return "SC";
            if (!(entity is IAeccAlignmentSpiral spiral)) return null;
            string code = double.IsInfinity(spiral.RadiusIn) ? "TS" : double.IsInfinity(spiral.RadiusOut) ? "CS" : "SS";
            return code + spiral.SpiralType switch
            {
                AeccAlignmentSpiralType.aeccAlignmentSpiralClothoid => "00",
                AeccAlignmentSpiralType.aeccAlignmentSpiralBloss => "01",
                AeccAlignmentSpiralType.aeccAlignmentSpiralCubicParabola => "02",
                AeccAlignmentSpiralType.aeccAlignmentSpiralBiQuadratic => "03",
                AeccAlignmentSpiralType.aeccAlignmentSpiralSineHalfWave => "04",
                _ => ""
            };
        }

        /// <summary>The radius at this distance along the entity: positive on a right-hand bend, negative on a left-hand one.</summary>
        private static double GetRadius(IAeccAlignmentEntity entity, double along)
        {
            double curvature = 0;
            bool clockwise = false;
            if (entity is IAeccAlignmentArc arc)
            {
                curvature = 1 / arc.Radius;
                clockwise = arc.Clockwise;
            }
            else if (entity is IAeccAlignmentSpiral spiral)
            {
                double curvatureIn = 1 / spiral.RadiusIn;
                curvature = curvatureIn + (1 / spiral.RadiusOut - curvatureIn) * along / spiral.Length;
                clockwise = spiral.Clockwise;
            }
            return curvature == 0 ? Straight : (clockwise ? 1 : -1) / curvature;
        }

        private static GenioElement Fail(ExportElement element, string key)
        {
            element.ErrorCondition = Localizer.GetString(key);
            return null;
        }
    }
}
