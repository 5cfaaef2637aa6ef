/*
 * Writes a spiral, arc, spiral group as a single 301 record with an E suffix that carries no
 * coordinates. The record holds only the hand for ArcIsClockwise, the radius, the entry spiral
 * under an L field and the exit spiral under a T field. Neighbor additions are appended, and the
 * whole text is cased per the flag.
 */
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioHorizontalAlignmentEntityGroupSCS : GenioHorizontalAlignmentEntity
    {
        #region Private methods

        #endregion

        #region Private variables

        /// <summary>
        /// Both spiral types start as Invalid; they are read back through the SpiralInType and
        /// SpiralOutType properties when formatting.
        /// </summary>
        private GenioHorizontalAlignmentEntitySpiralType _spiralInType = GenioHorizontalAlignmentEntitySpiralType.Invalid;
        private GenioHorizontalAlignmentEntitySpiralType _spiralOutType = GenioHorizontalAlignmentEntitySpiralType.Invalid;

        #endregion

        #region Public properties

        /// <summary>
        /// True if traveling on the arc is clockwise, False if counter-clockwise.
        /// </summary>
        public bool ArcIsClockwise { get; set; } = false;

        /// <summary>
        /// Radius of the arc.
        /// </summary>
        public double ArcRadius { get; set; } = 0;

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
                return GenioHorizontalAlignmentEntityType.SpiralCurveSpiralGroup;
            }

        }

        public override string GetOutputChunk(int index,
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity,
            bool outputUpperCase )
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            // A local copy with infinity swapped for 999999.9 keeps RA numeric without changing
            // ArcRadius.
            double _arcRadius = this.ArcRadius;

            if (double.IsInfinity(_arcRadius))
            {
                _arcRadius = 999999.9;
            }

            // Worked example: index 5, radius 300, in-spiral 60 and out-spiral 80 give
            // 301,5,<hand>E,RA=300,L<in>=60,T<out>=80 before casing, one line for the whole group.
            horizontalAlignmentGeometry.AppendFormat( CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2},L{3}={4},T{5}={6}\r\n",
                index,
                GetHandChar(this.ArcIsClockwise),
                _arcRadius,
                GetSpiralTypeChar(this.SpiralInType),
                this.SpiralInLength,
                GetSpiralTypeChar(this.SpiralOutType),
                this.SpiralOutLength );
            
            if (previousEntity != null)
            {
                horizontalAlignmentGeometry.Append( previousEntity.GetOutputChunkAdditionAsFromPrevious( outputUpperCase ) );
            }

            if( nextEntity != null )
            {
                horizontalAlignmentGeometry.Append( nextEntity.GetOutputChunkAdditionAsFromNext( outputUpperCase ) );
            }
            
            // Upper or lower casing covers the neighbor additions as well as this record.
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
