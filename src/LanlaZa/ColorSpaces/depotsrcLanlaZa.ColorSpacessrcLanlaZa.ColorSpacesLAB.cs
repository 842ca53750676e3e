/*
 * Holds a CIE L*a*b* colour and converts it to and from RGB by way of XYZ. FromRGB multiplies the
 * channels by one fixed matrix, divides by a shared white point and applies a piecewise cube-root
 * curve. ToRGBA runs each of these steps in reverse, using the inverse curve and a second matrix.
 * Neither direction clamps its result in this code.
 */
using System;

namespace LanlaZa.ColorSpaces
{
    public struct LAB : IEquatable<LAB>
    {
        public float L, A, B;

        public LAB(float l, float a, float b)
        {
            this.L = l;
            this.A = a;
            this.B = b;
        }

        private static readonly Matrix3 RgbToXyz = new Matrix3(
            new Vector3(
                0.4124239981174469,
                0.21265600621700287,
                0.01933239959180355),
            new Vector3(
                0.35757899284362793,
                0.7151579856872559,
                0.11919300258159637),
            new Vector3(
                0.1804639995098114,
                0.07218559831380844,
                0.9504439830780029));

        private static readonly Matrix3 XyzToRgb = new Matrix3(
            new Vector3(
                3.2407100200653076,
                -0.9692580103874207,
                0.05563519895076752),
            new Vector3(
                -1.5372600555419922,
                1.8759900331497192,
                -0.20399600267410278),
            new Vector3(
                -0.4985710084438324,
                0.041555698961019516,
                1.057070016860962));

        /// <summary>
        /// FromRGB divides the XYZ components by these values before the curve, and ToRGBA
        /// multiplies by them after the inverse curve, so a change here shifts both directions
        /// alike.
        /// </summary>
        private static readonly Vector3 WhitePoint = new Vector3(0.9505, 1.0, 1.089);

        public static LAB FromRGB(float r, float g, float b)
        {
            Vector3 xyz = RgbToXyz.Multiply(new Vector3(r, g, b));

            double xr = xyz.X / WhitePoint.X;
            double yr = xyz.Y / WhitePoint.Y;
            double zr = xyz.Z / WhitePoint.Z;
            double fx = LabF(xr);
            double fy = LabF(yr);
            double fz = LabF(zr);

            // For all-zero input, xyz is 0, every ratio is 0 and LabF(0) is 16/116, so L = 116 ×
            // 16/116 − 16 = 0 and A = B = 0.
            var L = (float)(116.0 * fy - 16.0);
            var A = (float)(500.0 * (fx - fy));
            var B = (float)(200.0 * (fy - fz));

            return new LAB(L, A, B);
        }

        public static LAB FromRGB(byte r, byte g, byte b)
        {
            // Maps byte 255 to 1.0 and byte 0 to 0.0 before the float overload runs.
            return FromRGB(r / 255f, g / 255f, b / 255f);
        }

        public RGBA ToRGBA()
        {
            // Y
            double fy = (this.L + 16.0) / 116.0;
            // X
            double fx = this.A / 500.0 + fy;
            // Z
            double fz = fy - this.B / 200.0;

            Vector3 xyz;
            xyz.X = WhitePoint.X * LabFInverse(fx);
            xyz.Y = WhitePoint.Y * LabFInverse(fy);
            xyz.Z = WhitePoint.Z * LabFInverse(fz);

            Vector3 rgb = XyzToRgb.Multiply(xyz);
            // The matrix has negative coefficients, so Lab values beyond the RGB range can yield
            // channels outside 0 to 1. They are passed on unchanged.
            return new RGBA((float)rgb.X, (float)rgb.Y, (float)rgb.Z, 1);
        }

        /// <summary>
        /// Below 0.008856 the linear branch replaces the cube root. At the threshold both branches
        /// give about 0.2069, so the curve has no jump.
        /// </summary>
        private static double LabF(double value)
        {
            if (value > 0.008856)
            {
                return Math.Pow(value, 1.0 / 3.0);
            }

            return (903.3 * value + 16.0) / 116.0;
        }

        /// <summary>
        /// Undoes LabF. 0.206897 is LabF of 0.008856, the cube reverses the cube root, and the
        /// linear branch solves (903.3 × v + 16) / 116 for v.
        /// </summary>
        private static double LabFInverse(double value)
        {
            if (value > 0.206897)
                return Math.Pow(value, 3);

            return 0.128419 * value - 0.0177129;
        }

        /// <summary>
        /// Interpolates each component on its own and leaves t unclamped. t = 0 returns from, t = 1
        /// returns to, and values outside 0 to 1 extrapolate; for example, L from 20 to 80 at t =
        /// 0.25 gives 35.
        /// </summary>
        public static LAB Lerp(LAB from, LAB to, float t)
        {
            return new LAB(
                from.L + (to.L - from.L) * t,
                from.A + (to.A - from.A) * t,
                from.B + (to.B - from.B) * t);
        }

        #region IEquatable<LAB> implementation

        public bool Equals(LAB other)
        {
            return L == other.L && A == other.A && B == other.B;
        }

        #endregion

        public override bool Equals(object obj)
        {
            return obj is LAB && Equals((LAB)obj);
        }

        public static bool operator ==(LAB left, LAB right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LAB left, LAB right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Multiplying by 397 before each XOR makes the hash depend on component order.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = L.GetHashCode();
            hash = (hash * 397) ^ A.GetHashCode();
            hash = (hash * 397) ^ B.GetHashCode();
            return hash;
        }
    }
}
