using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace dstlbxfunctions
{
    [Guid("1B3CB76F-4641-4C78-B200-C6589A2540BA")]
    [ComVisible(true)]
    public static class ExtMath
    {
        /// <summary>
        /// Returns 0 for NaN or infinity instead of clamping, so positive infinity gives 0, not
        /// max. With the defaults, 3.5 gives 1 and -0.2 stays -0.2.
        /// </summary>
        public static float ClampFlt(float value,  float min = -1.0f, float max = 1.0f)
        {
            if (double.IsInfinity(value) || double.IsNaN(value))
            {
                return 0;
            }
            return value <= min ? min : (value >= max ? max : value);

        }
        /// <summary>
        /// Clamp value
        /// </summary>
        public static T Clamp<T>(T value, T max, T min) where T : IComparable<T>
        {
            // The parameter order is value, max, min, unlike ClampFlt. If min is greater than max,
            // the min check runs last and wins.
            T result = value;
            if (value.CompareTo(max) > 0)
                result = max;
            if (value.CompareTo(min) < 0)
                result = min;
            return result;
        }
    
        /// <summary>
        /// Find sign of the product of float a and b
        /// </summary>
        public static float SignOpposite(float a, float b)
        {
            // Only the sign of the product is returned: -1, 0 or 1. The multiplication can
            // overflow to infinity, which still keeps the right sign.
            return Math.Sign(a * b);
        }
        /// <summary>
        /// Get the max value between three float values
        /// </summary>
        public static float MaxOfThree(float n1, float n2, float n3)
        {
            float maxValue = 0.0f;
            // Ties pick the earlier argument. With NaN every comparison is false, so the result
            // falls through to n3.
            if (n1 >= n2 && n1 >= n3)
            {
                maxValue = n1;
            }
            else if (n2 >= n1 && n2 >= n3)
            {
                maxValue = n2;
            }
            else
            {
                maxValue = n3;
            }
            return maxValue;

        }
        /// <summary>
        /// Find Division of two float values, if result is real return quotient of operation
        /// otherwise return zero.
        /// </summary>
        public static float IsRealDivision(float a,float b)
        {
          
            // A value cannot be both infinite and NaN, so these two checks never return. Only the
            // result check below filters bad input.
            if (double.IsInfinity(a) && double.IsNaN(a))
                return 0;
            if (double.IsInfinity(b) && double.IsNaN(b))
                return 0;
            // Dividing by zero gives infinity or NaN here, so 5/0 returns 0 rather than throwing.
            float result = a/b;
            if (!double.IsInfinity(result) && !double.IsNaN(result))
            {

                return result;
            }
            return 0;
        }
        /// <summary>
        /// Return rect if a is infinite, equal to b or within epsilon of zero,
        /// otherwise return a
        /// </summary>
        public static float IsClose(float a, double b,double epsilon = 1E-05,double rect = 1.0)
        {
            // Only a is tested against infinity. NaN never equals b and fails the epsilon test, so
            // NaN is returned unchanged.
            if (double.IsInfinity(a))
                return (float)rect;

            if (a == b)
                return (float)rect;
            else if (Math.Abs(a) <= epsilon)

            {
                return (float)rect;

            }
            return a;
        }

        /// <summary>
        /// Return true if a is equal to b or within epsilon of zero
        /// </summary>
        public static bool IsCloseTF(double a, double b,  double epsilon = 1E-05)
        {
            if (double.IsInfinity(a))
                return false;

            // Uses the same rule as IsClose: equal to b, or within epsilon of zero. So
            // IsCloseTF(0.000001, 5) is true.
            if (a == b)
                return true;
            else if (Math.Abs(a) <= epsilon)

            {
                return true;

            }
            return false;
        }
        /// <summary>
        /// Return float value with rounding of d decimal places
        /// </summary>
        public static float RoundNumber(float value, int d)
        {

            // Math.Round uses banker's rounding by default, so RoundNumber(2.5f, 0) gives 2. d
            // must be 0 to 15, otherwise Math.Round throws.
            return (float)Math.Round(value, d);
        }
   
    }
}
