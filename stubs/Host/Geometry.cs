// Stand-in for the CAD host API: geometry types.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public override string ToString() =>
            string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }
}
