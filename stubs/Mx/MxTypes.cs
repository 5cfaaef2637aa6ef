// Stand-in for the enums, event arguments and exception of the model-file data library: only the
// members the model-file import form and its builder use.
using System;

namespace Autodesk.CVE.Data.Mx
{
    /// <summary>The type of an element, named after the source its data came from.</summary>
    public enum MxElementType
    {
        AsciiPointWithCodes,
        AsciiPointLinePolygonWithCodes,
        AsciiContourWithCodes,
        AsciiPointWithoutCodes,
        AsciiPointLinePolygonWithoutCodes,
        AsciiContourWithoutCodes,
        AsciiPointDescriptionCodeList,
        AsciiPointLineArcDescriptionCodeList,
        AsciiContourDescriptionCodeList,
        MicrosurvInpFile,
        TrimbleMicrosurv300Inp,
        LandXML11,
        LandXML12,
        LandXML20,
        ExcelXlsxKoordinaten,
        ExcelXlsKoordinaten,
        ExcelCsvKoordinaten,
        GsiRawDataAutodetect,
        G3dTinFile,
        Triangulation,
        Contour
    }

    /// <summary>What the scan found of a model.</summary>
    public enum MxModelStatus
    {
        /// <summary>Every element is supported; some may be invalid.</summary>
        Ok,

        /// <summary>The model holds no valid element.</summary>
        Error,

        /// <summary>No valid element of the model is supported.</summary>
        Unsupported,

        /// <summary>Some elements mix 2D and 3D vertices and are not supported; others are.</summary>
        UnsupportedVertexGroup,

        /// <summary>Not given by this stand-in.</summary>
        UnsupportedRuleGroup,

        /// <summary>Not given by this stand-in.</summary>
        Unimplemented
    }

    /// <summary>The programs an element can be built for.</summary>
    public enum MxBuildTarget
    {
        Civil3D
    }

    /// <summary>A model found by the scan.</summary>
    public class MxScanItemEventArgs : EventArgs
    {
    }

    /// <summary>Scan or read progress; FileOffset is a character position in the file.</summary>
    public class MxProgressEventArgs : EventArgs
    {
        public long FileOffset { get; set; }
        public int Percentage { get; set; }
        public string ModelName { get; set; }
    }

    /// <summary>A line of the file the scan could not take, at its character position.</summary>
    public class MxErrorEventArgs : EventArgs
    {
        public long FileOffset { get; set; }
        public string ErrorCondition { get; set; }
    }

    /// <summary>An element whose data has been read; the data stays loaded during the event.</summary>
    public class MxReadEventArgs : EventArgs
    {
        public MxModel Model { get; set; }
        public int ElementIndex { get; set; }
    }

    /// <summary>
    /// Triangulation progress: both counts 0 while its faces are read, otherwise the points left
    /// (CurrentPoints) of those read (TotalPoints) once the duplicates are dropped.
    /// </summary>
    public class MxTriangleOptimizerEventArgs : EventArgs
    {
        public string ModelName { get; set; }
        public string ElementName { get; set; }
        public int TotalPoints { get; set; }
        public int CurrentPoints { get; set; }
    }

    /// <summary>A model file that cannot be read.</summary>
    [Serializable]
    public class MxException : Exception
    {
        public MxException(string message) : base(message)
        {
        }

        public MxException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
