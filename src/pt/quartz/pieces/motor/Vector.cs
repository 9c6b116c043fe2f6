using System;

namespace pt.quartz.pieces.motor
{

	/// <summary>
	/// class vector
	/// </summary>
	public class Vector
	{
		/// <summary>
		/// Character for using in the String
		/// </summary>
		public const char SEPARATOR = '.';

		/// <summary>
		/// X coordinate
		/// </summary>
		protected internal long x;

		/// <summary>
		/// Y coordinate
		/// </summary>
		protected internal long y;

		/// <summary>
		/// The Vector builder
		/// </summary>
		/// <param name="x"> coordinate of the x </param>
		/// <param name="y"> coordinate of the y </param>
		public Vector(long x, long y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Clone constructor
		/// </summary>
		/// <param name="v"> Vector wich will be cloned</param>
		public Vector(Vector v)
		{
			x = v.x;
			y = v.y;
		}

		protected internal Vector()
		{
		}

		/// <param name="x"> </param>
		/// <returns> Objeto multiplied with the parameter x </returns>
		public virtual Vector multiplicateScalarNew(long x)
		{
			// Scales both coordinates; the receiver is left unchanged.
			return new Vector(this.x * x, y *x);
		}

		/// <param name="p"> other Vector </param>
		/// <returns> The Manhattan distance in the 2D matrix </returns>
		public virtual long getDistanceMan(Vector p)
		{
			// Example: (1,2) to (4,0) gives 3 + 2 = 5.
			return (long)(Math.Abs(this.x - p.x) + Math.Abs(this.y - p.y));
		}

		/// <summary>
		/// Format is "X.Y", e.g. "3.7"; toVector parses the same format.
		/// </summary>
		public override string ToString()
		{
			return X.ToString() + SEPARATOR + Y;
		}

		/// <summary>
		/// Expects exactly "X.Y" with integer parts; a missing separator throws on index 1, and a
		/// non-numeric part throws from Convert.
		/// </summary>
		public static Vector toVector(string vector)
		{
			string[] coordenadas = vector.Split(SEPARATOR);
			return new Vector(Convert.ToInt64(coordenadas[0]), Convert.ToInt64(coordenadas[1]));
		}

		/// <summary>
		/// Equality is by coordinates; GetHashCode is not overridden, so Vectors should not be used
		/// as dictionary keys by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Vector)
			{
				Vector vector = (Vector) obj;
				return this.x == vector.x && this.y == vector.y;
			}
			return false;
		}

		/// <summary>
		/// The sum of two vectors
		/// </summary>
		/// <param name="p"> First vector</param>
		/// <returns> the sum of the two vectors</returns>
		public virtual Vector sum(Vector p)
		{
			Vector x = new Vector(this.x + p.x, y + p.y);
			return x;
		}

		/// <returns> the coordenada X</returns>
		public virtual long X
		{
			get
			{
				return x;
			}
		}

		/// <returns> the coordenada Y</returns>
		public virtual long Y
		{
			get
			{
				return y;
			}
		}
	}

}
