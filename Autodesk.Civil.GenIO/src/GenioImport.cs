/*
 * Imports GENIO model elements into a Civil 3D drawing. BuildDispatch takes one element of a model
 * and, by its type, hands it to a builder that makes COGO points, 3D polylines, texts, a TIN
 * surface, or an alignment with a profile and profile view. The builders share helpers that find
 * or create layers, styles, sites and surface names, and they can attach an xrecord holding the
 * import date, file, model, element and type. The constructor must run first: it fills the
 * lower-cased layer-name cache that layer creation checks, and it fixes the date every xrecord
 * carries. Profile views made during import are collected so RepositionProfileViews can stack them
 * beside the drawing extents afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.GenIO
{
    public partial class GenioImport
    {
        /// <summary>
        /// Set once in the constructor, so every xrecord written by one importer carries the same
        /// date, however long the import runs.
        /// </summary>
        private DateTime dateStamp;
        /// <summary>
        /// Used as a set of lower-cased layer names known to exist in the drawing; the values are
        /// only ever true. Keys are lowered both when added and when looked up, so "Road" and
        /// "ROAD" resolve to one layer.
        /// </summary>
        private readonly Hashtable layerNameCache = new();
        /// <summary>
        /// Profile views created by CreateAlignmentProfile, in creation order;
        /// RepositionProfileViews moves them in this order.
        /// </summary>
        private List<IAeccProfileView> profileViews = [];

        public GenioImport()
        {
            layerNameCache.Clear();
            // Reads every layer already in the drawing so GetOrCreateLayer adds only missing ones.
            // Names that differ only in case are skipped, because Hashtable.Add would throw on the
            // repeated lower-cased key.
            for (var iIndex = 0; iIndex < Gio.AcadDoc.Layers.Count; iIndex++)
            {
                var layerName = Gio.AcadDoc.Layers.Item(iIndex).Name.ToLowerInvariant();
                if (!layerNameCache.ContainsKey(layerName)) layerNameCache.Add(layerName, true);
            }

            // Taken at construction rather than per object, so a long import stamps all its
            // xrecords with its start date.
            dateStamp = DateTime.Now;
        }

        /// <summary>
        /// Looks up the element at elementIndex in the model and returns the chosen builder's
        /// result; an element type with no case below yields false and builds nothing.
        /// </summary>
        public bool BuildDispatch(GenioModel model, int elementIndex, GenioReader reader)
        {
            var element = model[elementIndex];

            // The localized message is a format string; the model name, element name and element
            // type fill its placeholders.
            if (Gio.OptionsImport.ReportProgressOnCommandLine)
                Gio.ActiveEditor.WriteMessage(
                    $"{Localizer.GetString("MSGGenioImportCommandline")}\n", model.Name, element.Name,
                    element.ElementType);

            // Each case casts with "as" to the type its builder expects. Only the triangulation
            // builder gets the reader, because it asks the reader to generate breaklines.
            return element.ElementType switch
            {
                GenioElementType.CadastreString =>
                    BuildCadastreString(model, element as GenioCadastreString, Gio.OptionsImport),
                GenioElementType.PointString => BuildPointString(model, element as GenioPointString,
                    Gio.OptionsImport),
                GenioElementType.SurveyStationString => BuildSurveyStationString(model,
                    element as GenioSurveyStationString, Gio.OptionsImport),
                GenioElementType.SurveyObservationString => BuildSurveyObservationString(model,
                    element as GenioSurveyObservationString, Gio.OptionsImport),
                GenioElementType.SurveyObjectString => BuildSurveyObjectString(model,
                    element as GenioSurveyObjectString, Gio.OptionsImport),
                GenioElementType.ContourString => BuildContourString(model, element as GenioContourString,
                    Gio.OptionsImport),
                GenioElementType.OsppString => BuildOsppString(model, element as GenioOsppString, Gio.OptionsImport),
                GenioElementType.FeatureString => BuildFeatureString(model, element as GenioFeatureString,
                    Gio.OptionsImport),
                GenioElementType.MasterString => BuildMasterString(model, element as GenioMasterString,
                    Gio.OptionsImport),
                GenioElementType.AreaString => BuildAreaString(model, element as GenioAreaString, Gio.OptionsImport),
                GenioElementType.EndAreaString => BuildEndAreaString(model, element as GenioEndAreaString,
                    Gio.OptionsImport),
                GenioElementType.CrossSectionString => BuildCrossSectionString(model,
                    element as GenioCrossSectionString, Gio.OptionsImport),
                GenioElementType.InterfaceString => BuildInterfaceString(model, element as GenioInterfaceString,
                    Gio.OptionsImport),
                GenioElementType.LongSectionString => BuildLongSectionString(model, element as GenioLongSectionString,
                    Gio.OptionsImport),
                GenioElementType.MassHaulString => BuildMassHaulString(model, element as GenioMassHaulString,
                    Gio.OptionsImport),
                GenioElementType.SchemeVolumeString => BuildSchemeVolumeString(model, element as GenioSchemeVolumeString,
                    Gio.OptionsImport),
                GenioElementType.VolumeString => BuildVolumeString(model, element as GenioVolumeString,
                    Gio.OptionsImport),
                GenioElementType.TextString => CreateTextString(model,(element as GenioTextString),Gio.OptionsImport),
                GenioElementType.TriangulationString => CreateTriangleString(model,(element as GenioTriangulation),
                    Gio.OptionsImport, reader),
                GenioElementType.GeometryString =>
                    CreateFixedAlignment(model, (element as GenioGeometryString), Gio.OptionsImport),
                _ => false
            };
        }

        #region BuildMethodsPointObjects

        /// <summary>
        /// The five point-like string types below all end in CreatePointObject; they differ only in
        /// the element type, which can reach the layer name through layer variables or the matcher,
        /// and is written into the xrecord.
        /// </summary>
        private bool BuildPointString(GenioModel model, GenioPointString element,
            ImportOptions options)
        {
            return CreatePointObject(model, element, options);
        }
        
        private bool BuildCadastreString(GenioModel model, GenioCadastreString element,
            ImportOptions options)
        {
            return CreatePointObject(model, element, options);
        }

        private bool BuildSurveyStationString(GenioModel model, GenioSurveyStationString element,
            ImportOptions options)
        {
            return CreatePointObject(model, element, options);
        }

        private bool BuildSurveyObservationString(GenioModel model, GenioSurveyObservationString element,
            ImportOptions options)
        {
            return CreatePointObject(model, element, options);
        }

        private bool BuildSurveyObjectString(GenioModel model, GenioSurveyObjectString element,
            ImportOptions options)
        {
            return CreatePointObject(model, element, options);
        }
        
        #endregion BuildMethodsPointObjects

        #region BuildMethodsPolylines

        /// <summary>
        /// With no discontinuities the string becomes one polyline through all its records;
        /// otherwise CreateDiscon3DPolyline draws one open polyline per continuous segment. The
        /// next five builders use the same rule.
        /// </summary>
        private bool BuildFeatureString(GenioModel model, GenioFeatureString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        private bool BuildContourString(GenioModel model, GenioContourString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        private bool BuildOsppString(GenioModel model, GenioOsppString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        private bool BuildCrossSectionString(GenioModel model, GenioCrossSectionString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        private bool BuildLongSectionString(GenioModel model, GenioLongSectionString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        private bool BuildInterfaceString(GenioModel model, GenioInterfaceString element, ImportOptions options)
        {
            if (element.DiscontinuityCount == 0)
                return Create3DPolyline(model, element, options);
            return CreateDiscon3DPolyline(model, element, options);
        }

        /// <summary>
        /// These string types take no discontinuity check and always go to a single polyline; the
        /// same holds for the next five builders.
        /// </summary>
        private bool BuildMasterString(GenioModel model, GenioMasterString element, ImportOptions options)
        {
            return Create3DPolyline(model, element, options);
        }

        private bool BuildAreaString(GenioModel model, GenioAreaString element, ImportOptions options)
        {
            return Create3DPolyline(model, element, options);
        }

        private bool BuildEndAreaString(GenioModel model, GenioEndAreaString element, ImportOptions options)
        {
            return Create3DPolyline(model, element, options);
        }
        
        private bool BuildMassHaulString(GenioModel model, GenioMassHaulString element, ImportOptions options)
        {
            return Create3DPolyline(model,element,options);
        }

        private bool BuildSchemeVolumeString(GenioModel model, GenioSchemeVolumeString element, ImportOptions options)
        {
            return Create3DPolyline(model, element, options);
        }

        private bool BuildVolumeString(GenioModel model, GenioVolumeString element, ImportOptions options)
        {
            return Create3DPolyline(model, element, options);
        }
        #endregion BuildMethodsPolylines

        #region NameOrCreateMethods

        /// <summary>The object of a COM handle, a hexadecimal string.</summary>
        internal static ObjectId GetObjectId(string handle)
        {
            // The COM handle is parsed as hexadecimal, so "2A3" becomes 675; a string that is not
            // hex throws a FormatException to the caller.
            return Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                new Handle(Convert.ToInt64(handle, 16)), 0);
        }

        internal IAeccPointStyle GetPointStyleByName(string name)
        {
            // Case-insensitive, culture-invariant search in which the first match wins; null when
            // nothing matches, and CreatePointObject then leaves each point's style as it is.
            for (var styleIndex = 0; styleIndex < Gio.AeccDoc.PointStyles.Count; styleIndex++)
                if (string.Compare(name, Gio.AeccDoc.PointStyles[styleIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return Gio.AeccDoc.PointStyles[styleIndex];
            return null;
        }

        internal IAeccLabelStyle GetPointLabelStyleByName(string name)
        {
            // Same search over point label styles; a null result leaves the label style of each
            // point untouched.
            for (var labelIndex = 0; labelIndex < Gio.AeccDoc.PointLabelStyles.Count; labelIndex++)
                if (string.Compare(name, Gio.AeccDoc.PointLabelStyles[labelIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return Gio.AeccDoc.PointLabelStyles[labelIndex];
            return null;
        }

        private int GetAlignmentStyleIndex(string name)
        {
            // Returns the index of the first name match, or 0 when none matches, so a missing name
            // falls back to the first style in the collection instead of failing. The next three
            // lookups follow the same rule.
            for (var styleIndex = 0; styleIndex < Gio.AeccDoc.AlignmentStyles.Count; styleIndex++)
                if (string.Compare(name, Gio.AeccDoc.AlignmentStyles[styleIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return styleIndex;
            return 0;
        }

        private int GetAlignmentLabelStyleIndex(string name)
        {
            // Searches label style sets; 0 again stands in for the first set when the name is not
            // found.
            for (var styleIndex = 0; styleIndex < Gio.AeccDoc.AlignmentLabelStyleSets.Count; styleIndex++)
                if (string.Compare(name, Gio.AeccDoc.AlignmentLabelStyleSets[styleIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return styleIndex;
            return 0;
        }

        private int GetProfileStyleIndex(string name)
        {
            // Land profile styles; the result indexes the collection when the profile view is
            // added.
            for (var styleIndex = 0; styleIndex < Gio.AeccDoc.LandProfileStyles.Count; styleIndex++)
                if (string.Compare(name, Gio.AeccDoc.LandProfileStyles[styleIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return styleIndex;
            return 0;
        }

        private int GetProfileViewStyleIndex(string name)
        {
            // Profile view styles, looked up the same way with the same fallback to index 0.
            for (var styleIndex = 0; styleIndex < Gio.AeccDoc.ProfileViewStyles.Count; styleIndex++)
                if (string.Compare(name, Gio.AeccDoc.ProfileViewStyles[styleIndex].Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return styleIndex;
            return 0;
        }

        /// <param name="styleName">Name of the surface style to find.</param>
        internal static string GetOrCreateSurfaceStyle(string styleName)
        {
            // The lookup goes through the document's SurfaceStyles while creation goes through the
            // database's collection. The method returns styleName as passed in both paths, so a
            // match differing only in case is returned in the caller's casing.
            var styles = Gio.AeccDoc.SurfaceStyles;
            for (var i = 0; i < styles.Count; i++)
                if (string.Compare(styles[i].Name, styleName, true, CultureInfo.InvariantCulture) ==
                    0) // Ignore case while comparing
                    return styleName; // Return the style found
            var styleNew = Gio.AeccDb.SurfaceStyles.Add(styleName); // Add the new style and return it
            // A newly created style shows triangles in both plan and 3D, hides the boundary in
            // both, and gives the triangles colour value 0.
            styleNew.TriangleStyle.DisplayStyle2d.Visible = true;
            styleNew.TriangleStyle.DisplayStyle3d.Visible = true;
            styleNew.BoundaryStyle.DisplayStyle2d.Visible = false;
            styleNew.BoundaryStyle.DisplayStyle3d.Visible = false;
            styleNew.TriangleStyle.DisplayStyle2d.Color = 0;
            styleNew.TriangleStyle.DisplayStyle3d.Color = 0;
            return styleName;
        }

        private static string CreateUniqueSurfaceName(string surfaceName)
        {
            // A suffix is always added, even when the bare name is free. For "Ground" the first
            // candidate is "Ground_0001"; if a surface of that name exists in any case,
            // "Ground_0002" is tried next, and so on.
            var indexIteration = 1;
            while (true)
            {
                // The format pads the counter to four digits, giving "0001"; from 10000 upward the
                // number simply grows wider.
                var createdSurfaceNameButCheckIfExists =
                    surfaceName + "_" + string.Format(CultureInfo.InvariantCulture, "{0,4:0000}", indexIteration);
                var createdSurfaceNameExists = false;
                // Every candidate is checked against all surfaces, so the cost grows with the
                // surface count times the number of names already taken.
                for (var surfaceIndex = 0; surfaceIndex < Gio.AeccDoc.Surfaces.Count; surfaceIndex++)
                    if (string.Compare(Gio.AeccDoc.Surfaces[surfaceIndex].Name, createdSurfaceNameButCheckIfExists,
                            true,
                            CultureInfo.InvariantCulture) == 0)
                    {
                        createdSurfaceNameExists = true;
                        break;
                    }

                if (!createdSurfaceNameExists) return createdSurfaceNameButCheckIfExists;
                indexIteration++;
            }
        }

        /// <summary>The name of a new surface, by the naming option, from the model and element names.</summary>
        internal static string GetSurfaceName(string modelName, string elementName, ElementNaming naming)
        {
            // Naming values not listed in the switch keep the element name unchanged, with no
            // prefix and no suffix.
            var surfaceName = elementName;

            switch (naming)
            {
                case ElementNaming.PrefixModelName:
                    // For model "ROAD" and element "TIN1" this yields "ROAD [TIN1]".
                    surfaceName = modelName + " [" + elementName + "]";
                    break;
                case ElementNaming.PostfixUniqueNumber:
                    surfaceName = CreateUniqueSurfaceName(surfaceName);
                    break;
                case ElementNaming.PrefixModelNameAndPostfixUniqueNumber:
                    surfaceName = modelName + " [" + elementName + "]";
                    // The suffix goes after the bracketed form, so the same example gives "ROAD
                    // [TIN1]_0001", or a higher number if that name is taken.
                    surfaceName = CreateUniqueSurfaceName(surfaceName);
                    break;
            }

            return surfaceName;
        }

        /// <summary>The layer of a GENIO element, by the names of its model and its own.</summary>
        private string GetOrCreateLayer(GenioModel model, GenioElement element, ImportOptions options)
        {
            return GetOrCreateLayer(model.Name, element.Name, element.ElementType, options);
        }

        internal string GetOrCreateLayer(string modelName, string elementName, Enum elementType, ImportOptions options)
        {
            // "noname" remains only when LayerAssignment matches none of the cases below; it still
            // passes through validation and creation.
            var layerName = "noname";

            //switch to depict here which layer to use
            switch (options.LayerAssignment)
            {
                case LayerAssignments.FromStringWithVariables:
                    // string.Replace is case-sensitive, so only the exact lower-case placeholders
                    // are replaced. With the pattern "*modelname*-*stringtype*", model "ROAD" and
                    // a feature string, the layer becomes "ROAD-FeatureString".
                    layerName = options.LayerWithVariables
                        .Replace("*modelname*", modelName)
                        .Replace("*stringlabel*", elementName)
                        .Replace("*stringtype*", elementType.ToString());
                    break;
                case LayerAssignments.Assignment:
                    layerName = options.LayerToAssign;
                    break;
                case LayerAssignments.FromStringLabels:
                    // The matcher returns the layer name, with LayerToAssign passed as the value
                    // to use; its CurrentLayerColor is read right after, so it must belong to this
                    // same match.
                    layerName = options.LayerMatcher.Match(modelName, elementName, elementType,
                        options.LayerToAssign);
                    if (options.LayerMatcher.CurrentLayerColor != LayerMatcher.NoColor)
                        return GetOrCreateLayer(layerName, options.LayerMatcher.CurrentLayerColor);
                    break;
            }

            // Every path reaches ValidLayerName inside GetOrCreateLayer, so placeholder values
            // containing characters such as ':' or '/' are turned into '_' before any layer is
            // added.
            return GetOrCreateLayer(layerName);
        }

        private static AeccSite GetOrCreateSite(string siteName)
        {
            var sites = Gio.AeccDoc.Sites;
            // Case-insensitive match on the site name, first match wins; when none matches, a new
            // site is added under the name exactly as given.
            for (var siteIndex = 0; siteIndex < sites.Count; siteIndex++)
                if (string.Compare(siteName, sites.Item(siteIndex).Name, true,
                        CultureInfo.InvariantCulture) ==
                    0)
                    return sites.Item(siteIndex);
            //no site found which matches, so create a new one now
            return sites.Add(siteName);
        }

        private bool AssignExtendedData(ObjectId id, GenioModel model, GenioElement element, ImportOptions options)
        {
            var subReference = "";
            // Model-name and triangulation elements are not asked for a string option, so their
            // subreference stays an empty string; every other type reads it from StringOption.
            switch (element.ElementType)
            {
                case GenioElementType.ModelName:
                case GenioElementType.TriangulationString:
                    break;
                default:
                    subReference = element.StringOption.Subreference;
                    break;
            }

            return AssignExtendedData(id, model.Name, element.Name, element.ElementType, subReference, options);
        }

        /// <summary>The six-field xrecord of AssignExtendedData, from the names of the model and element.</summary>
        internal bool AssignExtendedData(ObjectId id, string modelName, string elementName, Enum elementType,
            string subReference, ImportOptions options)
        {
            // Xrecord entries are positional: date, source file, model, element, element type,
            // subreference, so anything reading them depends on this order.
            var error = false;
            var xrecord = new Xrecord();

            // All steps run in one transaction on the working database, so on failure neither the
            // dictionary entry nor the xrecord remains.
            var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            try
            {
                var dbobject = trans.GetObject(id, OpenMode.ForWrite);
                // The extension dictionary is then opened for write to hold the entry under the
                // key "MXGENIO1".
                dbobject.CreateExtensionDictionary();
                var dictionaryId = dbobject.ExtensionDictionary;
                var dictionary = (DBDictionary)trans.GetObject(dictionaryId, OpenMode.ForWrite);
                // The xrecord is placed in the dictionary first and filled afterwards;
                // AddNewlyCreatedDBObject then registers it with the transaction so it commits
                // with the dictionary.
                dictionary.SetAt("MXGENIO1", xrecord);
                var buffer = new ResultBuffer
                {
                    {new TypedValue((int)DxfCode.Text, dateStamp.ToString("d", CultureInfo.InvariantCulture))},
                    {new TypedValue((int)DxfCode.Text, options.FileName)},
                    {new TypedValue((int)DxfCode.Text, modelName)},
                    {new TypedValue((int)DxfCode.Text, elementName)},
                    {new TypedValue((int)DxfCode.Text, elementType.ToString())},
                    {new TypedValue((int)DxfCode.Text, subReference)}
                };
                xrecord.Data = buffer;
                trans.AddNewlyCreatedDBObject(xrecord, true);
                trans.Commit();
            }
            catch
            {
                // Any exception, such as an id that cannot be opened for write, aborts the whole
                // transaction and turns into a false result.
                trans.Abort();
                error = true;
            }
            finally
            {
                trans.Dispose();
            }

            // True when the commit succeeded, false after an abort.
            return error ? false : true;
        }


        /// <summary>
        /// Variant used for breakline edges: the subreference slot is empty and a seventh text
        /// entry carries the edge's reference label after the six shared fields.
        /// </summary>
        private bool AssignExtendedData(ObjectId id, GenioModel model, GenioElement element, ImportOptions options,
            string referenceLabel)
        {
            var error = false;
            var xrecord = new Xrecord();

            var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            try
            {
                var dbobject = trans.GetObject(id, OpenMode.ForWrite);
                dbobject.CreateExtensionDictionary();

                var dictionaryId = dbobject.ExtensionDictionary;
                var dictionary = (DBDictionary)trans.GetObject(dictionaryId, OpenMode.ForWrite);
                dictionary.SetAt("MXGENIO1", xrecord);
                var buffer = new ResultBuffer
                {
                    {new TypedValue((int)DxfCode.Text, dateStamp.ToString("d", CultureInfo.InvariantCulture))},
                    {new TypedValue((int)DxfCode.Text, options.FileName)},
                    {new TypedValue((int)DxfCode.Text, model.Name)},
                    {new TypedValue((int)DxfCode.Text, element.Name)},
                    {new TypedValue((int)DxfCode.Text, element.ElementType.ToString())},
                    {new TypedValue((int)DxfCode.Text, string.Empty)}, //subreference
                    {new TypedValue((int)DxfCode.Text, referenceLabel)} //generic reference
                };
                xrecord.Data = buffer;
                trans.AddNewlyCreatedDBObject(xrecord, true);
                trans.Commit();
            }
            catch
            {
                trans.Abort();
                error = true;
            }
            finally
            {
                trans.Dispose();
            }

            return error ? false : true;
        }

        #endregion NameOrCreateMethods

        #region CreateElementObjects

        /// <summary>
        ///     Create (multiple) point objects, but only one description applies for all.
        /// </summary>
        /// <param name="element">model (multiple) points.</param>
        /// <param name="options">point description.</param>
        private bool CreatePointObject(GenioModel model, GenioElement element, ImportOptions options)
        {
            // Numbers the points of this element from 1 in their descriptions, in record order.
            var pointAsTextCounter = 0;
            var elementName = element.Name;
            if (string.IsNullOrEmpty(element.Name))
                elementName = "noname";

            try
            {
                var pointArrayCount = 0;
                // Flat x, y, z array as AddMultiple expects: two records give six doubles, laid
                // out as x0, y0, z0, x1, y1, z1.
                var pointArray = new double[element.RecordCount * 3];
                for (var dataIndex = 0; dataIndex < element.RecordCount; dataIndex++)
                {
                    // The import default Z is handed to the coordinate lookup for each record in
                    // turn.
                    var currentPointVector = element.GetAbsCoordinate(dataIndex, Gio.OptionsImport.DefaultZ);
                    pointArray[pointArrayCount] = currentPointVector.X;
                    pointArray[pointArrayCount + 1] = currentPointVector.Y;
                    pointArray[pointArrayCount + 2] = currentPointVector.Z;
                    pointArrayCount += 3;
                }

                var db = Gio.AeccDb;
                // Reading the point count before and after AddMultiple brackets the new points;
                // the loop below treats the indexes from the old count up to the new count as this
                // element's points.
                var pointFromIdx = db.Points.Count;
                db.Points.AddMultiple(element.RecordCount, pointArray, out var pointFromIdxForApi);
                var pointEndIdx = db.Points.Count;
                // Spaces in the model name become underscores, so model "Site A" with element "P1"
                // gives the descriptions "Site_A P1 1", "Site_A P1 2" and so on.
                var descriptionStart = model.Name.Replace(' ', '_') + " " + elementName;
                // The layer and both style lookups run once per element, not once per point.
                var layerBaseName = GetOrCreateLayer(model, element, options);
                var pointStyle = GetPointStyleByName(options.PointStyle);
                var labelStyle = GetPointLabelStyleByName(options.PointLabelStyle);
                for (var pointIndexAssign = pointFromIdx; pointIndexAssign < pointEndIdx; pointIndexAssign++)
                {
                    // Item takes the 0-based collection index of the new point, whatever its
                    // point number.
                    db.Points.Item(pointIndexAssign).Layer = layerBaseName;
                    db.Points.Item(pointIndexAssign).Description = descriptionStart + " " + (pointAsTextCounter + 1);
                    db.Points.Item(pointIndexAssign).DescriptionFormat = options.FormatDescription;
                    if (pointStyle != null)
                        db.Points.Item(pointIndexAssign).Style = pointStyle;
                    if (labelStyle != null)
                        db.Points.Item(pointIndexAssign).LabelStyle = labelStyle;
                    pointAsTextCounter++;
                }

                // Each new point gets its own xrecord; the first failure returns false, and the
                // later points, already given their layer and description, get none.
                if (options.AddXRecordDataToPoints)
                    for (var i = pointFromIdx; i < pointEndIdx; i++)
                    {
                        var pointId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                            new Handle(Convert.ToInt64(db.Points.Item(i).Handle, 16)), 0);
                        if (pointId != ObjectId.Null)
                            if (!AssignExtendedData(pointId, model, element, options))
                                return false;
                    }
            }
            catch
            {
                // Any exception ends the method with false; points already added by AddMultiple
                // remain in the drawing.
                return false;
            }

            return true;
        }

        private bool CreateTriangleString(GenioModel model, GenioTriangulation element,
            ImportOptions options, GenioReader reader)
        {
            var elementName = element.Name;
            if (string.IsNullOrEmpty(element.Name))
                elementName = "noname";

            // The surface name follows the surface naming option and may carry a unique numeric
            // suffix.
            var surfaceName = GetSurfaceName(model.Name, elementName, options.SurfaceNaming);

            var layerName = GetOrCreateLayer(model, element, options);
            // The same layer serves as both the surface layer and its base layer; the description
            // holds the model name.
            var creationData = new AeccTinCreationData
            {
                Name = surfaceName,
                Description = model.Name,
                Style = GetOrCreateSurfaceStyle(options.SurfaceStyleName),
                Layer = layerName,
                BaseLayer = layerName
            };
            // The surface exists from this point on, so a later false return leaves an empty,
            // unrebuilt surface in the drawing.
            var tinSurface = Gio.AeccDb.Surfaces.AddTinSurface(creationData);

            switch (options.SurfaceCreation)
            {
                case SurfaceCreationType.Breaklines:
                    // The reader must generate the breaklines before BreaklineEdges is read; if it
                    // reports failure, nothing more is added.
                    if (!reader.GenerateSurfaceBreaklines(element)) return false;
                    var breaklineIds = new ObjectId[element.BreaklineEdges.Count];
                    for (var indexEdges = 0; indexEdges < element.BreaklineEdges.Count; indexEdges++)
                    {
                        // IndexA and IndexB of each edge index into element.Points; every edge
                        // becomes its own two-point polyline, and its Reference goes into that
                        // polyline's xrecord.
                        var breaklineEntity =
                            CreateEdgeBreakline(model, element, options,
                                element.Points[element.BreaklineEdges[indexEdges].IndexA],
                                element.Points[element.BreaklineEdges[indexEdges].IndexB], layerName,
                                element.BreaklineEdges[indexEdges].Reference);
                        // ObjectId.Null marks a failed edge and stops the import of this surface,
                        // with no breaklines attached yet.
                        if (breaklineEntity == ObjectId.Null) return false;
                        breaklineIds[indexEdges] = breaklineEntity;
                    }

                    // All edges are added to the surface together, only after every edge polyline
                    // has been created.
                    if (!AddBreaklinesToSurface(breaklineIds, tinSurface))
                        return false;
                    break;
                case SurfaceCreationType.PointFiles:
                    // The other path writes the points to a text file and attaches it.
                    // SurfaceCreation values other than these two add no data to the surface.
                    if (!AddPointFile(tinSurface, model.Name, element.Name, element.Points, options))
                        return false;
                    break;
            }

            try
            {
                // The surface xrecord depends on AddXRecordData, not on the separate option used
                // for points.
                var surId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                    new Handle(Convert.ToInt64(tinSurface.Handle, 16)), 0);
                if (surId != ObjectId.Null)
                    if (options.AddXRecordData && !AssignExtendedData(surId, model, element, options))
                        return false;
            }
            catch
            {
                return false;
            }

            // Reached only when data and xrecord steps all succeeded; every earlier false return
            // skips the rebuild.
            tinSurface.Rebuild();
            return true;
        }

        internal bool AddBreaklinesToSurface(ObjectId[] breaklineIds, IAeccTinSurface surface)
        {
            // The transaction only opens the entities to reach their COM objects and changes
            // nothing itself.
            var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            try
            {
                var breaklineAcadObjects = new AcadObject[breaklineIds.Length];
                for (var i = 0; i < breaklineIds.Length; i++)
                {
                    // An id whose object is not an Entity gives null here, the next line then
                    // throws, and the catch returns false.
                    var acadEntity = trans.GetObject(breaklineIds[i], OpenMode.ForRead, false) as Entity;
                    breaklineAcadObjects[i] = (AcadObject)acadEntity.AcadObject;
                }

                // One call adds every polyline as a standard breakline under the description
                // "BreaklineByPoints".
                surface.Breaklines.AddStandardBreakline(breaklineAcadObjects, "BreaklineByPoints", 0.1f);
                trans.Commit();
            }
            catch
            {
                trans.Abort();
                return false;
            }
            finally
            {
                trans.Dispose();
            }

            return true;
        }

        /// <summary>
        ///     Writes the points to a PENZ point file in the point-files folder and adds it to the surface.
        /// </summary>
        internal bool AddPointFile(IAeccTinSurface tinSurface, string modelName, string elementName, IList<Vec3D> points,
            ImportOptions options)
        {
            // For drawing "Plan.dwg", model "M" and element "TIN" the file becomes "Plan
            // M[TIN].txt" in the configured point-files folder.
            var fileComboName = Path.GetFileNameWithoutExtension(Path.Combine(Gio.AeccDoc.Path, Gio.AeccDoc.Name));
            var fpath = Path.Combine(options.PointFilesPath,
                fileComboName + " " + modelName + "[" + elementName + "].txt");
            // The dialog shows the path of the existing file; No returns false without writing
            // anything, Yes overwrites it.
            if (File.Exists(fpath))
                if (MessageBox.Show(fpath, Localizer.GetString("ErrFileOverwriteTitle"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            try
            {
                using (TextWriter tw = new StreamWriter(fpath))
                {
                    for (var pointIndex = 0; pointIndex < points.Count; pointIndex++)
                    {
                        // Each line reads "index x y z", with indexes counted from 0. The values
                        // are formatted in the current culture and every comma is then replaced by
                        // a point, so 1,5 written under a decimal-comma culture ends up as 1.5.
                        var textpoint = string
                            .Format("{0} {1} {2} {3}", pointIndex, points[pointIndex].X,
                                points[pointIndex].Y,
                                points[pointIndex].Z).Replace(',', '.');
                        tw.WriteLine(textpoint);
                    }
                }
            }
            catch
            {
                return false;
            }

            // The surface is switched to UseAddPoint before the file is attached as a PENZ
            // space-delimited point file.
            tinSurface.DefinitionProperties.UseAddPoint = true;
            tinSurface.PointFiles.Add(fpath, "PENZ (space delimited)", false, false, false);
            return true;
        }

        /// <summary>
        /// Scales a 2D vector to unit length: (3, 4) has magnitude 5 and becomes (0.6, 0.8). A zero
        /// vector divides by zero and gives NaN components.
        /// </summary>
        private double[] NormalizeVector2(double x, double y)
        {
            //normalize vector
            var x2 = x * x;
            var y2 = y * y;
            var mag = Math.Sqrt(x2 + y2);
            return [x / mag, y / mag];
        }

        /// <summary>
        ///     Calculares the Mid Point (Pc) of a circle between two points (PA,PB)
        /// </summary>
        /// <param name="startPoint">start point.</param>
        /// <param name="endPoint">end point.</param>
        /// <param name="startBearing">start bearing in radians.</param>
        /// <param name="endBearing">end bearing in radians.</param>
        /// <param name="startChainage"></param>
        /// <param name="endChainage"></param>
        /// <param name="radius">radius (negative means it is in a left hand bend, while positive mean it is in a right hand bend).</param>
        /// <returns></returns>
        private double[] CalculateMidPoint(double[] startPoint, double[] endPoint, double startBearing,
            double endBearing, double startChainage, double endChainage, double radius)
        {
            // Bearings are measured clockwise from north, since x uses the sine and y the cosine;
            // degrees are needed only for the ±90 offset and the U-bend test.
            double bearingStartDegree = 180.0 / Math.PI * startBearing;
            double bearingEndDegree = 180.0 / Math.PI * endBearing;
            var r = Math.Abs(radius); //work with radii as absolute
            double bearingPerpTangent;
            // Adding 90 degrees points to the right of the direction of travel, where the centre
            // of a right-hand (positive) bend lies; subtracting points left.
            if (radius > 0) //is a negative radius giving left hand bend, positive right hand bend
                bearingPerpTangent =
                    Math.PI * (bearingStartDegree + 90) / 180; //calc normal on bearing for center of circle
            else
                bearingPerpTangent =
                    Math.PI * (bearingStartDegree - 90) / 180; //determine shortest distance or long route via arc
            var longRouteOnArcToPointB = false;
            // The chainage difference is the arc length. Rounded to 6 places, it is compared with
            // half the circumference to tell whether the arc turns more than 180 degrees.
            var distChainage =
                Math.Abs(Math.Round(endChainage - startChainage, 6)); //values are like 360.0000001 otherwise
            var circleCircumferenceHalf = Math.Round(Math.PI * r, 6);
            if (distChainage > circleCircumferenceHalf) longRouteOnArcToPointB = true; //yes full circle half travelled

            //calc b
            var dirToCenter = new double[2];
            dirToCenter[0] = Math.Sin(bearingPerpTangent);
            dirToCenter[1] = Math.Cos(bearingPerpTangent);
            var dirToCenterNormalized = NormalizeVector2(dirToCenter[0], dirToCenter[1]);
            // pointI is the circle centre, r away from the start along the perpendicular. Starting
            // at (0,0), bearing north, radius +10 gives direction (1,0) and centre (10,0).
            var pointI = new[]
            {
                startPoint[0] + r * dirToCenterNormalized[0], startPoint[1] + r * dirToCenterNormalized[1]
            };
            // Unit direction from the centre to the end point, used together with the
            // centre-to-start direction to find the arc's middle.
            var dirIToPointB = new[] { endPoint[0] - pointI[0], endPoint[1] - pointI[1] };
            var dirToPointBNormalized = NormalizeVector2(dirIToPointB[0], dirIToPointB[1]);
            var pointOnCenterNormalized = new double[2];
            // In a half circle the start and end bearings differ by exactly 180 degrees. The
            // middle of the arc then lies along the start bearing from the centre: with start
            // (0,0) going north and centre (10,0), the middle is (10,10).
            if (Math.Abs(Math.Round(bearingStartDegree, 6) - Math.Round(bearingEndDegree, 6)) == 180)
            {
                //180 degrees U-bend between start and end so no vector perpendicular on b to be calculated
                pointOnCenterNormalized[0] = Math.Sin(startBearing);
                pointOnCenterNormalized[1] = Math.Cos(startBearing);
            }
            else
            {
                // Centre-to-start is the reverse of dirToCenterNormalized; adding it to
                // centre-to-end gives the bisector. For end (10,10) in the example it is
                // (-1,0)+(0,1), normalized (-0.707, 0.707), so the middle is (2.93, 7.07).
                var dirPerpTangNorSubDirPointBNor = new[]
                    { -dirToCenterNormalized[0] + dirToPointBNormalized[0], -dirToCenterNormalized[1] + dirToPointBNormalized[1] };
                // When the two unit vectors are equal their difference has zero length and
                // normalizing would divide by zero. The end point then lies opposite the start
                // across the centre, so the start direction, perpendicular to the one to the
                // centre, is used as in the U-bend case above.
                if (Math.Sqrt(dirPerpTangNorSubDirPointBNor[0] * dirPerpTangNorSubDirPointBNor[0] +
                              dirPerpTangNorSubDirPointBNor[1] * dirPerpTangNorSubDirPointBNor[1]) == 0)
                {
                    dirPerpTangNorSubDirPointBNor[0] = Math.Sin(startBearing);
                    dirPerpTangNorSubDirPointBNor[1] = Math.Cos(startBearing);
                }

                pointOnCenterNormalized =
                    NormalizeVector2(dirPerpTangNorSubDirPointBNor[0], dirPerpTangNorSubDirPointBNor[1]);
            }

            // The bisector points to the shorter arc, so for an arc of more than 180 degrees it is
            // reversed to land on the longer arc that the chainage describes.
            if (longRouteOnArcToPointB)
            {
                pointOnCenterNormalized[0] *=
                    -1; //reverse direction to find correct arc section as GENIO does not cover full circles and this is visually incorrect
                pointOnCenterNormalized[1] *= -1;
            }

            // Only plan coordinates are computed; the returned Z is 0.
            return new[]
            {
                pointI[0] + r * pointOnCenterNormalized[0],
                pointI[1] + r * pointOnCenterNormalized[1],
                0
            };
        }

        /// <param name="startBearing">in radians.</param>
        /// <param name="endBearing">in radians.</param>
        /// <param name="searchLength">
        ///     search length for point of intersection, which may not intersect between start and end
        ///     point.
        /// </param>
        private double[] CalculatePointOfIntersection(double[] startPoint, double[] endPoint,
            double startBearing,
            double endBearing, double searchLength)
        {
            //the bearing indicates the direction
            var pointOneOnDirectionAxis1 = new double[2];
            // Worked case: start (0,0) heading north and end (10,10) heading east give d1 = (0,
            // L), d2 = (L, 0) and w = (10,10), so t = -10L / -L² = 10/L and the crossing is (0,
            // 10).
            pointOneOnDirectionAxis1[0] = Math.Sin(startBearing);
            pointOneOnDirectionAxis1[1] = Math.Cos(startBearing);
            // searchLength only sets a second point on each tangent to derive its direction, so the
            // intersection found is not limited to lie between the start and end points.
            var endPointTangent1 = new[]
            {
                pointOneOnDirectionAxis1[0] * searchLength + startPoint[0],
                pointOneOnDirectionAxis1[1] * searchLength + startPoint[1]
            };
            var pointOneOnDirectionAxis2 = new double[2];
            pointOneOnDirectionAxis2[0] = Math.Sin(endBearing);
            pointOneOnDirectionAxis2[1] = Math.Cos(endBearing);
            var endPointTangent2 = new[]
            {
                pointOneOnDirectionAxis2[0] * searchLength + endPoint[0],
                pointOneOnDirectionAxis2[1] * searchLength + endPoint[1]
            };
            // Both tangents are taken as lines along their directions d1 and d2, so a bearing of
            // 0 or 180 degrees works as any other. They cross at startPoint + t·d1, with t from the
            // cross products of w = endPoint - startPoint and d1 with d2; parallel tangents have
            // no crossing and still give a non-finite result.
            var d1 = new[] { endPointTangent1[0] - startPoint[0], endPointTangent1[1] - startPoint[1] };
            var d2 = new[] { endPointTangent2[0] - endPoint[0], endPointTangent2[1] - endPoint[1] };
            var w = new[] { endPoint[0] - startPoint[0], endPoint[1] - startPoint[1] };
            var t = (w[0] * d2[1] - w[1] * d2[0]) / (d1[0] * d2[1] - d1[1] * d2[0]);
            var pointIx = startPoint[0] + t * d1[0];
            var pointIy = startPoint[1] + t * d1[1];
            return [pointIx, pointIy, 0];
        }

        private bool GetCurveDirection(double[] startPoint, double[] endPoint, double[] intersectPoint)
        {
            // The offset of the intersection from the start is rotated into a frame whose x axis
            // runs along the chord to the end point; the expression is that offset's y value
            // there.
            var angle = Math.Atan2(endPoint[1] - startPoint[1], endPoint[0] - startPoint[0]);
            var localPt2i = new double[2];
            localPt2i[0] = intersectPoint[0] - startPoint[0];
            localPt2i[1] = intersectPoint[1] - startPoint[1];
            // A positive value puts the intersection to the left of the chord from start to end.
            // With start (0,0), end (10,0) and intersection (5,2), the angle is 0 and the value is
            // 2, so the result is true; a point on the chord gives false.
            if (localPt2i[0] * Math.Sin(-angle) + localPt2i[1] * Math.Cos(-angle) > 0)
                return true; //cubic parabola has false for clockwise
            return false; //clockwise
        }

        private int GetNextAlignmentRecord(int indexOfCurrentRecord, List<GenioAlignmentEntityType> entityTypes)
        {
            // Returns the first later index whose type is not Ignore. For [FixedLine, Ignore,
            // FixedCurve] and current 0 the result is 2; past the last record, or with only Ignore
            // after it, the result is -1.
            var idxTest = indexOfCurrentRecord + 1;
            if (idxTest > entityTypes.Count - 1) return -1; //reaches out of index
            for (var i = idxTest; i < entityTypes.Count; i++)
                if (entityTypes[i] != GenioAlignmentEntityType.Ignore)
                    return i;
            return -1; //in case irregular entity types supplied
        }

        private bool CreateFixedAlignment(GenioModel model, GenioGeometryString element, ImportOptions options)
        {
            //create alignment object
            IAeccAlignment alignmentNew;
            var elementName = element.Name;
            if (string.IsNullOrEmpty(element.Name))
                elementName = "noname";
            var layerName = GetOrCreateLayer(model, element, options);
            var records = element.GetAllRecords();
            var entityTypes = element.GetAlignmentEntityTypesList();
            // An empty site name, which is what every SiteAssignment value other than the two
            // below leaves, makes the alignment siteless.
            var siteName = string.Empty;
            switch (options.SiteAssignment)
            {
                case SiteAssignments.FromStringWithVariables:
                    // The placeholders take element.Name as stored, not the "noname" fallback used
                    // for the alignment's own name; Replace is case-sensitive, as for layers.
                    siteName = options.SiteWithVariables
                        .Replace("*modelname*", model.Name)
                        .Replace("*stringlabel*", element.Name).Replace("*stringtype*", element.ElementType.ToString());
                    break;
                case SiteAssignments.Assignment:
                    siteName = options.SiteToAssign;
                    break;
                default:
                    break;
            }

            // The option chooses the spiral type only for generic FixedSpiral records; the named
            // spiral record types override it further down. An unmatched option keeps the
            // clothoid.
            var aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralClothoid;
            switch (options.AlignmentSpiralType)
            {
                case AlignmentSpiralTypes.BiQuadratic:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralBiQuadratic;
                    break;
                case AlignmentSpiralTypes.Bloss:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralBloss;
                    break;
                case AlignmentSpiralTypes.Clothoid:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralClothoid;
                    break;
                case AlignmentSpiralTypes.CubicParabola:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralCubicParabola;
                    break;
                case AlignmentSpiralTypes.JapCubic:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralJapCubic;
                    break;
                case AlignmentSpiralTypes.SineHalfWave:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralSineHalfWave;
                    break;
                case AlignmentSpiralTypes.Sinusoidal:
                    aeccSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralSinusoidal;
                    break;
                default:
                    break;
            }

            try
            {
                // Style and label-style set are found by name, falling back to index 0 when the
                // name is missing.
                if (string.IsNullOrEmpty(siteName))
                    alignmentNew = Gio.AeccDoc.AlignmentsSiteless.Add(elementName, layerName,
                        Gio.AeccDoc.AlignmentStyles[
                            GetAlignmentStyleIndex(options.AlignmentStyleName)],
                        Gio.AeccDoc.AlignmentLabelStyleSets[
                            GetAlignmentLabelStyleIndex(options.AlignmentLabelStyleName)]);
                else
                    alignmentNew = GetOrCreateSite(siteName).Alignments.Add(elementName, layerName,
                        Gio.AeccDoc.AlignmentStyles[
                            GetAlignmentStyleIndex(options.AlignmentStyleName)],
                        Gio.AeccDoc.AlignmentLabelStyleSets[
                            GetAlignmentLabelStyleIndex(options.AlignmentLabelStyleName)]);

                // records[0] must exist; an empty geometry string throws here and the catch
                // reports the alignment error.
                alignmentNew.ReferencePointStation = records[0].Chainage;

                //create all entities
                var nextIndex = 0;
                // Stays null until the first entity is added; after that every entity starts where
                // the previous one ended instead of at its own record.
                IAeccAlignmentEntity alignEntityNew = null;
                // Id of the last entity added, passed to AddFixedCurve1 and AddFixedSpiral2; it is
                // 0 until a first entity exists.
                var currentEntityId = 0;
                // Holds the x and y at which the last added entity ended, read back from that
                // entity.
                var startPoint = new double[3];
                startPoint[2] = Gio.OptionsImport.DefaultZ;
                for (var i = 0; i < records.Length; i++)
                {
                    double[] startPtTest;
                    double[] endPtTest;
                    double radA; //in radians
                    double radB; //in radians
                    // entityTypes is indexed in parallel with records. Ignore and any type not
                    // handled below add nothing, so their records only serve as end points found
                    // by GetNextAlignmentRecord.
                    switch (entityTypes[i])
                    {
                        case GenioAlignmentEntityType.FixedLine:

                            // The line runs from this record to the next record that is not
                            // Ignore.
                            nextIndex = GetNextAlignmentRecord(i, entityTypes);
                            startPtTest = element.GetAbsCoordinateAsArray(i, Gio.OptionsImport.DefaultZ);
                            endPtTest = element.GetAbsCoordinateAsArray(nextIndex, Gio.OptionsImport.DefaultZ);
                            // Replacing the start with the previous entity's computed end keeps
                            // the entities joined even where the record coordinates differ
                            // slightly; the Z from the record is kept.
                            if (alignEntityNew != null)
                            {
                                //previous alignment object, use as starting point, so set Z to same depth as startpoint
                                startPtTest[0] = startPoint[0];
                                startPtTest[1] = startPoint[1];
                            }

                            alignEntityNew = alignmentNew.Entities.AddFixedLine1(startPtTest, endPtTest);
                            currentEntityId = alignEntityNew.Id;

                            //update for new starting point
                            var tanEntity = alignEntityNew as IAeccAlignmentTangent;
                            // The end is read back from the created tangent rather than taken from
                            // endPtTest, so the next entity starts exactly where this one stopped.
                            startPoint[0] = tanEntity.EndEasting;
                            startPoint[1] = tanEntity.EndNorthing;
                            break;
                        case GenioAlignmentEntityType.FixedCurve:
                            nextIndex = GetNextAlignmentRecord(i, entityTypes);
                            startPtTest = element.GetAbsCoordinateAsArray(i, Gio.OptionsImport.DefaultZ);
                            endPtTest = element.GetAbsCoordinateAsArray(nextIndex, Gio.OptionsImport.DefaultZ);
                            if (alignEntityNew != null)
                            {
                                //update start point to retrieved start point by using related property of theg alignment line entity before add curve
                                startPtTest[0] = startPoint[0];
                                startPtTest[1] = startPoint[1];
                            }

                            // GENIO bearings are converted to radians according to the element's
                            // angle type before any geometry is computed.
                            radA = Conversion.GetGenioAngleInRadians(records[i].TangentalBearing,
                                element.AngleOption.AngleType);
                            radB = Conversion.GetGenioAngleInRadians(records[nextIndex].TangentalBearing,
                                element.AngleOption.AngleType);
                            // The radius of the current record sets both the circle size and, by
                            // its sign, the side of the bend; the chainages of the two records
                            // decide between the short and the long arc.
                            var pointC1 = CalculateMidPoint(startPtTest, endPtTest, radA, radB,
                                records[i].Chainage, records[nextIndex].Chainage,
                                records[i].Radius);
                            // The arc is defined by start, middle and end points and is attached
                            // after the entity with currentEntityId.
                            alignEntityNew = alignmentNew.Entities.AddFixedCurve1(currentEntityId, startPtTest,
                                pointC1, endPtTest);
                            currentEntityId = alignEntityNew.Id;

                            //update for new starting point
                            var arcEntity = alignEntityNew as IAeccAlignmentArc;
                            // Again the arc's computed end, not the record's, becomes the next
                            // start point.
                            startPoint[0] = arcEntity.EndEasting;
                            startPoint[1] = arcEntity.EndNorthing;
                            break;
                        case GenioAlignmentEntityType.FixedSpiral:
                        case GenioAlignmentEntityType.FixedBiQuadraticSpiral:
                        case GenioAlignmentEntityType.FixedClothoidSpiral:
                        case GenioAlignmentEntityType.FixedBlossSpiral:
                        case GenioAlignmentEntityType.FixedCubicParabolaSpiral:
                        case GenioAlignmentEntityType.FixedSineHalfWaveSpiral:
                            nextIndex = GetNextAlignmentRecord(i, entityTypes);
                            startPtTest = element.GetAbsCoordinateAsArray(i, Gio.OptionsImport.DefaultZ);
                            endPtTest = element.GetAbsCoordinateAsArray(nextIndex, Gio.OptionsImport.DefaultZ);
                            if (alignEntityNew != null)
                            {
                                //update start point to retrieved start point by using related property of the alignment line entity before add curve
                                startPtTest[0] = startPoint[0];
                                startPtTest[1] = startPoint[1];
                            }

                            radA = Conversion.GetGenioAngleInRadians(records[i].TangentalBearing,
                                element.AngleOption.AngleType);
                            radB = Conversion.GetGenioAngleInRadians(records[nextIndex].TangentalBearing,
                                element.AngleOption.AngleType);
                            var pointOfIntersection = CalculatePointOfIntersection(startPtTest, endPtTest, radA, radB,
                                100000.0);
                            var typeOfSpiral = aeccSpiral;
                            // The named spiral record types force their own spiral type;
                            // FixedSpiral falls through and keeps the type chosen from the
                            // options.
                            switch (entityTypes[i])
                            {
                                case GenioAlignmentEntityType.FixedClothoidSpiral:
                                    typeOfSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralClothoid;
                                    break;
                                case GenioAlignmentEntityType.FixedBlossSpiral:
                                    typeOfSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralBloss;
                                    break;
                                case GenioAlignmentEntityType.FixedCubicParabolaSpiral:
                                    typeOfSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralCubicParabola;
                                    break;
                                case GenioAlignmentEntityType.FixedBiQuadraticSpiral:
                                    typeOfSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralBiQuadratic;
                                    break;
                                case GenioAlignmentEntityType.FixedSineHalfWaveSpiral:
                                    typeOfSpiral = AeccAlignmentSpiralType.aeccAlignmentSpiralSineHalfWave;
                                    break;
                            }

                            var radiusStart = records[i].Radius;
                            var radiusEnd = records[nextIndex].Radius;
                            //Genio may hold this reversed, so look wether radius is a value and other not, 
                            //so also they may be negative one is left bend, other right bend
                            const double negligibleRadius = 999999.9; // 1/999999.9 = 1,00001E-06 < 1/1000000
                            // When both radii are below the limit but have opposite signs, the
                            // larger magnitude is treated as infinite: start -800 and end 300 make
                            // the start infinite. Two radii of the same sign, such as 400 and 300,
                            // are kept as they are.
                            if (radiusStart < negligibleRadius && radiusEnd < negligibleRadius)
                            {
                                //None is set with infinite large number, so only no number are compared here, so negative or positive are remaining
                                var isNegativeStart = false;
                                var isNegativeEnd = false;
                                if (radiusStart < 0.0) isNegativeStart = true;
                                if (radiusEnd < 0.0) isNegativeEnd = true;
                                if (isNegativeStart != isNegativeEnd)
                                {
                                    //in this case we have a clothoid or huge positive or negative radius and the reverted one which is small
                                    if (Math.Abs(radiusStart) > Math.Abs(radiusEnd))
                                        radiusStart = double.PositiveInfinity;
                                    else if (Math.Abs(radiusEnd) > Math.Abs(radiusStart))
                                        radiusEnd = double.PositiveInfinity;
                                }
                            }
                            else
                            {
                                // Any radius at or above the limit counts as infinite: start
                                // 999999.99 with end 500 gives an infinite start and a radius of
                                // 500.
                                if (radiusStart >= negligibleRadius) radiusStart = double.PositiveInfinity;
                                if (radiusEnd >= negligibleRadius) radiusEnd = double.PositiveInfinity;
                            }

                            // The bend direction comes from which side of the chord the tangent
                            // intersection lies on, because only the absolute radii are passed to
                            // the spiral.
                            var inDirection = GetCurveDirection(startPtTest, endPtTest, pointOfIntersection);
                            // The spiral length is the absolute chainage difference: from 120.0 to
                            // 180.0 gives 60.0.
                            var sectionLength =
                                Math.Abs(records[nextIndex].Chainage - records[i].Chainage);
                            alignEntityNew = alignmentNew.Entities.AddFixedSpiral2(currentEntityId, startPtTest,
                                pointOfIntersection, Math.Abs(radiusStart), Math.Abs(radiusEnd), sectionLength,
                                inDirection, typeOfSpiral);
                            currentEntityId = alignEntityNew.Id;

                            //update for new starting point
                            var spiralEntity = alignEntityNew as IAeccAlignmentSpiral;
                            // The spiral's computed end becomes the start of the next entity, as
                            // for lines and arcs.
                            startPoint[0] = spiralEntity.EndEasting;
                            startPoint[1] = spiralEntity.EndNorthing;
                            break;
                        default:
                            break;
                    }
                }

                // The alignment receives an xrecord only when AddXRecordData is set and its handle
                // resolves to an id.
                var alignId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                    new Handle(Convert.ToInt64(alignmentNew.Handle, 16)), 0);
                if (alignId != ObjectId.Null)
                    if (options.AddXRecordData && !AssignExtendedData(alignId, model, element, options))
                        return false;
            }
            catch
            {
                // Any exception while the alignment or its entities are built reports the model
                // and element names and returns false; no profile is attempted.
                Gio.ActiveEditor.WriteMessage(
                    $"{Localizer.GetString("ErrAlignmentException")}\n", model.Name, elementName);
                return false;
            }

            // A profile is built only if some record has a profile type other than Ignore,
            // FirstRecord or LastRecord; otherwise the alignment alone counts as success.
            var profileExisting = false; //normally not, as it was split, check again
            var entityTypesProfile = element.GetProfileEntityTypesList();
            for (var i = 0; i < entityTypesProfile.Count; i++)
                if (entityTypesProfile[i] != GenioProfileEntityType.Ignore &&
                    entityTypesProfile[i] != GenioProfileEntityType.FirstRecord &&
                    entityTypesProfile[i] !=
                    GenioProfileEntityType.LastRecord)
                {
                    profileExisting = true;
                    break;
                }

            if (profileExisting) return CreateAlignmentProfile(model, element, options, alignmentNew, layerName, elementName);
            return true;
        }

        private bool CreateFloatingAlignment(GenioModel model, GenioGeometryString element, ImportOptions options)
        {
            //create alignment with floating entities - never in genio data but feasible
            return false;
        }

        public void RepositionProfileViews()
        {
            // The drawing extents from ExtMin and ExtMax set the area the profile views are placed
            // beside.
            var minArray = Gio.AeccDoc.GetVariable("ExtMin") as double[];
            var maxArray = Gio.AeccDoc.GetVariable("ExtMax") as double[];
            // Uses the column layout to the right of the extents; it is meant to run after the
            // elements have been imported, since it moves the views collected so far.
            RepositionProfileViewsTall(minArray, maxArray);
        }

        private void RepositionProfileViewsWide(double[] minScene, double[] maxScene)
        {
            var nextX = minScene[0];
            double[] targetPoint = [nextX, maxScene[1] + 200, 0];
            for (var viewIndex = 0; viewIndex < profileViews.Count; viewIndex++)
            {
                profileViews[viewIndex].GetBoundingBox(out var minPoint, out var maxPoint);
                var minExt = minPoint as double[];
                var maxExt = maxPoint as double[];
                double[] basePoint = [minExt![0], minExt[1], 0];
                profileViews[viewIndex].Move(basePoint, targetPoint);
                nextX += maxExt![0] - minExt[0] + 150;
                targetPoint[0] = nextX;
            }
        }

        private void RepositionProfileViewsTall(double[] minScene, double[] maxScene)
        {
            // The column starts 200 units right of the extents and at their top: with maximum
            // (1000, 500), the first view's top-left corner goes to (1200, 500).
            var nextY = maxScene[1];
            double[] targetPoint = [maxScene[0] + 200, nextY, 0];
            for (var viewIndex = 0; viewIndex < profileViews.Count; viewIndex++)
            {
                profileViews[viewIndex].GetBoundingBox(out var minPoint, out var maxPoint);
                var minExt = minPoint as double[];
                var maxExt = maxPoint as double[];
                // Each view is moved by its top-left corner, taken from its bounding box, so views
                // line up on their left edges.
                double[] basePoint = [minExt![0], maxExt![1], 0];
                profileViews[viewIndex].Move(basePoint, targetPoint);
                // The next slot drops by the view height plus 150: a view 80 high moves the next
                // target from y 500 to 270.
                nextY -= maxExt[1] - minExt[1] + 150;
                targetPoint[1] = nextY;
            }
        }

        private double[] GetOriginForNextProfileView()
        {
            double[] startPoint = [0, 0, 0];
            for (var iSiteIndex = 0; iSiteIndex < Gio.AeccDoc.Sites.Count; iSiteIndex++)
            {
                var site = Gio.AeccDoc.Sites.Item(iSiteIndex);
                for (var iAlignIndex = 0; iAlignIndex < site.Alignments.Count; iAlignIndex++)
                {
                    var align = site.Alignments.Item(iAlignIndex);
                    for (var iPview = 0; iPview < align.ProfileViews.Count; iPview++)
                    {
                        align.ProfileViews.Item(iPview).GetBoundingBox(out _, out var point);
                        var ext = point as double[];
                        if (startPoint[0] < ext![0])
                            startPoint[0] =
                                ext[0]; //ignores rotated profile views, increments position along x
                    }
                }
            }

            for (var iSitelessAlignIndex = 0; iSitelessAlignIndex < Gio.AeccDoc.AlignmentsSiteless.Count;
                 iSitelessAlignIndex++)
            {
                var align = Gio.AeccDoc.AlignmentsSiteless.Item(iSitelessAlignIndex);
                for (var iPview = 0; iPview < align.ProfileViews.Count; iPview++)
                {
                    align.ProfileViews.Item(iPview).GetBoundingBox(out _, out var point);
                    var ext = point as double[];
                    if (startPoint[0] < ext![0])
                        startPoint[0] = ext[0];
                }
            }

            startPoint[0] += 100; //add more manually for concluding 
            return startPoint;
        }

        /// <summary>
        ///     Calculates the next profile record, skipping ignored, first and last records.
        /// </summary>
        /// <param name="indexOfCurrentRecord">index of current record.</param>
        /// <param name="entityTypes">profile entity types.</param>
        /// <returns>the next record index, or -1 if there is none.</returns>
        private int GetNextProfileRecord(int indexOfCurrentRecord, List<GenioProfileEntityType> entityTypes)
        {
            var idxTest = indexOfCurrentRecord + 1;
            if (idxTest > entityTypes.Count - 1) return -1; //reaches out of index
            for (var i = idxTest; i < entityTypes.Count; i++)
                if (entityTypes[i] != GenioProfileEntityType.Ignore &&
                    entityTypes[i] != GenioProfileEntityType.FirstRecord &&
                    entityTypes[i] != GenioProfileEntityType.LastRecord)
                    return i;
            return -1; //in case irregular entity types supplied
        }

        private bool CreateAlignmentProfile(GenioModel model, GenioGeometryString element, ImportOptions options,
            IAeccAlignment alignment, string layerName, string elementName)
        {
            // Tracks the record being processed so the error message can name the index at which
            // the profile failed.
            var iRecordGeometry = 0;
            var records = element.GetAllRecords();
            var entityTypes = element.GetProfileEntityTypesList();

            try
            {
                // The profile view is placed at the minimum corner of the alignment's bounding
                // box.
                alignment.GetBoundingBox(out var insertPoint, out _);
                var origin = insertPoint as double[];
                var profView = alignment.ProfileViews.Add(elementName, layerName, origin,
                    Gio.AeccDoc.ProfileViewStyles[GetProfileViewStyleIndex(options.ProfileViewStyleName)],
                    Gio.AeccDoc.LandProfileStyles[GetProfileStyleIndex(options.ProfileStyleName)]);

                // The profile is a finished-ground profile; unlike the view, its style is passed
                // by name rather than by index.
                var profile = alignment.Profiles.Add(elementName, AeccProfileType.aeccFinishedGround,
                    options.ProfileStyleName);
                profile.Layer = layerName;
                // The view joins the reposition list before any entity is added, so it stays in
                // the list even if later steps fail.
                profileViews.Add(profView);

                var nextIndex = 0;
                for (var i = 0; i < records.Length; i++)
                {
                    iRecordGeometry = i;
                    AeccProfileVerticalCurveType verCurveType;
                    double[] startPt;
                    double[] endPt;
                    switch (entityTypes[i])
                    {
                        case GenioProfileEntityType.FixedLine:
                        case GenioProfileEntityType.FreeLine:
                            // The tangent runs to the next record that is not Ignore, FirstRecord
                            // or LastRecord; with none left, this record is skipped.
                            nextIndex = GetNextProfileRecord(i, entityTypes);
                            if (nextIndex == -1) continue;
                            // Profile points are (chainage, elevation) pairs taken from the
                            // records.
                            startPt = [records[i].Chainage, records[i].Vector.Z];
                            endPt = [records[nextIndex].Chainage, records[nextIndex].Vector.Z];
                            // Two records at the same station, compared to 6 decimals, would form
                            // a vertical step, so no tangent is added.
                            if (Math.Round(startPt[0], 6) == Math.Round(endPt[0], 6)) continue; //same station, one over depth, no line possible 
                            //C3D doesnt know about streching, so the first Line is always the smallest
                            if (startPt[0] < alignment.StartingStation) startPt[0] = alignment.StartingStation;
                            if (endPt[0] > alignment.EndingStation) endPt[0] = alignment.EndingStation;
                            profile.Entities.AddFixedTangent(startPt, endPt);
                            break;
                        case GenioProfileEntityType.FixedParabola:
                        case GenioProfileEntityType.FreeParabola:
                            //retrieve points like with line but add K-Value
                            nextIndex = GetNextProfileRecord(i, entityTypes);
                            if (nextIndex == -1) continue;
                            startPt = [records[i].Chainage, records[i].Vector.Z];
                            endPt = [records[nextIndex].Chainage, records[nextIndex].Vector.Z];
                            if (Math.Round(startPt[0], 6) == Math.Round(endPt[0], 6)) continue; //same station, one over depth, no line possible 
                            if (startPt[0] < alignment.StartingStation) startPt[0] = alignment.StartingStation;
                            if (endPt[0] > alignment.EndingStation) endPt[0] = alignment.EndingStation;
                            var kValue = 0.0;
                            // K is 10000 divided by the record's M value: M 40 gives K 250, a sag
                            // curve; M -40 gives -250, a crest, and 250 is passed. M 0 leaves K at
                            // 0 and a sag type.
                            if (records[i].Mvalue != 0.0) kValue = 10000.0 / records[i].Mvalue;
                            verCurveType = AeccProfileVerticalCurveType.aeccSag;
                            if (kValue < 0) verCurveType = AeccProfileVerticalCurveType.aeccCrest;
                            profile.Entities.AddFixedSymmetricParabolaByTwoPointsAndRadius(startPt, endPt,
                                verCurveType, Math.Abs(kValue));
                            break;
                    }
                }

                //early try to apply xrecord to view and profile
                var pViewId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                    new Handle(Convert.ToInt64(profView.Handle, 16)), 0);
                // The view and the profile each get their own xrecord; either failure returns
                // false without an error message.
                if (pViewId != ObjectId.Null)
                    if (options.AddXRecordData && !AssignExtendedData(pViewId, model, element, options))
                        return false;
                var profId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,
                    new Handle(Convert.ToInt64(profile.Handle, 16)), 0);
                if (profId != ObjectId.Null)
                    if (options.AddXRecordData && !AssignExtendedData(profId, model, element, options))
                        return false;
            }
            catch
            {
                // The message names the model, the element and the record index reached before the
                // exception.
                Gio.ActiveEditor.WriteMessage(
                    $"{Localizer.GetString("ErrProfileException")}\n", model.Name, elementName, iRecordGeometry);
                return false;
            }
            return true;
        }

        #endregion CreateElementObjects
    

        /// <summary>Characters the CAD host does not take in a layer name.</summary>
        private static readonly char[] invalidLayerNameChars =
            { '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '=', '`' };

        #region CreateElementObjects (polylines, text, breaklines)

        /// <summary>
        ///     One 3D polyline through all records of the string.
        /// </summary>
        private bool Create3DPolyline(GenioModel model, GenioElement element, ImportOptions options)
        {
            // Any exception, including one from layer creation, ends in false.
            try
            {
                // Closed strings leave out the repeated last record, so the polyline closes itself.
                return Add3DPolyline(element.GetAbsCoordinateArray(Gio.OptionsImport.DefaultZ), element.IsClosed,
                    GetOrCreateLayer(model, element, options), model, element, options);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Adds a 3D polyline on the layer, with the element's xrecord when the options ask for it.
        /// </summary>
        private bool Add3DPolyline(double[] points, bool closed, string layerName, GenioModel model,
            GenioElement element, ImportOptions options)
        {
            // Add3DPoly takes the flat x, y, z array; the layer and the closed flag are set after
            // the polyline has been created.
            var polyline = Gio.AcadDoc.ModelSpace.Add3DPoly(points);
            polyline.Layer = layerName;
            polyline.Closed = closed;
            var polyId = GetObjectId(polyline.Handle);
            // True when the handle does not resolve, when xrecords are off, or when the xrecord is
            // written; false only when writing the xrecord fails.
            return polyId == ObjectId.Null || !options.AddXRecordData || AssignExtendedData(polyId, model, element, options);
        }

        /// <summary>
        ///     One 3D polyline per continuous segment; a segment of a single record draws nothing.
        /// </summary>
        private bool CreateDiscon3DPolyline(GenioModel model, GenioElement element, ImportOptions options)
        {
            try
            {
                var layerName = GetOrCreateLayer(model, element, options);
                // Each segment is a list of record indexes and becomes its own open polyline; the
                // first failure stops the rest, and polylines drawn before it remain.
                foreach (var segment in element.GetDisconSegmentPoints())
                {
                    // A segment needs at least two records to form a polyline.
                    if (segment.Count < 2) continue;
                    var pointArray = new double[segment.Count * 3];
                    for (var i = 0; i < segment.Count; i++)
                    {
                        var point = element.GetAbsCoordinate(segment[i], Gio.OptionsImport.DefaultZ);
                        pointArray[i * 3] = point.X;
                        pointArray[i * 3 + 1] = point.Y;
                        pointArray[i * 3 + 2] = point.Z;
                    }

                    if (!Add3DPolyline(pointArray, false, layerName, model, element, options))
                        return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     One text per record, at the record's point, with its height and bearing.
        /// </summary>
        private bool CreateTextString(GenioModel model, GenioTextString element, ImportOptions options)
        {
            try
            {
                var layerName = GetOrCreateLayer(model, element, options);
                for (var i = 0; i < element.RecordCount; i++)
                {
                    var record = element[i];
                    // The text is placed at the record's absolute point with the record's height.
                    var text = Gio.AcadDoc.ModelSpace.AddText(record.TextString,
                        element.GetAbsCoordinateAsArray(i, Gio.OptionsImport.DefaultZ), record.Height);
                    text.Layer = layerName;
                    // GENIO bearings run clockwise from north; text rotation runs anticlockwise
                    // from east.
                    text.Rotation = Math.PI / 2 -
                                    Conversion.GetGenioAngleInRadians(record.CircleBearing, element.AngleOption.AngleType);
                    // Each text gets its own xrecord; the first failure returns false and leaves
                    // the texts already created.
                    var textId = GetObjectId(text.Handle);
                    if (textId != ObjectId.Null)
                        if (options.AddXRecordData && !AssignExtendedData(textId, model, element, options))
                            return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     A two-point 3D polyline for one surface breakline edge; ObjectId.Null on failure.
        /// </summary>
        private ObjectId CreateEdgeBreakline(GenioModel model, GenioTriangulation element, ImportOptions options,
            Vec3D pointA, Vec3D pointB, string layerName, string reference)
        {
            try
            {
                // A single segment from pointA to pointB, with its Z values kept.
                var polyline =
                    Gio.AcadDoc.ModelSpace.Add3DPoly([pointA.X, pointA.Y, pointA.Z, pointB.X, pointB.Y, pointB.Z]);
                polyline.Layer = layerName;
                var edgeId = GetObjectId(polyline.Handle);
                // The seven-field overload stores the edge's reference; on failure Null is
                // returned although the polyline stays in the drawing.
                if (options.AddXRecordData && !AssignExtendedData(edgeId, model, element, options, reference))
                    return ObjectId.Null;
                return edgeId;
            }
            catch
            {
                return ObjectId.Null;
            }
        }

        #endregion CreateElementObjects (polylines, text, breaklines)

        #region NameOrCreateMethods (layers)

        /// <summary>The layer, created when the drawing lacks it; returns the name to use.</summary>
        private string GetOrCreateLayer(string layerName)
        {
            // The name is made valid before the cache lookup, so the cache and the drawing see the
            // same name.
            layerName = ValidLayerName(layerName);
            if (!layerNameCache.ContainsKey(layerName.ToLowerInvariant()))
            {
                // The layer is added with the name in its given case, while the cache stores it
                // lower-cased.
                Gio.AcadDoc.Layers.Add(layerName);
                layerNameCache.Add(layerName.ToLowerInvariant(), true);
            }

            return layerName;
        }

        /// <summary>As GetOrCreateLayer(string); a layer it creates gets the colour (ACI).</summary>
        private string GetOrCreateLayer(string layerName, int color)
        {
            layerName = ValidLayerName(layerName);
            if (!layerNameCache.ContainsKey(layerName.ToLowerInvariant()))
            {
                // The colour is set only at creation; if the name is already cached, no layer is
                // touched.
                Gio.AcadDoc.Layers.Add(layerName).Color = color;
                layerNameCache.Add(layerName.ToLowerInvariant(), true);
            }

            return layerName;
        }

        /// <summary>Model and string names flow into layer names, so characters the host refuses become '_'.</summary>
        private static string ValidLayerName(string layerName)
        {
            // A null, empty or blank name maps to layer "0".
            if (string.IsNullOrWhiteSpace(layerName)) return "0";
            // Surrounding spaces are trimmed before replacement: "  Road:A/B " becomes "Road_A_B".
            var chars = layerName.Trim().ToCharArray();
            for (var i = 0; i < chars.Length; i++)
                if (Array.IndexOf(invalidLayerNameChars, chars[i]) >= 0)
                    chars[i] = '_';
            return new string(chars);
        }

        #endregion NameOrCreateMethods (layers)
}
}
