/*
 * Copies each nest part into the dynamic Agi part collection, pointing it at its DPR file name
 * under the MEF task folder and passing on its quantity, id, gaps, stock and placeability before
 * setting its sequence number.
 */
using System.IO;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Single;
using ValvoNia.UI;
using ValvoNia.Base;


namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        protected void AddParts ( dynamic agiParts, List<NestPart> nestParts , int mefId = 0) {
                      // A null or empty list adds nothing.
                      if (nestParts != null && nestParts.Count > 0) {
                foreach (NestPart nestPart in nestParts) {
                    // Only the file name of the DPR path is kept; a nonzero mefId adds a
                    // subfolder, so mefId 7 gives MefTask/7/name.dpr.
                    string dpr = (mefId == 0)
                        ? Path.Combine(Tools.MefTask, Path.GetFileName(nestPart.DprFilePath))
                        : Path.Combine(Tools.MefTask, mefId.ToString(), Path.GetFileName(nestPart.DprFilePath));
                    dynamic agiPart = agiParts.Add(dpr, nestPart.Quantity, 0, 0, nestPart.NestdetId.ToString());
                    agiPart.SetGaps(nestPart.GapType, nestPart.GapLeft, nestPart.GapRight, nestPart.GapBottom, nestPart.GapTop);
                    agiPart.SetStockPieces(nestPart.Quantity, 0, 0);
                    // Catalog parts are added but marked not placeable.
                    agiPart.IsPlaceable = !nestPart.IsCatalogPart;
                    // Set the part sequence number so the correct images are handsent to Actcut.
                    SetAgiPartSeqNo(agiPart, nestPart);
                }
            }
        }

}
}
