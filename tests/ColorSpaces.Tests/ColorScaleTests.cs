/*
 * Checks ColorScale from outside by sampling GetColor at chosen values: the constructor over a
 * color list, FromPoints with colors pinned to values, and each preset factory. Results are
 * compared either exactly or per channel to a chosen number of decimals, so the expected numbers
 * record each preset's colors and where its breaks fall.
 */
using System;
using Xunit;

namespace ColorSpaces.Tests {
    public class ColorScaleTests {
        private static readonly RgbaColor Red = new RgbaColor(1f, 0f, 0f, 1f);
        /// <summary>
        /// Green is transparent, unlike Red and Blue, so any blend that reaches it shows alpha
        /// falling, which shows alpha is blended like the color channels.
        /// </summary>
        private static readonly RgbaColor Green = new RgbaColor(0f, 1f, 0f, 0f);
        private static readonly RgbaColor Blue = new RgbaColor(0f, 0f, 1f, 1f);

        private static void AssertColor(float r, float g, float b, float a, RgbaColor actual, int precision = 2) {
            Assert.Equal(r, actual.R, precision);
            Assert.Equal(g, actual.G, precision);
            Assert.Equal(b, actual.B, precision);
            Assert.Equal(a, actual.A, precision);
        }

        [Fact]
        public void GivenColorsBlendBetweenNeighbours() {
            ColorScale scale = new ColorScale(0d, 100d, new RgbaColor[]{Red, Green, Blue});
            Assert.Equal((0d, 100d), (scale.MinValue, scale.MaxValue));
            Assert.Equal(Red, scale.GetColor(-5d));
            Assert.Equal(Blue, scale.GetColor(100d));
            // The expected value puts Red at 0, Green at 50 and Blue at 100, so 25 lies halfway
            // from Red to Green: R and G are 0.5, and alpha is 0.5 because Green's alpha is 0.
            AssertColor(0.5f, 0.5f, 0f, 0.5f, scale.GetColor(25d), 6);
        }

        [Fact]
        public void ConstructorRejectsBadArguments() {
            // Assert.Throws needs the exact type, so the null case must throw ArgumentException
            // itself and not a subclass such as ArgumentNullException.
            Assert.Throws<ArgumentException>(() => new ColorScale(1d, 0d, new RgbaColor[]{Red}));
            Assert.Throws<ArgumentException>(() => new ColorScale(0d, 1d, null));
            Assert.Throws<ArgumentException>(() => new ColorScale(0d, 1d, new RgbaColor[0]));
        }

        [Fact]
        public void FromPointsPutsEachColorAtItsValue() {
            double[] points = new double[]{0d, 20d, 100d};
            RgbaColor[] colors = new RgbaColor[]{Red, Green, Blue};
            ColorScale scale = ColorScale.FromPoints(points, colors);
            Assert.Equal(Red, scale.GetColor(0d));
            // At 20 the result is Green itself, alpha 0 included, so each color lands on its own
            // point rather than at the even spacing that would put Green at 50.
            AssertColor(0f, 1f, 0f, 0f, scale.GetColor(20d));
            AssertColor(0f, 0f, 1f, 1f, scale.GetColor(100d));
            // A coarse resolution gives fewer colors, so the blend around 20 is wider.
            AssertColor(0.6f, 0.4f, 0f, 0.6f, ColorScale.FromPoints(points, colors, 5).GetColor(10d), 5);
        }

        [Fact]
        public void FromPointsRejectsMismatchedCountsAndCollapsesAZeroSpan() {
            Assert.Throws<ArgumentException>(() => ColorScale.FromPoints(new double[]{0d, 1d}, new RgbaColor[]{Red}));
            // Both points at 5 leave a zero span; a value above it is expected to give the first
            // color, Red.
            ColorScale scale = ColorScale.FromPoints(new double[]{5d, 5d}, new RgbaColor[]{Red, Blue});
            Assert.Equal(Red, scale.GetColor(10d));
        }

        [Fact]
        public void TrafficLightPresets() {
            ColorScale greenToRed = ColorScale.CreateGreenToRedScale(0d, 100d);
            // Full-strength channels in these presets are 0.7, not 1: green at the minimum, yellow
            // at the midpoint and orange (R 0.7, G 0.35) at the maximum.
            AssertColor(0f, 0.7f, 0f, 1f, greenToRed.GetColor(0d));
            AssertColor(0.7f, 0.7f, 0f, 1f, greenToRed.GetColor(50d));
            AssertColor(0.7f, 0.35f, 0f, 1f, greenToRed.GetColor(100d));
            // Past maxValue the color steps to red and holds up to the limit.
            AssertColor(0.7f, 0f, 0f, 1f, ColorScale.CreateGreenToRedScale(0d, 100d, 200d).GetColor(150d));

            // The middle argument acts as a threshold: below it the color is a dark red of 0.4,
            // just past it orange, and at the top green.
            ColorScale redToGreen = ColorScale.CreateRedToGreenScale(0d, 20d, 100d);
            AssertColor(0.4f, 0f, 0f, 1f, redToGreen.GetColor(0d));
            AssertColor(0.7f, 0.35f, 0f, 1f, redToGreen.GetColor(20.1d));
            AssertColor(0f, 0.7f, 0f, 1f, redToGreen.GetColor(100d));
            AssertColor(0.4f, 0f, 0f, 1f, ColorScale.CreateRedToGreenScale(0d, 10d, 20d, 100d).GetColor(9d));

            // The bright variant brightens its red as the threshold nears, from 0.7 at the minimum
            // to 0.9 just under 20, then turns orange past it.
            ColorScale brightRed = ColorScale.CreateBrightRedToGreenScale(0d, 20d, 100d);
            AssertColor(0.7f, 0f, 0f, 1f, brightRed.GetColor(0d));
            AssertColor(0.9f, 0f, 0f, 1f, brightRed.GetColor(19.9d));
            AssertColor(0.7f, 0.35f, 0f, 1f, brightRed.GetColor(20.1d));
        }

        [Fact]
        public void FadingScaleLosesAlphaTowardItsLastValue() {
            // From the fifth argument, 40, to the last, 100, the color stays green 0.7 while alpha
            // falls; 70 is halfway, so alpha is 0.5.
            ColorScale scale = ColorScale.CreateFadingScale(0d, 10d, 20d, 30d, 40d, 100d);
            AssertColor(0f, 0.7f, 0f, 1f, scale.GetColor(40d));
            AssertColor(0f, 0.7f, 0f, 0.5f, scale.GetColor(70d));
            AssertColor(0f, 0.7f, 0f, 0f, scale.GetColor(100d));
        }

        [Fact]
        public void GradientsAreReversesOfEachOther() {
            ColorScale redToGreen = ColorScale.CreateRedToGreenGradient(0d, 100d);
            ColorScale greenToRed = ColorScale.CreateGreenToRedGradient(0d, 100d);
            AssertColor(1f, 0f, 0f, 1f, redToGreen.GetColor(0d));
            // A straight RGB blend would give R 0.75 and G 0.25 a quarter of the way along, so the
            // expected 1 and 0.75 rule that out; 75 on the reversed gradient gives the same color.
            AssertColor(1f, 0.75f, 0f, 1f, redToGreen.GetColor(25d));
            AssertColor(0f, 1f, 0f, 1f, redToGreen.GetColor(100d));
            AssertColor(1f, 0.75f, 0f, 1f, greenToRed.GetColor(75d));
        }

        [Fact]
        public void ThresholdScaleTurnsFromYellowToRedAboveTheThreshold() {
            // Up to and including the threshold of 50, the given color comes back unchanged; above
            // it, green drops from 1 toward 0, so 75, halfway to 100, has G 0.5.
            ColorScale scale = ColorScale.CreateThresholdScale(Blue, 100d, 0d, 50d);
            Assert.Equal(Blue, scale.GetColor(50d));
            AssertColor(1f, 1f, 0f, 1f, scale.GetColor(50.2d));
            AssertColor(1f, 0.5f, 0f, 1f, scale.GetColor(75d));
            AssertColor(1f, 0f, 0f, 1f, scale.GetColor(100d));
        }

        [Fact]
        public void ToleranceScalesMarkTheBands() {
            RgbaColor indigo = new RgbaColor(0.29411766f, 0f, 0.50980395f, 1f);
            RgbaColor brown = new RgbaColor(0.64705884f, 0.16470589f, 0.16470589f, 1f);
            // The arguments run minLimit, minValue, minThreshold, maxThreshold, maxValue and
            // maxLimit, as the theory below names them. 5, below minValue, gives indigo, 95 gives
            // brown, and the band between the thresholds is exactly Within.
            ColorScale scale = ColorScale.CreateToleranceScale(0d, 10d, 30d, 70d, 90d, 100d);
            AssertColor(indigo.R, indigo.G, indigo.B, 1f, scale.GetColor(5d), 6);
            Assert.Equal(RgbaColor.Within, scale.GetColor(50d));
            AssertColor(1f, 0f, 0f, 1f, scale.GetColor(85.1d), 1);
            AssertColor(brown.R, brown.G, brown.B, 1f, scale.GetColor(95d), 6);
            // The reversed scale swaps the ends, brown below and indigo above, and its 0.9 red
            // sits just above minValue.
            ColorScale reversed = ColorScale.CreateReversedToleranceScale(0d, 10d, 30d, 70d, 90d, 100d);
            AssertColor(brown.R, brown.G, brown.B, 1f, reversed.GetColor(5d), 6);
            AssertColor(0.9f, 0f, 0f, 1f, reversed.GetColor(10.1d), 1);
            Assert.Equal(RgbaColor.Within, reversed.GetColor(50d));
            AssertColor(indigo.R, indigo.G, indigo.B, 1f, reversed.GetColor(95d), 6);
        }

        /// <summary>
        /// Each row puts one argument just past its right-hand neighbour, so every adjacent pair of
        /// the six is checked once, against both factories.
        /// </summary>
        [Theory]
        [InlineData(11d, 10d, 30d, 70d, 90d, 100d)]
        [InlineData(0d, 31d, 30d, 70d, 90d, 100d)]
        [InlineData(0d, 10d, 71d, 70d, 90d, 100d)]
        [InlineData(0d, 10d, 30d, 91d, 90d, 100d)]
        [InlineData(0d, 10d, 30d, 70d, 101d, 100d)]
        public void ToleranceScalesRejectValuesOutOfOrder(double minLimit, double minValue, double minThreshold, double maxThreshold, double maxValue, double maxLimit) {
            Assert.Throws<ArgumentException>(() => ColorScale.CreateToleranceScale(minLimit, minValue, minThreshold, maxThreshold, maxValue, maxLimit));
            Assert.Throws<ArgumentException>(() => ColorScale.CreateReversedToleranceScale(minLimit, minValue, minThreshold, maxThreshold, maxValue, maxLimit));
        }

        [Fact]
        public void DivergingScaleSpansItsPalette() {
            ColorScale scale = ColorScale.CreateDivergingScale(-1d, 1d);
            AssertColor(0f, 0.67f, 0.71f, 1f, scale.GetColor(-1d), 6);
            AssertColor(0.51f, 0.73f, 0.25f, 1f, scale.GetColor(1d), 6);
            // On a small range that is not centred, a value above the middle takes an upper color.
            Assert.Equal(new RgbaColor(0.96f, 0.54f, 0.31f, 1f), ColorScale.CreateDivergingScale(-0.001d, 0.01d).GetColor(0.002d));
            Assert.Throws<ArgumentException>(() => ColorScale.CreateDivergingScale(1d, 2d));
            Assert.Throws<ArgumentException>(() => ColorScale.CreateDivergingScale(-2d, -1d));
        }

        [Fact]
        public void DefaultScaleIsTheParulaRamp() {
            ColorScale scale = ColorScale.CreateDefault(0d, 100d);
            // These are compared exactly: 0 and 100 return Parula's first and last entries
            // unchanged.
            Assert.Equal(new RgbaColor(0.2081f, 0.1663f, 0.5292f, 1f), scale.GetColor(0d));
            Assert.Equal(new RgbaColor(0.9763f, 0.9831f, 0.0538f, 1f), scale.GetColor(100d));
        }
    }
}
