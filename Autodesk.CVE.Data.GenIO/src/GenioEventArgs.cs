using System;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>A model or a duplicate element found while scanning.</summary>
    public class GenioScanItemEventArgs : EventArgs
    {
        public string Name { get; set; }
        public long LineNumber { get; set; }
    }

    /// <summary>Scan or read progress; Percentage stays within 0..100.</summary>
    public class GenioProgressEventArgs : EventArgs
    {
        public long LineNumber { get; set; }
        public int Percentage { get; set; }
        public string ModelName { get; set; }
    }

    public class GenioErrorEventArgs : EventArgs
    {
        public long LineNumber { get; set; }
        public string ErrorCondition { get; set; }
    }

    /// <summary>An element whose data has been read; its data stays loaded during the event.</summary>
    public class GenioReadEventArgs : EventArgs
    {
        public GenioModel Model { get; set; }
        public int ElementIndex { get; set; }
    }

    /// <summary>
    /// Triangulation progress: both counts 0 means the surface is being built, otherwise its
    /// points are being optimized.
    /// </summary>
    public class GenioTriangleOptimizerEventArgs : EventArgs
    {
        public string ModelName { get; set; }
        public string ElementName { get; set; }
        public int CurrentPoints { get; set; }
        public int TotalPoints { get; set; }
    }
}
