// Stand-in for Ignytion.Math.Geometry2D.Boundary (a third-party library no registry serves):
// only the members the GENIO code calls.
using Ignytion.Math.Core;

namespace Ignytion.Math.Geometry2D
{
    /// <summary>A 2D bounding box that grows with each point applied.</summary>
    public class Boundary
    {
        private bool _empty = true;
        public Vec2D Min { get; private set; }
        public Vec2D Max { get; private set; }

        public void Apply(Vec3D point)
        {
            if (_empty)
            {
                Min = Max = new Vec2D(point.X, point.Y);
                _empty = false;
                return;
            }
            Min = new Vec2D(System.Math.Min(Min.X, point.X), System.Math.Min(Min.Y, point.Y));
            Max = new Vec2D(System.Math.Max(Max.X, point.X), System.Math.Max(Max.Y, point.Y));
        }
    }
}
