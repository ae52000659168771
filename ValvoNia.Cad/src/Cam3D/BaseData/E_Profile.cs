/*
 * Base class for E-type sections. It holds a single dimension, the web thickness A, plus the
 * behavior its subtypes share. Constructors set the section type to E with an Unknown subtype, and
 * derived classes such as E3_Profile replace that subtype after this constructor runs. Web
 * thickness queries return A directly, and IsEqual compares only A. HasFace accepts only the front
 * web, so GetHiddenLinesAxis produces lines for that plane alone unless a subclass overrides
 * HasFace.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// E型材 1字梁类型型材
    /// </summary>
    public class E_Profile : Profile
    {
        #region Class Attribute

        /// <summary>
        /// 腹板厚度
        /// </summary>
        protected double a;
        /// <summary>
        /// 腹板厚度
        /// </summary>
        public double A { get => a; set => a = value; }

        #endregion
        #region Class Initialize

        /// <summary>
        /// Derived default construction
        /// </summary>
        public E_Profile()
        {
            // Derived constructors run after this one, so they can overwrite the Unknown subtype
            // set below.
            type = SectionType.E;

            a = 0;
            subType = SectionSubType.Unknown;
        }

        /// <summary>
        /// E型材 塑料型材构建
        /// </summary>
        /// <param name="values">0: 腹板厚度</param>
        public E_Profile(params double[] values) : this()
        {
            // A null or empty array leaves A at the zero set by this(). Only index 0 is read, and
            // any further values are ignored.
            if (values != null)
            {
                if (values.Length > 0)
                {
                    a = values.Length > 0 ? values[0] : 0;
                }
            }
        }

        /// <summary>
        /// Copy construction
        /// </summary>
        /// <param name="clone"></param>
        public E_Profile(E_Profile clone) : base(clone)
        {
            // The base Profile copy constructor copies the shared state first, and only A is added
            // here.
            a = clone.A;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// 获取腹板厚度 左右两侧对称，取腹板厚度
        /// </summary>
        /// <param name="includeRadius"></param>
        /// <returns></returns>
        public override double GetWebThickness(bool includeRadius)
        {
            // Returns A whether or not includeRadius is set.
            return a;
        }

        /// <summary>
        /// 比较截面参数是否一致 截面参数
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Subclass instances such as E3_Profile also pass this test, and for them too only A
            // is compared here.
            if ((object)otherProfile is E_Profile)
            {
                E_Profile e_Profile = (E_Profile)(object)otherProfile;
                // The difference must be strictly below precision, so a difference of exactly
                // 0.0001 with the default is unequal.
                return System.Math.Abs(a - e_Profile.A) < precision;
            }
            return false;
        }

        /// <summary>
        /// 获取轴线（及其对应的伤痕类型） 要在截面开发过程中形成伤痕，（开发立面基准线时不标示伤痕）
        /// </summary>
        /// <param name="plane"></param>
        /// <returns></returns>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            // The result stays null when the plane has no face, so callers get null rather than an
            // empty list.
            List<Tuple<LineType, double, double>> returnValue = null;

            if (HasFace(plane))
            {
                returnValue = new List<Tuple<LineType, double, double>>();
                // Each tuple holds a line type and two offsets. Web planes give two continuous
                // lines at ±(GetHeight()/2 − GetFlangeThickness(false)) on the side +A/2 (front)
                // or −A/2 (back), since GetWebThickness returns A here. Flange planes give two
                // dashed lines at ±A/2 on the side ±GetHeight()/2. Only FrontWeb reaches this
                // switch here, because HasFace passes no other plane.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2.0 - GetFlangeThickness(false), GetWebThickness(false) / 2.0));
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Continuous, -GetHeight() / 2.0 + GetFlangeThickness(false), GetWebThickness(false) / 2.0));
                        break;
                    case PartPlane.BackWeb:
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2.0 - GetFlangeThickness(false), -GetWebThickness(false) / 2.0));
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Continuous, -GetHeight() / 2.0 + GetFlangeThickness(false), -GetWebThickness(false) / 2.0));
                        break;
                    case PartPlane.TopFlange:
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetWebThickness(false) / 2.0, GetHeight() / 2.0));
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetWebThickness(false) / 2.0, GetHeight() / 2.0));
                        break;
                    case PartPlane.BottomFlange:
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetWebThickness(false) / 2.0, -GetHeight() / 2.0));
                        returnValue.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetWebThickness(false) / 2.0, -GetHeight() / 2.0));
                        break;
                }
            }

            return returnValue;
        }

        public override bool HasFace(PartPlane face)
        {
            // Only FrontWeb counts as a face. Every other plane, including BackWeb and both
            // flanges, returns false.
            if (face == PartPlane.FrontWeb)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 克隆截面参数对象
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Returns a new E_Profile built by the copy constructor. E3_Profile overrides this so
            // that its clone keeps its own type and fields.
            return new E_Profile(this);
        }

        #endregion
    }
}
