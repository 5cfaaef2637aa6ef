/*
 * Turns one circular-curve element of a horizontal alignment into 301 and 305 record text.
 * GetOutputChunk first handles a floating curve, picking the start or end point from Easting and
 * Northing according to whether neighbors exist and how they are constrained. Otherwise it
 * switches on CurveConstraintType and the local constraint type to pick which stored points,
 * center or radius are written. After its own records it appends whatever the previous and next
 * entities supply through their addition methods, then cases the whole text. Neighbors are passed
 * in alignment order, with null at either end.
 */
using Ignytion.Math.Core;
using System;
using System.Globalization;
using System.Text;

namespace Autodesk.CVE.Data.GenIO
{
    public class GenioHorizontalAlignmentEntityCurve : GenioHorizontalAlignmentEntity
    {
        #region Private methods

        #endregion

        #region Private variables

        /// <summary>
        /// Starts as Invalid, which matches no case in the GetOutputChunk switch, so a non-floating
        /// curve whose type is never set writes no 301 record of its own.
        /// </summary>
        private GenioHorizontalAlignmentEntityCurveConstraintType _curveConstraintType = GenioHorizontalAlignmentEntityCurveConstraintType.Invalid;

        #endregion

        #region Public properties

        /// <summary>
        /// What type of constraint is applied to the curve.
        /// </summary>
        public GenioHorizontalAlignmentEntityCurveConstraintType CurveConstraintType
        {
            get { return _curveConstraintType; }
            set { _curveConstraintType = value; }
        }

        /// <summary>
        /// If this is a three point curve, the first point, which is close to the beginning.
        /// </summary>
        public Vec3D PassThroughPoint1 { get; set; }

        /// <summary>
        /// If this is a three point curve, the second point, which is in the middle.
        /// </summary>
        public Vec3D PassThroughPoint2 { get; set; }

        /// <summary>
        /// If this is a three point curve, the third point, which is close to the end.
        /// </summary>
        public Vec3D PassThroughPoint3 { get; set; }

        /// <summary>
        /// Easting for beginning and ending of the curve.
        /// </summary>
        public Vec2D Easting { get; set; }

        /// <summary>
        /// Northing for beginning and ending of the curve.
        /// </summary>
        public Vec2D Northing { get; set; }

        /// <summary>
        /// Easting/Northing for the center of the curve.
        /// </summary>
        public Vec2D Center { get; set; }

        /// <summary>
        /// Radius of the curve.
        /// </summary>
        public double Radius { get; set; } = 0;

        /// <summary>
        /// Length of the entity.
        /// </summary>
        public double Length { get; set; } = 0;

        /// <summary>
        /// True if traveling on the curve in the direction of Alignment Station yields alignment in the clockwise direction, False for counter-clockwise.
        /// </summary>
        public bool IsClockwise { get; set; } = false;

        /// <summary>
        /// True if beta angle is greater than 180, otherwise False.
        /// </summary>
        public bool IsGreaterThan180 { get; set; } = false;

        #endregion

        #region Public overrides

        public override GenioHorizontalAlignmentEntityType EntityType
        {
            get
            {
                return GenioHorizontalAlignmentEntityType.Curve;
            }
        }

        /// <summary>
        /// Builds the text for this curve at position index, given its neighbors and the casing
        /// flag. Numbers are formatted with InvariantCulture and default formatting, so 1234.5
        /// prints as 1234.5 with a dot on any machine. When no branch matches, no 301 record is
        /// produced, but neighbor additions are still appended.
        /// </summary>
        public override string GetOutputChunk(int index,
            GenioHorizontalAlignmentEntity previousEntity,
            GenioHorizontalAlignmentEntity nextEntity,
            bool outputUpperCase)
        {
            StringBuilder horizontalAlignmentGeometry = new StringBuilder();

            // Works on a local copy so the property stays untouched while an infinite radius is
            // swapped for the finite value 999999.9; without this the RA field would receive the
            // invariant infinity text instead of a number.
            double _radius = this.Radius;

            if ( double.IsInfinity( _radius ) )
            {
                _radius = 999999.9;
            }

            // Set once a floating record is written. It chains the floating branches so at most
            // one 301 line comes out, and it later skips the constraint-type switch.
            bool wereToandFromOrientationsOutput = false;

            // A floating curve is written from one endpoint plus the radius, and the neighbors
            // decide which endpoint: index 0 of Easting and Northing is the start, index 1 the
            // end.
            if (this.LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating )
            {
                // First element of the alignment: anchor on the start point.
                if (previousEntity == null)
                {
                    horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                        index,
                        GetHandChar(this.IsClockwise),
                        this.Easting[0],
                        this.Northing[0],
                        _radius);

                    wereToandFromOrientationsOutput = true;
                }
                // Last element that was not already handled as the first: anchor on the end point.
                // A lone curve with both neighbors null therefore uses the start.
                if (nextEntity == null && !wereToandFromOrientationsOutput)
                {
                    horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                        index,
                        GetHandChar(this.IsClockwise),
                        this.Easting[1],
                        this.Northing[1],
                        _radius);

                    wereToandFromOrientationsOutput = true;
                }
                // Reached only when both neighbors are non-null, because a null on either side has
                // already set the flag, so the ConstraintType reads below cannot touch a null
                // entity.
                if(wereToandFromOrientationsOutput == false)
                {
                    // Preference order is previous fixed, next fixed, previous floating, next
                    // floating, then anything else. For example, with index 3, previous Fixed and
                    // next Free, this first test wins and the line is
                    // 301,3,<hand>L,X1=<Easting[1]>,Y1=<Northing[1]>,RA=<radius>, so the X1/Y1
                    // fields carry the end point.
                    if (previousEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                    {
                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                            index,
                            GetHandChar(this.IsClockwise),
                            this.Easting[1],
                            this.Northing[1],
                            _radius);

                        wereToandFromOrientationsOutput = true;
                    }
                    else if (nextEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                    {
                        // Previous is not fixed but next is: anchor on the start point.
                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                            index,
                            GetHandChar(this.IsClockwise),
                            this.Easting[0],
                            this.Northing[0],
                            _radius);

                        wereToandFromOrientationsOutput = true;
                    }
                    else if( previousEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating )
                    {
                        // Neither neighbor is fixed; a floating previous entity leads to the end
                        // point.
                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                            index,
                            GetHandChar(this.IsClockwise),
                            this.Easting[1],
                            this.Northing[1],
                            _radius);

                        wereToandFromOrientationsOutput = true;
                    }
                    else if( nextEntity.ConstraintType == GenioHorizontalAlignmentEntityConstraintType.Floating )
                    {
                        // A floating next entity, with a previous of some other type, leads to the
                        // start point.
                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                            index,
                            GetHandChar(this.IsClockwise),
                            this.Easting[0],
                            this.Northing[0],
                            _radius);

                        wereToandFromOrientationsOutput = true;
                    }
                    else
                    {
                        // No neighbor is fixed or floating: the end point is used, the same as in
                        // the previous-side branches.
                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}L,X1={2},Y1={3},RA={4}\r\n",
                        index,
                        GetHandChar(this.IsClockwise),
                        this.Easting[1],
                        this.Northing[1],
                        _radius);

                        wereToandFromOrientationsOutput = true;
                    }
                }
            }

            // For non-floating curves, the output depends on CurveConstraintType together with
            // LocalConstraintType. Combinations not listed here, including an inner switch miss,
            // add no 301 line.
            if (wereToandFromOrientationsOutput == false)
            {
                switch (this._curveConstraintType)
                {
                    case GenioHorizontalAlignmentEntityCurveConstraintType.ThreePoints:
                        {
                            if (this.LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                            {
                                // A fixed three-point curve has six coordinates, which do not fit
                                // one record. The 301 line holds point 1 and the X of point 2, and
                                // a 305 continuation carries the rest; only X and Y of each Vec3D
                                // are written.
                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}X,X1={2},Y1={3},X2={4}\r\n",
                                    index,
                                    GetHandChar(this.IsClockwise),
                                    this.PassThroughPoint1.X,
                                    this.PassThroughPoint1.Y,
                                    this.PassThroughPoint2.X);

                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "305,Y2={0},X3={1},Y3={2}\r\n",
                                    this.PassThroughPoint2.Y,
                                    this.PassThroughPoint3.X,
                                    this.PassThroughPoint3.Y);
                            }
                            break;
                        }
                    case GenioHorizontalAlignmentEntityCurveConstraintType.CenterRadius:
                        {
                            if (this.LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                            {
                                // A fixed center-and-radius curve fits in a single record, with
                                // Center[0] as XC and Center[1] as YC.
                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}X,XC={2},YC={3},RA={4}\r\n",
                                    index,
                                    GetHandChar(this.IsClockwise),
                                    this.Center[0],
                                    this.Center[1],
                                    _radius);
                            }
                            break;
                        }
                    case GenioHorizontalAlignmentEntityCurveConstraintType.CenterPassthroughPoint:
                        {
                            if (this.LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Fixed)
                            {
                                // Center plus a pass-through point: the center goes on the 301
                                // record and point 1 on a 305 continuation.
                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}X,XC={2},YC={3}\r\n",
                                    index,
                                    GetHandChar(this.IsClockwise),
                                    this.Center[0],
                                    this.Center[1]);

                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "305,X1={0},Y1={1}\r\n",
                                    this.PassThroughPoint1.X,
                                    this.PassThroughPoint1.Y);
                            }
                            break;
                        }
                    case GenioHorizontalAlignmentEntityCurveConstraintType.Radius:
                        {
                            // Radius-constrained curves split on the local type. Fixed writes
                            // start point 1 and the radius, then end point 3 on a continuation.
                            // Free writes only the hand and radius with an E suffix. Other local
                            // types write nothing.
                            switch (this.LocalConstraintType)
                            {
                                case GenioHorizontalAlignmentEntityConstraintType.Fixed:
                                    {
                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}X,X1={2},Y1={3},RA={4}\r\n",
                                            index,
                                            GetHandChar(this.IsClockwise),
                                            this.PassThroughPoint1.X,
                                            this.PassThroughPoint1.Y,
                                            _radius);

                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "305,X3={0},Y3={1}\r\n",
                                            this.PassThroughPoint3.X,
                                            this.PassThroughPoint3.Y);
                                        break;
                                    }
                                case GenioHorizontalAlignmentEntityConstraintType.Free:
                                    {
                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2}\r\n",
                                            index,
                                            GetHandChar(IsClockwise),
                                            _radius);
                                        break;
                                    }
                            }
                            break;
                        }
                    case GenioHorizontalAlignmentEntityCurveConstraintType.PassThrough:
                        {
                            // A pass-through curve is written only when free, and then in the same
                            // short radius-only form.
                            if (this.LocalConstraintType == GenioHorizontalAlignmentEntityConstraintType.Free)
                            {
                                horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2}\r\n",
                                    index,
                                    GetHandChar(this.IsClockwise),
                                    _radius);
                            }
                            break;
                        }
                    case GenioHorizontalAlignmentEntityCurveConstraintType.BestFit:
                        {
                            // Best fit produces the same records as the Radius case for both fixed
                            // and free.
                            switch (this.LocalConstraintType)
                            {
                                case GenioHorizontalAlignmentEntityConstraintType.Fixed:
                                    {
                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}X,X1={2},Y1={3},RA={4}\r\n",
                                            index,
                                            GetHandChar(this.IsClockwise),
                                            this.PassThroughPoint1.X,
                                            this.PassThroughPoint1.Y,
                                            _radius);

                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "305,X3={0},Y3={1}\r\n",
                                            this.PassThroughPoint3.X,
                                            this.PassThroughPoint3.Y);
                                        break;
                                    }
                                case GenioHorizontalAlignmentEntityConstraintType.Free:
                                    {
                                        horizontalAlignmentGeometry.AppendFormat(CultureInfo.InvariantCulture, "301,{0},{1}E,RA={2}\r\n",
                                            index,
                                            GetHandChar(this.IsClockwise),
                                            _radius);
                                        break;
                                    }
                            }

                            break;
                        }
                }
            }

            // The previous entity contributes its from-previous addition and the next its
            // from-next addition, each already cased by the same flag. Both follow this curve's
            // own lines.
            if ( previousEntity != null )
            {
                horizontalAlignmentGeometry.Append( previousEntity.GetOutputChunkAdditionAsFromPrevious( outputUpperCase ) );
            }

            if( nextEntity != null )
            {
                horizontalAlignmentGeometry.Append( nextEntity.GetOutputChunkAdditionAsFromNext( outputUpperCase ) );
            }

            // Casing applies to the whole text, neighbor additions included, and it also changes
            // letters inside numbers such as an exponent marker.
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
