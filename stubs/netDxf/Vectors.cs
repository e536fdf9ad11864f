// Stand-in replacement for the netDxf library, written for this project from the calls src/ makes
// on it (not taken from the library). This file: the 2-D and 3-D vectors, with double coordinates.
namespace netDxf
{
    public struct Vector2 : System.IEquatable<Vector2>
    {
        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        // Exact comparison: the callers skip a chord whose two ends are equal.
        public bool Equals(Vector2 other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector2 && Equals((Vector2)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }
    }

    // A struct, since the callers hold it as Vector3?.
    public struct Vector3
    {
        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}
