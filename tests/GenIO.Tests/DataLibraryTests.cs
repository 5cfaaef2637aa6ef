/*
 * Tests the GENIO data library apart from the host program: an element is first found by a scan
 * and then given its data by its own Read method. The sample files come from the Data folder under
 * the test output directory, and edited copies are written to temporary files. The tests check the
 * records read and their discontinuity segments, triangulation faces and how they share points,
 * DMS angle conversion, output chunks written under another culture, the handling of a bad format
 * statement, and whether output chunks read back to equal records.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;
using Xunit;

namespace GenIO.Tests
{
    /// <summary>The GENIO data library: elements read through their own Read methods.</summary>
    public class DataLibraryTests
    {
        /// <summary>
        /// Sample files are looked up beside the test assembly, so the Data folder must be copied
        /// to the build output.
        /// </summary>
        internal static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        /// <summary>Scans a file and returns the element found first, with no data read yet.</summary>
        private static T ScanFirst<T>(string path) where T : GenioElement
        {
            // KeepDataInMemory is left unset and only ReadContent runs, so the element has been
            // scanned but holds no records until its own Read is called.
            var reader = new GenioReader { FileName = path };
            reader.ReadContent();
            // Assert.IsType fails the test if the first element of the first model is of another
            // type, and otherwise returns it typed as T.
            return Assert.IsType<T>(reader.Data[0][0]);
        }

        /// <summary>Writes a model holding one output chunk, then scans and reads it back.</summary>
        private static T ReadBack<T>(string chunk) where T : GenioElement
        {
            // Each call writes a new temporary file, so chunks read back in one test do not
            // overwrite each other.
            var path = Path.GetTempFileName();
            // The chunk is wrapped in a GENIO header line naming model BACK and a closing GEOF, so
            // the scan finds exactly the one model and element that the chunk holds.
            File.WriteAllText(path, "GENIO,BACK\r\n" + chunk + "GEOF\r\n");
            var element = ScanFirst<T>(path);
            // A triangulation's Read takes three flags and a progress callback, while every other
            // element takes only the path; either way the result must be true.
            Assert.True(element is GenioTriangulation t ? t.Read(path, false, false, false, (s, c, n) => { }) : element.Read(path));
            return element;
        }

        [Fact]
        public void MasterString_ReadsRecordsAndDiscontinuitySegments()
        {
            var path = DataFile("master.gen");
            var master = ScanFirst<GenioMasterString>(path);
            Assert.True(master.Read(path));
            Assert.Equal(4, master.RecordCount);
            // Vector keeps the raw signed value, here a negative Y on record 2, while
            // GetAbsCoordinate returns the coordinate without its sign.
            Assert.Equal(new Vec3D(1020, -2005, 51), master[2].Vector);
            Assert.Equal(21.18, master[2].Chainage);
            Assert.Equal(150, master[2].HorizontalRadius);
            Assert.Equal(new[] { GenioDiscontinuity.None, GenioDiscontinuity.Start, GenioDiscontinuity.End, GenioDiscontinuity.None }, master.Discontinuities);
            Assert.Equal(1, master.DiscontinuityCount);
            // With one discontinuity, marked Start on record 1 and End on record 2, the four
            // records split into the segments [0,1] and [2,3].
            var segments = master.GetDisconSegmentPoints();
            Assert.Equal(new[] { 0, 1 }, segments[0]);
            Assert.Equal(new[] { 2, 3 }, segments[1]);
            Assert.Equal(new Vec3D(1010, 2000, 50.5), master.GetAbsCoordinate(1));
            Assert.True(master.CanBuild(GenioBuildTarget.Any));

            // With an origin, the shifted coordinates keep the signs that mark discontinuities.
            var shiftedPath = Path.GetTempFileName();
            // The four empty fields followed by 5000,5000 add an origin to the element header;
            // record 1 moves from (1010, 2000, 50.5) to (6010, 7000, 50.5), and the discontinuity
            // marks stay the same.
            File.WriteAllText(shiftedPath, File.ReadAllText(path).Replace("080,MC00,6,", "080,MC00,6,,,,,5000,5000,"));
            var shifted = ScanFirst<GenioMasterString>(shiftedPath);
            Assert.True(shifted.Read(shiftedPath));
            Assert.Equal(master.Discontinuities, shifted.Discontinuities);
            Assert.Equal(new Vec3D(6010, 7000, 50.5), shifted.GetAbsCoordinate(1));
        }

        [Fact]
        public void GeometryString_ReadsTwelveFieldRecordsAcrossThreeLines()
        {
            var path = DataFile("geometry.gen");
            var geometry = ScanFirst<GenioGeometryString>(path);
            Assert.True(geometry.Read(path));
            Assert.Equal(4, geometry.RecordCount);
            // GetCoordinate keeps the sign of -510, while GetAbsCoordinate on the next record
            // gives a plain value; each record is built from three file lines, as the test name
            // says.
            Assert.Equal(new Vec3D(-510, 800, 10.1), geometry.GetCoordinate(1));
            Assert.Equal(new Vec3D(520, 800, 10.2), geometry.GetAbsCoordinate(2));
            Assert.Equal(20, geometry[2].Chainage);
            // Codes are compared with their trailing blanks, so a code field stays four characters
            // wide even when it is blank.
            Assert.Equal("ST  ", geometry[3].Hcode);
            Assert.Equal("    ", geometry[3].Hname);
            Assert.True(geometry.CanBuild(GenioBuildTarget.Any), geometry.CannotBuildReason);
        }

        [Fact]
        public void Triangulation_ReadsFacesAndSharesPointsWhenOptimized()
        {
            var path = DataFile("triangulation.gen");
            var triangulation = ScanFirst<GenioTriangulation>(path);
            Assert.True(triangulation.IsValid);
            // A plain Read gives every face its own three points: two faces give six points.
            Assert.True(triangulation.Read(path, false, false, false, (s, c, n) => { }));
            Assert.Equal(2, triangulation.Faces.Count);
            Assert.Equal(6, triangulation.Points.Count);
            Assert.Equal(new Vec3D(110, 210, 8.25), triangulation.Points[triangulation.Faces[1].IndexB]);
            // Neighbours are numbered from 1, with 0 meaning none; with only two faces, 2 can only
            // be the other face.
            Assert.Equal(2, triangulation.Faces[0].AdjoiningB);
            // ReadOptimized merges duplicate vertices, so two faces that share an edge come down
            // from six points to four.
            Assert.True(triangulation.ReadOptimized(path, false, false, false, (s, c, n) => { }));
            Assert.Equal(4, triangulation.Points.Count);
            // Breakline edges come from the edge references in the file, and here these are A and
            // B.
            Assert.True(triangulation.GenerateSurfaceBreaklines((s, c, n) => { }));
            Assert.Equal(new[] { "A", "B" }, triangulation.BreaklineEdges.Select(e => e.Reference).OrderBy(r => r).ToArray());

            // A clockwise first face is reversed; its edge references and neighbours follow their edges.
            const string b = "0.11000000000000000D+030.20000000000000000D+030.60000000000000000D+01\n", c = "0.10000000000000000D+030.21000000000000000D+030.70000000000000000D+01\n";
            var clockwise = Path.GetTempFileName();
            // The line endings are set to \n first, so that the two vertex lines in the constants,
            // which end in \n, match; swapping them reverses the winding of the first face.
            File.WriteAllText(clockwise, File.ReadAllText(path).Replace("\r\n", "\n").Replace(b + c, c + b));
            triangulation = ScanFirst<GenioTriangulation>(clockwise);
            Assert.True(triangulation.ReadOptimized(clockwise, false, false, false, (s, n, t) => { }));
            var face = triangulation.Faces[0];
            Assert.Equal(new[] { new Vec3D(110, 200, 6), new Vec3D(100, 210, 7) }, new[] { triangulation.Points[face.IndexA], triangulation.Points[face.IndexB] });
            // After the reversal, each face's edge references and neighbours move with their
            // edges, so the reference that was on one edge now reads on the other.
            Assert.Equal(new[] { "B", "A", "" }, new[] { face.ReferenceA, face.ReferenceB, face.ReferenceC }.Select(r => r.Trim()));
            Assert.Equal(new[] { 2, 0, 0 }, new[] { face.AdjoiningA, face.AdjoiningB, face.AdjoiningC });
        }

        [Fact]
        public void DmsAngle_WithFewerThanFourDigitsIsMinutesAndSeconds()
        {
            // 530 has fewer than four digits, so it is read as 5 minutes 30 seconds: (5/60 +
            // 30/3600) degrees, then converted to radians.
            Assert.Equal((5 / 60.0 + 30 / 3600.0) * Math.PI / 180, Conversion.GetGenioAngleInRadians(530, OptionAngleType.Dms), 12);
            // 5.5 has no minute digits, so it is 5.5 seconds.
            Assert.Equal(5.5 / 3600 * Math.PI / 180, Conversion.GetGenioAngleInRadians(5.5, OptionAngleType.Dms), 12);
            // 1234500 is read as 123 degrees, 45 minutes and 00 seconds, which is 123 + 45/60 =
            // 123.75 degrees.
            Assert.Equal(123.75 * Math.PI / 180, Conversion.GetGenioAngleInRadians(1234500, OptionAngleType.Dms), 12);
        }

        [Fact]
        public void HorizontalAlignmentChunk_IsWrittenWithDecimalPointsUnderAnyCulture()
        {
            var alignment = new GenioHorizontalAlignment { Label = "HA01", StartChainage = 0.5, StationInterval = 12.5, StationIntervalSpirals = 2.5, IsMetric = true };
            alignment.AddRecord(new GenioHorizontalAlignmentEntityCurve { ConstraintType = GenioHorizontalAlignmentEntityConstraintType.Floating, Easting = new Vec2D(100.5, 120.5), Northing = new Vec2D(200.5, 220.5), Radius = 150.5 });
            alignment.AddRecord(new GenioHorizontalAlignmentEntityGroupCS { ArcInStartEasting = 1.5, ArcInStartNorthing = 2.5, ArcInRadius = 3.5, SpiralOutLength = 4.5 });
            alignment.AddRecord(new GenioHorizontalAlignmentEntityGroupSC { ArcOutEndEasting = 5.5, ArcOutEndNorthing = 6.5, ArcOutRadius = 7.5, SpiralInLength = 8.5 });
            alignment.AddRecord(new GenioHorizontalAlignmentEntityGroupCSS { ArcStartEasting = 9.5, ArcStartNorthing = 10.5, ArcRadius = 11.5, Spiral1Length = 12.25, Spiral2Length = 13.5 });
            alignment.AddRecord(new GenioHorizontalAlignmentEntityGroupSCS { ArcRadius = 14.5, SpiralInLength = 15.5, SpiralOutLength = 16.5 });
            var group = new GenioHorizontalAlignmentEntityGroupSCSCS { Arc1EndEasting = 17.5, Arc1EndNorthing = 18.5, Arc1Radius = 19.5, Spiral1Length = 20.5 };
            alignment.AddRecord(group);
            Assert.Equal(GenioHorizontalAlignmentEntityType.SpiralCurveSpiralCurveSpiralGroup, group.EntityType);

            // The current culture is saved so that the finally block can restore it; without that,
            // later tests on this thread would format numbers with German separators.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                var invariant = alignment.GetOutputChunk(false);
                // de-DE uses a comma as its decimal separator, so equal output shows that the
                // chunk is formatted without reference to the thread's culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal(invariant, alignment.GetOutputChunk(false));
                Assert.Contains("300,lb=ha01,sc=0.5,cf=0.5,\r\n305,ce=12.5,ct=2.5,me\r\n", invariant);
                Assert.Contains("x1=100.5,y1=200.5,ra=150.5", invariant);
                Assert.Contains("305,l=13.5", invariant);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BadFormatStatement_MakesTheElementInvalidAndItsReadAFormatError()
        {
            // Q is not an accepted edit descriptor, so the option is invalid even though its
            // parentheses are balanced.
            Assert.False(new OptionFormat("001FORMAT(3F12.3/3Q12.3)", 2, 0).IsValid);
            var path = Path.GetTempFileName();
            // Dropping the closing parenthesis makes the file's format statement invalid, and with
            // it the element found by the scan.
            File.WriteAllText(path, File.ReadAllText(DataFile("master.gen")).Replace("001FORMAT(3F12.3/3F12.3)", "001FORMAT(3F12.3/3F12.3"));
            var master = ScanFirst<GenioMasterString>(path);
            Assert.False(master.IsValid);
            Assert.False(master.FormatOption.IsValid);
            Assert.False(string.IsNullOrEmpty(master.FormatOption.ErrorCondition));
            // The scan only marks the element invalid; the exception is thrown when Read is
            // called, with reason Format and the format option's offset attached.
            var error = Assert.Throws<GenioException>(() => master.Read(path));
            Assert.Equal(GenioErrorReason.Format, error.ErrorReason);
            Assert.Equal(2, error.GenioOption.Offset.LineNumber);
        }

        [Fact]
        public void OutputChunks_ReadBackToTheSameRecords()
        {
            var path = DataFile("master.gen");
            var master = ScanFirst<GenioMasterString>(path);
            master.Read(path);
            var master2 = ReadBack<GenioMasterString>(master.GetOutputChunk(true));
            // Records are compared by value, so every field read back must equal the one first
            // read from the sample.
            Assert.Equal(Enumerable.Range(0, 4).Select(i => master[i]), Enumerable.Range(0, master2.RecordCount).Select(i => master2[i]));

            path = DataFile("geometry.gen");
            var geometry = ScanFirst<GenioGeometryString>(path);
            geometry.Read(path);
            geometry.OutputUpperCase = true;
            var geometry2 = ReadBack<GenioGeometryString>(geometry.GetOutputChunk(true));
            Assert.Equal(Enumerable.Range(0, 4).Select(i => geometry[i]), Enumerable.Range(0, geometry2.RecordCount).Select(i => geometry2[i]));

            path = DataFile("triangulation.gen");
            var triangulation = ScanFirst<GenioTriangulation>(path);
            triangulation.Read(path, false, false, false, (s, c, n) => { });
            var triangulation2 = ReadBack<GenioTriangulation>(triangulation.GetOutputChunk(true));
            Assert.Equal(triangulation.Points, triangulation2.Points);
            // Only the sum of each face's three neighbours is compared, and this holds whichever
            // slot each neighbour ends up in.
            Assert.Equal(triangulation.Faces.Select(f => f.AdjoiningA + f.AdjoiningB + f.AdjoiningC), triangulation2.Faces.Select(f => f.AdjoiningA + f.AdjoiningB + f.AdjoiningC));
        }
    }
}
