using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Survey station string element: each record holds a point and the raw text of a station
    /// label.
    /// </summary>
    public class GenioSurveyStationString : GenioRecordString<GenioSurveyStationString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.SurveyStationString;
        protected override bool IsPointString => true;

        public GenioSurveyStationString() { }
        public GenioSurveyStationString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            rec.Station = fields[index++];
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public string Station;
        }
    }
}
