using System;
using System.Globalization;
using System.Text;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.GenIO {
    /// <summary>
    /// A static helper class for the GENIO library for performing conversions.
    /// </summary>
    public sealed class Conversion {
        /// <summary>
        /// Prevents instantiation of this helper class.
        /// </summary>
        private Conversion() {
        }

        /// <summary>
        /// Handles GENIO specific Fortran floating point decimals.
        /// <para>Function throws <b>GenioException</b></para>
        /// </summary>
        public static double GetGenioDouble( string doubleText ) {
            double ret = 0;
            try {
                // Fortran writes exponents with D, as in 1.5D+02, which .NET parses only once D is
                // changed to E; the invariant culture keeps '.' as the decimal point.
                ret = double.Parse( doubleText.Replace( 'D', 'E' ), CultureInfo.InvariantCulture );
            } catch( Exception e ) {
                // Null input and parse errors are both wrapped, so callers see only
                // GenioException.
                throw new GenioException( Localizer.GetString( "ExceptionDoubleFromText" ), e,
                                          GenioErrorReason.GenioGeometry );
            }
            return ret;
        }

        /// <summary>
        /// Returns an angle in radians, taking into account that the angle may be defined in any of the
        /// supported GENIO units.
        /// </summary>
        /// <param name="angle">The angle value.</param>
        /// <param name="angleType">The angle type being used.</param>
        /// <returns>An angle in radians.</returns>
        public static double GetGenioAngleInRadians( double angle, OptionAngleType angleType ) {
            switch( angleType ) {
                case OptionAngleType.Normal:
                // Normal is treated as already in radians.
                case OptionAngleType.Radians:
                    return angle;
                case OptionAngleType.Degrees:
                    return (angle * Math.PI) / 180.0;
                case OptionAngleType.Grads:
                    return (angle * Math.PI) / 200.0;
                case OptionAngleType.Dms:
                    return GenioAngleFromDms( angle );
                case OptionAngleType.Quads:
                    return GenioAngleFromQuad( angle );
            }

            // An unknown angle type returns the value unchanged.
            return angle;
        }

        /// <summary>
        /// Converts a QUAD to radians.
        /// </summary>
        public static double GenioAngleFromQuad( double angle ) {
            // The first digit is the quadrant and the rest is a DMS bearing measured from the
            // quadrant's start. For example 2300000 gives quadrant 2 and 300000, which is 30
            // degrees, so the result is π minus 30 degrees, or 150 degrees.
            try {
                string s = angle.ToString( CultureInfo.InvariantCulture );
                switch( int.Parse( s.Substring( 0, 1 ), CultureInfo.InvariantCulture ) ) {
                    case 1:
                        return GenioAngleFromDms( double.Parse( s.Substring( 1 ), CultureInfo.InvariantCulture ) );
                    case 2:
                        return Math.PI - GenioAngleFromDms( double.Parse( s.Substring( 1 ), CultureInfo.InvariantCulture ) );
                    case 3:
                        return Math.PI + GenioAngleFromDms( double.Parse( s.Substring( 1 ), CultureInfo.InvariantCulture ) );
                    case 4:
                        return (Math.PI * 2.0) - GenioAngleFromDms( double.Parse( s.Substring( 1 ), CultureInfo.InvariantCulture ) );
                }
            } catch( Exception e ) {
                throw new GenioException( Localizer.GetString( "ExceptionAngleFromQuad" ), e,
                                          GenioErrorReason.GenioGeometry );
            }
            // A first digit outside 1 to 4 returns the input unchanged, without converting it to
            // radians.
            return angle;
        }

        /// <summary>
        /// Converts a DMS to radians.
        /// </summary>
        public static double GenioAngleFromDms( double angle ) {
            // Zero returns early because its string "0" is too short for the seconds and minutes
            // slices below.
            if( angle == 0 ) {
                return 0;
            }
            try {
                //Same as GMS although in different order
                // At least four digits before the point, so 530 reads as 0°05'30".
                string text = angle.ToString( "0000.###############", CultureInfo.InvariantCulture );
                int dpIndex = text.IndexOf( ".", StringComparison.OrdinalIgnoreCase );
                double sec;
                double min;
                double intPart;
                if( dpIndex == -1 ) {
                    sec = double.Parse( text.Substring( text.Length - 2 ), CultureInfo.InvariantCulture );
                    min = double.Parse( text.Substring( text.Length - 4, 2 ), CultureInfo.InvariantCulture );
                    // When there are four digits or fewer the degrees are zero, so 3015 means
                    // 0°30'15".
                    if( text.Length - 4 <= 0 ) {
                        intPart = 0;
                    } else {
                        intPart = double.Parse( text.Substring( 0, text.Length - 4 ), CultureInfo.InvariantCulture );
                    }
                } else {
                    // Seconds start two digits before the decimal point and keep the fraction.
                    sec = double.Parse( text.Substring( dpIndex - 2 ), CultureInfo.InvariantCulture );
                    min = double.Parse( text.Substring( dpIndex - 4, 2 ), CultureInfo.InvariantCulture );
                    if( dpIndex - 4 <= 0 ) {
                        intPart = 0;
                    } else {
                        intPart = double.Parse( text.Substring( 0, dpIndex - 4 ), CultureInfo.InvariantCulture );
                    }
                }

                // For example 1234500 is 123° 45' 0", which is 123.75 degrees or about 2.1598
                // radians.
                return (intPart + min / 60 + sec / 3600) * Math.PI / 180.0;
            } catch( Exception exception ) {
                throw new GenioException( Localizer.GetString( "ExceptionAngleFromDMS" ), exception,
                                          GenioErrorReason.GenioGeometry );
            }
        }

        /// <summary>
        /// Checks if both <see cref="Vec2D" />s are equal
        /// </summary>
        /// <param name="u">First <see cref="Vec2D" /> to check</param>
        /// <param name="v">Second <see cref="Vec2D" /> to check</param>
        /// <returns><see langword="true" /> if the <see cref="Vec2D" />s are equal, <see langword="false" /> if not.</returns>
        public static bool IsTerminator( Vec2D u, Vec2D v ) {
            // Exact equality is used, so this only matches coordinates copied bit for bit.
            return u.X == v.X && u.Y == v.Y;
        }

        /// <summary>
        /// Checks if both the <see cref="Vec3D" /> and <see cref="Vec2D" /> are equal
        /// </summary>
        /// <param name="u">First <see cref="Vec3D" /> to check</param>
        /// <param name="v">Second <see cref="Vec2D" /> to check</param>
        /// <returns><see langword="true" /> if the <see cref="Vec3D" />s are equal, <see langword="false" /> if not.</returns>
        public static bool IsTerminator( Vec3D u, Vec2D v ) {
            return u.X == v.X && u.Y == v.Y;
        }

        /// <summary>
        /// Checks if both the <see cref="Vec2D" /> and <see cref="Vec3D" /> are equal
        /// </summary>
        /// <param name="u">First <see cref="Vec2D" /> to check</param>
        /// <param name="v">Second <see cref="Vec3D" /> to check</param>
        /// <returns><see langword="true" /> if the <see cref="Vec2D" />s are equal, <see langword="false" /> if not.</returns>
        public static bool IsTerminator( Vec2D u, Vec3D v ) {
            return u.X == v.X && u.Y == v.Y;
        }

        /// <summary>
        /// Shifts a coordinate by its origin, adding to its size so that a negative value, which
        /// marks a discontinuity, keeps its sign: -120.5 with origin 1000 gives -1120.5.
        /// </summary>
        public static double AddOrigin( double value, double origin ) {
            return value < 0 ? value - origin : value + origin;
        }

        /// <summary>
        /// Gets the <see cref="GenioDiscontinuity" />s of the <paramref name="v" /> <see cref="Vec2D" />
        /// </summary>
        /// <param name="v"><see cref="Vec2D" /> to get <see cref="GenioDiscontinuity" /> </param>
        /// <returns><see cref="GenioDiscontinuity" /> of the <paramref name="v" /> <see cref="Vec2D" /></returns>
        public static GenioDiscontinuity GetGenioDiscontinuityType( Vec2D v ) {
            return GetGenioDiscontinuityType( v.X, v.Y );
        }


        /// <summary>
        /// Gets the <see cref="GenioDiscontinuity" />s of the <paramref name="v" /> <see cref="Vec3D" />
        /// </summary>
        /// <param name="v"><see cref="Vec3D" /> to get <see cref="GenioDiscontinuity" /> </param>
        /// <returns><see cref="GenioDiscontinuity" /> of the <paramref name="v" /> <see cref="Vec3D" /></returns>
        public static GenioDiscontinuity GetGenioDiscontinuityType( Vec3D v ) {
            return GetGenioDiscontinuityType( v.X, v.Y );
        }

        /// <summary>
        /// Returns a <see cref="GenioDiscontinuity" /> based on the arguments
        /// </summary>
        /// <param name="x"><see cref="double" /> used to determine discontinuity (x)</param>
        /// <param name="y"><see cref="double" /> used to determine discontinuity (y)</param>
        public static GenioDiscontinuity GetGenioDiscontinuityType( double x, double y ) {
            bool discontinuityX = false;
            bool discontinuityY = false;
            // A negative coordinate is the flag: negative X alone is Start, negative Y alone is
            // End, and both together are Corner.
            if( x < 0 ) {
                discontinuityX = true;
            }
            if( y < 0 ) {
                discontinuityY = true;
            }
            GenioDiscontinuity discontinuity = GenioDiscontinuity.None;
            if( !discontinuityX && !discontinuityY ) {
                return discontinuity;
            }
            if( discontinuityX ) {
                discontinuity = GenioDiscontinuity.Start;
            }
            if( discontinuityY ) {
                discontinuity = GenioDiscontinuity.End;
            }
            // Corner is checked last so it overrides both single flags.
            if( discontinuityX & discontinuityY ) {
                discontinuity = GenioDiscontinuity.Corner;
            }
            return discontinuity;
        }
    }
}
