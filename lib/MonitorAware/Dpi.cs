namespace MonitorAware.Models
{
    /// <summary>Dots per inch of a monitor, horizontally and vertically (96 is 100%).</summary>
    public struct Dpi
    {
        public Dpi(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>The horizontal DPI, for callers that keep one number.</summary>
        public static implicit operator int(Dpi dpi) => (int)dpi.X;
    }
}

namespace MonitorAware.MonitorAware.Models
{
    using System;

    /// <summary>How much a monitor enlarges 96-DPI content, e.g. 1.5 at 144 DPI.</summary>
    public struct Scale : IEquatable<Scale>
    {
        public Scale(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public bool Equals(Scale other) => X.Equals(other.X) && Y.Equals(other.Y);

        public override bool Equals(object obj) => obj is Scale other && Equals(other);

        public override int GetHashCode() => X.GetHashCode() * 397 ^ Y.GetHashCode();

        public static bool operator ==(Scale left, Scale right) => left.Equals(right);

        public static bool operator !=(Scale left, Scale right) => !left.Equals(right);
    }
}
