// Stand-in for Ignytion.Math.Core.Vec2D (a third-party library no registry serves):
// only the members the GENIO code calls.
using System;

namespace Ignytion.Math.Core
{
    /// <summary>A 2D vector; [0] is X and [1] is Y.</summary>
    public struct Vec2D
    {
        public double X;
        public double Y;

        public Vec2D(double x, double y) { X = x; Y = y; }

        public double this[int index] => index switch { 0 => X, 1 => Y, _ => throw new IndexOutOfRangeException() };
    }
}
