/*
 * Tests a GenioReader on a sample file in two phases: ReadContent scans the file into models and
 * elements, then ReadData reads only the elements marked IsSelected. Each test builds a fresh
 * reader and records every reader event in a shared list as a short string, so assertions can
 * check which events were raised, their order and their fields. The read test must scan first,
 * because elements are selected on the scanned models.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.CVE.Data.GenIO;
using Ignytion.Math.Core;
using Xunit;

namespace GenIO.Tests
{
    /// <summary>GenioReader: the scan of a whole file, then the read of the selected elements.</summary>
    public class GenioReaderTests
    {
        /// <summary>
        /// With IgnoreDuplicateElements set, the repeated element name is reported through
        /// OnDuplicateElementFound and the scan still yields both models.
        /// </summary>
        private readonly GenioReader _reader = new() { FileName = DataLibraryTests.DataFile("models.gen"), IgnoreDuplicateElements = true };
        private readonly List<string> _events = new();

        public GenioReaderTests()
        {
            // Each handler writes its event kind followed by its fields, so assertions can match
            // events by a prefix such as "model" or "error 76 ".
            _reader.OnModelFound += (s, e) => _events.Add("model " + e.Name + " " + e.LineNumber);
            _reader.OnDuplicateElementFound += (s, e) => _events.Add("duplicate " + e.Name + " " + e.LineNumber);
            _reader.OnError += (s, e) => _events.Add("error " + e.LineNumber + " " + e.ErrorCondition);
            _reader.OnScanProgress += (s, e) => _events.Add("scan " + e.Percentage);
            _reader.OnReadProgress += (s, e) => _events.Add("read " + e.ModelName + " " + e.LineNumber);
            _reader.OnTriangleOptimization += (s, e) => _events.Add("triangles " + e.ModelName);
        }

        [Fact]
        public void Scan_FindsModelsElementsDuplicatesAndTheBadStatement()
        {
            Assert.True(_reader.ReadContent() > 0);
            Assert.Equal(2, _reader.Data.ModelCount);
            GenioModel site = _reader.Data[0], bad = _reader.Data[1];
            Assert.Equal(new[] { "model SITE 1", "duplicate P001 14", "model BAD 75" }, _events.Where(e => e.StartsWith("model") || e.StartsWith("duplicate")));
            Assert.Equal("scan 100", _events.Last(e => e.StartsWith("scan")));

            Assert.Equal(new[] { GenioElementType.PointString, GenioElementType.FeatureString, GenioElementType.ContourString, GenioElementType.TextString,
                GenioElementType.MasterString, GenioElementType.GeometryString, GenioElementType.Triangulation },
                Enumerable.Range(0, site.ElementCount).Select(i => site[i].ElementType).ToArray());
            Assert.Equal(new[] { 3L, 8, 18, 24, 28, 40, 57 }, Enumerable.Range(0, site.ElementCount).Select(i => site[i].Offset.LineNumber));
            // The scan records where each element starts but reads none of its records, so every
            // RecordCount is still 0.
            Assert.True(Enumerable.Range(0, site.ElementCount).All(i => site[i].IsValid && site[i].RecordCount == 0));
            Assert.Equal(105.5, site[2].StringOption.ContourLevel);
            Assert.Equal(GenioModelStatus.Ok, site.Status);

            Assert.False(bad[0].IsValid);
            Assert.Equal(Localizer.GetString("ErrElementHasInvalidOptions"), bad[0].ErrorCondition);
            Assert.Equal(GenioModelStatus.AllInvalid, bad.Status);
            Assert.False(bad.IsValid);
            Assert.Contains(_events, e => e.StartsWith("error 76 "));
            Assert.Contains("error 77 " + Localizer.GetString("ErrElementHasInvalidOptions"), _events);
        }

        [Fact]
        public void ReadData_ReadsOnlySelectedElementsAndMarksThemUnavailable()
        {
            _reader.ReadContent();
            GenioModel site = _reader.Data[0];
            // Every SITE element except index 2, the contour string, is selected, plus BAD's first
            // element, which makes six.
            for (int i = 0; i < site.ElementCount; i++) site[i].IsSelected = i != 2;
            _reader.Data[1][0].IsSelected = true;
            Assert.Equal(6, _reader.NumberOfSelectedElements);

            var read = new Dictionary<int, int>();
            Vec3D feature = default, text = default;
            string label = null;
            _reader.OnElementRead += (s, e) =>
            {
                // Record counts are captured inside the event because after ReadData each read
                // element is unavailable and its RecordCount is back to 0.
                read[e.ElementIndex] = e.Model[e.ElementIndex].RecordCount;
                if (e.ElementIndex == 1) feature = e.Model[1].GetCoordinate(2);
                if (e.ElementIndex == 3) { text = ((GenioTextString)e.Model[3])[0].Vector; label = ((GenioTextString)e.Model[3])[0].TextString; }
                if (e.ElementIndex == 1) Assert.Equal(2, e.Model[1].GetDisconSegmentPoints().Count);
            };
            _events.Clear();
            // ReadData returns 6, matching the selected count, although BAD's invalid element
            // raises no read progress event.
            Assert.Equal(6, _reader.ReadData());

            Assert.Equal(new Dictionary<int, int> { [0] = 3, [1] = 4, [3] = 1, [4] = 4, [5] = 4, [6] = 6 }, read);
            Assert.Equal(new Vec3D(32, -41, 4), feature);
            Assert.Equal(new Vec3D(70, 80, 9), text);
            Assert.Equal("HELLO WORLD ", label);
            Assert.Contains("read SITE 57", _events);
            Assert.Contains("triangles SITE", _events);
            Assert.DoesNotContain(_events, e => e.StartsWith("read BAD"));
            Assert.False(site[2].IsUnavailable);
            Assert.True(Enumerable.Range(0, site.ElementCount).Where(i => i != 2).All(i => site[i].IsUnavailable && site[i].IsValidRead && site[i].RecordCount == 0));
            // Reading clears the selection, so the selected count drops from 6 to 0.
            Assert.Equal(0, _reader.NumberOfSelectedElements);
        }
    }
}
