/*
 * Reads a GENIO file in two passes. ReadContent scans every line once and builds models and their
 * elements in Data, passing over element data and giving each option and element the line number
 * and byte offset where it was found. ReadData then has each readable element read its own data
 * from the file by name, raises events, and marks the element unavailable afterwards. While
 * scanning, the latest format, order and angle options are kept and attached to each element
 * found, and a GENIO statement resets them. Problems are reported through OnError, and a
 * GenioException thrown while reading an element is caught and reported the same way.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Scans a GENIO file into models and elements, then reads the data of the selected ones.
    /// <para>A model starts at a <c>GENIO,name</c> statement and ends at <c>GEOF</c>. Within it,
    /// the 001 (FORMAT), 003 (order) and 017 (angle) options hold for the elements that follow,
    /// 080 starts a string and 090 a triangulation. A line starting with a blank is a comment, and
    /// other statements are passed over.</para>
    /// </summary>
    public class GenioReader : IDisposable
    {
        /// <summary>
        /// Open only during ReadContent, which closes it when the scan ends; element reads open the
        /// file by name.
        /// </summary>
        private FileStream _stream;
        /// <summary>
        /// Starts at 0 and ReadLine increments it, so after a read it is the 1-based number of the
        /// line just returned.
        /// </summary>
        private long _lineNumber;
        /// <summary>
        /// Byte offset where the last returned line starts; it is passed with the line number to
        /// each option and element created from that line.
        /// </summary>
        private long _lineOffset;
        /// <summary>
        /// Byte position just past the last line read, kept beside the stream so that
        /// SkipToStatement can rewind and progress can be computed.
        /// </summary>
        private long _position;

        public GenioBuildTarget BuildTarget { get; set; }
        public bool KeepDataInMemory { get; set; }
        public bool EnableDebugBackdoor { get; set; }
        public bool SkipNullTriangles { get; set; }
        public bool SkipPointLabelReferences { get; set; }
        public bool SkipAdjoiningTriangleData { get; set; }
        public bool OptimizedTriangleReading { get; set; }
        public bool IgnoreDuplicateElements { get; set; }
        public string FileName { get; set; }
        public GenioData Data { get; } = new();

        public event EventHandler<GenioScanItemEventArgs> OnModelFound;
        public event EventHandler<GenioScanItemEventArgs> OnDuplicateElementFound;
        public event EventHandler<GenioProgressEventArgs> OnScanProgress;
        public event EventHandler<GenioErrorEventArgs> OnError;
        public event EventHandler<GenioProgressEventArgs> OnReadProgress;
        public event EventHandler<GenioReadEventArgs> OnElementRead;
        public event EventHandler<GenioTriangleOptimizerEventArgs> OnTriangleOptimization;

        /// <summary>
        /// The selected elements that can still be read; imported elements stay selected, so
        /// unavailable ones are left out.
        /// </summary>
        public int NumberOfSelectedElements
        {
            get
            {
                int count = 0;
                for (int m = 0; m < Data.ModelCount; m++)
                {
                    for (int e = 0; e < Data[m].ElementCount; e++)
                    {
                        if (IsReadable(Data[m][e])) count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// ReadData sets IsUnavailable after each attempt, so a second ReadData call skips elements
        /// already tried.
        /// </summary>
        private static bool IsReadable(GenioElement element)
        {
            return element.IsSelected && element.IsValid && element.IsSupported && !element.IsUnavailable;
        }

        /// <summary>
        /// Scans the file into Data without loading element data, and returns the number of
        /// characters read.
        /// </summary>
        public long ReadContent()
        {
            // Closing first lets ReadContent be called again; Data is not cleared here.
            CloseFile();
            _stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read, 65536);
            _lineNumber = 0;
            _position = 0;
            // At least 1, so the progress percentage never divides by zero on an empty file.
            long length = Math.Max(1, _stream.Length);
            GenioModel model = null;
            // Options in force for the elements that follow; they stay null until set and are
            // reset at each GENIO statement.
            OptionFormat format = null;
            OptionOrder order = null;
            OptionAngle angle = null;
            string line;
            while ((line = ReadLine()) != null)
            {
                // Progress is raised only when the count is a multiple of 1000 at this point, and
                // lines passed over by the element scans are not checked, so reports can be sparse
                // inside large elements.
                if (_lineNumber % 1000 == 0) RaiseScanProgress(length);
                // Empty lines and lines starting with any whitespace, including a tab, are
                // comments.
                if (line.Length == 0 || char.IsWhiteSpace(line[0])) continue;
                // The upper-cased copy is used only for keyword matching; names are taken from the
                // original line and keep their case.
                string statement = line.ToUpperInvariant();
                if (statement.StartsWith("GENIO", StringComparison.Ordinal))
                {
                    // The previous model is validated before a new one starts, just as at GEOF and
                    // at the end of the file.
                    model?.ValidateScannedData();
                    int comma = line.IndexOf(',');
                    // The name is the text after the first comma, or after the five letters GENIO
                    // when there is no comma; for example, GENIO,Site A gives Site A.
                    model = new GenioModel(comma < 0 ? line.Substring(5).Trim() : line.Substring(comma + 1).Trim(), _lineNumber, _lineOffset);
                    Data.AddModel(model);
                    format = null;
                    order = null;
                    angle = null;
                    OnModelFound?.Invoke(this, new GenioScanItemEventArgs { Name = model.Name, LineNumber = _lineNumber });
                }
                else if (statement.StartsWith("GEOF", StringComparison.Ordinal))
                {
                    model?.ValidateScannedData();
                    // After GEOF, elements are outside any model until the next GENIO statement.
                    model = null;
                }
                else if (statement.StartsWith("FINISH", StringComparison.Ordinal))
                {
                    // FINISH ends the scan even if more lines follow.
                    break;
                }
                else if (statement.StartsWith("001", StringComparison.Ordinal))
                {
                    format = new OptionFormat(line, _lineNumber, _lineOffset);
                    // An invalid option is reported but kept in force, so ScanString marks each
                    // string that follows as invalid.
                    if (!format.IsValid) RaiseError(format.ErrorCondition);
                }
                else if (statement.StartsWith("003", StringComparison.Ordinal))
                {
                    order = new OptionOrder(line, _lineNumber, _lineOffset);
                    if (!order.IsValid) RaiseError(order.ErrorCondition);
                }
                else if (statement.StartsWith("017", StringComparison.Ordinal))
                {
                    angle = new OptionAngle(line, _lineNumber, _lineOffset);
                    if (!angle.IsValid) RaiseError(angle.ErrorCondition);
                }
                else if (statement.StartsWith("080", StringComparison.Ordinal) || statement.StartsWith("090", StringComparison.Ordinal))
                {
                    // The second character picks the kind: 080 is a string and 090 a
                    // triangulation. Scanning runs before the model check, so the data lines are
                    // passed over even when the element is then rejected.
                    GenioElement element = statement[1] == '8' ? ScanString(line, format, order, angle) : ScanTriangulation(line, format, order, angle);
                    if (model == null)
                    {
                        // The scanned element is dropped and added nowhere.
                        RaiseError(Localizer.GetString("ErrElementOutsideModel"));
                    }
                    else if (model.IsElementDuplicate(element.Name))
                    {
                        // Duplicates are always reported. IgnoreDuplicateElements decides only
                        // whether the later element is added; when it is true, the first element
                        // with that name is the one kept.
                        OnDuplicateElementFound?.Invoke(this, new GenioScanItemEventArgs { Name = element.Name, LineNumber = element.Offset.LineNumber });
                        if (!IgnoreDuplicateElements) model.AddElement(element);
                    }
                    else
                    {
                        model.AddElement(element);
                    }
                }
            }
            model?.ValidateScannedData();
            RaiseScanProgress(length);
            long read = _position;
            CloseFile();
            return read;
        }

        private GenioElement ScanString(string line, OptionFormat format, OptionOrder order, OptionAngle angle)
        {
            OptionString option = new(line, _lineNumber, _lineOffset);
            GenioElement element = CreateElement(option);
            // With no 001 statement in force, the default format for this element's type is used.
            element.FormatOption = format ?? new OptionFormat(GenioFormatter.GetFormatStatement(element.ElementType), _lineNumber, _lineOffset);
            // Order stays null when none is given, unlike format and angle, which both get
            // defaults.
            element.OrderOption = order;
            element.AngleOption = angle ?? new OptionAngle();
            // With any option invalid, the record layout cannot be followed, so the scan jumps to
            // the next statement.
            if (!option.IsValid || !element.FormatOption.IsValid || (order != null && !order.IsValid) || !element.AngleOption.IsValid)
            {
                SetInvalid(element, Localizer.GetString("ErrElementHasInvalidOptions"));
                SkipToStatement();
            }
            else if (!SkipStringData(element.FormatOption, option))
            {
                // Reaching the end of the file before a terminator record leaves the element
                // invalid.
                SetInvalid(element, Localizer.GetString("ErrElementHasNoTerminator"));
            }
            return element;
        }

        private GenioElement ScanTriangulation(string line, OptionFormat format, OptionOrder order, OptionAngle angle)
        {
            OptionTriangulation option = new(line, _lineNumber, _lineOffset);
            GenioTriangulation element = new(option);
            element.FormatOption = format ?? new OptionFormat("001FORMAT(9I8/6A4,I8/5(3D23.17/),2D23.17)", _lineNumber, _lineOffset);
            element.OrderOption = order;
            element.AngleOption = angle ?? new OptionAngle();
            element.DefaultTriangulationFormatValidation();
            // With an invalid header the triangle count is not used, and the data is skipped up to
            // the next statement.
            if (!option.IsValid)
            {
                SkipToStatement();
                return element;
            }
            // Each triangle occupies eight lines, so 100 triangles pass over 800 lines;
            // multiplying by 8L keeps the product a long.
            for (long i = 0; i < option.NumTriangles * 8L; i++)
            {
                if (ReadLine() == null)
                {
                    SetInvalid(element, Localizer.GetString("ErrTriangulationIncomplete"));
                    break;
                }
            }
            return element;
        }

        private void SetInvalid(GenioElement element, string errorCondition)
        {
            // Clearing LocalIsValid is what makes IsReadable leave the element out of ReadData.
            element.LocalIsValid = false;
            element.ErrorCondition = errorCondition;
            RaiseError(errorCondition);
        }

        /// <summary>
        /// The element class follows the string's dimension, and where several kinds share a
        /// dimension, the first letter of its label.
        /// </summary>
        private static GenioElement CreateElement(OptionString option)
        {
            // A missing or empty label gives a space, which falls to the last class listed for
            // each dimension.
            char kind = string.IsNullOrEmpty(option.Name) ? ' ' : char.ToUpperInvariant(option.Name[0]);
            // For example, dimension 6 with label T1 gives a text string, E1 an end area string,
            // and any other label a master string. Unlisted dimensions give a point string for
            // labels starting with P and a feature string otherwise.
            return option.Dimension switch
            {
                2 => kind == 'C' ? new GenioContourString(option) : new GenioOsppString(option),
                4 => kind == 'S' ? new GenioSurveyStationString(option) : kind == 'O' ? new GenioSurveyObservationString(option) : new GenioSurveyObjectString(option),
                5 => kind == 'L' ? new GenioLongSectionString(option) : kind == 'X' ? new GenioCrossSectionString(option) : new GenioInterfaceString(option),
                6 => kind == 'T' ? new GenioTextString(option) : kind == 'E' ? new GenioEndAreaString(option) : new GenioMasterString(option),
                7 => new GenioCadastreString(option),
                10 => kind == 'H' ? new GenioMassHaulString(option) : kind == 'A' ? new GenioAreaString(option) : kind == 'S' ? new GenioSchemeVolumeString(option) : new GenioVolumeString(option),
                12 => new GenioGeometryString(option),
                _ => kind == 'P' ? new GenioPointString(option) : new GenioFeatureString(option)
            };
        }

        /// <summary>
        /// Passes over a string's records up to and including its terminator, testing the X and Y
        /// of each point in a record as the element's own read does.
        /// </summary>
        private bool SkipStringData(OptionFormat format, OptionString option)
        {
            // The dimension is the number of fields per point when it divides the field count;
            // otherwise the whole record is one point. With 6 fields and dimension 3, points at
            // fields 0 and 3 are tested; with 5 fields, only field 0 is.
            int step = option.Dimension > 0 && format.FieldCount % option.Dimension == 0 ? option.Dimension : format.FieldCount;
            // A record can span several lines, and all of them are read before any field is
            // tested.
            string[] lines = new string[format.NumberOfLinesPerRecord];
            while (true)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    // End of file inside a record means no terminator was found.
                    if ((lines[i] = ReadLine()) == null) return false;
                }
                for (int field = 0; field + 1 < format.FieldCount; field += step)
                {
                    // A point whose X or Y does not parse is passed over instead of failing the
                    // scan.
                    if (!TryGetNumber(format.GetField(lines, field), out double x) || !TryGetNumber(format.GetField(lines, field + 1), out double y)) continue;
                    // The match is exact equality; the remaining lines of this record have already
                    // been consumed.
                    if (x == option.TerminatorX && y == option.TerminatorY) return true;
                }
            }
        }

        private static bool TryGetNumber(string text, out double value)
        {
            // Fortran-style D exponents become E before parsing with the invariant culture; for
            // example, 1.5D+03 gives 1500.
            return double.TryParse(text.Trim().Replace('D', 'E').Replace('d', 'E'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// After a statement whose data cannot be followed, passes over lines up to the next
        /// statement, which is then read as usual.
        /// </summary>
        private void SkipToStatement()
        {
            while (true)
            {
                // Saves the position and counters before each line so that a found statement can
                // be put back.
                long position = _position, lineNumber = _lineNumber, lineOffset = _lineOffset;
                string line = ReadLine();
                if (line == null) return;
                string statement = line.ToUpperInvariant();
                if (statement.StartsWith("GENIO") || statement.StartsWith("GEOF") || statement.StartsWith("FINISH") || statement.StartsWith("001")
                    || statement.StartsWith("003") || statement.StartsWith("017") || statement.StartsWith("080") || statement.StartsWith("090"))
                {
                    // Restoring both the stream and the counters lets ReadContent's loop read the
                    // statement line again as usual.
                    _stream.Position = _position = position;
                    _lineNumber = lineNumber;
                    _lineOffset = lineOffset;
                    return;
                }
            }
        }

        /// <summary>Reads one line, ended by \n or \r\n, keeping its line number and byte offset.</summary>
        private string ReadLine()
        {
            // Reads byte by byte and turns each byte into one char.
            int b = _stream.ReadByte();
            if (b < 0) return null;
            // The line starts where the previous one ended.
            _lineOffset = _position;
            _lineNumber++;
            StringBuilder sb = new();
            while (b >= 0 && b != '\n')
            {
                sb.Append((char)b);
                b = _stream.ReadByte();
            }
            // This is the position after the \n, or the end of the file for a final line without
            // one.
            _position = _stream.Position;
            // Removes only the \r of a \r\n ending.
            if (sb.Length > 0 && sb[sb.Length - 1] == '\r') sb.Length--;
            return sb.ToString();
        }

        private void RaiseScanProgress(long length)
        {
            // The percentage comes from bytes read and is capped at 100; for example, 32768 of
            // 65536 bytes gives 50.
            OnScanProgress?.Invoke(this, new GenioProgressEventArgs { LineNumber = _lineNumber, Percentage = (int)Math.Min(100, _position * 100 / length) });
        }

        private void RaiseError(string errorCondition)
        {
            OnError?.Invoke(this, new GenioErrorEventArgs { LineNumber = _lineNumber, ErrorCondition = errorCondition });
        }

        /// <summary>
        /// Reads the data of the selected, valid, supported elements that are still available,
        /// raising OnElementRead for each one read, then marks them unavailable. Returns the
        /// number of elements processed.
        /// </summary>
        public int ReadData()
        {
            // The total is taken once before reading because elements become unavailable as they
            // are read and drop out of the count.
            int total = Math.Max(1, NumberOfSelectedElements);
            int processed = 0;
            for (int m = 0; m < Data.ModelCount; m++)
            {
                GenioModel model = Data[m];
                for (int index = 0; index < model.ElementCount; index++)
                {
                    GenioElement element = model[index];
                    if (!IsReadable(element)) continue;
                    // Progress reports the share done before this element, so the first report is
                    // 0.
                    OnReadProgress?.Invoke(this, new GenioProgressEventArgs { ModelName = model.Name, LineNumber = element.Offset.LineNumber, Percentage = Math.Min(100, processed * 100 / total) });
                    bool read;
                    try
                    {
                        // Triangulations read with the reader's skip and optimization settings;
                        // other elements read themselves from the file.
                        read = element is GenioTriangulation triangulation ? ReadTriangulation(model, triangulation) : element.Read(FileName);
                    }
                    catch (GenioException exception)
                    {
                        read = false;
                        // A thrown GenioException counts as a failed read, and its message becomes
                        // the element's error.
                        element.ErrorCondition = exception.Message;
                    }
                    if (read)
                    {
                        OnElementRead?.Invoke(this, new GenioReadEventArgs { Model = model, ElementIndex = index });
                    }
                    else
                    {
                        // Uses a generic message when the element set no error of its own.
                        OnError?.Invoke(this, new GenioErrorEventArgs { LineNumber = element.Offset.LineNumber, ErrorCondition = element.ErrorCondition ?? Localizer.GetString("ErrElementReadFailed") });
                    }
                    // Set whether or not the read succeeded, so no element is attempted twice.
                    element.IsUnavailable = true;
                    // Records are dropped only after the OnElementRead handlers have run.
                    if (!KeepDataInMemory) element.Clear(false);
                    processed++;
                }
            }
            return processed;
        }

        private bool ReadTriangulation(GenioModel model, GenioTriangulation triangulation)
        {
            // Forwards the element's progress callback to OnTriangleOptimization, with the status
            // text as ElementName.
            GenioElement.TriangulationEventTrigger trigger = (status, current, count) => OnTriangleOptimization?.Invoke(this,
                new GenioTriangleOptimizerEventArgs { ModelName = model.Name, ElementName = status, CurrentPoints = current, TotalPoints = count });
            return OptimizedTriangleReading
                ? triangulation.ReadOptimized(FileName, SkipNullTriangles, SkipPointLabelReferences, SkipAdjoiningTriangleData, trigger)
                : triangulation.Read(FileName, SkipNullTriangles, SkipPointLabelReferences, SkipAdjoiningTriangleData, trigger);
        }

        public bool GenerateSurfaceBreaklines(GenioTriangulation triangulation)
        {
            // Uses the same callback forwarding without a model name, because only the
            // triangulation is passed in.
            return triangulation.GenerateSurfaceBreaklines((status, current, count) => OnTriangleOptimization?.Invoke(this,
                new GenioTriangleOptimizerEventArgs { ElementName = status, CurrentPoints = current, TotalPoints = count }));
        }

        /// <summary>Closes the scan stream; safe to call at any time.</summary>
        public void CloseFile()
        {
            _stream?.Dispose();
            _stream = null;
        }

        public void Dispose()
        {
            CloseFile();
            // Besides closing the stream, also clears the scanned Data.
            Data.Clear();
        }
    }
}
