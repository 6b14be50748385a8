/*
 * A mutable value type holding a float X and Y, with component-wise arithmetic operators, dot and
 * cross products, and helpers for length and angle. It converts to System.Drawing.PointF without a
 * cast and back from PointF with an explicit cast. Every operation returns a new vector and leaves
 * its operands unchanged.
 */
using System;
using System.Drawing;

namespace Sankey
{
	/// <summary>
	/// Two-dimensional vector of floats. Angles are in radians; Normal turns by +90 degrees.
	/// </summary>
	public struct Vector2D
	{
		public float X;
		public float Y;

		public static readonly Vector2D Zero = new Vector2D(0, 0);

		public Vector2D(float x, float y)
		{
			X = x;
			Y = y;
		}

		public Vector2D(PointF p)
		{
			X = p.X;
			Y = p.Y;
		}

		public static Vector2D FromAngle(float angle)
		{
			return new Vector2D((float)Math.Cos(angle), (float)Math.Sin(angle));
		}

		public Vector2D Normal()
		{
			return new Vector2D(-Y, X);
		}

		public Vector2D Normalize()
		{
			// Divides by Length, so the zero vector gives NaN components rather than throwing,
			// because float division by zero does not raise an exception.
			return this / Length();
		}

		public float Length()
		{
			return (float)Math.Sqrt(X*X + Y*Y);
		}

		public float Angle()
		{
			// Math.Atan2 returns a value from -π to π; for the zero vector it returns 0.
			return (float)Math.Atan2(Y, X);
		}

		/// <summary>
		/// Signed angle from this vector to v, with the sign of CrossProd.
		/// </summary>
		public float Angle(Vector2D v)
		{
			// Atan2 of the cross and dot products gives a result from -π to π; for example, from
			// (1,0) to (0,1) the cross is 1 and the dot is 0, giving π/2.
			return (float)Math.Atan2(CrossProd(v), DotProd(v));
		}

		public float CrossProd(Vector2D v)
		{
			// The z component of the 3D cross product: (1,0) with (0,1) gives 1, and swapping the
			// two gives -1.
			return X*v.Y - Y*v.X;
		}

		public float DotProd(Vector2D v)
		{
			return X*v.X + Y*v.Y;
		}

		public static Vector2D operator +(Vector2D a, Vector2D b)
		{
			return new Vector2D(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2D operator -(Vector2D a, Vector2D b)
		{
			return new Vector2D(a.X - b.X, a.Y - b.Y);
		}

		public static Vector2D operator -(Vector2D a)
		{
			return new Vector2D(-a.X, -a.Y);
		}

		public static Vector2D operator *(Vector2D a, float f)
		{
			return new Vector2D(a.X*f, a.Y*f);
		}

		public static Vector2D operator *(float f, Vector2D a)
		{
			return a*f;
		}

		public static Vector2D operator /(Vector2D a, float f)
		{
			return new Vector2D(a.X/f, a.Y/f);
		}

		public static bool operator ==(Vector2D a, Vector2D b)
		{
			// Exact float comparison with no tolerance, so values that differ by rounding are
			// unequal, and a NaN component makes a vector unequal even to itself.
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2D a, Vector2D b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2D && this == (Vector2D)obj;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		/// <summary>
		/// Implicit, so a Vector2D can be passed straight to drawing calls that take a PointF; the
		/// reverse direction needs a cast.
		/// </summary>
		public static implicit operator PointF(Vector2D v)
		{
			return new PointF(v.X, v.Y);
		}

		public static explicit operator Vector2D(PointF p)
		{
			return new Vector2D(p);
		}
	}
}
