using System;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Where a statement starts in a GENIO file: its 1-based line number and the byte offset of
    /// the start of that line.
    /// </summary>
    [Serializable]
    public class GenioFileOffset
    {
        public long LineNumber { get; set; }
        public long FileOffset { get; set; }

        public GenioFileOffset() { }
        public GenioFileOffset(long lineNumber, long fileOffset)
        {
            LineNumber = lineNumber;
            FileOffset = fileOffset;
        }
    }
}
