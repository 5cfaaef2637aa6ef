namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Scheme volume string element: records laid out as in the volume string.
    /// </summary>
    public class GenioSchemeVolumeString : GenioVolumeString
    {
        public override GenioElementType ElementType => GenioElementType.SchemeVolumeString;

        public GenioSchemeVolumeString() { }
        public GenioSchemeVolumeString(OptionString option) : base(option) { }
    }
}
