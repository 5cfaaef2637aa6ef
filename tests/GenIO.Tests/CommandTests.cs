using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.GenIO;
using Autodesk.CVE.Data.GenIO;
using Xunit;
using static GenIO.Tests.ImportFormTests;

namespace GenIO.Tests
{
    /// <summary>
    /// The plug-in's commands in one session of the host program, with what is typed at its prompt
    /// given as stdin. A timer on this thread drives each window the commands open, in its modal loop.
    /// </summary>
    [Collection("Drawing")]
    public class CommandTests
    {
        /// <summary>Lines typed at the prompt; each is worked out when the host program asks for it.</summary>
        private sealed class Typing : TextReader
        {
            private readonly Queue<Func<string>> lines;

            public Typing(params Func<string>[] lines) => this.lines = new Queue<Func<string>>(lines);

            public override string ReadLine() => lines.Count > 0 ? lines.Dequeue()() : null;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        /// <summary>
        /// Runs the host program with the plug-ins and the typed lines; drive handles each window
        /// the commands open, which is then closed. Returns what the session printed.
        /// </summary>
        internal static string RunSession(string[] plugins, Action<Form> drive, params Func<string>[] typed)
        {
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Last();
                try
                {
                    drive(form);
                }
                catch (Exception exception)
                {
                    failure = failure ?? exception;
                }
                form.Close();
                timer.Start();
            };

            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetIn(new Typing(typed));
                Console.SetOut(output);
                timer.Start();
                Assert.Equal(0, HostProgram.Program.Main(plugins));
            }
            finally
            {
                timer.Dispose();
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            if (failure != null) throw new Exception("A window of the session failed.", failure);
            return output.ToString();
        }

        [Fact]
        public void HostProgram_ImportThenExportWritesAFileThatReadsBack()
        {
            string exported = Path.Combine(Path.GetTempPath(), "GenioExport.gen");
            File.Delete(exported);
            string before = Database.List();
            string AlignmentHandle() => Database.List().Split('\n').Single(l => l.StartsWith("AeccAlignment ") && !before.Contains(l)).Split(' ')[1];
            string session = RunSession(new[] { typeof(Gio).Assembly.Location }, form =>
            {
                if (form is GenioImportForm)
                {
                    // The file is scanned, then all of SITE is read.
                    var reader = (GenioReader)Get(form, "reader");
                    OpenAndScan(form, reader, DataLibraryTests.DataFile("models.gen"));
                    Call(form, "SelectElements", reader.Data[0], true, 3);
                    Call(form, "Read");
                    // The export menu item: it queues its command, which runs when this one ends.
                    Commands.GenioExportMacro();
                }
                else if (form is GenioExportForm)
                {
                    // The objects this session imported, and the points.
                    var tree = (ProspectorTreeView)Get(form, "tvSelection");
                    foreach (TreeNode node in AllNodes(tree.Nodes).Where(n => n.Tag is ExportPoints || (n.Tag is ExportAlignment || n.Tag is ExportSurface) && !before.Contains(" " + ((ExportElement)n.Tag).Handle + " ")))
                        tree.ToggleNode(node, true);
                    // What btnExport_Click does after its dialog.
                    Call(form, "CollectSelection");
                    Call(form, "Export", exported);
                }
            }, () => "GenioDebug", () => "GenioImport", () => "GenioShowXRecord", AlignmentHandle);

            Assert.DoesNotContain("Command failed", session);

            Assert.Contains("GENIO export to " + exported + " finished.", session);
            Assert.Contains("TypedCode = 1, Value = 'SITE'", session);
            Assert.Contains("TypedCode = 1, Value = 'G001'", session);

            // The alignment's coded records, the surface's triangle and the drawing's points read back.
            GenioElement[] Read(string fileName)
            {
                var reader = new GenioReader { FileName = fileName, KeepDataInMemory = true, IgnoreDuplicateElements = true };
                reader.ReadContent();
                var elements = Enumerable.Range(0, reader.Data.ModelCount).SelectMany(m => Enumerable.Range(0, reader.Data[m].ElementCount).Select(i => reader.Data[m][i])).ToArray();
                foreach (var element in elements) element.IsSelected = true;
                reader.ReadData();
                return elements;
            }
            var written = Read(exported);
            Assert.Equal(new[] { "G001", "TR01", "P001" }, written.Select(e => e.Name));
            var source = (GenioGeometryString)Read(DataLibraryTests.DataFile("models.gen")).Single(e => e.Name == "G001");
            // A negative coordinate only marks a discontinuity; the alignment is built from its size.
            Assert.Equal(source.RecordsWithHorizontalCode.Select(r => (r.Hcode, Math.Abs(r.Vector.X), Math.Abs(r.Vector.Y))),
                ((GenioGeometryString)written[0]).RecordsWithHorizontalCode.Select(r => (r.Hcode, r.Vector.X, r.Vector.Y)));
            Assert.Single(((GenioTriangulation)written[1]).Faces);
            Assert.Equal(Gio.AeccDb.Points.Count, ((GenioPointString)written[2]).RecordCount);
        }
    }
}
