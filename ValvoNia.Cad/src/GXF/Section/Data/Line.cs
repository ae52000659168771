/*
 * Stores a straight segment as two JSON-serialized points. They are copied from a Segment3D,
 * either directly or after EyeshotHelper converts an Eyeshot curve and hands it to FromICurve3D.
 */
using Newtonsoft.Json;
using System;

using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;


namespace ValvoNia.Cad.GXF.Section.Data;
internal class Line : IGxfCurve
{
     private EntityType type;

     private GxfPoint startPoint;
     private GxfPoint endPoint;

     #region Properties
     [JsonProperty(Order = 0)]
     public string Type
     {
          get => type.ToString();
          set
          {
               // Null or empty strings map to Undefined; any other value is parsed by ToEnumType
               // with Undefined as the fallback.
               type = string.IsNullOrEmpty(value) ?
                    EntityType.Undefined : value.ToEnumType(EntityType.Undefined);
          }
     }

     [JsonProperty(Order = 1)]
     public GxfPoint StartPoint
     {
          get => startPoint;
          set => startPoint = value;
     }

     [JsonProperty(Order = 2)]
     public GxfPoint EndPoint
     {
          get => endPoint;
          set => endPoint = value;
     }


    #endregion Properties

    #region Constructors

    public Line()
    {
          type = EntityType.Line;
     }

     #endregion Constructors

     #region Public methods

     public void FromICurve3D(ICurve3D curve)
     {
          if (curve is not null)
          {
               // Only a Segment3D is accepted; any other curve type leaves both points as they
               // were.
               if (curve is Segment3D segment)
               {
                    this.startPoint = new GxfPoint(segment.StartPoint);
                    this.endPoint = new GxfPoint(segment.EndPoint);
               }
          }
     }

     public void FromEyeshot(devDept.Eyeshot.Entities.ICurve curve)
     {
          if (curve != null)
          {
               // The conversion may yield null, and then no point is set.
               var cadCurve = EyeshotHelper.FromICurve(curve);
               if (cadCurve != null)
                    this.FromICurve3D(cadCurve);
          }
     }
     #endregion Public methods
}
