/*
 * Holds a full circle for JSON output as a center, a radius and a plane normal. It is filled from
 * a Circle3D, either directly or from an Eyeshot curve that EyeshotHelper converts and passes to
 * FromICurve3D. The Type string round-trips through the EntityType enum.
 */
using Newtonsoft.Json;
using System;

using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;


namespace ValvoNia.Cad.GXF.Section.Data;
internal class Circle : IGxfCurve
{
     private EntityType type;

     private GxfPoint center;
     private double radius;
     private GxfPoint axisZ;

     #region Properties
     [JsonProperty(Order = 0)]
     public string Type
     {
          get => type.ToString();
          set
          {
               // An empty or null type string becomes Undefined instead of being parsed.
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
     public GxfPoint AxisZ
     {
          get => axisZ;
          set => axisZ = value;
     }


    #endregion Properties

    #region Constructors

    public Circle()
    {
          type = EntityType.Circle;
     }

     #endregion Constructors

     #region Public methods

     public void FromICurve3D(ICurve3D curve)
     {
          if (curve is not null)
          {
               // A curve that is not a Circle3D is ignored and the fields stay untouched; unlike
               // Arc, no rotation is stored, only the Z axis of the circle's plane.
               if (curve is Circle3D circle)
               {
                    this.axisZ = new GxfPoint((Point3D)circle.Plane.CS.AxisZ);
                    this.center = new GxfPoint(circle.Center);
                    this.radius = circle.Radius;
               }
          }
     }

     public void FromEyeshot(devDept.Eyeshot.Entities.ICurve curve)
     {
          if (curve != null)
          {
               // When the conversion returns null, nothing is filled and the object keeps its
               // earlier values.
               var cadCurve = EyeshotHelper.FromICurve(curve);
               if (cadCurve != null)
                    this.FromICurve3D(cadCurve);
          }
     }
     #endregion Public methods
}
