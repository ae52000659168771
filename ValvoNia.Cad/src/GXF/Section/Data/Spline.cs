using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.GXF.Section.Data
{
    /// <summary>
    ///  Clase Spline
    /// </summary>
    class Spline : IGxfCurve
    {
        #region Privates Properties

        /// <summary>
        /// Type
        /// </summary>
        private EntityType type;

        /// <summary>
        /// Lista de puntos de control
        /// </summary>
        private List<GxfPoint> ctrlPoints;

        /// <summary>
        /// Grado
        /// </summary>
        private int degree;

        #endregion

        #region Public Properties

        /// <summary>
        ///  Tipo
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [JsonProperty(Order = 0)]
        public string Type { get { return this.type.ToString() ; }
                                  // The setter lets JSON input set the entity type from its name.
                                  set
                                  {
                                      // A null or empty type name becomes Undefined instead of
                                      // failing.
                                      if (string.IsNullOrEmpty(value))
                                      {
                                          this.type = EntityType.Undefined;
                                          return;
                                      }

                                      // An unknown name falls back to Undefined through the
                                      // extension's default argument.
                                      this.type = value.ToEnumType(EntityType.Undefined);
                                  }}

        /// <summary>
        ///  Lista de puntos de control
        /// </summary>
        /// <value>
        /// The ctrl points.
        /// </value>
        [JsonProperty(Order = 1)]
        public List<GxfPoint> CtrlPoints { get { return this.ctrlPoints; } set { this.ctrlPoints = value; } }

        /// <summary>
        ///  Grado
        /// </summary>
        /// <value>
        /// The degree.
        /// </value>
        [JsonProperty(Order = 2)]
        public int Degree { get { return this.degree; } set { this.degree = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Spline"/> class.
        /// </summary>
        public Spline()
        {
            // A new spline defaults to type Spline, an empty control point list and degree 1, so
            // an empty spline still serialises with valid fields.
            this.type = EntityType.Spline;
            this.ctrlPoints = new List<GxfPoint>();
            this.degree = 1;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Froms the ICurve3D.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public void FromICurve3D(ICurve3D curve)
        {
            // A null curve or a curve that is not a Spline3D leaves this object unchanged.
            if (curve != null)
            {
                if (curve is Spline3D)
                {
                    Spline3D spline = curve as Spline3D;

                    // Control points are appended, not replaced, so calling this twice on one
                    // instance doubles the list.
                    foreach (Point3D cp in spline.ControlPoints)
                    {
                        this.ctrlPoints.Add(new GxfPoint(cp));
                    }

                    // The degree is copied only together with the control points, so both always
                    // come from the same spline.
                    this.degree = spline.Degree;
                }
            }
        }

        /// <summary>
        /// Froms the eyeshot curve.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public void FromEyeshot(ICurve curve)
        {
            if (curve != null)
            {
                // The Eyeshot curve is converted to the program's own curve type first, and only a
                // Spline3D result fills this object.
                ICurve3D temp = EyeshotHelper.FromICurve(curve);
                if (temp != null)
                    FromICurve3D(temp);
            }
        }


        #endregion Public Methods
    }
}
