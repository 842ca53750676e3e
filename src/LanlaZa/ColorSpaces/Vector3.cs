/*
 * A mutable vector of three doubles, used as both the operand and the result of Matrix3.Multiply.
 */
namespace LanlaZa.ColorSpaces
{
    struct Vector3
    {
        public double X, Y, Z;

        public Vector3(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
    }
}
