/*
 * A 3x3 matrix of doubles, stored as three column vectors and applied to a Vector3 by Multiply.
 */
namespace LanlaZa.ColorSpaces
{
    /// <summary>
    /// 3x3 matrix held as its three columns.
    /// </summary>
    struct Matrix3
    {
        private readonly Vector3 column0, column1, column2;

        public Matrix3(Vector3 column0, Vector3 column1, Vector3 column2)
        {
            this.column0 = column0;
            this.column1 = column1;
            this.column2 = column2;
        }

        /// <summary>
        /// Returns column0*X + column1*Y + column2*Z, the usual product of a matrix and a column
        /// vector; for example, (0,1,0) returns column1.
        /// </summary>
        public Vector3 Multiply(Vector3 v)
        {
            return new Vector3(
                this.column0.X * v.X + this.column1.X * v.Y + this.column2.X * v.Z,
                this.column0.Y * v.X + this.column1.Y * v.Y + this.column2.Y * v.Z,
                this.column0.Z * v.X + this.column1.Z * v.Y + this.column2.Z * v.Z);
        }
    }
}
