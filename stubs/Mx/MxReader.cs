// Stand-in for the reader of the model-file data library: the model files of the other road-design
// program are in a format not available here, so it reads a small text form of them instead:
//
//   MXMODEL 1                               the first line: names the file a model file
//   MODEL <name>                            starts a model; the name is the rest of the line
//   ELEMENT <type> <name> [<subreference>]  starts an element of the model; <type> names an MxElementType
//   <x> <y> [<z>]                           a vertex of the element
//   TRIANGLE <a> <b> <c>                    a face of a Triangulation element, by 0-based vertex index
//
// Fields are separated by blanks, numbers use '.' as the decimal sign, and blank lines and lines
// starting with ';' are passed over. An element with a line that does not parse, or with no
// vertices, is invalid; one whose vertices mix 2D and 3D is not supported. Offsets are character
// positions in the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.CVE.Data.Mx
{
    /// <summary>
    /// Scans a model file into models and elements, then reads the vertices of the selected ones.
    /// </summary>
    public class MxReader
    {
        private const string Header = "MXMODEL 1";

        /// <summary>The text of the file during a scan or a read.</summary>
        private string text;

        /// <summary>The file ReadContent scans.</summary>
        public string FileName { get; set; }

        /// <summary>Reads triangulations as points only, without duplicates and faces.</summary>
        public bool OptimizedTriangleReading { get; set; }

        public MxData Data { get; } = new MxData();

        public event EventHandler<MxScanItemEventArgs> OnModelFound;
        public event EventHandler<MxProgressEventArgs> OnScanProgress;
        public event EventHandler<MxErrorEventArgs> OnError;
        public event EventHandler<MxProgressEventArgs> OnReadProgress;
        public event EventHandler<MxReadEventArgs> OnElementRead;
        public event EventHandler<MxTriangleOptimizerEventArgs> OnTriangleOptimization;

        /// <summary>The selected, valid, supported elements not read yet.</summary>
        public int NumberOfSelectedElements
        {
            get
            {
                var count = 0;
                for (var m = 0; m < Data.ModelCount; m++)
                {
                    for (var e = 0; e < Data[m].ElementCount; e++)
                    {
                        if (IsReadable(Data[m][e])) count++;
                    }
                }
                return count;
            }
        }

        /// <summary>True when the file's first line is the model-file header.</summary>
        public bool IsMxModelFile(string fileName)
        {
            try
            {
                using (var reader = new StreamReader(fileName))
                    return reader.ReadLine()?.Trim() == Header;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Scans FileName into Data, which it clears first, keeping no vertices; returns the number
        /// of characters read.
        /// </summary>
        public long ReadContent()
        {
            Open(FileName);
            Data.Clear();
            MxModel model = null;
            MxElement element = null;
            var lineCount = 0;
            foreach (var (offset, fields) in Lines(0).Skip(1))
            {
                if (++lineCount % 1000 == 0) RaiseScanProgress(offset);
                if (fields[0] == "MODEL" || fields[0] == "ELEMENT")
                {
                    EndElement(element);
                    element = null;
                }
                if (fields[0] == "MODEL")
                {
                    model?.Validate();
                    model = new MxModel(string.Join(" ", fields.Skip(1)));
                    Data.Add(model);
                    OnModelFound?.Invoke(this, new MxScanItemEventArgs());
                }
                else if (fields[0] == "ELEMENT")
                {
                    element = StartElement(model, fields, offset);
                }
                else if (element == null)
                {
                    RaiseError(offset, "The line is outside an element.");
                }
                else
                {
                    Invalidate(element, element.Parse(fields), offset);
                }
            }
            EndElement(element);
            model?.Validate();
            long length = text.Length;
            RaiseScanProgress(length);
            CloseFile();
            return length;
        }

        /// <summary>
        /// Reads the vertices of the selected, valid, supported elements not read yet from fileName,
        /// raising OnElementRead for each, then marks them unavailable and drops their data; returns
        /// the number of elements read.
        /// </summary>
        public int ReadData(string fileName)
        {
            Open(fileName);
            var total = Math.Max(1, NumberOfSelectedElements);
            var read = 0;
            for (var m = 0; m < Data.ModelCount; m++)
            {
                var model = Data[m];
                for (var index = 0; index < model.ElementCount; index++)
                {
                    var element = model[index];
                    if (!IsReadable(element)) continue;
                    OnReadProgress?.Invoke(this, new MxProgressEventArgs { ModelName = model.Name, FileOffset = element.DataOffset, Percentage = read * 100 / total });
                    ReadElement(model, element);
                    OnElementRead?.Invoke(this, new MxReadEventArgs { Model = model, ElementIndex = index });
                    element.IsUnavailable = true;
                    element.ClearData();
                    read++;
                }
            }
            CloseFile();
            return read;
        }

        /// <summary>Drops the text of the file read; safe to call at any time.</summary>
        public void CloseFile()
        {
            text = null;
        }

        private static bool IsReadable(MxElement element)
        {
            return element.IsSelected && element.IsValid && element.IsSupported && !element.IsUnavailable;
        }

        private void Open(string fileName)
        {
            try
            {
                text = File.ReadAllText(fileName);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                throw new MxException("The model file cannot be read: " + fileName, exception);
            }
            if (!IsMxModelFile(fileName))
                throw new MxException("Not a model file: " + fileName);
        }

        /// <summary>The lines from start on that hold fields, with their offsets, split at blanks.</summary>
        private IEnumerable<(long Offset, string[] Fields)> Lines(long start)
        {
            for (var offset = (int)start; offset < text.Length;)
            {
                var end = text.IndexOf('\n', offset);
                if (end < 0) end = text.Length;
                var fields = text.Substring(offset, end - offset).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length > 0 && !fields[0].StartsWith(";", StringComparison.Ordinal)) yield return (offset, fields);
                offset = end + 1;
            }
        }

        /// <summary>The element of an ELEMENT line, added to model; null when the line is wrong.</summary>
        private MxElement StartElement(MxModel model, string[] fields, long offset)
        {
            if (model == null)
            {
                RaiseError(offset, "The element is outside a model.");
                return null;
            }
            if (fields.Length < 3 || fields.Length > 4 || !Enum.IsDefined(typeof(MxElementType), fields[1]))
            {
                RaiseError(offset, "Not an element line: " + string.Join(" ", fields));
                return null;
            }
            var type = (MxElementType)Enum.Parse(typeof(MxElementType), fields[1]);
            var subReference = fields.Length == 4 ? fields[3] : string.Empty;
            var element = type == MxElementType.Triangulation
                ? new MxTriangulation(fields[2], subReference, offset)
                : new MxElement(type, fields[2], subReference, offset);
            model.Add(element);
            return element;
        }

        /// <summary>Validates a scanned element, counts its faces and drops its data.</summary>
        private void EndElement(MxElement element)
        {
            if (element == null) return;
            if (element.IsValid) Invalidate(element, element.Validate(), element.DataOffset);
            if (element is MxTriangulation triangulation) triangulation.NumRecords = triangulation.Faces.Count;
            element.ClearData();
        }

        private void Invalidate(MxElement element, string errorCondition, long offset)
        {
            if (errorCondition == null) return;
            if (element.IsValid) element.ErrorCondition = errorCondition;
            element.IsValid = false;
            RaiseError(offset, errorCondition);
        }

        /// <summary>Reads the lines of an element again, from its ELEMENT line to the next MODEL or ELEMENT.</summary>
        private void ReadElement(MxModel model, MxElement element)
        {
            var triangulation = element as MxTriangulation;
            if (triangulation != null)
            {
                triangulation.PointsOnly = OptimizedTriangleReading;
                if (!OptimizedTriangleReading) RaiseTriangleOptimization(model, element, 0, 0);
            }
            element.ClearData();
            var error = "The element is no longer where the scan found it.";
            foreach (var (offset, fields) in Lines(element.DataOffset))
            {
                if (offset == element.DataOffset && fields[0] == "ELEMENT" && fields.Length > 2 && fields[2] == element.Name)
                {
                    error = null;
                    continue;
                }
                if (fields[0] == "MODEL" || fields[0] == "ELEMENT") break;
                error = error ?? element.Parse(fields);
            }
            error = error ?? element.Validate();
            element.IsValidRead = error == null;
            if (error != null) element.ErrorCondition = error;
            if (triangulation != null && OptimizedTriangleReading)
            {
                var total = triangulation.Vertices.Count;
                triangulation.RemoveDuplicatePoints();
                RaiseTriangleOptimization(model, element, total, triangulation.Vertices.Count);
            }
        }

        private void RaiseScanProgress(long offset)
        {
            OnScanProgress?.Invoke(this, new MxProgressEventArgs { FileOffset = offset, Percentage = (int)(offset * 100 / Math.Max(1, text.Length)) });
        }

        private void RaiseError(long offset, string errorCondition)
        {
            OnError?.Invoke(this, new MxErrorEventArgs { FileOffset = offset, ErrorCondition = errorCondition });
        }

        private void RaiseTriangleOptimization(MxModel model, MxElement element, int total, int current)
        {
            OnTriangleOptimization?.Invoke(this, new MxTriangleOptimizerEventArgs { ModelName = model.Name, ElementName = element.Name, TotalPoints = total, CurrentPoints = current });
        }
    }
}
