using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.GenIO;
using Xunit;

namespace GenIO.Tests
{
    /// <summary>
    /// The plug-in's forms, driven through their own handlers on the host stand-in drawing, reached by
    /// reflection as their controls and handlers are private.
    /// </summary>
    [Collection("Drawing")]
    public class ImportFormTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => p.ParameterType.IsInstanceOfType(a)).All(ok => ok)).Invoke(target, args);

        internal static object Get(object target, string name) =>
            (object)target.GetType().GetField(name, Any)?.GetValue(target) ?? target.GetType().GetProperty(name, Any).GetValue(target);

        internal static void Set(object target, string name, object value)
        {
            var field = target.GetType().GetField(name, Any);
            if (field != null) field.SetValue(target, value); else target.GetType().GetProperty(name, Any).SetValue(target, value);
        }

        internal static void DoEvents() =>
            Type.GetType("System.Windows.Forms.Application, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                .GetMethod("DoEvents").Invoke(null, null);

        /// <summary>
        /// What an import form's tsbOpen_Click does after its dialog, with breaklines chosen on the
        /// options tab: the old data is cleared, the options go to the reader, and the file is scanned.
        /// </summary>
        internal static void OpenAndScan(object form, object reader, string fileName)
        {
            Call(Get(reader, "Data"), "Clear");
            Set(Get(form, "rbSurfacesFromBreaklines"), "Checked", true);
            Gio.FileName = fileName;
            var options = (ImportOptions)Call(form, "GetImportOptions");
            options.FileName = Gio.FileName;
            Set(form, "importOptions", options);
            Call(options, "Assign", reader);
            Gio.OptionsImport = options;
            Call(form, "StartFileScan");
        }

        /// <summary>The rows of a ListView, each as its sub-item texts joined by " | ".</summary>
        internal static string[] Rows(object form, string listView) =>
            ((IEnumerable)Get(Get(form, listView), "Items")).Cast<object>()
                .Select(i => string.Join(" | ", ((IEnumerable)Get(i, "SubItems")).Cast<object>().Select(s => (string)Get(s, "Text")))).ToArray();

        /// <summary>A click on the element list's Status column header sorts the list by its text.</summary>
        internal static void SortElementsByStatus(object form)
        {
            Call(form, "lvElements_ColumnClick", Get(form, "lvElements"), new System.Windows.Forms.ColumnClickEventArgs(4));
            var statuses = Rows(form, "lvElements").Select(r => r.Split('|').Last()).ToArray();
            Assert.Equal(statuses.OrderBy(s => s, StringComparer.OrdinalIgnoreCase), statuses);
        }

        [Fact]
        public void ImportForm_ScansReadsAndBuildsTheSelectedElementsInTheDrawing()
        {
            Assert.True(Gio.Initialize());
            string[] Drawing() => Database.List().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            int before = Drawing().Length;
            var reader = new GenioReader { BuildTarget = GenioBuildTarget.ExistingGround, KeepDataInMemory = Gio.KeepDataInMemory };
            object form = new GenioImportForm(reader, new GenioImport());
            try
            {
                Call(form, "Show");
                DoEvents();

                // With bad models hidden, a file whose only model is invalid scans to an empty model list.
                string badOnly = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllLines(badOnly, System.IO.File.ReadAllLines(DataLibraryTests.DataFile("models.gen")).SkipWhile(l => l != "GENIO,BAD"));
                Call(form, "tsbHideBadModels_Click", form, EventArgs.Empty);
                OpenAndScan(form, reader, badOnly);
                Assert.Equal(1, reader.Data.ModelCount);
                Assert.Empty(Rows(form, "lvModels"));
                Call(form, "tsbHideBadModels_Click", form, EventArgs.Empty);

                OpenAndScan(form, reader, DataLibraryTests.DataFile("models.gen"));
                Assert.Equal(2, reader.Data.ModelCount);
                Assert.Equal(new[] { "BAD | 0 | 1 | 0", "SITE | 7 | 0 | 0" }, Rows(form, "lvModels"));
                Assert.Contains("77: " + Autodesk.CVE.Data.GenIO.Localizer.GetString("ErrElementHasInvalidOptions"), Rows(form, "lvEvents"));

                // Picking the SITE model in the list fills the element list through the form's handler.
                var modelItems = ((IEnumerable)Get(Get(form, "lvModels"), "Items")).Cast<object>().ToArray();
                Set(modelItems[1], "Selected", true);
                DoEvents();
                Assert.Equal(7, Rows(form, "lvElements").Length);
                SortElementsByStatus(form);
                Assert.Same(reader.Data[0], Get(form, "selectedModel"));

                Call(form, "SelectElements", reader.Data[0], true, 3);
                Assert.Equal(7, reader.NumberOfSelectedElements);
                Call(form, "Read");
                var events = Rows(form, "lvEvents");
                Call(form, "Close");

                // Only what this import added: everything after the objects of the drawing before it.
                var drawing = Drawing().Skip(before).ToArray();
                string Line(string type, string detail) => Assert.Single(drawing, l => l.StartsWith(type + " ") && l.Contains(detail));
                string Handle(string line) => line.Split(' ')[1];
                // An MXGENIO1 xrecord in the extension dictionary owned by the object.
                bool Tagged(string line) => drawing.Where(l => l.StartsWith("DBDictionary ") && l.EndsWith(" owner=" + Handle(line)))
                    .Any(d => drawing.Any(l => l.StartsWith("Xrecord ") && l.Contains("name=\"MXGENIO1\"") && l.EndsWith(" owner=" + Handle(d))));
                const string layer = "layer=GENIO [SITE] ";

                var points = drawing.Where(l => l.StartsWith("AeccPoint ")).ToArray();
                Assert.Equal(3, points.Length);
                Assert.Contains("xyz=(12,22,0)", points[2]);
                var polylines = drawing.Where(l => l.StartsWith("Acad3DPolyline ")).ToArray();
                // F001 (2 segments of 2), C001, M001, and the 2 breaklines of TR01.
                Assert.Equal(new[] { 2, 2, 3, 4, 2, 2 }, polylines.Select(l => int.Parse(l.Split(new[] { "vertices=" }, StringSplitOptions.None)[1].Split(' ')[0])));
                var text = Line("AcadText", "name=\"HELLO WORLD \"");
                var surface = Line("AeccTinSurface", "name=\"SITE [TR01]_");
                Assert.Contains("triangles=1 entities=2", surface);
                Assert.All(points.Concat(polylines).Append(text).Append(surface), l => { Assert.Contains(layer, l); Assert.True(Tagged(l), l); });
                Assert.Single(Drawing(), l => l.StartsWith("AeccSite ") && l.Contains("name=\"GENIO [SITE]\""));

                // G001 ends with a PAT record, which closes the last straight.
                var alignment = Line("AeccAlignment", "name=\"G001\"");
                Assert.Contains(layer, alignment);
                Assert.Contains("entities=3", alignment);
                Assert.True(Tagged(alignment));
                // Its vertical codes give a line, a parabola and a line.
                var profile = Line("AeccProfile", "name=\"G001\"");
                Assert.Contains("entities=3", profile);
                Assert.All(new[] { profile, Line("AeccProfileView", "name=\"G001\"") }, l => { Assert.Contains(layer, l); Assert.True(Tagged(l), l); });
                Assert.DoesNotContain("Failed to build the string. | SITE | G001 | GeometryString", events);
            }
            finally
            {
                ((IDisposable)form).Dispose();
            }
        }

        [Fact]
        public void DebugForm_DumpsAReadElementAndItsModel()
        {
            var reader = new GenioReader { FileName = DataLibraryTests.DataFile("models.gen"), IgnoreDuplicateElements = true, KeepDataInMemory = true };
            reader.ReadContent();
            GenioModel site = reader.Data[0];
            site[4].IsSelected = true;
            Assert.Equal(1, reader.ReadData());

            string Dump(object form)
            {
                try { return (string)Get(Get(form, "rtbOutput"), "Text"); }
                finally { ((IDisposable)form).Dispose(); }
            }
            var element = Dump(new GenioDebugForm(site[4], reader.Data));
            var model = Dump(new GenioDebugForm(site, reader.Data));
            var exportForm = new GenioDebugForm(site, reader.Data);
            Call(exportForm, "tsmiShowModelExport_Click", exportForm, EventArgs.Empty);
            var export = Dump(exportForm);
            Assert.Contains("Element Name : [M001] - (MasterString)", element);
            Assert.Contains("IsValidRead : True", element);
            Assert.Contains("Line Number : 28", element);
            Assert.Contains("Format 001 : 001FORMAT(3F12.3/3F12.3)", element);
            Assert.Contains("Model Name : [SITE] (Ok)", model);
            Assert.Contains("Elements : 7", model);
            Assert.Contains("4: [M001]         28        829 True  True  True  True  MasterString", model);
            Assert.Contains("5: [G001]         40       1259 True  False True  False GeometryString", model);
            // As GENIO export: the model statement, the one element read (M001), and GEOF.
            Assert.StartsWith("GENIO,SITE", export);
            Assert.Contains("080,m001,6,", export);
            Assert.DoesNotContain("080,g001", export);
            Assert.EndsWith("GEOF", export.TrimEnd());
        }
    }
}
