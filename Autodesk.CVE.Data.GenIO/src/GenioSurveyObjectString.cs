namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Survey object string element: records laid out as in the survey observation string.
    /// </summary>
    public class GenioSurveyObjectString : GenioSurveyObservationString
    {
        public override GenioElementType ElementType => GenioElementType.SurveyObjectString;

        public GenioSurveyObjectString() { }
        public GenioSurveyObjectString(OptionString option) : base(option) { }
    }
}
