using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn;
using ValvoNia.Services;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Assembly_Rev;
using NormeLin.Plm.KeyAss_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartTool_Rev;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Rev;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region script
        /// <summary>
        /// Puts every scribing path back to Normal status, but only when scribing is not deferred
        /// until after assembly. The CAM text is read, changed, written back to the 3D CAM, and
        /// only then is the part-tool data refreshed.
        /// </summary>
        private void CreerScriptTriage(PartView_Row row, SubAssemblyOptions subAssemblyOptions)
        {
            // Both arguments are checked before any CAM work, so a null argument never leaves the
            // part half updated.
            if (subAssemblyOptions == null) throw new ArgumentNullException("subAssemblyOptions");
            if (row == null) throw new ArgumentNullException("row");
            if (subAssemblyOptions.ScribingAfterAssembly == false)
            {
                var cp = new CPostCam();
                // The same CPostCam instance is read through its CCam type and then passed on as
                // it is to UpdateCam3DWithCam.
                CCam cam = cp;
                cam.Lire(row.GetPartRow().GetManager(false).CamString);
                cam.Scribing.ForEach(path => path.Status = PathStatus.Normal);
                row.GetPartRow().UpdateCam3DWithCam(cp, false);
                row.UpdateParttool(true);
            }
        }

        /// <summary>
        /// Same sequence as the scribing script, applied to marking paths and driven by
        /// MarkingAfterAssembly.
        /// </summary>
        private void CreerScriptMarquage(PartView_Row row, SubAssemblyOptions subAssemblyOptions)
        {
            if (subAssemblyOptions == null) throw new ArgumentNullException("subAssemblyOptions");
            if (row == null) throw new ArgumentNullException("row");
            if (subAssemblyOptions.MarkingAfterAssembly == false)
            {
                var cp = new CPostCam();
                CCam cam = cp;
                cam.Lire(row.GetPartRow().GetManager(false).CamString);
                cam.Mark.ForEach(path => path.Status = MarkStatus.Normal);
                row.GetPartRow().UpdateCam3DWithCam(cp, false);
                row.UpdateParttool(true);
            }
        }

         /// <summary>
         /// Same sequence for drilling, driven by DrillAfterAssembly. Holes and the Bouttons group
         /// of macros are reset together before a single write-back.
         /// </summary>
         private void CreerScriptPercage(PartView_Row row, SubAssemblyOptions subAssemblyOptions)
         {
            if (subAssemblyOptions == null) throw new ArgumentNullException("subAssemblyOptions");
            if (row == null) throw new ArgumentNullException("row");
            if (subAssemblyOptions.DrillAfterAssembly == false)
            {
                var cp = new CPostCam();
                CCam cam = cp;
                cam.Lire(row.GetPartRow().GetManager(false).CamString);
                cam.Hole.ForEach(path => path.Status = HoleStatus.Normal);
                // Only macros whose group is Bouttons are reset; macros of any other group keep
                // their current status.
                cam.Macro.ForEach(path =>
                {
                    if (ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetGroup(path.nom) == PartMacroGroup.Bouttons)
                    {
                            path.status = MacroStatus.Normal;
                    }
                });

                row.GetPartRow().UpdateCam3DWithCam(cp, false);
                row.UpdateParttool(true);
            }
        }
 
        #endregion script

        /// <summary>
        /// Detaches the tables registered by AddToDatabase and throws if no database is attached.
        /// Each Remove is skipped once the database is disposed, yet the revision links are still
        /// cleared, the handlers unhooked and the reference dropped.
        /// </summary>
        public void RemoveFromDataBase()
        {
            if (myDatabase == null) throw new InvalidOperationException();
            if (!myDatabase.IsDisposed) myDatabase.Remove(aiw.PartTable);
            if (Param.GestionRevision)
            {
                if (!myDatabase.IsDisposed)
                {
                    myDatabase.Remove(aix);
                    myDatabase.Remove(ajb);
                }
            }
            if (Param.bPreAssemblage)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(aiw.SubAssemblyTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(aiz);
                    // Cleared even when the database is already disposed, so the sub-assembly
                    // table holds no revision table from this attachment.
                    aiw.SubAssemblyTable.SubAssemblyRevTable = null;
                }
            }
            if (aiw.KeyAssTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(aiw.KeyAssTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(aiy);
                    aiw.KeyAssTable.KeyAssRevTable = null;
                }
            }
            if (aiw.KeyAssItemTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(aiw.KeyAssItemTable);
            }
            if (Param.GestionGuid)
            {
                if (!myDatabase.IsDisposed)
                {
                    myDatabase.Remove(aiw.KeyAssGuidTable);
                    myDatabase.Remove(aiw.KeyDwgGuidTable);
                    // The sub-assembly GUID table is registered only when both GUID handling and
                    // pre-assembly are on, so removal checks both flags too.
                    if (Param.bPreAssemblage)
                        myDatabase.Remove(aiw.SubAssemblyGuidTable);
                }
               
            }
            if (Param.bPreAssemblage)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(aiw.SubAssemblyItemTable);
            }
            if (aiw.AssemblyTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(aiw.AssemblyTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(aja);
                    aiw.AssemblyTable.AssemblyRevTable = null;
                }
            }
            if (ajg != null)
            {
                if(!myDatabase.IsDisposed)
                myDatabase.Remove(ajg);
            }
            // Leaves data-set mode and drops queued after-last-table actions, undoing the mode
            // that AddToDatabase switched on.
            if (!myDatabase.IsDisposed)
            {
               myDatabase.DataSetMode = false;
               myDatabase.dbcExecAfterLastTable.Clear();
            }       
             
            // These unsubscriptions mirror the four subscriptions made at the end of
            // AddToDatabase.
            myDatabase.BeforeSave -= _Database_BeforeSave;
            myDatabase.OnSaveOK -= _Database_OnSaveOKEvent;
            myDatabase.BeforeCancel -= _Database_BeforeCancelEvent;
            myDatabase.AfterCancel -= _Database_AfterCancelEvent;
            // With the reference cleared, AddToDatabase will accept a database again.
            myDatabase = null;
        }

        /// <summary>
        /// Registers every table and its relations with one database and subscribes to its save and
        /// cancel events. Only one database can be attached until RemoveFromDataBase runs.
        /// </summary>
        public void AddToDatabase(SP_Database database)
        {

            if (database == null) throw new ArgumentNullException("database");
            // This is set before the already-attached check, so a rejected call still leaves the
            // given database in data-set mode.
            database.DataSetMode = true;
            if (myDatabase != null) throw new InvalidOperationException(
              "Vous ne pouvez pas changer la base de données côté PartView");

            //Table Part
            database.Add(aiw.PartTable);
            //Table Part_Rev
            if (Param.GestionRevision)
            {
                // A new, empty revision table is created on each attachment and linked to its
                // parent table before it is added.
                aix = Part_Rev_Factory.GetPartRevEmpty();
                aiw.PartTable.PartRevTable = aix;

                //Ajout à la base
                database.Add(aix);
            }
            //Table PartLog
            if (Param.GestionLogPiece)
            {
                ajc = PartLog_Factory.GetEmpty();
                aiw.PartTable.PartLogTable = ajc;
                database.Add(ajc);
                //Relation PartLog=>Part
                database.AddDependency(ajc, new string[] { "idPart" }, aiw.PartTable, new[] { "idPart" }, "PartLog_Part");
            }

            //Table KeyAss
            database.Add(aiw.KeyAssTable);
            //Relation KeyAss=>Part
            database.AddDependency(aiw.KeyAssTable, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
            // The KeyAss revision table exists only when revision management is on;
            // RemoveFromDataBase relies on the same flag to remove it.
            if (Param.GestionRevision)
            {
                // Création de la table des revisions de KeyAss
                aiy = KeyAss_Rev_Factory.GetKeyAssRevEmpty();
                //Table KeyAssRevTable référencée par la table KeyAss
                aiw.KeyAssTable.KeyAssRevTable = aiy;
                //Ajout à la base de données de la table des revisions de KeyAss
                database.Add(aiy);
            }
            //Table KeyAssItem
            database.Add(aiw.KeyAssItemTable);
            //Relation KeyAssItem=>Part
            database.AddDependency(aiw.KeyAssItemTable, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
            //Relation KeyAssItem=>KeyAss
            if (_canBuildAssemblyGuid)
            {
                // With _canBuildAssemblyGuid set, items are tied to their KeyAss row by both component and part.
                // Otherwise the relation uses idPart alone.
                database.AddDependency(aiw.KeyAssItemTable, new string[] { "idComposant", "idPart" }, aiw.KeyAssTable, new string[] { "idComposant", "idPart" }, "KeyAssItem_KeyAss");
            }
            else
            {
                database.AddDependency(aiw.KeyAssItemTable, new string[] { "idPart" }, aiw.KeyAssTable, new string[] { "idPart" }, "KeyAssItem_KeyAss");
            }

            if (Param.GestionGuid)
            {
                database.Add(aiw.KeyDwgGuidTable);
                database.Add(aiw.KeyAssGuidTable);
                //Relatiom KeyAssGuidTable => KeyAssItem
                database.AddDependency(aiw.KeyAssGuidTable, new[] { "PDGuid" }, aiw.KeyAssItemTable, new[] { "PDGuid" }, "KeyAssGuid_KeyAssItem");
                database.AddDependency( aiw.KeyAssGuidTable, new[] { "DWGGuid" },  aiw.KeyDwgGuidTable, new[] { "DWGGuid" }, "KeyAssGuid_KeyDwgGuid");
            }
            if (Param.bPreAssemblage)
            {
                database.Add(aiw.SubAssemblyTable);
                // SubAssembly refers to Part twice: once through the father part and once through
                // its own part.
                database.AddDependency(aiw.SubAssemblyTable, new string[] { "fatherIdPart" }, aiw.PartTable, new string[] { "idPart" }, "SubAssembly_FatherPart");
                database.AddDependency(aiw.SubAssemblyTable, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
                if (Param.GestionRevision)
                {
                    // Creation de la SubAssemblyRevTable
                    aiz = SubAssembly_Rev_Factory.GetSubAssemblyRevEmpty();
                    //Référence dans SubAssemblyTable
                    aiw.SubAssemblyTable.SubAssemblyRevTable = aiz;
                    //Ajout de SubAssemblyRevTable à la base de données
                    database.Add(aiz);

                }
                database.Add(aiw.SubAssemblyItemTable);
                //Relation SubAssemblyItem=>SubAssembly
                database.AddDependency(aiw.SubAssemblyItemTable, new string[] { "fatherIdPart", "idPart", "NumOper" }, aiw.SubAssemblyTable, new string[] { "fatherIdPart", "idPart", "NumOper" }, "SubAssemblyItem_SubAssembly");
                if (Param.GestionGuid)
                {
                    database.Add(aiw.SubAssemblyGuidTable);
                    database.AddDependency(aiw.SubAssemblyGuidTable, new[] { "SubAssemblyNumOper" }, aiw.SubAssemblyItemTable, new[] { "SubAssemblyNumOper" }, "SubAssemblyGuid_SubAssemblyItem");

                    //Relation SubAssemblyGuidTable => KeyAssGuidTable
                    database.AddDependency(aiw.SubAssemblyGuidTable, new[] { "DWGGuid", "PDGuid" }, this.aiw.KeyAssGuidTable, new[] { "DWGGuid", "PDGuid" }, "SubAssemblyGuid_KeyAssGuid");
                }
            }

            if (aiw.AssemblyTable != null)
            {
                // Premier assemblage de la table
                ajk = aiw.AssemblyTable.GetFirst();
                // Only the first assembly row is watched for property changes.
                ajk.PropertyChanged += _AssemblyRow_PropertyChanged;
                if (Param.GestionRevision)
                {
                    database.Add(aiw.AssemblyTable);
                    database.AddDependency(aiw.AssemblyTable, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
                    // Creation de la AssemblyARevTable
                    aja = Assembly_Rev_Factory.GetAssemblyRevEmpty();
                    //Référence dans AssemblyTable
                    aiw.AssemblyTable.AssemblyRevTable = aja;
                    //Ajout de AssemblyRevTable à la base de données
                    database.Add(aja);
                }
                else
                {
                    database.Add(aiw.AssemblyTable);
                    database.AddDependency(aiw.AssemblyTable, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
                }
            }
            // ajg is added here without a null check, while RemoveFromDataBase checks it for null.
            database.Add(ajg);
            database.AddDependency(ajg, new string[] { "idPart" }, aiw.PartTable, new string[] { "idPart" });
            if (Param.GestionRevision)
            {
                ajb = PartTool_Rev_Factory.GetPartToolRevEmpty();
                //Référence dans table Part_Tool_Table
                ajg.ParttoolRevTable = ajb;
                database.Add(ajb);

            }


            // These handlers stay attached until RemoveFromDataBase unhooks them.
            database.BeforeSave += _Database_BeforeSave;
            database.OnSaveOK += _Database_OnSaveOKEvent;
            database.BeforeCancel += _Database_BeforeCancelEvent;
            database.AfterCancel += _Database_AfterCancelEvent;

            // Stored last, after every table and handler is in place.
            myDatabase = database;
        }


        /// <summary>
        /// Réduit tous les éléments de l'arborescence.
        /// </summary>
        public List<PartView_Row> CollapseAll()
        {
            // The returned list starts with whatever GetExpandRow gives and then gains every row
            // switched here from minus to plus.
            List<PartView_Row> rows = GetExpandRow();
            for (int i = Count - 1; i >= 0; i--)
            {
                // Rows whose Expand is DBNull or null are left untouched.
                if (this[i].Expand != DBNull.Value)
                {
                    if (this[i].Expand != null)
                    {
                        // The value is trimmed, so a marker padded with spaces still matches.
                        if (this[i].Expand.ToString().Trim() ==
                                GlobalRessource.PLM_LNK_TREEVIEW_MINUS)
                        {
                            rows.Add(this[i]);
                            
                            this[i].Expand = GlobalRessource.PLM_LNK_TREEVIEW_PLUS;
                        }
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Développe tous les éléments de l'arborescence.
        /// </summary>
        public void ExpandAll()
        {
       
            // Only rows currently showing plus are switched to minus; all other values are left as
            // they are.
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Expand != DBNull.Value)
                {
                    if (this[i].Expand != null)
                    {
                        if (this[i].Expand.ToString().Trim() ==
                                GlobalRessource.PLM_LNK_TREEVIEW_PLUS)
                        {
                            this[i].Expand = GlobalRessource.PLM_LNK_TREEVIEW_MINUS;
                        }
                    }
                }
            }
           
        }


    }


}
