/*
 * Builds a PnPosition from a dynamically typed placement object, copying its geometry and
 * orientation values and taking the part keys and copy count from the caller.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia;
using ValvoNia.Cad;
using static Jalvavel.Solrozo.Base.Applications.ActcutBaseApplication;

namespace Jalvavel.Solrozo.Base.Applications {
internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication {private PnPosition CreatePnPosition(dynamic agiPosition, string partSetKey, string partKey, int qty) {
      var result = new PnPosition() {PartKey = partKey, PartSetKey = partSetKey };

      // Each cast is bound at runtime, so a missing member or a value that cannot convert throws
      // there instead of giving a default.
      result.Angle = (double)agiPosition.GetAngle;
      result.BoxDimX = (double)agiPosition.GetBoxDimX;
      result.BoxDimY = (double)agiPosition.GetBoxDimY;
      result.BoxX = (double)agiPosition.GetBoxX;
      result.BoxY = (double)agiPosition.GetBoxY;
      result.FlamesGap = (double)agiPosition.GetFlamesGap;
      // The count comes from qty, not from the source object.
      result.FlamesNb = qty;
      result.IsNormal = (string)agiPosition.GetIsNormal;
      result.Key = (string)agiPosition.GetKey;
      result.PivotX = (double)agiPosition.GetPivotX;
      result.PivotY = (double)agiPosition.GetPivotY;
      result.PosX = (double)agiPosition.GetPosX;
      result.PosY = (double)agiPosition.GetPosY;
      result.SymX = (bool)agiPosition.GetSymX;
      result.SymY = (bool)agiPosition.GetSymY;

      return result;
    }
    }
}
