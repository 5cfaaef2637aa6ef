using System;
using System.IO;
using System.Linq;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;
using Xunit;

namespace GenIO.Tests
{
    /// <summary>GenioWriter over what GenioImport built on the host stand-in drawing, read back by GenioReader.</summary>
    [Collection("Drawing")]
    public class ExportTests
    {
        /// <summary>Scans the file and reads all its elements; with an importer, builds each one read, as the import form does.</summary>
        private static GenioElement[] Read(string fileName, GenioImport import = null)
        {
            var reader = new GenioReader { FileName = fileName, KeepDataInMemory = true };
            reader.ReadContent();
            var elements = Enumerable.Range(0, reader.Data.ModelCount).SelectMany(m => Enumerable.Range(0, reader.Data[m].ElementCount).Select(e => reader.Data[m][e])).ToArray();
            foreach (var element in elements) element.IsSelected = true;
            // The handler is attached before ReadData so that each element is built as it is read;
            // a build that returns false fails the test.
            if (import != null) reader.OnElementRead += (s, e) => Assert.True(import.BuildDispatch(e.Model, e.ElementIndex, reader));
            // ReadData returns the number of elements read, which must match every element the
            // scan found.
            Assert.Equal(elements.Length, reader.ReadData());
            return elements;
        }

        /// <summary>The values of the object's MXGENIO1 xrecord.</summary>
        private static object[] Tag(string handle)
        {
            var db = HostApplicationServices.WorkingDatabase;
            using var transaction = db.TransactionManager.StartTransaction();
            // Handles are hexadecimal strings, hence the base-16 parse.
            var dbObject = transaction.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0), OpenMode.ForRead);
            var dictionary = (DBDictionary)transaction.GetObject(dbObject.ExtensionDictionary, OpenMode.ForRead);
            return ((Xrecord)transaction.GetObject(dictionary.GetAt("MXGENIO1"), OpenMode.ForRead)).Data.Cast<TypedValue>().Select(v => v.Value).ToArray();
        }

        [Fact]
        public void Write_ImportedObjectsReadBackToTheSamePointsTrianglesAndAlignment()
        {
            Assert.True(Gio.Initialize());
            Gio.OptionsImport = new ImportOptions { FileName = DataLibraryTests.DataFile("roundtrip.gen") };
            // The count is taken before the import, so the surface the import adds is the one at
            // this index.
            int surfaceCount = Gio.AeccDoc.Surfaces.Count;
            var source = Read(Gio.OptionsImport.FileName, new GenioImport());
            var alignment = Enumerable.Range(0, Gio.AeccDoc.Sites.Count).Select(i => Gio.AeccDoc.Sites.Item(i)).Single(s => s.Name == "GENIO [ROAD]").Alignments.Item(0);
            // The model ROAD of the file becomes the site named GENIO [ROAD].
            var surface = Gio.AeccDoc.Surfaces[surfaceCount];

            var container = new ExportContainer();
            container.Elements.Add(new ExportAlignment(alignment.Name, alignment.Handle, "", "") { IsSelected = true });
            container.Elements.Add(new ExportSurface(surface.Name, surface.Handle, "", "", ExportSurfaceType.Tin) { IsSelected = true, ExtractMesh = true });
            container.Elements.Add(new ExportPoints("Points", null, "", "") { IsSelected = true });
            // No object has handle FFFFFF, so this entry has to fail on its own while the other
            // three are still written.
            var gone = new ExportAlignment("GONE", "FFFFFF", "", "") { IsSelected = true };
            container.Elements.Add(gone);
            string path = Path.GetTempFileName();
            Assert.Equal(3, new GenioWriter().Write(path, container));
            // Export ids are given in order from 1 to the entries written; the failed entry keeps
            // 0.
            Assert.Equal(new long[] { 1, 2, 3, 0 }, container.Elements.Select(e => e.ExportId));
            Assert.Equal(Autodesk.Civil.GenIO.Localizer.GetString("ErrAlignmentInvalid"), gone.ErrorCondition);
            Assert.False(gone.IsExported);

            var written = Read(path);
            Assert.Equal(new[] { "G001", "TR01", "P001" }, written.Select(e => e.Name));
            // Every drawing point, and every triangle vertex, as they are.
            var points = (GenioPointString)written[2];
            Assert.Equal(Enumerable.Range(0, Gio.AeccDb.Points.Count).Select(i => Gio.AeccDb.Points.Item(i)).Select(p => new Vec3D(p.Easting, p.Northing, p.Elevation)),
                Enumerable.Range(0, points.RecordCount).Select(i => points[i]));
            var triangulation = (GenioTriangulation)written[1];
            Assert.Equal(2, triangulation.Faces.Count);
            // OutputTriangles is a flat array of x, y, z triples, so the points read back are
            // flattened the same way before they are compared.
            Assert.Equal((double[])surface.OutputTriangles, triangulation.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }));
            // The coded records of the imported file: entity starts and the end, then the profile's.
            GenioGeometryString expected = (GenioGeometryString)source[1], geometry = (GenioGeometryString)written[0];
            Assert.Equal(expected.RecordsWithHorizontalCode.Select(r => r.Hcode), geometry.RecordsWithHorizontalCode.Select(r => r.Hcode));
            Assert.Equal(expected.RecordsWithVerticalCode.Select(r => r.Vcode), geometry.RecordsWithVerticalCode.Select(r => r.Vcode));
            // For records with a horizontal code, easting, northing and chainage are compared; for
            // records with a vertical code, chainage, level and M value are compared, each within
            // 1e-6.
            var differences = expected.RecordsWithHorizontalCode.Zip(geometry.RecordsWithHorizontalCode, (e, g) => new[] { g.Vector.X - e.Vector.X, g.Vector.Y - e.Vector.Y, g.Chainage - e.Chainage })
                .Concat(expected.RecordsWithVerticalCode.Zip(geometry.RecordsWithVerticalCode, (e, g) => new[] { g.Chainage - e.Chainage, g.Vector.Z - e.Vector.Z, g.Mvalue - e.Mvalue }));
            Assert.All(differences.SelectMany(d => d), d => Assert.InRange(d, -1e-6, 1e-6));

            // The first xrecord value is not checked; the next three hold the file written, the
            // model name and the element name.
            Assert.Equal(new object[] { path, "ROAD", "G001" }, Tag(alignment.Handle).Skip(1).Take(3));
            Assert.Equal(new object[] { path, "ROAD", "TR01" }, Tag(surface.Handle).Skip(1).Take(3));
            // The point is checked only for the file path at position 1 of its xrecord.
            Assert.Equal(path, Tag(Gio.AeccDb.Points.Item(0).Handle)[1]);

            // A spiral leaving a due-north tangent for bearing 0.1 is built turning right, toward the east.
            string north = Path.GetTempFileName();
            // Each record spans three lines, as the format statement gives; the second record ends
            // at easting 1003.333, east of the starting 1000.
            File.WriteAllLines(north, new[] { "GENIO,NORTH", "001FORMAT(3F12.3/3F12.3/2F12.3,4A4)", "080,S001,12,",
                "    1000.000    1000.000      10.000", "       0.000       0.000  999999.900", "       0.000       0.000TS00",
                "    1003.333    1099.967      10.000", "     100.000       0.100     500.000", "       0.000       0.000PAT ",
                "       0.000       0.000       0.000", "", "", "GEOF", "FINISH" });
            // The elements returned here are not used; the call is made only so that the alignment
            // is built in the drawing.
            Read(north, new GenioImport());
            var spiral = (IAeccAlignmentSpiral)Enumerable.Range(0, Gio.AeccDoc.Sites.Count).Select(i => Gio.AeccDoc.Sites.Item(i))
                .Single(s => s.Name == "GENIO [NORTH]").Alignments.Item(0).Entities.Item(0);
            Assert.InRange(spiral.EndEasting, 1003, 1004);
        }
    }
}
