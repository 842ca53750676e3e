/*
 * Maps a number to a color by spreading an ordered table of RgbaColor entries evenly over
 * [MinValue, MaxValue] and blending linearly between the two entries around the value. The static
 * factories only differ in how they fill that table: some sample a formula at 1000 evenly spaced
 * values, some pass anchor values and colors to FromPoints, and the tolerance and diverging scales
 * append runs of solid or blended entries. FromPoints and the tolerance scales fill their runs
 * with the lazy Interpolate helper. No member changes a scale after construction, so GetColor is
 * the whole lookup path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ColorSpaces {
    public class ColorScale {
        private double minValue;
        private double maxValue;
        /// <summary>
        /// Cached maxValue - minValue, used by GetColor to normalize a value to 0..1.
        /// </summary>
        private double range;
        /// <summary>
        /// The caller's array is stored without copying, so later writes to it change what GetColor
        /// returns.
        /// </summary>
        private RgbaColor[] colors;
        /// <summary>
        /// Equal bounds are accepted; GetColor never divides by the zero range, because every value
        /// then hits one of its early returns.
        /// </summary>
        public ColorScale(double minValue, double maxValue, RgbaColor[] colors) {
            if (maxValue < minValue) {
                throw new ArgumentException("maxValue must be greater than minValue");
            }
            if (colors == null || colors.Length < 1) {
                throw new ArgumentException("The color array must be initialized and contain at least one color.");
            }
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.range = maxValue - minValue;
            this.colors = colors;
        }
        public double MaxValue {
            get {
                return this.maxValue;
            }
        }
        public double MinValue {
            get {
                return this.minValue;
            }
        }
        /// <summary>
        /// Values at or below the minimum give the first entry and values at or above the maximum
        /// give the last, so out-of-range input is clamped rather than rejected.
        /// </summary>
        public RgbaColor GetColor(double value) {
            if (this.colors.Length == 1 || value <= this.minValue) {
                return this.colors[0];
            }
            int count = this.colors.Length;
            if (value >= this.maxValue) {
                return this.colors[count - 1];
            }
            // Normalizes to [0,1) and stretches it over the count - 1 gaps between entries; for
            // example, with range 0..10 and 3 colors, value 7.5 becomes 0.75, then 1.5, so entries
            // 1 and 2 are blended at 0.5.
            value = (value - this.minValue) / this.range;
            value *= count - 1;
            int index = (int)Math.Floor(value);
            // Keeps index + 1 inside the array when rounding pushes the scaled value onto the last
            // entry.
            if (index > count - 2) {
                index = count - 2;
            }
            return RgbaColor.Lerp(this.colors[index], this.colors[index + 1], value - index);
        }
        /// <summary>
        /// The parameters come maximum first, then minimum.
        /// </summary>
        public static ColorScale CreateThresholdScale(RgbaColor baseColor, double maxValue, double minValue, double threshold) {
            RgbaColor[] colors = new RgbaColor[1000];
            double step = (maxValue - minValue) / 1000d;
            // Above the threshold the green channel falls linearly toward 0 at maxValue, fading
            // yellow to red. For example, with range 0..100 and threshold 50, sample 750 has value
            // 75 and gets green 1 - 25/50 = 0.5.
            double span = maxValue - threshold;
            for (int i = 0; i < 1000; i++) {
                // Sample i stands for minValue + step * i, so the last sample sits one step below
                // maxValue and never reaches pure red.
                double value = minValue + step * i;
                if (value > threshold) {
                    double green = 1d - (value - threshold) / span;
                    colors[i] = new RgbaColor(1f, (float)green, 0f, 1f);
                } else {
                    colors[i] = baseColor;
                }
            }
            return new ColorScale(minValue, maxValue, colors);
        }
        public static ColorScale CreateDefault(double minValue, double maxValue) {
            RgbaColor[] colors = DefaultPalette.GetColors();
            return new ColorScale(minValue, maxValue, colors);
        }
        public static ColorScale CreateRedToGreenGradient(double minValue, double maxValue) {
            RgbaColor[] colors = BuildRedToGreen(minValue, maxValue);
            return new ColorScale(minValue, maxValue, colors);
        }
        public static ColorScale CreateGreenToRedGradient(double minValue, double maxValue) {
            // Reverses the same 1000 samples, so the range runs from green to red instead of red
            // to green.
            RgbaColor[] colors = BuildRedToGreen(minValue, maxValue).Reverse().ToArray();
            return new ColorScale(minValue, maxValue, colors);
        }
        private static RgbaColor[] BuildRedToGreen(double minValue, double maxValue) {
            double middle = (minValue + maxValue) * 0.5;
            RgbaColor[] colors = new RgbaColor[1000];
            double step = (maxValue - minValue) / 1000d;
            double halfSpan = middle - minValue;
            for (int i = 0; i < 1000; i++) {
                double value = minValue + step * i;
                double red, green;
                // Only the first sample (i = 0) lands here and is pure red. The next sample jumps
                // to green near 0.5, because the middle branch starts at 0.5.
                if (value <= minValue) {
                    red = 1d;
                    green = 0d;
                    colors[i] = new RgbaColor((float)red, (float)green, 0f, 1f);
                } else if (value <= middle) {
                    red = 1d;
                    // Green rises from 0.5 to 1 across the lower half with red held at 1. For
                    // example, with range 0..100, sample 250 has value 25 and gets green 0.5 + 0.5
                    // * 25/50 = 0.75.
                    green = 0.5 + 0.5 * (value - minValue) / halfSpan;
                    colors[i] = new RgbaColor((float)red, (float)green, 0f, 1f);
                } else {
                    // In the upper half, green stays at 1 while red falls toward 0; sample 750 in
                    // 0..100 gets red 1 - 25/50 = 0.5.
                    red = 1d - (value - middle) / halfSpan;
                    green = 1d;
                    colors[i] = new RgbaColor((float)red, (float)green, 0f, 1f);
                }
            }
            return colors;
        }
        /// <summary>
        /// Passes maxValue as limitValue, which makes the final point equal to maxValue.
        /// </summary>
        public static ColorScale CreateGreenToRedScale(double minValue, double maxValue) {
            return CreateGreenToRedScale(minValue, maxValue, maxValue);
        }
        public static ColorScale CreateGreenToRedScale(double minValue, double maxValue, double limitValue) {
            RgbaColor green = new RgbaColor(0f, 0.7f, 0f, 1f);
            RgbaColor yellow = new RgbaColor(0.7f, 0.7f, 0f, 1f);
            RgbaColor orange = new RgbaColor(0.7f, 0.35f, 0f, 1f);
            RgbaColor red = new RgbaColor(0.7f, 0f, 0f, 1f);
            double middle = (minValue + maxValue) / 2d;
            // Green blends to yellow over the lower half and to orange over the upper half. Red
            // entries fill maxValue to limitValue, and any segment of zero or negative length adds
            // no entries in FromPoints.
            return FromPoints(new double[]{minValue, middle, maxValue, maxValue + double.Epsilon, limitValue}, new RgbaColor[]{green, yellow, orange, red, red});
        }
        public static ColorScale CreateRedToGreenScale(double minValue, double redValue, double greenValue) {
            // Collapses the dark range to a single point, so the dark-red segment adds no entries
            // and the scale starts at red.
            return CreateRedToGreenScale(minValue, minValue, redValue, greenValue);
        }
        public static ColorScale CreateRedToGreenScale(double darkStart, double darkEnd, double redValue, double greenValue) {
            RgbaColor darkRed = new RgbaColor(0.4f, 0f, 0f, 1f);
            RgbaColor red = new RgbaColor(0.7f, 0f, 0f, 1f);
            RgbaColor orange = new RgbaColor(0.7f, 0.35f, 0f, 1f);
            RgbaColor yellow = new RgbaColor(0.7f, 0.7f, 0f, 1f);
            RgbaColor green = new RgbaColor(0f, 0.7f, 0f, 1f);
            double middle = (redValue + greenValue) * 0.5;
            // Colors change from dark red to red between darkEnd and redValue. Just past redValue
            // they change to orange, then pass through yellow at the midpoint and on to green at
            // greenValue.
            return FromPoints(new double[]{darkStart, darkEnd, redValue, redValue + double.Epsilon, middle, greenValue}, new RgbaColor[]{darkRed, darkRed, red, orange, yellow, green});
        }
        public static ColorScale CreateBrightRedToGreenScale(double redValue, double brightRedValue, double greenValue) {
            RgbaColor red = new RgbaColor(0.7f, 0f, 0f, 1f);
            RgbaColor brightRed = new RgbaColor(0.9f, 0f, 0f, 1f);
            RgbaColor orange = new RgbaColor(0.7f, 0.35f, 0f, 1f);
            RgbaColor yellow = new RgbaColor(0.7f, 0.7f, 0f, 1f);
            RgbaColor green = new RgbaColor(0f, 0.7f, 0f, 1f);
            double middle = (brightRedValue + greenValue) * 0.5;
            // Red brightens up to brightRedValue, then the scale steps to orange and blends
            // through yellow to green.
            return FromPoints(new double[]{redValue, brightRedValue, brightRedValue + double.Epsilon, middle, greenValue}, new RgbaColor[]{red, brightRed, orange, yellow, green});
        }
        public static ColorScale FromPoints(double[] points, RgbaColor[] colors) {
            return FromPoints(points, colors, 1000);
        }
        /// <summary>
        /// Points and colors are paired by index. A segment between two points gets entries in
        /// proportion to its share of the whole span, and the blend runs from its start color
        /// toward its end color.
        /// </summary>
        public static ColorScale FromPoints(double[] points, RgbaColor[] colors, int resolution) {
            if (points.Length != colors.Length) {
                throw new ArgumentException("Amount of colors and range points should be the same!");
            }
            // Each entry covers this width of value, taken over the whole span from the first
            // point to the last.
            double step = (points[points.Length - 1] - points[0]) / resolution;
            // A zero span gives a one-color scale. If the last point is below the first, the
            // constructor call here throws, because its maximum is then below its minimum.
            if (step <= 0d) {
                return new ColorScale(points[0], points[points.Length - 1], new RgbaColor[]{colors[0]});
            }
            List<RgbaColor> result = new List<RgbaColor>(resolution + 1);
            for (int i = 0; i < points.Length - 1; i++) {
                // Entry counts are truncated toward zero, so the table can hold somewhat fewer
                // than resolution entries. Segments with less than one entry's width still get
                // one, and segments that run backwards or have zero length are skipped.
                double segmentCount = (points[i + 1] - points[i]) / step;
                if (!(segmentCount <= 0d)) {
                    // Interpolate leaves out each segment's end color, so the last point's color
                    // is only approached. GetColor returns the final blended entry at and above
                    // the last point.
                    result.AddRange(Interpolate(Math.Max(1, (int)segmentCount), colors[i], colors[i + 1]));
                }
            }
            return new ColorScale(points[0], points[points.Length - 1], result.ToArray());
        }
        public static ColorScale CreateFadingScale(double darkRedValue, double redValue, double orangeValue, double yellowValue, double greenValue, double transparentValue) {
            RgbaColor darkRed = new RgbaColor(0.4f, 0f, 0f, 1f);
            RgbaColor red = new RgbaColor(0.7f, 0f, 0f, 1f);
            RgbaColor orange = new RgbaColor(0.7f, 0.35f, 0f, 1f);
            RgbaColor yellow = new RgbaColor(0.7f, 0.7f, 0f, 1f);
            RgbaColor green = new RgbaColor(0f, 0.7f, 0f, 1f);
            RgbaColor transparent = new RgbaColor(0f, 0.7f, 0f, 0f);
            return FromPoints(new double[]{darkRedValue, redValue, orangeValue, yellowValue, greenValue, transparentValue}, new RgbaColor[]{darkRed, red, orange, yellow, green, transparent});
        }
        /// <summary>
        /// Yields count colors weighted (count - i) / count toward from and i / count toward to;
        /// for count 4 the weights on from are 1, 0.75, 0.5 and 0.25. A count of zero or less
        /// yields nothing.
        /// </summary>
        private static IEnumerable<RgbaColor> Interpolate(int count, RgbaColor from, RgbaColor to) {
            double step = 1d / count;
            // When both ends match, from is repeated without blending.
            bool blend = RgbaColor.AreDifferent(from, to);
            for (int i = 0; i < count; i++) {
                yield return blend ? RgbaColor.Add(RgbaColor.Multiply(from, (count - i) * step), RgbaColor.Multiply(to, i * step)) : from;
            }
            yield break;
        }
        /// <summary>
        /// Requires minLimit ≤ minValue ≤ minThreshold ≤ maxThreshold ≤ maxValue ≤ maxLimit, and
        /// each check throws when its pair is out of order.
        /// </summary>
        public static ColorScale CreateToleranceScale(double minLimit, double minValue, double minThreshold, double maxThreshold, double maxValue, double maxLimit) {
            if (minLimit > minValue) {
                throw new ArgumentException("minValue cannot be less than minLimit");
            }
            if (minValue > minThreshold) {
                throw new ArgumentException("minThreshold cannot be less than minValue");
            }
            if (minThreshold > maxThreshold) {
                throw new ArgumentException("maxThreshold cannot be less than minTreshold");
            }
            if (maxThreshold > maxValue) {
                throw new ArgumentException("maxValue cannot be less than maxTreshold");
            }
            if (maxValue > maxLimit) {
                throw new ArgumentException("maxLimit cannot be less than maxValue");
            }
            // Every run is sized by its width over this step and rounded. For example, with limits
            // 0..100, values 10 and 90, and thresholds 30 and 70, step is 0.1 and the runs are
            // 100, 50, 150, 400, 150, 50 and 100 entries, 1000 in all. Rounding can make the total
            // differ slightly from 1000.
            double step = (maxLimit - minLimit) / 1000d;
            double upperTail = maxLimit - maxValue;
            double lowerTail = minValue - minLimit;
            double lowerBand = minThreshold - minValue;
            double upperBand = maxValue - maxThreshold;
            double tolerance = maxThreshold - minThreshold;
            List<RgbaColor> colors = new List<RgbaColor>(1001);
            int lowerCount = (int)Math.Round(lowerTail / step);
            RgbaColor lowerColor = new RgbaColor(0.29411766f, 0f, 0.50980395f, 1f);
            for (int i = 0; i < lowerCount; i = i + 1) {
                colors.Add(lowerColor);
            }
            // From here lowerBand holds a quarter of the band. The outer quarter blends BelowFar
            // to BelowMid and the inner three quarters blend BelowMid to BelowNear.
            lowerBand /= 4d;
            colors.AddRange(Interpolate((int)Math.Round(lowerBand / step), RgbaColor.BelowFar, RgbaColor.BelowMid));
            colors.AddRange(Interpolate((int)Math.Round(3d * lowerBand / step), RgbaColor.BelowMid, RgbaColor.BelowNear));
            // The tolerance band is one solid Within color.
            colors.AddRange(Interpolate((int)Math.Round(tolerance / step), RgbaColor.Within, RgbaColor.Within));
            // Mirrors the lower band. The inner three quarters blend AboveNear to AboveFar, and
            // the outer quarter runs from full red to 0.9 red.
            upperBand /= 4d;
            colors.AddRange(Interpolate((int)Math.Round(3d * upperBand / step), RgbaColor.AboveNear, RgbaColor.AboveFar));
            colors.AddRange(Interpolate((int)Math.Round(upperBand / step), new RgbaColor(1f, 0f, 0f, 1f), new RgbaColor(0.9f, 0f, 0f, 1f)));
            // Both tails are solid, and each uses its own fixed color.
            int upperCount = (int)Math.Round(upperTail / step);
            RgbaColor upperColor = new RgbaColor(0.64705884f, 0.16470589f, 0.16470589f, 1f);
            for (int i = 0; i < upperCount; i = i + 1) {
                colors.Add(upperColor);
            }
            return new ColorScale(minLimit, maxLimit, colors.ToArray());
        }
        /// <summary>
        /// Same checks and run sizing as CreateToleranceScale, but with the ends swapped. The Above
        /// colors fill the band below the thresholds and the Below colors fill the band above. The
        /// tail colors are also exchanged.
        /// </summary>
        public static ColorScale CreateReversedToleranceScale(double minLimit, double minValue, double minThreshold, double maxThreshold, double maxValue, double maxLimit) {
            if (minLimit > minValue) {
                throw new ArgumentException("minValue cannot be less than minLimit");
            }
            if (minValue > minThreshold) {
                throw new ArgumentException("minThreshold cannot be less than minValue");
            }
            if (minThreshold > maxThreshold) {
                throw new ArgumentException("maxThreshold cannot be less than minTreshold");
            }
            if (maxThreshold > maxValue) {
                throw new ArgumentException("maxValue cannot be less than maxTreshold");
            }
            if (maxValue > maxLimit) {
                throw new ArgumentException("maxLimit cannot be less than maxValue");
            }
            double step = (maxLimit - minLimit) / 1000d;
            double upperTail = maxLimit - maxValue;
            double lowerTail = minValue - minLimit;
            double lowerBand = minThreshold - minValue;
            double upperBand = maxValue - maxThreshold;
            double tolerance = maxThreshold - minThreshold;
            List<RgbaColor> colors = new List<RgbaColor>(1001);
            int upperCount = (int)Math.Round(upperTail / step);
            RgbaColor lowerColor = new RgbaColor(0.6470588f, 0.1647059f, 0.1647059f, 1f);
            int lowerCount = (int)Math.Round(lowerTail / step);
            RgbaColor upperColor = new RgbaColor(0.2941177f, 0f, 0.509804f, 1f);
            for (int i = 0; i < lowerCount; i = i + 1) {
                colors.Add(lowerColor);
            }
            double lowerQuarter = lowerBand / 4d;
            // The outer quarter of the lower band runs from 0.9 red toward AboveFar, and the next
            // three quarters run from AboveFar to AboveNear, so the colors get closer to Within as
            // the values rise.
            colors.AddRange(Interpolate((int)Math.Round(lowerQuarter / step), new RgbaColor(0.9f, 0f, 0f, 1f), RgbaColor.AboveFar));
            colors.AddRange(Interpolate((int)Math.Round(3d * lowerQuarter / step), RgbaColor.AboveFar, RgbaColor.AboveNear));
            colors.AddRange(Interpolate((int)Math.Round(tolerance / step), RgbaColor.Within, RgbaColor.Within));
            double upperQuarter = upperBand / 4d;
            // The upper band mirrors the lower: BelowNear to BelowMid over the inner three
            // quarters, then BelowMid to BelowFar over the outer quarter.
            colors.AddRange(Interpolate((int)Math.Round(3d * upperQuarter / step), RgbaColor.BelowNear, RgbaColor.BelowMid));
            colors.AddRange(Interpolate((int)Math.Round(upperQuarter / step), RgbaColor.BelowMid, RgbaColor.BelowFar));
            for (int i = 0; i < upperCount; i = i + 1) {
                colors.Add(upperColor);
            }
            return new ColorScale(minLimit, maxLimit, colors.ToArray());
        }
        /// <summary>
        /// Requires minValue ≤ middleValue ≤ maxValue. Each half is built from a fixed palette of
        /// eight solid bands, with no blending inside a band apart from what GetColor does.
        /// </summary>
        public static ColorScale CreateDivergingScale(double minValue, double maxValue, double middleValue = 0d) {
            if (minValue > middleValue) {
                throw new ArgumentException("middleValue cannot be less than minValue");
            }
            if (middleValue > maxValue) {
                throw new ArgumentException("maxValue cannot be less than middleValue");
            }
            List<RgbaColor> lowerColors = new List<RgbaColor>(){new RgbaColor(0f, 0.67f, 0.71f, 1f), new RgbaColor(0.03f, 0.57f, 0.69f, 1f), new RgbaColor(0.2f, 0.49f, 0.8f, 1f), new RgbaColor(0.28f, 0.4f, 0.78f, 1f), new RgbaColor(0.39f, 0.36f, 0.67f, 1f), new RgbaColor(0.38f, 0.28f, 0.51f, 1f), new RgbaColor(0.56f, 0.2f, 0.34f, 1f), new RgbaColor(0.8f, 0.05f, 0.05f, 1f)};
            List<RgbaColor> upperColors = new List<RgbaColor>(){new RgbaColor(0.95f, 0.43f, 0.27f, 1f), new RgbaColor(0.96f, 0.54f, 0.31f, 1f), new RgbaColor(0.96f, 0.7f, 0.26f, 1f), new RgbaColor(0.95f, 0.84f, 0.26f, 1f), new RgbaColor(0.98f, 0.94f, 0.36f, 1f), new RgbaColor(0.85f, 0.93f, 0.34f, 1f), new RgbaColor(0.68f, 0.82f, 0.3f, 1f), new RgbaColor(0.51f, 0.73f, 0.25f, 1f)};
            List<RgbaColor> colors = new List<RgbaColor>();
            int resolution = 1000;
            // Each palette entry is repeated for an equal share of its half. Each half gets its
            // share of the value range out of a fixed total of about 1000 entries.
            double lowerRepeat = resolution * (middleValue - minValue) / (maxValue - minValue) / lowerColors.Count;
            double upperRepeat = resolution * (maxValue - middleValue) / (maxValue - minValue) / upperColors.Count;
            // The loop runs once for each whole number below the repeat value, which rounds each
            // band up. For example, with range -10..30 and a middle of 0, lowerRepeat is 31.25 and
            // upperRepeat is 93.75, so the table gets 32 × 8 + 94 × 8 = 1008 entries. When
            // minValue equals maxValue both repeat values are NaN, no entries are added, and the
            // constructor throws.
            foreach (RgbaColor color in lowerColors) {
                for (int i = 0; i < lowerRepeat; i++) {
                    colors.Add(color);
                }
            }
            foreach (RgbaColor color in upperColors) {
                for (int i = 0; i < upperRepeat; i++) {
                    colors.Add(color);
                }
            }
            return new ColorScale(minValue, maxValue, colors.ToArray());
        }
    }
}
