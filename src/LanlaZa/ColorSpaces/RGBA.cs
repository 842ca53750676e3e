/*
 * A mutable color of four float channels, alpha included, stored as given without clamping.
 */
namespace LanlaZa.ColorSpaces
{
    public struct RGBA
    {
        public float R, G, B, A;

        public RGBA(float r, float g, float b, float a)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }
    }
}
