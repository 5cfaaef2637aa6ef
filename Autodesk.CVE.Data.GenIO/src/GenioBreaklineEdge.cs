namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>A triangulation edge between two points, with the edge reference it carries.</summary>
    public class GenioBreaklineEdge
    {
        public int IndexA { get; }
        public int IndexB { get; }
        public string Reference { get; }

        public GenioBreaklineEdge(int indexA, int indexB, string reference)
        {
            IndexA = indexA;
            IndexB = indexB;
            Reference = reference;
        }
    }
}
