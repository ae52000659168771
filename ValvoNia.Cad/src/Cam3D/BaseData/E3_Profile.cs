/*
 * Describes one special E-series section by six dimensions on top of the web thickness A inherited
 * from E_Profile, and builds its cross-section outline. The parameter constructor fills the fields
 * by array position, the copy constructor and Clone duplicate them, and IsEqual compares every
 * dimension within a tolerance. GetContour turns H, A, B, C and the angle E into ten points in the
 * X = 0 plane and joins them into one closed loop of straight segments. GetProfileCategory reports
 * the shared E category, while the constructor marks the subtype as E3.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// E3型材（特殊型）
    /// </summary>
    public class E3_Profile : E_Profile
    {
        #region Class Attributes

        /// <summary>
        /// A 板厚 板厚
        /// </summary>
        protected double h;
        /// <summary>
        /// B 内侧角背距离 内侧角背距离
        /// </summary>
        protected double b;
        /// <summary>
        /// C 外侧角背距离 外侧角背距离
        /// </summary>
        protected double c;
        /// <summary>
        /// D 内侧斜角角度 内侧斜角角度
        /// </summary>
        protected double e;
        /// <summary>
        /// E1 第一圆角半径 第一圆角半径
        /// </summary>
        protected double r;
        /// <summary>
        /// E2 第二圆角半径 第二圆角半径
        /// </summary>
        protected double r1;
        /// <summary>
        /// A 板厚 板厚
        /// </summary>
        #region H

        public double H { get => h; set => h = value; }

        #endregion //板厚 板厚

        /// <summary>
        ///  B 内侧角背距离 内侧角背距离
        /// </summary>
        #region B

        public double B { get => b; set => b = value; }

        #endregion //内侧角背距离 内侧角背距离

        /// <summary>
        ///  C 外侧角背距离 外侧角背距离
        /// </summary>
        #region C

        public double C { get => c; set => c = value; }

        #endregion //外侧角背距离 外侧角背距离

        /// <summary>
        ///  D 内侧斜角角度 内侧斜角角度
        /// </summary>
        #region E

        public double E { get => e; set => e = value; }

        #endregion //内侧斜角角度 内侧斜角角度

        /// <summary>
        /// E1 第一圆角半径 第一圆角半径
        /// </summary>
        #region R

        public double R { get => r; set => r = value; }

        #endregion
        /// <summary>
        /// E2 第二圆角半径 第二圆角半径
        /// </summary>
        #region R1

        public double R1 { get => r1; set => r1 = value; }

        #endregion

        #endregion

        #region Class Initialize

        /// <summary>
        /// Derived default construction
        /// </summary>
        public E3_Profile()
        {
            // The base E_Profile constructor runs first and sets the subtype to Unknown, so this
            // assignment has to come after it to mark the section as E3.
            subType = SectionSubType.E3;

            h = 0;
            b = 0;
            c = 0;
            e = 0;
            r = 0;
            r1 = 0;
        }

        /// <summary>
        /// E型材 H 梁截面属性构建
        /// </summary>
        /// <param name="values">0:H,1:B 内侧角背距离,2:C 外侧角背距离,3:A,4:D 内侧斜角角度,5:E1 第一圆角半径,6:E2 第二圆角半径</param>

        public E3_Profile(params double[] values) : this()
        {
            // A null or empty array leaves every dimension at the zero set by this().
            if (values != null)
            {
                if (values.Length > 0)
                {
                    // Values are read by position: index 0 is H, 1 is B, 2 is C, 3 is the
                    // inherited web thickness A, 4 is the angle E in degrees (GetContour converts
                    // it to radians), 5 is R and 6 is R1.
                    h = values.Length > 0 ? values[0] : 0;
                    b = values.Length > 1 ? values[1] : 1;
                    c = values.Length > 2 ? values[2] : 2;
                    a = values.Length > 3 ? values[3] : 3;
                    e = values.Length > 4 ? values[4] : 4;
                    r = values.Length > 5 ? values[5] : 5;
                    r1 = values.Length > 6 ? values[6] : 6;
                }
            }
        }

        /// <summary>
        /// Copy construction
        /// </summary>
        /// <param name="clone"></param>
        public E3_Profile(E3_Profile clone) : base(clone)
        {
            // The base copy constructor has already copied A, so only the six dimensions declared
            // in this class are copied here.
            h = clone.H;
            b = clone.B;
            c = clone.C;
            e = clone.E;
            r = clone.R;
            r1 = clone.R1;
        }

        #endregion

        #region Class Methods

        /// <summary>
        ///  比较截面参数是否一致 截面参数
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Any profile that is not an E3_Profile is reported unequal, whatever its dimensions
            // are.
            if ((object)otherProfile is E3_Profile)
            {
                E3_Profile otherE3Profile = (E3_Profile)otherProfile;
                // Each dimension must differ by strictly less than precision, so with the default
                // 0.0001 a difference of exactly 0.0001 counts as unequal. A is checked by the
                // base comparison and again in this chain.
                return base.IsEqual(otherE3Profile, precision)
                    && System.Math.Abs(h - otherE3Profile.H) < precision
                    && System.Math.Abs(a - otherE3Profile.A) < precision
                    && System.Math.Abs(b - otherE3Profile.B) < precision
                    && System.Math.Abs(c - otherE3Profile.C) < precision
                    && System.Math.Abs(e - otherE3Profile.E) < precision
                    && System.Math.Abs(r - otherE3Profile.R) < precision
                    && System.Math.Abs(r1 - otherE3Profile.R1) < precision;
            }
            return false;
        }

        /// <summary>
        /// Always returns false. GetContour does not read useRealProfile, so the outline is the
        /// same either way.
        /// </summary>
        public override bool HasRealProfile()
        {
            return false;
        }

        /// <summary>
        /// 获取截面轮廓 参数
        /// </summary>
        /// <returns></returns>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
        {
            // All points have X = 0. Y is measured from the middle of the height H, and Z is
            // measured from the middle of the thickness A.
            Face3D face = new Face3D();
            List<ICurve3D> list = new List<ICurve3D>();
            double num = Math.Round(A, 0.000001, false);
            double num2 = Math.Round(H / 2.0, 0.000001, false);
            double num3 = Math.Round(A / 2.0, 0.000001, false);
            double num4 = Math.Round(B, 0.000001, false);
            double num5 = Math.Round(C, 0.000001, false);
            double num6 = Utility.DegreesToRadians(e);
            // The pairs num7/num8, num9/num10 and num11/num12 are the length and angle of the
            // local offsets (B−A, C−A), (B, C−A) and (B, −A). Each corner is then placed by
            // rotating its offset through angle E about point 2.
            double num7 = System.Math.Sqrt((num4 - num) * (num4 - num) + (num5 - num) * (num5 - num));
            double num8 = System.Math.Atan((num5 - num) / (num4 - num));
            double num9 = System.Math.Sqrt(num4 * num4 + (num5 - num) * (num5 - num));
            double num10 = System.Math.Atan((num5 - num) / num4);
            double num11 = System.Math.Sqrt(num4 * num4 + num * num);
            double num12 = System.Math.Atan(num / num4);
            Point3D point3D = new Point3D(0.0, 0.0 - num2 + num, 0.0 - num3);
            Point3D point3D2 = new Point3D(0.0, num2, 0.0 - num3);
            // Point 2 is the corner at Y = H/2, Z = −A/2. Points 3 to 6 follow Y = H/2 −
            // d·cos(E+θ), Z = −A/2 + d·sin(E+θ), so the edge from 2 to 3 has length B−A at angle
            // E. Example with H=100, A=10, B=30, C=20 and E=90°: point 2 is (50, −5), point 3 is
            // (50, 15), point 4 is (60, 15), point 5 is (60, 25) and point 6 is (40, 25).
            Point3D point3D3 = new Point3D(0.0, num2 - (num4 - num) * System.Math.Cos(num6), (0.0 - num3) + (num4 - num) * System.Math.Sin(num6));
            Point3D point3D4 = new Point3D(0.0, num2 - num7 * System.Math.Cos(num6 + num8), (0.0 - num3) + num7 * System.Math.Sin(num6 + num8));
            Point3D point3D5 = new Point3D(0.0, num2 - num9 * System.Math.Cos(num6 + num10), (0.0 - num3) + num9 * System.Math.Sin(num6 + num10));
            Point3D point3D6 = new Point3D(0.0, num2 - num11 * System.Math.Cos(num6 - num12), (0.0 - num3) + num11 * System.Math.Sin(num6 - num12));
            // Point 7 lies on the Z = A/2 line, set back from H/2 by A/tan(E/2). In the example,
            // 10/tan 45° = 10 gives (40, 5). Points 8 to 10 then come out as (−50, 5), (−50, −15)
            // and (−40, −15), and point 1 is (−40, −5).
            Point3D point3D7 = new Point3D(0.0, num2 - num / System.Math.Tan(num6 / 2.0), num3);
            Point3D point3D8 = new Point3D(0.0, 0.0 - num2, num3);
            Point3D point3D9 = new Point3D(0.0, 0.0 - num2, num3 - num5);
            Point3D point3D10 = new Point3D(0.0, 0.0 - num2 + num, num3 - num5);
            // The segments run from point 1 through point 10 and back to 1, so the last segment
            // closes the loop. The order of the adds sets the direction of the outline.
            list.Add(new Segment3D(point3D, point3D2));
            list.Add(new Segment3D(point3D2, point3D3));
            list.Add(new Segment3D(point3D3, point3D4));
            list.Add(new Segment3D(point3D4, point3D5));
            list.Add(new Segment3D(point3D5, point3D6));
            list.Add(new Segment3D(point3D6, point3D7));
            list.Add(new Segment3D(point3D7, point3D8));
            list.Add(new Segment3D(point3D8, point3D9));
            list.Add(new Segment3D(point3D9, point3D10));
            list.Add(new Segment3D(point3D10, point3D));
            face.Outline = new Path3D(list, false);
            // The trigonometric coordinates are rounded with the caller's precision, default
            // 0.000001, only after the whole path has been built.
            face.Outline.Round(precision);
            return face;
        }


        /// <summary>
        /// 获取型材类别
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory()
        {
            // All E-type subtypes share this category, and the subtype set in the constructor is
            // what marks the section as E3.
            return Profile_Category.E;
        }
        public override object Clone()
        {
            // The copy constructor duplicates A and the six E3 dimensions, so the clone stays an
            // E3_Profile.
            return new E3_Profile(this);
        }

        #endregion
    }
}
