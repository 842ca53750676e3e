/*
 * Tests the LanlaZa color types directly: HSV to RGB and RGBA with hue wrapping and clamping, LAB
 * conversion both ways, LAB interpolation and equality, and the Parula ramp.
 */
using LanlaZa.ColorSpaces;
using Xunit;

namespace ColorSpaces.Tests
{
    public class LanlaZaColorSpacesTests
    {
        [Fact]
        public void HsvConvertsToRgbAndRgba()
        {
            RGB green = new HSV(120f, 1f, 1f).Rgb;
            Assert.Equal((0f, 1f, 0f), (green.R, green.G, green.B));

            // Integer saturation and value are percentages.
            RGBA orange = new HSV(30, 100, 50).Rgba;
            // At hue 30 and value one half, the top channel equals the value, 0.5, the bottom one
            // is 0, and green sits halfway between at 0.25.
            Assert.Equal((0.5f, 0.25f, 0f, 1f), (orange.R, orange.G, orange.B, orange.A));

            // A negative hue wraps around: -30 is 330.
            Assert.Equal(new HSV(330f, 1f, 1f).Rgb, new HSV(-30f, 1f, 1f).Rgb);
            Assert.Equal(new HSV(330, 100, 100).Rgba, new HSV(-30, 100, 100).Rgba);
        }

        [Fact]
        public void HsvClampsSaturationAndValue()
        {
            Assert.Equal(new HSV(10f, 1f, 0f), new HSV(10f, 2f, -1f));
            // Integer inputs are percentages clamped the same way: -5 becomes 0 and 150 becomes 1.
            Assert.Equal(new HSV(10f, 0f, 1f), new HSV(10, -5, 150));
        }

        [Fact]
        public void LabFromRgb()
        {
            LAB white = LAB.FromRGB((byte)255, (byte)255, (byte)255);
            Assert.Equal(100f, white.L, 1);
            Assert.Equal(0f, white.A, 1);
            Assert.Equal(0f, white.B, 1);

            // Pure red lands at about L 53.2, a 80.1 and b 67.2, checked to one decimal.
            LAB red = LAB.FromRGB(1f, 0f, 0f);
            Assert.Equal(53.2f, red.L, 1);
            Assert.Equal(80.1f, red.A, 1);
            Assert.Equal(67.2f, red.B, 1);
        }

        // The dark color takes the linear pieces of the conversion, the bright one the cube root.
        [Theory]
        [InlineData(0.2f, 0.5f, 0.8f)]
        [InlineData(0.001f, 0.002f, 0.003f)]
        public void LabToRgbaReturnsTheRgbItCameFrom(float r, float g, float b)
        {
            RGBA rgba = LAB.FromRGB(r, g, b).ToRGBA();
            Assert.Equal(r, rgba.R, 4);
            Assert.Equal(g, rgba.G, 4);
            Assert.Equal(b, rgba.B, 4);
            // LAB holds no alpha, so ToRGBA must give exactly 1.
            Assert.Equal(1f, rgba.A);
        }

        [Fact]
        public void LabLerpAndEquality()
        {
            LAB half = LAB.Lerp(new LAB(0f, 0f, 0f), new LAB(100f, 20f, -40f), 0.5f);
            // Halving 100, 20 and -40 is exact in float, so == can compare without a tolerance.
            Assert.True(half == new LAB(50f, 10f, -20f));
            Assert.True(half != new LAB(50f, 10f, -21f));
            Assert.True(half.Equals((object)new LAB(50f, 10f, -20f)));
            // Equals(object) returns false for an argument of another type instead of throwing.
            Assert.False(half.Equals((object)"50 10 -20"));
        }

        [Fact]
        public void ParulaRunsFromDarkBlueToYellow()
        {
            RGBA[] colors = ColorPalettes.Parula();
            // The ramp has 64 opaque entries; its first and last match the end colors the default
            // scale test expects.
            Assert.Equal(64, colors.Length);
            Assert.Equal(new RGBA(0.2081f, 0.1663f, 0.5292f, 1f), colors[0]);
            Assert.Equal(new RGBA(0.9763f, 0.9831f, 0.0538f, 1f), colors[63]);
            Assert.All(colors, color => Assert.Equal(1f, color.A));
        }
    }
}
