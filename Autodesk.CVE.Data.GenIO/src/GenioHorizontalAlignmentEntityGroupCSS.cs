/*
 * Writes a group of an arc, a first spiral and a second spiral, splitting its output between its
 * own chunk and the chunk of the entity that follows it. GetOutputChunk emits the arc start, hand
 * and radius on a 301 line, and the first spiral's type and length under a T field on a 305 line.
 * The second spiral is written through GetOutputChunkAdditionAsFromPrevious, which the following
 * entity calls when this group is its previous neighbor. That places it after the following
 * entity's own records.
 */
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioHorizontalAlignmentEntityGroupCSS : GenioHorizontalAlignmentEntity
    {
        #region Private methods

        #endregion

        #region Private variables

        /// <summary>
        /// Both spiral types start as Invalid. _spiral1Type feeds this group's own 305 line, and
        /// _spiral2Type feeds the addition handed to the next entity.
        /// </summary>
        private GenioHorizontalAlignmentEntitySpiralType _spiral1Type = GenioHorizontalAlignmentEntitySpiralType.Invalid;
        private GenioHorizontalAlignmentEntitySpiralType _spiral2Type = GenioHorizontalAlignmentEntitySpiralType.Invalid;

        #endregion

        #region Public properties

        /// <summary>
        /// True if the arc is clockwise, False if counter-clockwise.
        /// </summary>
        public bool ArcIsClockwise { get; set; } = false;

        /// <summary>
        /// Radius of the arc.
        /// </summary>
        public double ArcRadius { get; set; } = 0;

        /// <summary>
        /// Easting of the start of the arc.
        /// </summary>
        public double ArcStartEasting { get; set; } = 0;

        /// <summary>
        /// Northing of the start of the arc.
        /// </summary>
        public double ArcStartNorthing { get; set; } = 0;

        /// <summary>
        /// A constant.
        /// </summary>
        public double Spiral1A { get; set; } = 0;

        /// <summary>
        /// Length of the spiral.
        /// </summary>
        public double Spiral1Length { get; set; } = 0;

        /// <summary>
        /// Spiral 1 type.
        /// </summary>
        public GenioHorizontalAlignmentEntitySpiralType Spiral1Type
        {
            get { return _spiral1Type; }
            set { _spiral1Type = value; }
        }

        /// <summary>
        /// A constant.
        /// </summary>
        public double Spiral2A { get; set; } = 0;

        /// <summary>
        /// Length of the spiral.
        /// </summary>
        public double Spiral2Length { get; set; } = 0;

        /// <summary>
        /// Spiral 2 type.
        /// </summary>
        public GenioHorizontalAlignmentEntitySpiralType Spiral2Type
        {
            get { return _spiral2Type; }
            set { _spiral2Type = value; }
        }

        #endregion //Public properties

        #region Public overrides

        public override GenioHorizontalAlignmentEntityType EntityType
        {
            get
            {
                return GenioHorizontalAlignmentEntityType.CurveSpiralSpiralGroup;
            }
        }

        public override string GetOutputChunk( int index,
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity, 
            bool outputUpperCase )
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            // An infinite radius becomes the finite 999999.9 on a local copy before formatting,
            // leaving ArcRadius unchanged.
            double _arcRadius = this.ArcRadius;

            if (double.IsInfinity(_arcRadius))
            {
                _arcRadius = 999999.9;
            }

            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4},\r\n",
                index,
                GetHandChar(this.ArcIsClockwise),
                this.ArcStartEasting,
                this.ArcStartNorthing,
                _arcRadius );

            // The first spiral uses a T field here, while the second spiral goes out with an L
            // field from the addition method below.
            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "305,T{0}={1}\r\n",
                GetSpiralTypeChar(this._spiral1Type),
                this.Spiral1Length );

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

        /// <summary>
        /// Called by the entity after this group while it builds its own chunk. Returns a single
        /// 305 line with the second spiral's type character and Spiral2Length, cased by the flag
        /// that entity passes on. For example, a Spiral2Length of 40 gives 305,L&lt;type&gt;=40.
        /// </summary>
        public override string GetOutputChunkAdditionAsFromPrevious( bool outputUpperCase )
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "305,L{0}={1}\r\n",
                GetSpiralTypeChar(this._spiral2Type),
                this.Spiral2Length );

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
