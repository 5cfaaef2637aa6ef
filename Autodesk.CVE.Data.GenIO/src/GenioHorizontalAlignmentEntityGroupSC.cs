/*
 * Writes a group of an entry spiral followed by a circular arc as a 301 record and a 305
 * continuation. The curve-spiral groups write the arc start as X1/Y1; this one instead writes the
 * arc end point as X2/Y2, with the hand from ArcOutIsClockwise and the radius. It then writes the
 * spiral-in type and length under an L field. Neighbor additions follow, and the whole text is
 * cased per the flag.
 */
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioHorizontalAlignmentEntityGroupSC : GenioHorizontalAlignmentEntity
    {
        #region Private methods

        #endregion

        #region Private variables
        
        /// <summary>
        /// Starts as Invalid; whatever value is set is passed as is to GetSpiralTypeChar.
        /// </summary>
        private GenioHorizontalAlignmentEntitySpiralType _spiralInType = GenioHorizontalAlignmentEntitySpiralType.Invalid;

        #endregion

        #region Public properties

        /// <summary>
        /// True if traveling on the arc is clockwise, False if counter-clockwise.
        /// </summary>
        public bool ArcOutIsClockwise { get; set; } = false;

        /// <summary>
        /// Radius of the arc.
        /// </summary>
        public double ArcOutRadius { get; set; } = 0;

        /// <summary>
        /// Easting of the end of the arc.
        /// </summary>
        public double ArcOutEndEasting { get; set; } = 0;

        /// <summary>
        /// Northing of the end of the arc.
        /// </summary>
        public double ArcOutEndNorthing { get; set; } = 0;

        /// <summary>
        /// A constant.
        /// </summary>
        public double SpiralInA { get; set; } = 0;

        /// <summary>
        /// Length of the spiral.
        /// </summary>
        public double SpiralInLength { get; set; } = 0;

        /// <summary>
        /// Spiral in type.
        /// </summary>
        public GenioHorizontalAlignmentEntitySpiralType SpiralInType
        {
            get { return _spiralInType; }
            set { _spiralInType = value; }
        }
        #endregion //Public properties

        #region Public overrides

        public override GenioHorizontalAlignmentEntityType EntityType
        {
            get
            {
                return GenioHorizontalAlignmentEntityType.SpiralCurveGroup;
            }
        }

        public override string GetOutputChunk(int index, 
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity, 
            bool outputUpperCase )
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            // An infinite radius is written as 999999.9 instead, using a local copy so
            // ArcOutRadius keeps its value.
            double _arcOutRadius = this.ArcOutRadius;

            if (double.IsInfinity(_arcOutRadius))
            {
                _arcOutRadius = 999999.9;
            }
           
            // The end point rather than the start anchors this group, and, as in the other groups,
            // the record always carries the L suffix and a trailing comma after RA.
            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "301,{0},{1}L,X2={2},Y2={3},RA={4},\r\n",
                index, 
                GetHandChar(this.ArcOutIsClockwise),
                this.ArcOutEndEasting,
                this.ArcOutEndNorthing,
                _arcOutRadius );

            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "305,L{0}={1}\r\n",
                GetSpiralTypeChar(this._spiralInType),
                this.SpiralInLength );

            // If the previous entity is a curve-spiral-spiral group, its second-spiral line lands
            // here, after this group's own two lines.
            if (previousEntity != null)
            {
                horizontalAlignmentGeometry.Append( previousEntity.GetOutputChunkAdditionAsFromPrevious( outputUpperCase ) );
            }

            if( nextEntity != null )
            {
                horizontalAlignmentGeometry.Append( nextEntity.GetOutputChunkAdditionAsFromNext( outputUpperCase ) );
            }

            if ( !outputUpperCase )
            {
                return horizontalAlignmentGeometry.ToString().ToLowerInvariant();
            }

            return horizontalAlignmentGeometry.ToString().ToUpperInvariant();
        }

        public override void Clear( bool clearListItems )
        {
        }
        #endregion //Public overrides
    }
}
