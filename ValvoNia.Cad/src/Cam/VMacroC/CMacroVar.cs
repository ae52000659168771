/*
 * Groups small data holders used by the macro code: LINE is a Segment2D whose point1 and point2
 * read and write P0 and P1, INTERSECTIONLINES pairs two such lines with a radius, ARCDATA holds an
 * arc's angles, tangent points and center, and st_ValueUsi bundles the integers Niv and Usi with
 * four double values. None has behavior beyond construction and field access.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.VMacroC
{
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "controlflow")]
    internal class CMacroVar
    {
        #region internal class *******************************************

        internal class LINE : Segment2D
        {
            internal Point2D point1
            {
                get { return P0; }
                set { P0 = value; }
            }
            internal Point2D point2
            {
                get { return P1; }
                set { P1 = value; }
            }
        }

        internal class INTERSECTIONLINES
        {
            /// <summary>
            /// Creates two empty lines and leaves radius at zero, so line1 and line2 are not null
            /// after this constructor.
            /// </summary>
            internal INTERSECTIONLINES()
            {
                this.line1 = new LINE();
                this.line2 = new LINE();
            }
            internal LINE line1;
            internal LINE line2;
            internal double radius;

            /// <summary>
            /// Builds both lines through the inherited StartPoint and EndPoint setters, line1 from
            /// (x1, y1) to (x2, y2) and line2 from (x3, y3) to (x4, y4).
            /// </summary>
            internal INTERSECTIONLINES(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double radius)
            {
                this.line1 = new LINE { StartPoint = new Point2D(x1, y1), EndPoint = new Point2D(x2, y2) };
                this.line2 = new LINE { StartPoint = new Point2D(x3, y3), EndPoint = new Point2D(x4, y4) };
                this.radius = radius;
            }
        }

        internal class ARCDATA
        {
            /// <summary>
            /// Creates the three points up front so callers can use them without a null check; both
            /// angles start at zero.
            /// </summary>
            internal ARCDATA()
            {
                this.startingAngle = 0;
                this.endingAngle = 0;
                this.tangentPoint1 = new Point2D();
                this.tangentPoint2 = new Point2D();
                this.center = new Point2D();
            }
            internal double startingAngle;	// Angle de départ
            internal double endingAngle;	// Angle de fin
            internal Point2D tangentPoint1;	// 1er point tangent
            internal Point2D tangentPoint2;	// 2eme point tangent
            internal Point2D center;		// Centre
        }

        internal class st_ValueUsi
        {
            /// <summary>
            /// valMove and valH are optional and default to zero, so a four-argument call leaves
            /// ValMove and ValH at 0.
            /// </summary>
            public st_ValueUsi(int niv, int usi, double v0, double v2, double valMove = 0, double valH = 0)
            {

                Niv = niv;
                Usi = usi;
                V0 = v0;
                V2 = v2;
                ValMove = valMove;
                ValH = valH;
            }
            internal Int32 Niv;
            internal Int32 Usi;
            internal Double V0;
            internal Double V2;
            internal Double ValMove;
            internal Double ValH;

        }
        #endregion internal class *******************************************
    }
}
