using System;
using System.Collections.Generic;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.Mx;
using Ignytion.Math.Core;

namespace Autodesk.Civil.Mx
{
    /// <summary>
    /// Builds the elements of a model file in the drawing with the helpers of GenioImport: line,
    /// polygon and contour elements as 3D polylines, triangulations as TIN surfaces, and the
    /// elements of the other types as points.
    /// </summary>
    public class MxImport
    {
        // Its layer cache, styles, surface helpers and profile views serve this import too.
        private readonly GenioImport genioImport = new GenioImport();

        /// <summary>Builds the element just read; false when it could not be built.</summary>
        public bool BuildDispatch(MxModel model, int elementIndex, MxReader reader)
        {
            var element = model[elementIndex];
            var options = Gio.OptionsImport;

            if (options.ReportProgressOnCommandLine)
                Gio.ActiveEditor.WriteMessage($"{Localizer.GetString("MSGGenioImportCommandline")}\n", model.Name,
                    element.Name, element.ElementType);

            try
            {
                var layerName = genioImport.GetOrCreateLayer(model.Name, element.Name, element.ElementType, options);
                switch (element.ElementType)
                {
                    case MxElementType.Triangulation:
                        return CreateSurface(model, (MxTriangulation)element, layerName, options);
                    case MxElementType.AsciiPointLinePolygonWithCodes:
                    case MxElementType.AsciiPointLinePolygonWithoutCodes:
                    case MxElementType.AsciiPointLineArcDescriptionCodeList:
                    case MxElementType.AsciiContourWithCodes:
                    case MxElementType.AsciiContourWithoutCodes:
                    case MxElementType.AsciiContourDescriptionCodeList:
                    case MxElementType.Contour:
                        return AddPolyline(element.GetCoordinates(options.DefaultZ), layerName, model, element, options) !=
                               ObjectId.Null;
                    default:
                        return CreatePoints(model, element, layerName, options);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Model files give no profile views; those of GenioImport are moved as there.</summary>
        public void RepositionProfileViews()
        {
            genioImport.RepositionProfileViews();
        }

        /// <summary>One point per vertex, described and styled as GenioImport does the points of a string.</summary>
        private bool CreatePoints(MxModel model, MxElement element, string layerName, ImportOptions options)
        {
            var coordinates = element.GetCoordinates(options.DefaultZ);
            var points = Gio.AeccDb.Points;
            // Point numbers are 1-based and follow the points already in the drawing.
            var firstNumber = points.Count + 1;
            points.AddMultiple(coordinates.Length / 3, coordinates, out _);
            var pointStyle = genioImport.GetPointStyleByName(options.PointStyle);
            var labelStyle = genioImport.GetPointLabelStyleByName(options.PointLabelStyle);
            for (var i = 0; i < coordinates.Length / 3; i++)
            {
                var point = points.Find(firstNumber + i);
                point.Layer = layerName;
                point.Description = model.Name.Replace(' ', '_') + " " + element.Name + " " + (i + 1);
                point.DescriptionFormat = options.FormatDescription;
                if (pointStyle != null) point.Style = pointStyle;
                if (labelStyle != null) point.LabelStyle = labelStyle;
                if (options.AddXRecordDataToPoints && !AssignExtendedData(GenioImport.GetObjectId(point.Handle), model, element, options))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A TIN surface named and styled as GenioImport does one, from the edges of the faces as
        /// breaklines or from a point file of the vertices.
        /// </summary>
        private bool CreateSurface(MxModel model, MxTriangulation element, string layerName, ImportOptions options)
        {
            var surface = Gio.AeccDb.Surfaces.AddTinSurface(new AeccTinCreationData
            {
                Name = GenioImport.GetSurfaceName(model.Name, element.Name, options.SurfaceNaming),
                Description = model.Name,
                Style = GenioImport.GetOrCreateSurfaceStyle(options.SurfaceStyleName),
                Layer = layerName,
                BaseLayer = layerName
            });
            var coordinates = element.GetCoordinates(options.DefaultZ);
            if (options.SurfaceCreation == SurfaceCreationType.PointFiles)
            {
                var points = new List<Vec3D>();
                for (var i = 0; i < coordinates.Length; i += 3)
                    points.Add(new Vec3D(coordinates[i], coordinates[i + 1], coordinates[i + 2]));
                if (!genioImport.AddPointFile(surface, model.Name, element.Name, points, options))
                    return false;
            }
            else
            {
                // Each edge of the faces once, as a two-point 3D polyline.
                var edges = new HashSet<(int, int)>();
                var breaklines = new List<ObjectId>();
                foreach (var face in element.Faces)
                {
                    for (var corner = 0; corner < 3; corner++)
                    {
                        var a = Math.Min(face[corner], face[(corner + 1) % 3]);
                        var b = Math.Max(face[corner], face[(corner + 1) % 3]);
                        if (!edges.Add((a, b))) continue;
                        var edge = new double[6];
                        Array.Copy(coordinates, a * 3, edge, 0, 3);
                        Array.Copy(coordinates, b * 3, edge, 3, 3);
                        var id = AddPolyline(edge, layerName, model, element, options);
                        if (id == ObjectId.Null) return false;
                        breaklines.Add(id);
                    }
                }

                if (!genioImport.AddBreaklinesToSurface(breaklines.ToArray(), surface))
                    return false;
            }

            if (options.AddXRecordData && !AssignExtendedData(GenioImport.GetObjectId(surface.Handle), model, element, options))
                return false;
            // As in GenioImport, the rebuild comes last, after the breaklines or point file and the xrecord.
            surface.Rebuild();
            return true;
        }

        /// <summary>
        /// A 3D polyline through the x, y, z triples on the layer, with the element's xrecord when
        /// the options ask for it; ObjectId.Null when the xrecord fails.
        /// </summary>
        private ObjectId AddPolyline(double[] coordinates, string layerName, MxModel model, MxElement element,
            ImportOptions options)
        {
            var polyline = Gio.AcadDoc.ModelSpace.Add3DPoly(coordinates);
            polyline.Layer = layerName;
            var id = GenioImport.GetObjectId(polyline.Handle);
            return !options.AddXRecordData || AssignExtendedData(id, model, element, options) ? id : ObjectId.Null;
        }

        private bool AssignExtendedData(ObjectId id, MxModel model, MxElement element, ImportOptions options)
        {
            return genioImport.AssignExtendedData(id, model.Name, element.Name, element.ElementType,
                element.SubReference, options);
        }
    }
}
