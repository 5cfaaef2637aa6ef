using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.Civil.Mx;
using Autodesk.CVE.Data.Mx;
using Xunit;
using static GenIO.Tests.ImportFormTests;

namespace GenIO.Tests
{
    /// <summary>
    /// The model-file import form, driven through its own handlers with its reader and builder on
    /// the host stand-in drawing, as ImportFormTests drives the GENIO one; not beside it, as both
    /// use the one drawing.
    /// </summary>
    [Collection("Drawing")]
    public class MxImportTests
    {
        [Fact]
        public void MxImportCommand_ScansAModelFileAndBuildsTheSelectedElementsInTheDrawing()
        {
            // The host program runs the command, which opens the form on its reader and builder.
            string[] plugins = { typeof(Gio).Assembly.Location, typeof(MxImport).Assembly.Location };
            CommandTests.RunSession(plugins, form =>
            {
                var reader = (MxReader)Get(form, "reader");
                OpenAndScan(form, reader, DataLibraryTests.DataFile("model.mx"));
                Assert.Equal(new[] { "BAD | 0 | 1 | 0", "ROAD | 3 | 0 | 1" }, Rows(form, "lvModels"));
                Assert.Contains(Rows(form, "lvEvents"), e => e.EndsWith(": Not a number: x"));

                // Picking the ROAD model in the list fills the element list through the form's handler.
                Set(((System.Collections.IEnumerable)Get(Get(form, "lvModels"), "Items")).Cast<object>().ElementAt(1), "Selected", true);
                DoEvents();
                Assert.Same(reader.Data[0], Get(form, "selectedModel"));
                Assert.Equal(4, Rows(form, "lvElements").Length);
                SortElementsByStatus(form);

                Call(form, "SelectElements", reader.Data[0], true, 3);
                Assert.Equal(3, reader.NumberOfSelectedElements);
                Call(form, "Read");
            }, () => "MxImport");

            // Only what this import added: everything after the objects of the drawing before it.
            var drawing = Database.List().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).SkipWhile(l => !l.Contains("description=\"ROAD P1 1\"")).ToArray();
            string Handle(string line) => line.Split(' ')[1];
            bool Tagged(string line) => drawing.Where(l => l.StartsWith("DBDictionary ") && l.EndsWith(" owner=" + Handle(line)))
                .Any(d => drawing.Any(l => l.StartsWith("Xrecord ") && l.Contains("name=\"MXGENIO1\"") && l.EndsWith(" owner=" + Handle(d))));

            var points = drawing.Where(l => l.StartsWith("AeccPoint ")).ToArray();
            Assert.Equal(2, points.Length);
            Assert.Contains("xyz=(11,21,5.5) description=\"ROAD P1 2\"", points[1]);
            // KERB, then the 5 edges of the 2 faces of GROUND as its breaklines.
            var polylines = drawing.Where(l => l.StartsWith("Acad3DPolyline ")).ToArray();
            Assert.Equal(new[] { 3, 2, 2, 2, 2, 2 }, polylines.Select(l => int.Parse(l.Split(new[] { "vertices=" }, StringSplitOptions.None)[1].Split(' ')[0])));
            var surface = Assert.Single(drawing, l => l.StartsWith("AeccTinSurface "));
            Assert.Contains("name=\"ROAD [GROUND]_0001\" vertices=4 triangles=2 entities=5", surface);
            Assert.All(points.Concat(polylines).Append(surface), l => { Assert.Contains("layer=GENIO [ROAD] ", l); Assert.True(Tagged(l), l); });
        }

        [Fact]
        public void MxImportForm_LogsAFileThatIsNotAModelFileAndListsNoHiddenBadModel()
        {
            Assert.True(Gio.Initialize());
            var reader = new MxReader();
            object form = new MxImportForm(reader, new MxImport());
            string badModels = Path.GetTempFileName();
            try
            {
                Set(form, "importOptions", new ImportOptions { FileName = DataLibraryTests.DataFile("models.gen") });
                Call(form, "StartFileScan");
                Assert.Equal(new[] { Localizer.GetString("ErrFileNotMX") }, Rows(form, "lvEvents"));
                Assert.Equal(0, reader.Data.ModelCount);

                // With bad models hidden, a file of one bad model scans to an empty model list.
                File.WriteAllText(badModels, "MXMODEL 1\nMODEL BAD\nELEMENT AsciiPointWithoutCodes B1\n1 x\n");
                Call(form, "tsbHideBadModels_Click", form, EventArgs.Empty);
                OpenAndScan(form, reader, badModels);
                Assert.Equal(1, reader.Data.ModelCount);
                Assert.Empty(Rows(form, "lvModels"));
            }
            finally
            {
                File.Delete(badModels);
                ((IDisposable)form).Dispose();
            }
        }
    }
}
