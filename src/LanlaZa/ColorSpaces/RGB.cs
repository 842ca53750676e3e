/*
 * A mutable color of three float channels with no alpha, stored exactly as given.
 */
namespace LanlaZa.ColorSpaces
{
    public struct RGB
    {
        public float R, G, B;

        public RGB(float r, float g, float b)
        {
            this.R = r;
            this.G = g;
            this.B = b;
        }
    }
}
