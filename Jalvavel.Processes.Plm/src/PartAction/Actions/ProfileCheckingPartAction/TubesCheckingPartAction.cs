/*
 * Decides whether a tube part should be turned about its length axis so that its toolings sit on
 * the preferred faces, and applies that turn to the part row. ActionPartRow takes the first part
 * of the row's project, gets a tooling priority for it from the args, and runs a tube rotation
 * analysis with that priority. For each candidate turn the analysis reports, a handler fills a
 * PartInfo with per-face counts of cuts, markings, drillings, scribings, macros and leadcuts,
 * using AddDrillings, AddMacros and GetFace. If the analysis returns a turn other than None, the
 * row is rotated through OnInvokeMethod and its matrix is updated with the transformation that was
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.ProductionHole;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using static Jalvavel.Processes.Plm.ProductionTree.Serialization.Profiles;
using Jalvavel.Processes.Plm.RotationAnalyse;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction
{
   public class TubesCheckingPartAction : PartActionBase, IAutoAction
   {
      /// <summary>
      /// Set only by the constructor, which rejects null, so ActionPartRow can read it without a
      /// check; its ToolingPriorityForPart delegate may still be null.
      /// </summary>
      private TubesCheckingPartActionArgs _args;

      public override string Name
      {
         get
         {
            return "Fúrási lyukak ellenőrzése (cső)";
         }
      }

      public TubesCheckingPartAction(IPartActionContext partActionForm, TubesCheckingPartActionArgs args, ProcessingObject processingObject = null) : base(partActionForm, null, processingObject)
      {
         // Only args is required; the base receives null as its second argument.
         if (args == null)
         {
            throw new ArgumentNullException("args");
         }

         this._args = args;
      }

      protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
      {
         bool result = false;

         // Only the first part of the project structure is examined; if there is none the method
         // returns false without touching the row.
         Part part = partRow.GetManager(false).Cam3D.ProjectStructure.Parts.GetFirst();
         if(part != null)
         {
            // A part whose GetToolings gives null is left unrotated and the method returns false.
            if(part.GetToolings() != null)
            {
               //let's check the tooling order
               if(_args.ToolingPriorityForPart != null)
               {
                  // A null delegate or a null priority for this part also ends the method with
                  // false.
                  ToolingPriority toolingPriority = _args.ToolingPriorityForPart(part);
                  if(toolingPriority != null)
                  {
                     RotationAnalyseProcessArgs rotationAnalyseProcessArgs = new RotationAnalyseProcessArgs();
                     rotationAnalyseProcessArgs.PriorityOrder = toolingPriority;

                     TubeRotationAnalyseProcess rotationAnalyseProcess = new TubeRotationAnalyseProcess();
                     // The handler is attached before Run is called, so it is in place for any
                     // RotatePartInfo raised during the analysis; it captures part and
                     // toolingPriority from this call.
                     rotationAnalyseProcess.RotatePartInfo += (sender, e) =>
                     {
                        foreach (RotateToolingFaces<TubeRotation> rotateFaces in e.RotateInfo)
                        {
                           // A candidate of None is counted on the part as it stands, with no CAM
                           // round trip.
                           Part rotatedPart = part;

                           //we will check those parts only which are in use
                           if (rotateFaces.Rotate != TubeRotation.None)
                           {
                              CCam cam = rotatedPart.ToCam();
                              // rotateFaces.Rotate is in LHCF so we have to change
                              cam.RotateTubes(rotateFaces.Rotate);

                              // The counts for a turned candidate come from the part rebuilt from
                              // the turned CAM data, not from the part held by partRow.
                              rotatedPart = CamConverter.ToCam3D(cam).ProjectStructure.Parts.GetFirst();
                           }
                           // Each candidate gets a new PartInfo, filled in this fixed order: cuts,
                           // markings, drillings, scribings, macros, leadcuts; drillings follow
                           // the priority's DrillThrough setting.
                           rotateFaces.PartInfo = new PartInfo();
                           ProfileCheckingPartActionHelper.AddCuts(rotatedPart, rotateFaces.PartInfo);
                           ProfileCheckingPartActionHelper.AddToolings<PartMarking>(ToolingType.Marking, rotatedPart.GetToolings().Markings, rotateFaces.PartInfo, TubesCheckingPartAction.GetFace);
                           AddDrillings(rotatedPart, rotateFaces.PartInfo, toolingPriority.DrillThrough);
                           ProfileCheckingPartActionHelper.AddToolings<PartScribing>(ToolingType.Scribing, rotatedPart.GetToolings().Scribings, rotateFaces.PartInfo, TubesCheckingPartAction.GetFace);
                           AddMacros(rotatedPart, rotateFaces.PartInfo);
                           ProfileCheckingPartActionHelper.AddToolings<PartLeadcut>(ToolingType.Leadcut, rotatedPart.GetToolings().Leadcuts, rotateFaces.PartInfo, TubesCheckingPartAction.GetFace);
                        }
                     };
                     // The returned value is the turn the analysis chose among the candidates it
                     // reported.
                     TubeRotation ret = rotationAnalyseProcess.Run(rotationAnalyseProcessArgs);

                     // Only a turn other than None leads to a rotation; None leaves the part
                     // as it is and the method returns false.
                     if (ret != TubeRotation.None)
                     {
                        // The analysis gives the turn about the tube's length axis (X), as the CAM
                        // turn (TubeCheckingRet.TurnCam) applies it to the part matrix.
                        RotationType rotationType = RotationType.None;
                        // Pos90, Neg90 and Pos180 map to turns about X; any other value keeps
                        // rotationType at RotationType.None.
                        switch (ret)
                        {
                           case TubeRotation.Pos90:
                              rotationType = RotationType.RotationX90Positive;
                              break;
                           case TubeRotation.Neg90:
                              rotationType = RotationType.RotationX90Negative;
                              break;
                           case TubeRotation.Pos180:
                              rotationType = RotationType.RotationX180Positive;
                              break;
                        }

                        // Rotate hands back the transformation it applied.
                        Transformation3D tr = new Identity3D();
                        // result and tr are written inside the delegate and read right after this
                        // call, so the code relies on OnInvokeMethod having run the delegate
                        // before it returns.
                        OnInvokeMethod(new MethodInvoker(() =>
                        {
                           result = partRow.Rotate(rotationType, out tr);
                        }));

                        if (result)
                        {
                           // The matrix is updated only when Rotate reports success, so a failed
                           // rotation leaves the stored matrix as it was.
                           UpdateMatrix(partRow, tr.Matrix);
                        }
                     }
                  }
               }
            }
         }

         // True only when a turn other than None was chosen and the row accepted it.
         return result;
      }

      protected override string GetDescription()
      {
         return "Furó szerszámok pozíciójának ellenőrzése";
      }

      internal static void AddMacros(Part part, PartInfo partInfo)
      {
         if (part == null)
         {
            throw new ArgumentNullException("part");
         }

         if (partInfo == null)
         {
            throw new ArgumentNullException("partInfo");
         }


         // If the part gives no CAM data, nothing is added to partInfo.
         CCam cam = part.ToCam();
         if (cam != null)
         {
            double leadcutRotation;
            double notchRotation;
            int frontWebCount;
            int backWebCount;
            int topFlangeCount;
            int bottomFlangeCount;
            // Every coping kind is counted (PartCopingType.All, the no-filter value).
            cam.ComputeCopingData(out leadcutRotation, out notchRotation, out frontWebCount, out backWebCount, out topFlangeCount, out bottomFlangeCount, PartCopingType.All);

            // Only faces with a positive count are added, so a face without copings has no Macro
            // entry at all.
            if (frontWebCount > 0)
            {
               partInfo.AddTooling(ToolingType.Macro, ToolingFace.FrontWeb, frontWebCount);
            }

            if (backWebCount > 0)
            {
               partInfo.AddTooling(ToolingType.Macro, ToolingFace.BackWeb, backWebCount);
            }

            if (topFlangeCount > 0)
            {
               partInfo.AddTooling(ToolingType.Macro, ToolingFace.TopFlange, topFlangeCount);
            }

            if (bottomFlangeCount > 0)
            {
               partInfo.AddTooling(ToolingType.Macro, ToolingFace.BottomFlange, bottomFlangeCount);
            }
         }
      }

      public static void AddDrillings(Part part, PartInfo partInfo, bool drillThrough)
      {
         if (part == null)
         {
            throw new ArgumentNullException("part");
         }

         if (partInfo == null)
         {
            throw new ArgumentNullException("partInfo");
         }

         // The four delegates below tell GetHoleCountByFace how to name, pair, merge and project
         // faces; drillThrough is passed on to it unchanged.
         Func<PartPlane, ToolingFace?> getFace = (PartPlane face) => TubesCheckingPartAction.GetFace(face);
         // Pairs each side with the one across the tube (front web with back web, top flange with
         // bottom flange); any other face has no opposite and gives null.
         Func<ToolingFace, ToolingFace?> getOppositeFace = (ToolingFace face) =>
         {
            switch (face)
            {
               case ToolingFace.FrontWeb:
                  return ToolingFace.BackWeb;
               case ToolingFace.BackWeb:
                  return ToolingFace.FrontWeb;
               case ToolingFace.TopFlange:
                  return ToolingFace.BottomFlange;
               case ToolingFace.BottomFlange:
                  return ToolingFace.TopFlange;
            }
            return null;
         };
         // Merges the two sides of a pair into one face kind: FrontWeb and BackWeb become Web,
         // TopFlange and BottomFlange become Flange, and any other face is returned unchanged.
         Func<ToolingFace, ToolingFace> getRealFace = (ToolingFace face) =>
         {
            switch (face)
            {
               case ToolingFace.FrontWeb:
               case ToolingFace.BackWeb:
                  return ToolingFace.Web;
               case ToolingFace.TopFlange:
               case ToolingFace.BottomFlange:
                  return ToolingFace.Flange;
            }
            return face;
         };
         // Projects a 3D point to two coordinates on its face, keeping X along the tube: web faces
         // use (X, Y) and flange faces use (X, Z), so a point (100, 20, 5) on TopFlange gives
         // (100, 5); any other face throws ArgumentOutOfRangeException.
         Func<Point3D, ToolingFace, (double f, double c)> p2c = (Point3D point, ToolingFace face) =>
         {
            switch (face)
            {
               case ToolingFace.FrontWeb:
               case ToolingFace.BackWeb:
               case ToolingFace.Web:
                  return (point.X, point.Y);

               case ToolingFace.TopFlange:
               case ToolingFace.BottomFlange:
               case ToolingFace.Flange:
                  return (point.X, point.Z);
            }

            throw new ArgumentOutOfRangeException("face");
         };
         // Each face and hole count that GetHoleCountByFace returns becomes one Drilling entry in
         // partInfo.
         foreach (KeyValuePair<ToolingFace, int> item in part.GetHoleCountByFace(getFace, getOppositeFace, getRealFace, p2c, drillThrough))
         {
            partInfo.AddTooling(ToolingType.Drilling, item.Key, item.Value);
         }
      }



      /// <summary>
      /// B ológéptípusbeli furókat is ToolingFace-re hozza
      /// </summary>
      internal static ToolingFace? GetFace(PartPlane plane)
      {
         // Maps the four web and flange planes to the ToolingFace values of the same names; any
         // other plane gives null, which the callers receive as no face for that tooling.
         ToolingFace? face = null;
         switch (plane)
         {
            case PartPlane.FrontWeb:
               face = ToolingFace.FrontWeb;
            break;
            case PartPlane.BackWeb:
               face = ToolingFace.BackWeb;
            break;
            case PartPlane.TopFlange:
               face = ToolingFace.TopFlange;
            break;
            case PartPlane.BottomFlange:
               face = ToolingFace.BottomFlange;
            break;
         }
         return face;
      }

      void IAutoAction.Run()
      {
         // The explicit interface member forwards to the base Run, so running this as an auto
         // action behaves as a direct Run call.
         base.Run();
      }
   }
}
