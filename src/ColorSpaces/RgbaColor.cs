/*
 * Holds a color as four float channels, with static helpers that combine colors channel by channel
 * and fixed band colors for the tolerance scales. Nothing is clamped, so Add or Multiply can push
 * a channel past 1 or below 0. The math runs in double and is cast back to float.
 */
namespace ColorSpaces {
    public struct RgbaColor {
        // Band colors of the tolerance scales, from far below the lower threshold to far above the upper one.
        public static readonly RgbaColor BelowFar = new RgbaColor(0f, 0f, 1f, 1f);
        public static readonly RgbaColor BelowMid = new RgbaColor(0f, 0.5f, 1f, 1f);
        public static readonly RgbaColor BelowNear = new RgbaColor(0f, 1f, 1f, 1f);
        public static readonly RgbaColor Within = new RgbaColor(0f, 1f, 0f, 1f);
        public static readonly RgbaColor AboveNear = new RgbaColor(1f, 1f, 0f, 1f);
        public static readonly RgbaColor AboveFar = new RgbaColor(1f, 0.5f, 0f, 1f);
        public float R;
        public float G;
        public float B;
        public float A;
        public RgbaColor(float r, float g, float b, float a) {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }
        public static RgbaColor Add(RgbaColor left, RgbaColor right) {
            return new RgbaColor(left.R + right.R, left.G + right.G, left.B + right.B, left.A + right.A);
        }
        public static RgbaColor Multiply(RgbaColor color, double factor) {
            return new RgbaColor((float)(color.R * factor), (float)(color.G * factor), (float)(color.B * factor), (float)(color.A * factor));
        }
        /// <summary>
        /// t is not limited to 0..1, so values outside that range extrapolate; from red to green, t
        /// = 0.25 gives R 1 + (0 - 1) * 0.25 = 0.75 and G 0.25.
        /// </summary>
        public static RgbaColor Lerp(RgbaColor from, RgbaColor to, double t) {
            return new RgbaColor((float)(from.R + (to.R - from.R) * t), (float)(from.G + (to.G - from.G) * t), (float)(from.B + (to.B - from.B) * t), (float)(from.A + (to.A - from.A) * t));
        }
        /// <summary>
        /// Compares floats exactly, so channels that differ only by rounding still count as
        /// different.
        /// </summary>
        public static bool AreDifferent(RgbaColor left, RgbaColor right) {
            return left.R != right.R || left.G != right.G || left.B != right.B || left.A != right.A;
        }
    }
}
