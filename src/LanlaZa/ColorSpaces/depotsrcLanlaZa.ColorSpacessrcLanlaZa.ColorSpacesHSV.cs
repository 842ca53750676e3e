/*
 * Represents a colour as a hue in degrees with saturation and value as fractions, and converts it
 * to RGB on demand. Both constructors wrap the hue into 0 to 360 and clamp saturation and value to
 * 0 to 1. Rgb and Rgba share one private routine that picks a hue sector and blends the channels
 * from it. Equality compares the three stored floats exactly.
 */
using System;

namespace LanlaZa.ColorSpaces
{
    public struct HSV : IEquatable<HSV>
    {
        /// <summary>
        /// These fields are public and writable, so values assigned directly skip the constructors'
        /// wrapping and clamping.
        /// </summary>
        public float
            H,
            S,
            V;

        public HSV(float h, float s, float v)
        {
            // The C# remainder keeps the sign of the dividend, so a negative hue is shifted up by
            // 360 and wrapped again, e.g. -30 becomes 330.
            this.H = h < 0 ? (h % 360 + 360) % 360 : h % 360;
            this.S = Math.Min(1, Math.Max(0, s));
            V = Math.Min(1, Math.Max(0, v));
        }

        /// <summary>
        /// Takes saturation and value as whole percentages, so s = 150 becomes 1.5 and is then
        /// clamped to 1. The hue wrap runs for every input: -30 gives 330 and 720 gives 0.
        /// </summary>
        public HSV(int h, int s, int v)
        {
            this.H = (h % 360 + 360) % 360;
            this.S = Math.Min(1, Math.Max(0, s / 100f));
            V = Math.Min(1, Math.Max(0, v / 100f));
        }

        public RGB Rgb
        {
            get
            {
                float r, g, b;
                ToRgb(out r, out g, out b);
                return new RGB(r, g, b);
            }
        }

        public RGBA Rgba
        {
            get
            {
                float r, g, b;
                ToRgb(out r, out g, out b);
                // Alpha is fully opaque, since HSV carries no transparency.
                return new RGBA(r, g, b, 1);
            }
        }

        #region IEquatable<HSV> implementation

        public bool Equals(HSV other)
        {
            return H == other.H && S == other.S && V == other.V;
        }

        #endregion

        public override bool Equals(object other)
        {
            return other is HSV && Equals((HSV)other);
        }

        public override int GetHashCode()
        {
            return (H).GetHashCode() ^ (S).GetHashCode() ^ (V).GetHashCode();
        }

        /// <summary>
        /// Splits H / 60 into a sector i and a fraction f, then computes the three levels the
        /// sectors draw on. For H = 90, S = 1, V = 1 this gives i = 1, f = 0.5, low = 0, falling =
        /// 0.5 and rising = 0.5, so the result is red 0.5, green 1, blue 0.
        /// </summary>
        void ToRgb(out float red, out float green, out float blue)
        {
            float h = this.H / 60;
            float low, falling, rising, f;

            int i = (int)h;
            f = h - i;
            low = V * (1 - this.S);
            falling = V * (1 - this.S * f);
            rising = V * (1 - this.S * (1 - f));

            // Any sector outside 0 to 4 takes the default branch.
            switch (i)
            {
                case 0:
                    red = V;
                    green = rising;
                    blue = low;
                    return;
                case 1:
                    red = falling;
                    green = V;
                    blue = low;
                    return;
                case 2:
                    red = low;
                    green = V;
                    blue = rising;
                    return;
                case 3:
                    red = low;
                    green = falling;
                    blue = V;
                    return;
                case 4:
                    red = rising;
                    green = low;
                    blue = V;
                    return;
                // Sector 5.
                default:
                    red = V;
                    green = low;
                    blue = falling;
                    return;
            }
        }
    }
}
