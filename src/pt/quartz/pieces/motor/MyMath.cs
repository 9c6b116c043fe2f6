/*
 * Static helper: Euclidean length from two legs, e.g. (3, 4) gives 5.
 */
using System;
namespace pt.quartz.pieces.motor
{
    public class MyMath
    {
        public MyMath()
        {
        }

        public static double hipotenusa(double x, double y)
        {
            return Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
        }
    }
}
