/*
 * Writes a group of a circular arc followed by an exit spiral as one 301 record plus a 305
 * continuation. The 301 line carries the arc start point, the hand character for ArcInIsClockwise
 * and the radius. The 305 line carries the spiral-out type character with SpiralOutLength under a
 * T field. Neighbor additions are appended after these two lines, and the whole text is cased per
 * the flag.
 */
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioHorizontalAlignmentEntityGroupCS : GenioHorizontalAlignmentEntity
    {
        #region Private methods

        #endregion

        #region Private variables

        /// <summary>
        /// Starts as Invalid until a caller sets SpiralOutType; GetSpiralTypeChar receives whatever
        /// value is held.
        /// </summary>
        private GenioHorizontalAlignmentEntitySpiralType _spiralOutType = GenioHorizontalAlignmentEntitySpiralType.Invalid;

        #endregion

        #region Public properties

        /// <summary>
        /// True if traveling on the arc is clockwise, False if counter-clockwise.
        /// </summary>
        public bool ArcInIsClockwise { get; set; } = false;

        /// <summary>
        /// Radius of the arc.
        /// </summary>
        public double ArcInRadius { get; set; } = 0;

        /// <summary>
        /// Easting of the start of the arc.
        /// </summary>
        public double ArcInStartEasting { get; set; } = 0;

        /// <summary>
        /// Northing of the start of the arc.
        /// </summary>
        public double ArcInStartNorthing { get; set; } = 0;

        /// <summary>
        /// A constant.
        /// </summary>
        public double SpiralOutA { get; set; } = 0;

        /// <summary>
        /// Length of the spiral.
        /// </summary>
        public double SpiralOutLength { get; set; } = 0;

        /// <summary>
        /// Spiral out type.
        /// </summary>
        public GenioHorizontalAlignmentEntitySpiralType SpiralOutType
        {
            get { return _spiralOutType; }
            set { _spiralOutType = value; }
        }

        #endregion //Public properties

        #region Public overrides

        public override GenioHorizontalAlignmentEntityType EntityType
        {
            get
            {
                return GenioHorizontalAlignmentEntityType.CurveSpiralGroup;
            }
        }
        
        public override string GetOutputChunk( int index,
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity, 
            bool outputUpperCase )
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            // An infinite radius is replaced with 999999.9 on a local copy, so RA gets a finite
            // number and the property keeps its value.
            double _arcInRadius = this.ArcInRadius;

            if (double.IsInfinity(_arcInRadius))
            {
                _arcInRadius = 999999.9;
            }

            // Unlike the single curve, this record always carries the L suffix and a trailing
            // comma after RA, and it is written without consulting any constraint type.
            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4},\r\n",
                index,
                GetHandChar(this.ArcInIsClockwise),
                this.ArcInStartEasting,
                this.ArcInStartNorthing,
                _arcInRadius );

            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "305,T{0}={1}\r\n",
                GetSpiralTypeChar(this._spiralOutType),
                this.SpiralOutLength );

            // Previous and next entities may add lines after the group; a null neighbor at an
            // alignment end adds nothing.
            if ( previousEntity != null )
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
