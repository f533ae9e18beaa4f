/*
 * Pins ExtMath's results for chosen inputs, including edge cases: out-of-range, infinite and NaN
 * values, zero divisors and zero factors. A change to any helper then shows up as a changed
 * number.
 */
using Xunit;

namespace dstlbxfunctions.Tests
{
    public class ExtMathTests
    {
        [Fact]
        public void ClampKeepsValueInRange()
        {
            // ClampFlt limits values to the range -1 to 1 and returns in-range values unchanged.
            Assert.Equal(1f, ExtMath.ClampFlt(3.5f));
            Assert.Equal(-0.2f, ExtMath.ClampFlt(-0.2f));
            Assert.Equal(-1f, ExtMath.ClampFlt(-7f));
            // Clamp takes the value first, then the upper bound, then the lower bound.
            Assert.Equal(10, ExtMath.Clamp(15, 10, 0));
            Assert.Equal(0, ExtMath.Clamp(-3, 10, 0));
            Assert.Equal(4, ExtMath.Clamp(4, 10, 0));
        }

        [Fact]
        public void ClampFltGivesZeroForInfinityAndNaN()
        {
            // Non-finite input gives 0 rather than a clamped bound.
            Assert.Equal(0f, ExtMath.ClampFlt(float.PositiveInfinity));
            Assert.Equal(0f, ExtMath.ClampFlt(float.NaN));
        }

        [Fact]
        public void SignOppositeGivesSignOfProduct()
        {
            // Only the signs matter: -2 and 3 give -1, and a zero factor gives 0.
            Assert.Equal(-1f, ExtMath.SignOpposite(-2f, 3f));
            Assert.Equal(1f, ExtMath.SignOpposite(-2f, -3f));
            Assert.Equal(0f, ExtMath.SignOpposite(0f, 3f));
        }

        [Fact]
        public void MaxOfThreeFindsLargest()
        {
            Assert.Equal(3f, ExtMath.MaxOfThree(3f, 1f, 2f));
            Assert.Equal(3f, ExtMath.MaxOfThree(1f, 3f, 2f));
            Assert.Equal(3f, ExtMath.MaxOfThree(2f, 1f, 3f));
            Assert.Equal(3f, ExtMath.MaxOfThree(1f, 2f, 3f));
        }

        [Fact]
        public void IsRealDivisionGivesQuotientOrZero()
        {
            Assert.Equal(2.5f, ExtMath.IsRealDivision(5f, 2f));
            // A zero divisor gives 0 instead of an infinity or NaN, even for 0 divided by 0.
            Assert.Equal(0f, ExtMath.IsRealDivision(5f, 0f));
            Assert.Equal(0f, ExtMath.IsRealDivision(0f, 0f));
        }

        [Fact]
        public void IsCloseGivesRectOrValue()
        {
            Assert.Equal(1f, ExtMath.IsClose(2f, 2.0));
            // When rect is passed, 7 here, the result is that value.
            Assert.Equal(7f, ExtMath.IsClose(0.000001f, 5.0, rect: 7.0));
            Assert.Equal(0.5f, ExtMath.IsClose(0.5f, 2.0));
            Assert.True(ExtMath.IsCloseTF(2.0, 2.0));
            Assert.False(ExtMath.IsCloseTF(0.5, 2.0));
        }

        [Fact]
        public void IsCloseOnInfinity()
        {
            Assert.Equal(1f, ExtMath.IsClose(float.PositiveInfinity, 2.0));
            // Two infinities do not count as close for IsCloseTF.
            Assert.False(ExtMath.IsCloseTF(double.PositiveInfinity, double.PositiveInfinity));
        }

        [Fact]
        public void RoundNumberRoundsToPlaces()
        {
            Assert.Equal(3.14f, ExtMath.RoundNumber(3.14159f, 2));
            // Zero places rounds to a whole number.
            Assert.Equal(3f, ExtMath.RoundNumber(3.14159f, 0));
        }
    }
}
