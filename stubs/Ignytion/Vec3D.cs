// Stand-in for Ignytion.Math.Core.Vec3D (a third-party library no registry serves):
// only the members the GENIO code calls.
using System;
using System.Globalization;

namespace Ignytion.Math.Core
{
    /// <summary>A mutable 3D vector; records set X, Y and Z in place.</summary>
    public struct Vec3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vec3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double this[int index] => index switch { 0 => X, 1 => Y, 2 => Z, _ => throw new IndexOutOfRangeException() };

        /// <summary>X and Y without their sign, Z as it is.</summary>
        public Vec3D AbsXAbsYRegularZ => new(System.Math.Abs(X), System.Math.Abs(Y), Z);

        /// <summary>The distance from the origin.</summary>
        public double GetLength() => System.Math.Sqrt(X * X + Y * Y + Z * Z);

        public static bool operator ==(Vec3D a, Vec3D b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vec3D a, Vec3D b) => !(a == b);
        public override bool Equals(object obj) => obj is Vec3D v && this == v;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

        /// <summary>The exact coordinates, culture-invariant ("R" round-trips every double).</summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:R}, {1:R}, {2:R})", X, Y, Z);
    }
}
