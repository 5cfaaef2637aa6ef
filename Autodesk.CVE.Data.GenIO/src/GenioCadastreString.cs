using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Cadastre string element: each record holds a point, a symbol reference bearing and the raw
    /// texts of the survey point, feature code and cadastral point.
    /// </summary>
    public class GenioCadastreString : GenioRecordString<GenioCadastreString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.CadastreString;
        protected override bool IsPointString => true;

        public GenioCadastreString() { }
        public GenioCadastreString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            rec.SymRefBearing = Conversion.GetGenioDouble(fields[index++].Trim());
            rec.SurveyPoint = fields[index++];
            rec.FeatureCode = fields[index++];
            rec.CadastralPoint = fields[index++];
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public double SymRefBearing;
            public string SurveyPoint;
            public string FeatureCode;
            public string CadastralPoint;
        }
    }
}
