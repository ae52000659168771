/*
 * Converts boundary representations in both directions between the application's BRep model and
 * Eyeshot's Brep entity. Each direction walks vertices, then edges, then faces, and builds each
 * face from its loops and each loop from oriented edges. Both directions keep element order, so
 * the integer indices stored in edges (vertex positions) and in oriented edges (edge positions)
 * still point at the right elements after conversion. The single-element methods throw on invalid
 * input, while the loop, face and whole-solid methods catch exceptions raised during conversion,
 * log them and return null. The whole-solid methods also carry the attached object data across
 * when conversion succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Face = ValvoNia.Cad.Geometry.Model.Face;
using Edge = ValvoNia.Cad.Geometry.Model.Edge;
using Loop = ValvoNia.Cad.Geometry.Model.Loop;
using OrientedEdge = ValvoNia.Cad.Geometry.Model.OrientedEdge;


namespace ValvoNia.Cad.Graphics
{
   /// <summary>
   /// 需要转换到图形画面的类需要提供转换到图形的方法以转化为eq图形类
   /// </summary>
   public static partial class EyeshotHelper
   {
      /// <summary>
      /// be 图形转为brep
      /// </summary>
      public static Brep ToBrep(BRep brep3d)
      {
         if (brep3d == null)
         {
            throw new ArgumentNullException("The input parameter cannot be null.");
         }

         // A collection that is present but empty is rejected, and this check runs before the
         // source model is rebuilt.
         if (brep3d.Vertices?.Count == 0 || brep3d.Faces?.Count == 0 || brep3d.Edges?.Count == 0)
         {
            throw new ArgumentException("The input parameter cannot be null.");
         }

         /*!!
        * 2022年2月23日12:15:05
        * 需要先重建以防止无边界数据
        * */

         // 创建 Brep
         Brep newBrep = null;
         try
         {
            // Rebuild is inside the try, so if it fails the error is logged and the method returns
            // null.
            brep3d.Rebuild();

            // 顶点
            List<Brep.Vertex> vertices = new List<Brep.Vertex>();
            // Vertices are added in source order because each converted edge keeps the source's P0
            // and P1 as indices into this list.
            foreach (Point3D point3d in brep3d.Vertices)
            {
               vertices.Add(ToVertex(point3d));
            }

            // 边
            List<Brep.Edge> edges = new List<Brep.Edge>();
            // Edges also keep source order, since the oriented edges in the loops refer to them by
            // EdgeIndex.
            foreach (Edge edge3d in brep3d.Edges)
            {
               edges.Add(ToEdge(edge3d));
            }

            // 面
            List<Brep.Face> faces = new List<Brep.Face>();
            foreach (Face face3d in brep3d.Faces)
            {
               Brep.Face brepFace = ToFace(face3d);
               // A null face means a loop or surface conversion failed. Throwing here jumps to the
               // catch below, so the whole conversion yields null rather than a Brep missing a
               // face.
               if (brepFace == null)
               {
                  throw new InvalidOperationException("face3d");
               }
               faces.Add(brepFace);
            }

            if (vertices != null && vertices.Count > 0 && edges != null && edges.Count > 0 && faces != null && faces.Count > 0)
            {
               newBrep = new Brep(vertices.ToArray(), edges.ToArray(), faces.ToArray(), (Brep.Face[][])null, false, 0.1);

               if (newBrep != null)
               {
                  // If this Rebuild throws, the catch logs it, but newBrep already holds the
                  // constructed Brep, so that Brep is still returned.
                  newBrep.Rebuild(0.1, false);
               }
            }
         }
         catch (Exception e)
         {
            Log.WriteLog(e);
         }

         if (newBrep != null)
         {
            // Object data is attached only to a non-null result. When conversion fails, the caller
            // receives null and nothing is carried over.
            if (brep3d.ObjectData != null)
            {
               newBrep.EntityData = brep3d.ObjectData;
            }
         }

         return newBrep;
      }



      /// <summary>
      /// 顶点
      /// </summary>
      public static Brep.Vertex ToVertex(Point3D vertex)
      {
         if (vertex == null)
         {
            throw new ArgumentNullException("vertex");
         }

         // The application point is first converted to an Eyeshot point, and its coordinates are
         // passed as an array to the vertex constructor.
         return new Brep.Vertex(ToPoint3D(vertex).ToArray());
      }

      /// <summary>
      /// 边缘
      /// </summary>
      public static Brep.Edge ToEdge(Edge edge)
      {
         if (edge == null || edge.Curve == null)
         {
            throw new ArgumentNullException("edge");
         }

         // P0 and P1 are passed through unchanged as vertex indices, so they only match a vertex
         // list built in the same order as the source.
         return new Brep.Edge(ToICurve(edge.Curve), edge.P0, edge.P1);
      }

      /// <summary>
      /// 圈
      /// </summary>
      public static Brep.Loop ToLoop(Loop loop3d)
      {

         // Returns null when the loop has no oriented edges or when any conversion throws. The
         // caller treats that null as a failed face conversion.
         if (loop3d == null || loop3d.OrientedEdges == null)
         {
            // This check is outside the try, so a null loop throws to the caller. In ToFace, that
            // caller's own try catches it and the face becomes null.
            throw new ArgumentNullException("loop3d");
         }

         Brep.Loop newLoop = null;
         try
         {
            List<Brep.OrientedEdge> orientedEdges = new List<Brep.OrientedEdge>();
            foreach (OrientedEdge orientedEdge in loop3d.OrientedEdges)
            {
               orientedEdges.Add(ToOrientedEdge(orientedEdge));
            }

            if (orientedEdges != null && orientedEdges.Count > 0)
            {
               newLoop = new Brep.Loop(orientedEdges.ToArray(), loop3d.Sens);
            }
         }
         catch (Exception e)
         {
            Log.WriteLog(e);
         }

         return newLoop;
      }

      /// <summary>
      /// 顶点边
      /// </summary>
      public static Brep.OrientedEdge ToOrientedEdge(OrientedEdge orientedEdge)
      {
         if (orientedEdge == null || orientedEdge.EdgeIndex < 0)
         {
            throw new ArgumentNullException("orientedEdge");
         }

         // The index and direction flag are copied unchanged, so the index refers to a position in
         // the edge list that ToBrep builds.
         return new Brep.OrientedEdge(orientedEdge.EdgeIndex, orientedEdge.SameSens);
      }

      /// <summary>
      /// 面
      /// </summary>
      public static Brep.Face ToFace(Face face)
      {
         // A face with a null surface or an empty loop list throws before the try, so the
         // exception reaches ToBrep, which logs it and returns null.
         if ((face == null) || (face.Surface == null) || (face.GetLoops()?.Count == 0))
         {
            throw new ArgumentNullException("face");
         }

         Brep.Face newFace = null;
         try
         {
            List<Brep.Loop> loops = new List<Brep.Loop>();
            foreach (Loop loop in face.GetLoops())
            {
               Brep.Loop brepLoop = ToLoop(loop);
               // A null loop is turned into an exception so that the catch below leaves newFace
               // null, which in turn fails the whole ToBrep conversion.
               if (brepLoop == null)
               {
                  throw new InvalidOperationException("face");
               }
               loops.Add(brepLoop);
            }

            if (loops != null)
            {
               if (loops.Count > 0)
               {
                  // The surface is converted only after every loop has succeeded. If it comes back
                  // null, no face is created and null is returned.
                  AnalyticSurf surface = ToAnalyticSurf(face.Surface);
                  if (surface != null)
                  {
                     newFace = new Brep.Face(surface, loops.ToArray(), true, face.Color);
                     newFace.Sense = face.Sens;
                  }
               }
            }

         }
         catch (Exception e)
         {
            Log.WriteLog(e);
         }
         return newFace;
      }


      /// <summary>
      /// 从Brep的eq图形转换到Brep
      /// </summary>
      public static BRep FromBrep(Brep brep)
      {
         // Converts an Eyeshot Brep back into the application's BRep. A face whose conversion
         // fails and returns null makes the whole conversion return null.
         if (brep == null)
         {
            throw new ArgumentNullException("brep");
         }

         if (brep.Vertices?.Length == 0 || brep.Faces?.Length == 0 || brep.Edges?.Length == 0)
         {
            throw new ArgumentException("brep");
         }

         // 创建 Brep
         BRep newBRep = null;
         try
         {
            // 创建Brep对象
            newBRep = new BRep();

            // 新的顶点Brep
            devDept.Geometry.Point3D[] points3D = brep.Vertices;
            // Vertices are appended in Eyeshot order, so the StartPointIndex and EndPointIndex
            // that FromEdge copies still name the same points.
            for (int i =0; i< points3D.Length; i++)
            {
               devDept.Geometry.Point3D vertex = points3D[i];
               newBRep.Vertices.Add(FromPoint3D(vertex));
            }

            // 新的边Brep
            Brep.Edge[] edges = brep.Edges;
            // Edges are added in order because the CurveIndex stored by FromOrientedEdge refers to
            // positions in this edge list.
            for (int i = 0; i < edges.Length; i++)
            {
               Brep.Edge edge = edges[i];
               newBRep.Edges.Add(FromEdge(newBRep,edge));
            }

            // 新的面Brep
            Brep.Face[] facess = brep.Faces;
            for (int i = 0; i < facess.Length; i++)
            {
               Brep.Face face = facess[i];
               Face newFace = FromFace(newBRep, face);
               if (newFace == null)
               {
                  throw new InvalidOperationException("face");
               }
               newBRep.Faces.Add(newFace);
            }
         }
         catch (Exception e)
         {
            Log.WriteLog(e);
            newBRep = null;
         }

         // No BRep is returned if an exception happened partway through the loops.
         if (newBRep != null)
         {
            if (brep.EntityData != null)
            {
               newBRep.ObjectData = brep.EntityData;
            }
         }

         return newBRep;
      }

      /// <summary>
      /// 边
      /// </summary>
      public static Edge FromEdge(BRep brep, Brep.Edge edge)
      {
         if (brep == null)
         {
            throw new ArgumentNullException("BRep brep");
         }
         if (edge == null)
         {
            throw new ArgumentNullException("Edges eges");
         }

         if (edge.Curve == null)
         {
            throw new ArgumentException("Edges eges");
         }

         // The new edge is created against the target brep. The Eyeshot start and end point
         // indices are taken unchanged, so they refer to the vertex list that FromBrep fills
         // first.
         return new Edge(brep, edge.StartPointIndex, edge.EndPointIndex, FromICurve(edge.Curve));
      }

      /// <summary>
      /// 圈
      /// </summary>
      public static Loop FromLoop(BRep brep, Brep.Loop loop)
      {
         // These argument checks throw outside the try, so FromFace catches them and fails the
         // face. Exceptions from converting segments are instead logged here and give null.
         if (brep == null)
         {
            throw new ArgumentNullException("BRep brep");
         }
         if (loop == null)
         {
            throw new ArgumentNullException("LoopFromLoop");
         }

         if (loop.Segments == null)
         {
            throw new ArgumentException("LoopFromLoop");
         }


         // 创建Loop
         Loop newLoop = null;
         try
         {
            List<OrientedEdge> orientedEdges = new List<OrientedEdge>();
            Brep.OrientedEdge[] segments = loop.Segments;
            for (int i = 0; i < segments.Length; i++)
            {
               Brep.OrientedEdge orientedEdge = segments[i];
               orientedEdges.Add(FromOrientedEdge(brep, orientedEdge));
            }

            // An empty Segments array passes the checks above but yields no loop, so null is
            // returned and FromFace treats it as a failure.
            if (orientedEdges != null && orientedEdges.Count > 0)
            {
               newLoop = new Loop(brep,orientedEdges);
               newLoop.Sens = loop.Sense;
            }
         }
         catch (Exception e)
         {
            Log.WriteLog(e);
         }

         return newLoop;
      }

      /// <summary>
      /// 边
      /// </summary>
      public static OrientedEdge FromOrientedEdge(BRep brep, Brep.OrientedEdge orientedEdge)
      {
         if (brep == null)
         {
            throw new ArgumentNullException("BRep brep");
         }

         // Only a negative CurveIndex is rejected. The index and the Sense flag are carried over
         // unchanged against the target brep.
         if (orientedEdge.CurveIndex < 0)
         {
            throw new ArgumentNullException("OrientedEdge OrientedEdge");
         }

         return new OrientedEdge(brep, orientedEdge.CurveIndex, orientedEdge.Sense);
      }

      /// <summary>
      /// 面
      /// </summary>
      public static Face FromFace(BRep brep, Brep.Face face)
      {
         if (brep == null)
         {
            throw new ArgumentNullException("BRep brep");
         }
         if (face == null)
         {
            throw new ArgumentNullException("Face face");
         }

         // A null surface or an empty loop array throws before the try, and FromBrep's try catches
         // it and returns null for the whole conversion.
         if (face.Surface == null || face.Loops?.Length == 0)
         {
            throw new ArgumentException("Face face");
         }

         //创建Face
         Face newFace = null;
         try
         {
            // 面
            ISurface3D surface3D = FromToAnalyticSurf(face.Surface);
            // When the surface converts to null, no Face is created and null is returned, which
            // FromBrep also treats as failure.
            if (surface3D != null)
            {
               newFace = new Face(brep);

               newFace.Surface = surface3D;
               newFace.Sens = face.Sense;

               Brep.Loop[] loops = face.Loops;
               for (int i = 0; i < loops.Length; i++)
               {
                  Loop newLoop = FromLoop(brep, loops[i]);
                  if (newLoop == null)
                  {
                     throw new InvalidOperationException("Face face");
                  }
                  // The loop at index 0 becomes the outer boundary and every later loop is added
                  // as a hole, so the Eyeshot loop order decides which loop is external.
                  if (i == 0)
                  {
                     newFace.ExternalLoop = newLoop;
                  }
                  else
                  {
                     newFace.InternalLoops.Add(newLoop);
                  }
               }
            }
         }
         catch (Exception e)
         {
            Log.WriteLog(e);
            // Resetting to null drops a face whose external or internal loops were only partly
            // filled when the exception occurred.
            newFace = null;
         }

         return newFace;
      }

   }
}
