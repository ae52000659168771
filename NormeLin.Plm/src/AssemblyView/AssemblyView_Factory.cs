/*
 * Builds an AssemblyView_Table for the given comId, dwgId and assId by loading assembly, KeyDwg
 * and KeyDwg_Item data from their factories. It optionally adds KeyDwg_Guid data and product
 * management info. It first checks the drawing so the table receives a validDrawing flag. Every
 * factory call receives the same ids and fromArchive flag.
 */
using DevComponents.DotNetBar.Schedule;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyDwg_Item;
using System;
using System.Data;

namespace NormeLin.Plm.AssemblyView
{
    public static class AssemblyView_Factory
    {
        /// <summary>
        /// Passes null default values and leaves withPceChk and fromArchive false.
        /// </summary>
        public static AssemblyView_Table GetAssemblyView(SP_Database dataBase, int comId, int dwgId, int assId, bool withPhaseQuantity,bool retrieveProductManagementInfo=false)
        {
            return GetAssemblyView(dataBase , comId,  dwgId,  assId,null, withPhaseQuantity, retrieveProductManagementInfo: retrieveProductManagementInfo);
        }
        public static AssemblyView_Table GetAssemblyView(SP_Database dataBase, int comId, int dwgId, int assId,AssemblyView_DefaultValues defaultValues, bool withPhaseQuantity, bool withPceChk = false, bool fromArchive = false, bool retrieveProductManagementInfo = false)
        {
            bool emptyDrawingName = false;
            // With dwgId -1 no drawing is fetched, so emptyDrawingName stays false.
            if (dwgId != -1)
            {
                var dwg = Drawing_Factory.GetById(dwgId, fromArchive).GetFirst();
                // A drawing that is not found (null) is not treated as having an empty name.
                if (dwg != null && dwg.DWG_NAM.ToString().Trim() == "")
                    emptyDrawingName = true;
            }
            // For example, dwgId 0 skips the lookup yet still yields false, because both ids must
            // be positive.
            bool validDrawing = comId > 0 && dwgId > 0 && !emptyDrawingName;

            var ass = Assembly_Factory.GetForAssemblyView(comId, dwgId, assId, withPhaseQuantity, withPceChk, fromArchive);
            var kd = KeyDwg_Factory.GetForAssemblyView(comId, dwgId, assId, fromArchive);
            var kdt = KeyDwg_Item_Factory.GetForAssemblyView(comId, dwgId, assId, fromArchive);
            KeyDwg_Guid_Table kdg = null;
          
            DataTable pkm= null;
            // When this is not requested, pkm is passed to the table as null.
            if (retrieveProductManagementInfo)
                pkm = Assembly_Factory.GetAssembliesProductManagementInfo(assId, dwgId, comId);

            // Without the GestionGuid setting, kdg stays null in the table.
            if (ValvoNia.Base.Param.GestionGuid)
                kdg = KeyDwg_Guid_Factory.GetForAssemblyView(comId, dwgId, assId, fromArchive);

            // Caps the assembly's metadata count before the table takes it over.
            ass.MetaDataManager.MaxCount = 50;

            return new AssemblyView_Table(dataBase, ass, kd, kdt, kdg, comId, dwgId, validDrawing, defaultValues,withPhaseQuantity,retrieveProductManagementInfo,pkm) { DebugQuery = ass.DebugQuery };

        }



    }

}
