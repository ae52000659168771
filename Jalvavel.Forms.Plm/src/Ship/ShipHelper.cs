/*
 * Opens a form for one detail row and then labels that form from the same row. OpenDetRowForm
 * checks the row's kind in a fixed order: assembly, product, part, package, then free product. The
 * first kind that matches picks the form manager, which gets its rights and closing flag and is
 * passed to the caller's delegate with false. OnOpenFormShown later sets the form's two keys and
 * title from the row's COM and DET values.
 */
using System;
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Ship.Commons;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Ship;
using ZalneBex.Enums.Base;

namespace Jalvavel.Forms.Plm.Ship
{
    internal static class ShipHelper
    {

        internal const int MilliSecondsTimeout = 10 * 1000;
        internal const int AddToCompoThreadLimit = 3 * 300;

        /// <summary>
        /// Built once when the type is first used, so the translated word is read at that moment
        /// and wrapped between two copies of Overall.nom_aff_to_save.
        /// </summary>
        internal static readonly string NO_PHASE_NAME = Overall.nom_aff_to_save + Traduction.TradWord("sans") + Overall.nom_aff_to_save;

        /// <summary>
        /// A null row, or a row that matches none of the five kinds, opens nothing. The shpId,
        /// canModifyComposition and isPackage parameters matter only for free products.
        /// </summary>
        internal static void OpenDetRowForm(IDetRow detRowToOpen, Action<ManagedForm, bool> openManagedFormHandle, int shpId = -1, bool canModifyComposition = true, bool isPackage = false)
            {
                if (detRowToOpen != null)
                {
                    #region Assembly
                    if (detRowToOpen.IsAssembly())
                    {
                        FormAssemblyManager formManager = new FormAssemblyManager();
                        formManager.AddLock = false;
                        // Creation, modification and deletion are all turned off, so this form can
                        // only view the row.
                        formManager.SetDroits(new Function() { bCreation = false, bModification = false, bDelete = false });
                        formManager.FermetureSurAutreSaisie = true;
                        openManagedFormHandle(formManager, false);
                    }
                    #endregion

                    #region Product
                    else if (detRowToOpen.IsProduct())
                    {
                        FormPartProductManager formManager = new FormPartProductManager(); ;
                        formManager.SetDroits(new Function() { bCreation = false, bModification = false, bDelete = false });
                        formManager.FermetureSurAutreSaisie = true;

                        // Each id goes through ToInt32(0), so a missing COM, DWG, ASS or DET id is
                        // passed as 0. RemoveFromDataBase is called on the table before the form
                        // receives it.
                        var partViewTable = PartView_Factory.GetPartView(new SP_Database(), detRowToOpen.COM_ID.ToInt32(0),
                            detRowToOpen.DWG_ID.ToInt32(0), detRowToOpen.ASS_ID.ToInt32(0),
                            ProjectGuid.Null, detRowToOpen.DET_ID.ToInt32(0), null, false, false, false, Param.DisplayToolingCod);
                        partViewTable.RemoveFromDataBase();
                        formManager.PartViewTable = partViewTable;
                        // Searching by the row's DET id picks the entry the product form shows,
                        // alongside the whole table.
                        var rows = partViewTable.FindPceId(detRowToOpen.DET_ID.ToInt32(0), false);

                        formManager.PartViewRow = rows;
                        openManagedFormHandle(formManager, false);
                    } 
                    #endregion

                    #region Part
                    else if (detRowToOpen.IsPart())
                    {
                        FormPartManager formManager = new FormPartManager();
                        formManager.AddLock = false;
                        formManager.SetDroits(new Function() { bCreation = false, bModification = false, bDelete = false });
                        formManager.FermetureSurAutreSaisie = true;
                        openManagedFormHandle(formManager, false);
                    } 
                    #endregion

                    #region Package
                    else if(detRowToOpen.IsPackage())
                    {
                        FormPackageManager formManager = new FormPackageManager();
                        formManager.SetDroits(new Function() { bCreation = false, bModification = false, bDelete = false });
                        formManager.FermetureSurAutreSaisie = true;
                        openManagedFormHandle(formManager, false);
                    } 
                    #endregion

                    #region FreeProduct
                    else if (detRowToOpen.IsFreeProduct())
                    {
                        FormShippingFreeProductManager formManager = new FormShippingFreeProductManager(shpId, isPackage);
                        // Unlike the other kinds, all three rights follow canModifyComposition, so
                        // this form can create, edit and delete only when the caller allows it.
                        formManager.SetDroits(new Function() { bCreation = canModifyComposition, bModification = canModifyComposition, bDelete = canModifyComposition });
                        formManager.FermetureSurAutreSaisie = true;
                        formManager.DisableBtnNextDbInput = true;
                        openManagedFormHandle(formManager, false);
                    } 
                    #endregion
                }
            }

        /// <summary>
        /// Does nothing unless both the row and managedForm are non-null. formManager is used only
        /// in tech debug mode, so a null formManager matters only there.
        /// </summary>
        internal static void OnOpenFormShown(IDetRow detRowToOpen, SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            if (detRowToOpen != null && managedForm != null)
            {
                string title = detRowToOpen.DET_NAM.ToString();
                // Products are titled by REAL_PCE_NAM instead of DET_NAM. The DET id stays the
                // second key either way.
                if (detRowToOpen.IsProduct())
                {
                    title = detRowToOpen.REAL_PCE_NAM.ToString();
                }
                managedForm.SetCle0(detRowToOpen.COM_NAM.ToString(), detRowToOpen.COM_ID.ToInt32(0));
                managedForm.SetCle1(title, detRowToOpen.DET_ID.ToInt32(0));
                // In tech debug mode, for example, a row with DET_ID 42 adds "det_id=42" to the
                // title.
                if (Variables.IsModeDebugTech)
                    formManager.SetTitleExtension("det_id=" + detRowToOpen.DET_ID.ToString());
            }
        }
    }
}
