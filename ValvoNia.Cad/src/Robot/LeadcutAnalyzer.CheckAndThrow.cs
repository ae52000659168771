/*
 * Checks whether a part lead-in cut's path already runs in a requested direction on its face, and
 * reverses the cut when it does not. CheckAndThrow rejects malformed cuts, asks IsValido for a
 * verdict and calls ConvertLeadcut only when that verdict is false. IsValido takes the 2D path
 * from GetGeometryPlane2D and aligns its winding with the 3D path. It then compares only the first
 * start point and the last end point with each other and with the part's two end edges, X = 0 and
 * X = part length. Front web and bottom flange share one set of Y rules, and back web and top
 * flange share the mirrored set. Any other face or direction gets false.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Robot
{
   public partial class LeadcutAnalyzer
   {
      #region Methods

      /// <summary>
      /// Rejects a lead-in cut whose data is missing or whose face is a section face, then reverses
      /// it through ConvertLeadcut when its direction does not match. This method does not throw
      /// for a wrong direction.
      /// </summary>
      private void CheckAndThrow(PartLeadcut leadcut, PathDirection orientation = PathDirection.FromBottomToTop)
      {

         // These guards are the same as IsValido's, so a malformed cut throws here before any
         // geometry is read and before ConvertLeadcut can be reached.
         if (leadcut is null)
         {
            throw new ArgumentNullException();
         }
         // The owning part is needed because IsValido reads the part's profile length, which
         // places the far end edge.
         if (leadcut.ItemCam3D is null || leadcut.GetPart() is null)
         {
            throw new ArgumentException();
         }
         // Only FrontWeb, BackWeb, TopFlange and BottomFlange have rules in IsValido. Any other
         // plane that passes this guard gets false there and is therefore converted.
         if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
         {
            throw new ArgumentException();
         }
         // IsValido reads the first and last curves of the flattened path, so an empty path is
         // refused up front.
         if (leadcut.Path is null || leadcut.Path.Curves is null || leadcut.Path.Curves.Count == 0)
         {
            throw new ArgumentException();
         }

         // The orientation is passed through unchanged, so a call without one checks against
         // FromBottomToTop. A cut whose endpoints already satisfy the rule is left untouched.
         if (IsValido(leadcut, orientation) == false)
         {
            ConvertLeadcut(leadcut);
         }
      }

      /// <summary>
      /// Returns true when the cut's endpoints already satisfy the rule for its face and the
      /// requested orientation, and false otherwise. A false result also covers any face or
      /// orientation that has no rule.
      /// </summary>
      private bool IsValido(PartLeadcut leadcut, PathDirection orientation = PathDirection.FromBottomToTop)
      {
         // The guards are repeated so that a direct call fails the same way as a call through
         // CheckAndThrow, rather than failing later while indexing the curves.
         if (leadcut is null)
         {
            throw new ArgumentNullException();
         }
         if (leadcut.ItemCam3D is null || leadcut.GetPart() is null)
         {
            throw new ArgumentException();
         }
         if (leadcut.Plane == PartPlane.Unknown || leadcut.Plane == PartPlane.FrontSection || leadcut.Plane == PartPlane.BackSection)
         {
            throw new ArgumentException();
         }
         if (leadcut.Path is null || leadcut.Path.Curves is null || leadcut.Path.Curves.Count == 0)
         {
            throw new ArgumentException();
         }

         // p is the 2D path whose endpoints are tested below. Every coordinate comparison in this
         // method is made in this flattened face frame.
         var p = leadcut.GetGeometryPlane2D(false, false);

         // If the 3D path's trigonometric sense in the face's geometric plane differs from p's, p
         // is switched. After that, p's start and end follow the actual cut direction. Without
         // this step the verdict could come out inverted.
         if (leadcut.Path.IsTrigo(Cam3DHelper.GetPlane(leadcut.Plane)) != p.IsTrigo())
         {
            p.SwitchOrientation();
         }

         // partLength is the X coordinate of the far end edge. The near edge is X = 0, so the code
         // takes X as running along the part from 0 to partLength.
         double partLength = leadcut.GetPart().GetPartProfileItem().Length;
         var plane = leadcut.Plane;
         leadcut.GetPart().GetProfile();

         switch (plane)
         {
            // Only the first curve's start and the last curve's end are compared. The intermediate
            // curves do not affect the verdict.
            case PartPlane.FrontWeb:
               {
                  Point2D start = p.Curves[0].StartPoint;
                  Point2D end = p.Curves[p.Curves.Count - 1].EndPoint;

                  // Each comparison allows a tolerance of 0.0001. For example, start.X = 0.00005
                  // counts as lying on the X = 0 edge, and two X values 0.00008 apart count as
                  // equal.
                  bool startOnEdges = Math.Abs(start.X) < 0.0001;
                  bool endOnEdges = Math.Abs(end.X) < 0.0001;
                  bool startOnOppEdges = Math.Abs(start.X - partLength) < 0.0001;
                  bool endOnOppEdges = Math.Abs(end.X - partLength) < 0.0001;
                  bool startIsLess = start.X < end.X - 0.0001;
                  bool startIsEqual = Math.Abs(start.X - end.X) < 0.0001;
                  bool startIsMore = start.X > end.X + 0.0001;
                  bool startIsLow = start.Y < end.Y - 0.0001;
                  // Despite its name, startIsHigh means the start and end are at the same height
                  // within tolerance. The three Y flags are mutually exclusive, as are the three X
                  // flags.
                  bool startIsHigh = Math.Abs(start.Y - end.Y) < 0.0001;
                  bool startIsUp = start.Y > end.Y + 0.0001;
                  switch (orientation)
                  {
                     case PathDirection.FromBottomToTop:
                        // && binds tighter than ||, so this reads startIsLow || (startIsHigh &&
                        // startIsLess). A horizontal path passes only if it runs toward larger X.
                        // For example, start (10, 5) to end (40, 5) is accepted, and (40, 5) to
                        // (10, 5) is not.
                        if (startIsLow || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromTopToBottom:
                        // This is the same as FromBottomToTop but with the start above the end. A
                        // horizontal path still has to run toward larger X.
                        if (startIsUp || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     // The cases are grouped by which end edges the endpoints touch: the near edge
                     // only, neither edge, the far edge only, or both edges. Each group has its
                     // own test, and a tie in X falls back to the Y order.
                     case PathDirection.ToEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           // Example with partLength = 1000: start (0, 50) to end (120, 80)
                           // touches only the near edge, starts on it and moves toward larger X,
                           // so it is accepted. The same path reversed is rejected.
                           if (startOnEdges && startIsLess)
                              return true;
                           // This handles a path lying along the near edge, with both X values 0.
                           // Here only the Y order decides. For example, (0, 20) to (0, 80) is
                           // accepted, and (0, 80) to (0, 20) is not.
                           if (startOnEdges && endOnEdges && startIsLow)
                              return true;
                           return false;
                        }
                        // A path that touches neither edge must run toward larger X. If both X
                        // values are equal, it must run toward larger Y.
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsLow)
                              return true;
                           return false;
                        }
                        // This mirrors the near-edge group: the start must sit on the far edge and
                        // the path must run toward smaller X. A path lying along the far edge is
                        // decided by the Y order.
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (startOnOppEdges && startIsMore)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsLow)
                              return true;
                           return false;
                        }
                        // If one endpoint lies on each edge, the path must run from X = 0 toward X
                        // = partLength. For example, (0, 10) to (1000, 10) is accepted.
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     // Only the two single-edge groups differ from ToEdges. Here the endpoint that
                     // touches the edge must be the end, not the start. The neither-edge group,
                     // the both-edges group and the Y tie-breaks are the same as in ToEdges.
                     case PathDirection.FromEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           // Example with partLength = 1000: start (120, 80) to end (0, 50) ends
                           // on the near edge and starts at larger X, so it is accepted. Its
                           // reverse, which ToEdges accepts, is rejected here.
                           if (endOnEdges && startIsMore)
                              return true;
                           if (startOnEdges && endOnEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           // The end must be on the far edge and the start at smaller X. For
                           // example, (880, 40) to (1000, 40) is accepted.
                           if (endOnOppEdges && startIsLess)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     // An orientation with no rule returns false, so CheckAndThrow converts the
                     // cut.
                     default:
                        return false;
                  }
               }
            // The X rules are the same as on the front web. Every Y test is mirrored:
            // FromBottomToTop wants the start above the end, FromTopToBottom wants it below, and
            // the edge tie-breaks use startIsUp where the front web uses startIsLow.
            case PartPlane.BackWeb:
               {
                  Point2D start = p.Curves[0].StartPoint;
                  Point2D end = p.Curves[p.Curves.Count - 1].EndPoint;
                  bool startOnEdges = Math.Abs(start.X) < 0.0001;
                  bool endOnEdges = Math.Abs(end.X) < 0.0001;
                  bool startOnOppEdges = Math.Abs(start.X - partLength) < 0.0001;
                  bool endOnOppEdges = Math.Abs(end.X - partLength) < 0.0001;
                  bool startIsLess = start.X < end.X - 0.0001;
                  bool startIsEqual = Math.Abs(start.X - end.X) < 0.0001;
                  bool startIsMore = start.X > end.X + 0.0001;
                  bool startIsLow = start.Y < end.Y - 0.0001;
                  bool startIsHigh = Math.Abs(start.Y - end.Y) < 0.0001;
                  bool startIsUp = start.Y > end.Y + 0.0001;
                  switch (orientation)
                  {
                     case PathDirection.FromBottomToTop:

                        // Example: start (10, 90) to end (10, 30) is accepted here, because the
                        // start is above the end. On the front web the same path would be
                        // rejected.
                        if (startIsUp || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromTopToBottom:

                        if (startIsLow || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.ToEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startOnEdges && startIsLess)
                              return true;
                           // A path lying along the near edge passes only if it runs toward
                           // smaller Y. For example, (0, 80) to (0, 20) is accepted.
                           if (startOnEdges && endOnEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           // With equal X and no edge contact, the start must be higher than the
                           // end. This is the opposite of the front web.
                           if (startIsEqual && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (startOnOppEdges && startIsMore)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (endOnEdges && startIsMore)
                              return true;
                           if (startOnEdges && endOnEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (endOnOppEdges && startIsLess)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     default:
                        return false;
                  }

               }
            // The top flange uses exactly the back web's rules, including the mirrored Y sense. A
            // change to one of these two blocks has to be matched in the other.
            case PartPlane.TopFlange:
               {
                  Point2D start = p.Curves[0].StartPoint;
                  Point2D end = p.Curves[p.Curves.Count - 1].EndPoint;
                  bool startOnEdges = Math.Abs(start.X) < 0.0001;
                  bool endOnEdges = Math.Abs(end.X) < 0.0001;
                  bool startOnOppEdges = Math.Abs(start.X - partLength) < 0.0001;
                  bool endOnOppEdges = Math.Abs(end.X - partLength) < 0.0001;
                  bool startIsLess = start.X < end.X - 0.0001;
                  bool startIsEqual = Math.Abs(start.X - end.X) < 0.0001;
                  bool startIsMore = start.X > end.X + 0.0001;
                  bool startIsLow = start.Y < end.Y - 0.0001;
                  bool startIsHigh = Math.Abs(start.Y - end.Y) < 0.0001;
                  bool startIsUp = start.Y > end.Y + 0.0001;
                  switch (orientation)
                  {
                     case PathDirection.FromBottomToTop:

                        // FromBottomToTop accepts a start above the end, as on the back web. A
                        // horizontal path must run toward larger X.
                        if (startIsUp || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromTopToBottom:

                        if (startIsLow || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.ToEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startOnEdges && startIsLess)
                              return true;
                           if (startOnEdges && endOnEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (startOnOppEdges && startIsMore)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (endOnEdges && startIsMore)
                              return true;
                           if (startOnEdges && endOnEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsUp)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (endOnOppEdges && startIsLess)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsUp)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     default:
                        return false;
                  }
               }
            // The bottom flange uses exactly the front web's rules, so startIsLow drives
            // FromBottomToTop and every Y tie-break.
            case PartPlane.BottomFlange:
               {
                  Point2D start = p.Curves[0].StartPoint;
                  Point2D end = p.Curves[p.Curves.Count - 1].EndPoint;
                  bool startOnEdges = Math.Abs(start.X) < 0.0001;
                  bool endOnEdges = Math.Abs(end.X) < 0.0001;
                  bool startOnOppEdges = Math.Abs(start.X - partLength) < 0.0001;
                  bool endOnOppEdges = Math.Abs(end.X - partLength) < 0.0001;
                  bool startIsLess = start.X < end.X - 0.0001;
                  bool startIsEqual = Math.Abs(start.X - end.X) < 0.0001;
                  bool startIsMore = start.X > end.X + 0.0001;
                  bool startIsLow = start.Y < end.Y - 0.0001;
                  bool startIsHigh = Math.Abs(start.Y - end.Y) < 0.0001;
                  bool startIsUp = start.Y > end.Y + 0.0001;
                  switch (orientation)
                  {
                     case PathDirection.FromBottomToTop:
                        // Example: start (5, 10) to end (5, 60) is accepted, because the start is
                        // lower. Start (5, 60) to end (5, 10) is rejected and would be converted.
                        if (startIsLow || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromTopToBottom:

                        if (startIsUp || startIsHigh && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.ToEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startOnEdges && startIsLess)
                              return true;
                           if (startOnEdges && endOnEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (startOnOppEdges && startIsMore)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     case PathDirection.FromEdges:
                        if ((startOnEdges || endOnEdges) && !startOnOppEdges && !endOnOppEdges)
                        {
                           // The end must lie on the near edge with the start at larger X.
                           // Otherwise only a path lying along that edge and running upward
                           // passes.
                           if (endOnEdges && startIsMore)
                              return true;
                           if (startOnEdges && endOnEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && !startOnOppEdges && !endOnOppEdges)
                        {
                           if (startIsLess)
                              return true;
                           if (startIsEqual && startIsLow)
                              return true;
                           return false;
                        }
                        if (!startOnEdges && !endOnEdges && (startOnOppEdges || endOnOppEdges))
                        {
                           if (endOnOppEdges && startIsLess)
                              return true;
                           if (startOnOppEdges && endOnOppEdges && startIsLow)
                              return true;
                           return false;
                        }
                        if ((startOnEdges || endOnEdges) && (startOnOppEdges || endOnOppEdges) && startIsLess)
                        {
                           return true;
                        }
                        return false;
                     default:
                        return false;
                  }
               }
         }
         // This is reached only for a plane outside the four handled faces. The result is false,
         // so CheckAndThrow converts such a cut.
         return false;
      }
      #endregion
   }
}
