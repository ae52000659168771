using System;
using ValvoNia.Cad.Cam;
using Jalvavel.Processes.Plm.RotationAnalyse;

namespace Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction
{
   /// <summary>
   /// The tube turn that the rotation analysis picks (TubeRotation) applied to a CAM model: the
   /// checking action and the import's RotationChecker call RotateTubes with it, while CCam turns
   /// by TubeCheckingRet.Ret, the same four turns under the CAM's own enum.
   /// </summary>
   internal static class TubeRotationCamExtensions
   {
      internal static bool RotateTubes(this CCam cam, TubeRotation rotation)
      {
         if (cam == null)
         {
            throw new ArgumentNullException(nameof(cam));
         }

         switch (rotation)
         {
            case TubeRotation.None:
               return cam.RotateTubes(TubeCheckingRet.Ret.None);
            case TubeRotation.Pos90:
               return cam.RotateTubes(TubeCheckingRet.Ret.Pos90);
            case TubeRotation.Neg90:
               return cam.RotateTubes(TubeCheckingRet.Ret.Neg90);
            case TubeRotation.Pos180:
               return cam.RotateTubes(TubeCheckingRet.Ret.Pos180);
            default:
               throw new ArgumentOutOfRangeException(nameof(rotation));
         }
      }
   }
}
