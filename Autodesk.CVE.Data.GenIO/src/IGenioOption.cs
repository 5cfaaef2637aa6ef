namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// A statement read from a GENIO file (an option or a model), with where it was found.
    /// </summary>
    public interface IGenioOption
    {
        GenioFileOffset Offset { get; }
        bool IsValid { get; }
        string ErrorCondition { get; }
    }
}
