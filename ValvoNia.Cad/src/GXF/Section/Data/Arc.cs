/*
 * Holds an arc as JSON-serialized fields and fills them from an Arc3D, either directly or from an
 * Eyeshot curve that EyeshotHelper converts first. FromEyeshot converts the curve and passes the
 * result to FromICurve3D. FromICurve3D copies the center, radius, plane normal and parameter
 * domain, plus a rotation quaternion built from the arc plane's coordinate system. The
 * JsonProperty orders fix the serialized field order, with Type first.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.GXF.Section.Data;
internal class Arc : IGxfCurve
{
     /// <summary>
     /// The constructor sets this to Arc, and assigning Type replaces it, for example during
     /// deserialization.
     /// </summary>
     private EntityType type;

     private GxfPoint center;
     private double radius;
     private double startAngle;
     private double endAngle;
     private bool clockwise;

     private GxfPoint axisZ;
     private GxfQuaternion rotation;

     #region Properties
     [JsonProperty(Order = 0)]
     public string Type
     {
          get => type.ToString();
          set
          {
               // Null or empty input gives Undefined; any other string goes through ToEnumType
               // with Undefined as the fallback.
               type = string.IsNullOrEmpty(value) ?
                    EntityType.Undefined : value.ToEnumType(EntityType.Undefined);
          }
     }

     [JsonProperty(Order = 1)]
     public GxfPoint Center
     {
          get => center;
          set => center = value;
     }

     [JsonProperty(Order = 2)]
     public double Radius
     {
          get => radius;
          set => radius = value;
     }

     [JsonProperty(Order = 3)]
     public double StartAngle
     {
          get => startAngle;
          set => startAngle = value;
     }
     [JsonProperty(Order = 4)]
     public double EndAngle
     {
          get => endAngle;
          set => endAngle = value;
     }
     [JsonProperty(Order = 5)]
     public bool Clockwise
     {
          get => clockwise;
          set => clockwise = value;
     }

     [JsonProperty(Order = 6)]
     public GxfPoint AxisZ
     {
          get => axisZ;
          set => axisZ = value;
     }

     [JsonProperty(Order = 7)]
     public GxfQuaternion Rotation
     {
          get => rotation;
          set => rotation = value;
     }
    #endregion Properties

    #region Constructors

    public Arc()
    {
          type = EntityType.Arc;
     }

     #endregion Constructors

     #region Public methods

     public void FromICurve3D(ICurve3D curve)
     {
          if (curve is not null)
          {
               // Only an Arc3D is copied; any other curve type leaves every field as it was.
               if (curve is Arc3D arc)
               {
                    this.axisZ = new GxfPoint((Point3D)arc.Plane.CS.AxisZ);
                    // The quaternion is taken from the rotation part of the plane's
                    // global-to-local transform.
                    var quaternion = new devDept.Geometry.Quaternion(arc.Plane.CS.FromGlobalToLocal().Rotation.Matrix.ToArray());

                    this.center = new GxfPoint(arc.Center);
                    this.radius = arc.Radius;
                    // Clockwise is set to false for every arc filled here, whatever the source.
                    this.clockwise = false;

                    // The angles are the Arc3D's parameter domain bounds, T0 and T1, copied
                    // unchanged.
                    this.endAngle = arc.Domain.T1;
                    this.startAngle = arc.Domain.T0;

                    this.rotation = new GxfQuaternion(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
               }
          }
     }

     public void FromEyeshot(devDept.Eyeshot.Entities.ICurve curve)
     {
          if (curve != null)
          {
               var cadCurve = EyeshotHelper.FromICurve(curve);
               if (cadCurve != null)
                    this.FromICurve3D(cadCurve);
          }
     }
     #endregion Public methods
}
