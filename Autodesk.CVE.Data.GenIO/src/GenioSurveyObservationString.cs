/*
 * Builds survey observation records, each pairing an already-read point with the next field as raw
 * observation text. ConvertRecord reads the field at index and moves index on by one, so the
 * caller's index then points at the next unread field.
 */
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO
{
    /// <summary>
    /// Survey observation string element: each record holds a point and the raw text of an
    /// observation.
    /// </summary>
    public class GenioSurveyObservationString : GenioRecordString<GenioSurveyObservationString.Record>
    {
        public override GenioElementType ElementType => GenioElementType.SurveyObservationString;
        protected override bool IsPointString => true;

        public GenioSurveyObservationString() { }
        public GenioSurveyObservationString(OptionString option) : base(option) { }

        protected override Vec3D VectorOf(Record record) => record.Vector;

        protected override Record ConvertRecord(Vec3D vector, string[] fields, ref int index)
        {
            Record rec = new();
            rec.Vector = vector;
            // The field is stored untrimmed, so any padding stays part of the observation.
            rec.Observation = fields[index++];
            return rec;
        }

        public struct Record
        {
            public Vec3D Vector;
            public string Observation;
        }
    }
}
