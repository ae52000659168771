/*
 * Turns a curve, possibly a nested chain, into a flat list of GXF curve records. FromICurve3D
 * checks the geometry type and wraps each segment, arc, circle or spline in its matching record,
 * appending it to Curves; it walks a Path3D recursively. CreateFromEyeshotICurve converts an
 * Eyeshot curve, fills the list, then attaches graphic metadata from the same object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;


namespace ValvoNia.Cad.GXF.Section.Data;
internal class Path : Entity, IGxfCurve
{
     /// <summary>
     /// The constructor creates this list empty; entries keep the order in which FromICurve3D
     /// reaches the curves.
     /// </summary>
     private List<IGxfCurve> curves;

     #region Properties
     [JsonProperty(Order = 1)]
     public List<IGxfCurve> Curves
     {
          get => curves;
          set => curves = value;
     }

    #endregion Properties

    #region Constructors

    public Path()
    {
          entityType = EntityType.Path;
          this.curves = new List<IGxfCurve>();
     }

     #endregion Constructors

     #region Public methods

     public void FromICurve3D(ICurve3D curve)
     {
          if (curve is not null)
          {
               if (curve is Path3D path)
               {
                    // The recursion flattens nested paths: a path holding a segment and a sub-path
                    // of two arcs yields three entries and no nested Path records.
                    foreach (var item in path.Curves)
                         this.FromICurve3D(item);
               }
               else if (curve is Segment3D)
               {
                    var segment = new Line();
                    segment.FromICurve3D(curve);

                    this.curves.Add(segment);
                    return;
               }
               else if (curve is Arc3D)
               {
                    var arc = new Arc();
                    arc.FromICurve3D(curve);
                    this.curves.Add(arc);
                    return;
               }
               else if (curve is Circle3D)
               {
                    var circle = new Circle();
                    circle.FromICurve3D(curve);
                    this.curves.Add(circle);
                    return;
               }
               else if (curve is Spline3D)
               {
                    var spline = new Spline();
                    spline.FromICurve3D(curve);
                    this.curves.Add(spline);
               }
          }
     }

     public void FromEyeshot(devDept.Eyeshot.Entities.ICurve curve)
     {
          if (curve != null)
          {
               var cadCurve = EyeshotHelper.FromICurve(curve);
               if(cadCurve != null)
                    this.FromICurve3D(cadCurve);
          }
     }

     public static Path CreateFromEyeshotICurve(devDept.Eyeshot.Entities.ICurve curve)
     {
          var path = new Path();
          path.FromEyeshot(curve);
          // The cast needs the curve to also be an Eyeshot Entity, or it throws; the metadata is
          // attached even when the conversion added no curves.
          path.AddGraphicMetadata((devDept.Eyeshot.Entities.Entity)curve);
          return path;
     }

    #endregion Public methods
}
