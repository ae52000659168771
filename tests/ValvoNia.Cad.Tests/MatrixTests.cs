using System;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class MatrixTests
    {
        // A 4x4 homogeneous transform: a quarter turn about Z, then a move by (10, 0, 5).
        private static Matrix TurnThenMove()
        {
            return new Matrix(new double[,]
            {
                { 0, -1, 0, 10 },
                { 1,  0, 0,  0 },
                { 0,  0, 1,  5 },
                { 0,  0, 0,  1 },
            });
        }

        [Fact]
        public void Multiply_AppliesTheHomogeneousTransformToAPoint()
        {
            // The geometry classes move a point as Matrix.ToVector(Matrix.Multiply(m, Vector.ToMatrix(p))).
            double[] p = Matrix.ToVector(Matrix.Multiply(TurnThenMove(), Vector.ToMatrix(new double[] { 2, 0, 0, 1 }))).ToArray();

            Assert.Equal(new[] { 10.0, 2.0, 5.0, 1.0 }, p);
        }

        [Fact]
        public void Inverse_UndoesTheTransform_AndRefusesASingularMatrix()
        {
            Matrix m = TurnThenMove();
            Assert.True(m.Inverse(out Matrix inverse));
            Assert.True(inverse * m == Matrix.Identity(4));

            Matrix flat = Matrix.Identity(3);
            flat[2, 2] = 0;
            Assert.False(flat.Inverse(out Matrix none));
            Assert.Null(none);
        }

        [Fact]
        public void Equality_HoldsWithinTheMillionthTolerance()
        {
            Matrix a = Matrix.Identity(3);
            Matrix b = Matrix.Identity(3);
            b[0, 1] = 5e-7;
            Matrix c = Matrix.Identity(3);
            c[0, 1] = 2e-6;

            Assert.True(a == b);
            Assert.True(a != c);
            Assert.True(new Vector(new double[] { 0, 0, 1 }) == new Vector(new double[] { 0, 4e-7, 1 }));
        }

        [Fact]
        public void SubMatrix_OutsideTheMatrix_ThrowsDimensionError()
        {
            Matrix m = Matrix.Identity(3);

            Assert.Equal(1.0, m.SubMatrix(2, 0, 1, 3)[0, 2]);
            Assert.Throws<MatrixDimensionException>(() => m.SubMatrix(2, 0, 2, 3));
            Assert.Throws<MatrixDimensionException>(() => Matrix.Multiply(m, Matrix.Identity(4)));
        }
    }
}
