/*
 * Attaches this view's data tables to an SP_Database and detaches them, toggles row expansion
 * markers, and resets CAM path statuses for a single row. AddToDatabase registers the part table
 * and, depending on the Param flags, revision, log, key-assembly, GUID, sub-assembly, assembly and
 * tool tables together with the dependencies that link them. It then subscribes to the save and
 * cancel events and stores the database in myDatabase. RemoveFromDataBase requires that earlier
 * call and afterwards leaves myDatabase null, so another database can be attached. The three
 * CreerScript methods parse a row's CAM string, set one family of paths back to Normal unless the
 * matching after-assembly option is set, and push the edited CAM back into the row.
 */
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
        /// Both arguments are validated first, options before row. Only when ScribingAfterAssembly
        /// is false is the part's CAM string parsed into a CPostCam, every scribing path set to
        /// Normal, and the result written back through UpdateCam3DWithCam and UpdateParttool(true).
        /// When the option is true the row is left unchanged.
        /// </summary>
        private void CreerScriptTriage(PartView_Row row, SubAssemblyOptions subAssemblyOptions)
        {
            if (subAssemblyOptions == null) throw new ArgumentNullException("subAssemblyOptions");
            if (row == null) throw new ArgumentNullException("row");
            if (subAssemblyOptions.ScribingAfterAssembly == false)
            {
                var cp = new CPostCam();
                CCam cam = cp;
                cam.Lire(row.GetPartRow().GetManager(false).CamString);
                cam.Scribing.ForEach(path => path.Status = PathStatus.Normal);
                row.GetPartRow().UpdateCam3DWithCam(cp, false);
                row.UpdateParttool(true);
            }
        }

        /// <summary>
        /// Follows the same steps as CreerScriptTriage, but on the Mark paths with
        /// MarkStatus.Normal, and is gated by MarkingAfterAssembly instead of the scribing option.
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
         /// Follows the same steps as the other two script methods, gated by DrillAfterAssembly.
         /// Every hole path is reset to Normal, but among the macros only those whose name
         /// PartMacro.GetGroup places in the Bouttons group are reset; macros in any other group
         /// keep their current status.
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
        /// Throws InvalidOperationException if no database is attached. Each Remove is skipped once
        /// the database is disposed, but the rev-table references are still cleared, the handlers
        /// still unsubscribed and myDatabase still nulled, so the view detaches even from a
        /// disposed database. Which tables are removed depends on the Param flags at call time, so
        /// they should match their values during AddToDatabase.
        /// </summary>
        public void RemoveFromDataBase()
        {
            if (myDatabase == null) throw new InvalidOperationException();
            if (!myDatabase.IsDisposed) myDatabase.Remove(_partViewTableSource.PartTable);
            if (Param.GestionRevision)
            {
                if (!myDatabase.IsDisposed)
                {
                    myDatabase.Remove(_partRevTable);
                    myDatabase.Remove(_partToolRevTable);
                }
            }
            if (Param.bPreAssemblage)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(_partViewTableSource.SubAssemblyTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(_subAssemblyRevTable);
                    // Clears the source table's link to its revision table whether or not the
                    // database is disposed; AddToDatabase later assigns a newly created table.
                    _partViewTableSource.SubAssemblyTable.SubAssemblyRevTable = null;
                }
            }
            if (_partViewTableSource.KeyAssTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(_partViewTableSource.KeyAssTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(_keyAssRevTable);
                    _partViewTableSource.KeyAssTable.KeyAssRevTable = null;
                }
            }
            if (_partViewTableSource.KeyAssItemTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(_partViewTableSource.KeyAssItemTable);
            }
            // Mirrors the GUID registration in AddToDatabase, where SubAssemblyGuidTable is only
            // added when bPreAssemblage is also set.
            if (Param.GestionGuid)
            {
                if (!myDatabase.IsDisposed)
                {
                    myDatabase.Remove(_partViewTableSource.KeyAssGuidTable);
                    myDatabase.Remove(_partViewTableSource.KeyDwgGuidTable);
                    if (Param.bPreAssemblage)
                        myDatabase.Remove(_partViewTableSource.SubAssemblyGuidTable);
                }
               
            }
            if (Param.bPreAssemblage)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(_partViewTableSource.SubAssemblyItemTable);
            }
            if (_partViewTableSource.AssemblyTable != null)
            {
                if (!myDatabase.IsDisposed)
                    myDatabase.Remove(_partViewTableSource.AssemblyTable);
                if (Param.GestionRevision)
                {
                    if (!myDatabase.IsDisposed)
                        myDatabase.Remove(_assemblyRevTable);
                    _partViewTableSource.AssemblyTable.AssemblyRevTable = null;
                }
            }
            // Guarded by a null check, unlike the matching Add in AddToDatabase.
            if (_partToolTable != null)
            {
                if(!myDatabase.IsDisposed)
                myDatabase.Remove(_partToolTable);
            }
            if (!myDatabase.IsDisposed)
            {
               // Turns off the DataSetMode that AddToDatabase switches on and empties
               // dbcExecAfterLastTable; both are skipped for a disposed database.
               myDatabase.DataSetMode = false;
               myDatabase.dbcExecAfterLastTable.Clear();
            }       
             
            // Removes the four handlers that AddToDatabase subscribed, so save or cancel on this
            // database no longer reaches this view.
            myDatabase.BeforeSave -= _Database_BeforeSave;
            myDatabase.OnSaveOK -= _Database_OnSaveOKEvent;
            myDatabase.BeforeCancel -= _Database_BeforeCancelEvent;
            myDatabase.AfterCancel -= _Database_AfterCancelEvent;
            // A null myDatabase is what lets AddToDatabase accept a new database and what makes a
            // second RemoveFromDataBase throw.
            myDatabase = null;
        }

        /// <summary>
        /// DataSetMode is switched on before the already-attached check, so the passed database
        /// gets it even when the call then throws InvalidOperationException. Tables are added
        /// before the dependencies that reference them, and each revision table is created empty on
        /// every attach.
        /// </summary>
        public void AddToDatabase(SP_Database database)
        {

            if (database == null) throw new ArgumentNullException("database");
            database.DataSetMode = true;
            if (myDatabase != null) throw new InvalidOperationException(
              "Vous ne pouvez pas changer la base de données côté PartView");

            //Table Part
            database.Add(_partViewTableSource.PartTable);
            //Table Part_Rev
            if (Param.GestionRevision)
            {
                // Part_Rev_Factory supplies an empty revision table, which PartTable references
                // and which is then registered with the database.
                _partRevTable = Part_Rev_Factory.GetPartRevEmpty();
                _partViewTableSource.PartTable.PartRevTable = _partRevTable;

                //Ajout à la base
                database.Add(_partRevTable);
            }
            //Table PartLog
            if (Param.GestionLogPiece)
            {
                // The log table is linked to Part by idPart under the relation name PartLog_Part.
                _partLogTable = PartLog_Factory.GetEmpty();
                _partViewTableSource.PartTable.PartLogTable = _partLogTable;
                database.Add(_partLogTable);
                //Relation PartLog=>Part
                database.AddDependency(_partLogTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new[] { "idPart" }, "PartLog_Part");
            }

            //Table KeyAss
            database.Add(_partViewTableSource.KeyAssTable);
            //Relation KeyAss=>Part
            database.AddDependency(_partViewTableSource.KeyAssTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
            // The revision table is created after KeyAssTable is registered and its relation to
            // Part exists, and KeyAssTable holds a reference to it.
            if (Param.GestionRevision)
            {
                // Création de la table des revisions de KeyAss
                _keyAssRevTable = KeyAss_Rev_Factory.GetKeyAssRevEmpty();
                //Table KeyAssRevTable référencée par la table KeyAss
                _partViewTableSource.KeyAssTable.KeyAssRevTable = _keyAssRevTable;
                //Ajout à la base de données de la table des revisions de KeyAss
                database.Add(_keyAssRevTable);
            }
            //Table KeyAssItem
            database.Add(_partViewTableSource.KeyAssItemTable);
            //Relation KeyAssItem=>Part
            database.AddDependency(_partViewTableSource.KeyAssItemTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
            //Relation KeyAssItem=>KeyAss
            if (_canBuildAssemblyGuid)
            {
                // With _canBuildAssemblyGuid set, items are tied to their KeyAss row by both component and part.
                // Otherwise the relation uses idPart alone.
                database.AddDependency(_partViewTableSource.KeyAssItemTable, new string[] { "idComposant", "idPart" }, _partViewTableSource.KeyAssTable, new string[] { "idComposant", "idPart" }, "KeyAssItem_KeyAss");
            }
            else
            {
                database.AddDependency(_partViewTableSource.KeyAssItemTable, new string[] { "idPart" }, _partViewTableSource.KeyAssTable, new string[] { "idPart" }, "KeyAssItem_KeyAss");
            }

            // KeyAssGuidTable has two parents: KeyAssItemTable through PDGuid, added earlier, and
            // KeyDwgGuidTable through DWGGuid, added just before it.
            if (Param.GestionGuid)
            {
                database.Add(_partViewTableSource.KeyDwgGuidTable);
                database.Add(_partViewTableSource.KeyAssGuidTable);
                //Relatiom KeyAssGuidTable => KeyAssItem
                database.AddDependency(_partViewTableSource.KeyAssGuidTable, new[] { "PDGuid" }, _partViewTableSource.KeyAssItemTable, new[] { "PDGuid" }, "KeyAssGuid_KeyAssItem");
                database.AddDependency( _partViewTableSource.KeyAssGuidTable, new[] { "DWGGuid" },  _partViewTableSource.KeyDwgGuidTable, new[] { "DWGGuid" }, "KeyAssGuid_KeyDwgGuid");
            }
            if (Param.bPreAssemblage)
            {
                database.Add(_partViewTableSource.SubAssemblyTable);
                // Each sub-assembly row refers to Part twice, once by fatherIdPart under
                // SubAssembly_FatherPart and once by its own idPart.
                database.AddDependency(_partViewTableSource.SubAssemblyTable, new string[] { "fatherIdPart" }, _partViewTableSource.PartTable, new string[] { "idPart" }, "SubAssembly_FatherPart");
                database.AddDependency(_partViewTableSource.SubAssemblyTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
                if (Param.GestionRevision)
                {
                    // Creation de la SubAssemblyRevTable
                    _subAssemblyRevTable = SubAssembly_Rev_Factory.GetSubAssemblyRevEmpty();
                    //Référence dans SubAssemblyTable
                    _partViewTableSource.SubAssemblyTable.SubAssemblyRevTable = _subAssemblyRevTable;
                    //Ajout de SubAssemblyRevTable à la base de données
                    database.Add(_subAssemblyRevTable);

                }
                // Items are matched to their sub-assembly on the three-column key fatherIdPart,
                // idPart and NumOper.
                database.Add(_partViewTableSource.SubAssemblyItemTable);
                //Relation SubAssemblyItem=>SubAssembly
                database.AddDependency(_partViewTableSource.SubAssemblyItemTable, new string[] { "fatherIdPart", "idPart", "NumOper" }, _partViewTableSource.SubAssemblyTable, new string[] { "fatherIdPart", "idPart", "NumOper" }, "SubAssemblyItem_SubAssembly");
                if (Param.GestionGuid)
                {
                    database.Add(_partViewTableSource.SubAssemblyGuidTable);
                    // SubAssemblyGuidTable depends on SubAssemblyItemTable through
                    // SubAssemblyNumOper and on KeyAssGuidTable through the DWGGuid and PDGuid
                    // pair, so it needs both the GUID and pre-assembly flags.
                    database.AddDependency(_partViewTableSource.SubAssemblyGuidTable, new[] { "SubAssemblyNumOper" }, _partViewTableSource.SubAssemblyItemTable, new[] { "SubAssemblyNumOper" }, "SubAssemblyGuid_SubAssemblyItem");

                    //Relation SubAssemblyGuidTable => KeyAssGuidTable
                    database.AddDependency(_partViewTableSource.SubAssemblyGuidTable, new[] { "DWGGuid", "PDGuid" }, this._partViewTableSource.KeyAssGuidTable, new[] { "DWGGuid", "PDGuid" }, "SubAssemblyGuid_KeyAssGuid");
                }
            }

            // The first assembly row is subscribed to for property changes. Both branches add the
            // table and its idPart link to Part; the revision branch also creates and attaches an
            // empty AssemblyRevTable.
            if (_partViewTableSource.AssemblyTable != null)
            {
                // Premier assemblage de la table
                _assemblyRow = _partViewTableSource.AssemblyTable.GetFirst();
                _assemblyRow.PropertyChanged += _AssemblyRow_PropertyChanged;
                if (Param.GestionRevision)
                {
                    database.Add(_partViewTableSource.AssemblyTable);
                    database.AddDependency(_partViewTableSource.AssemblyTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
                    // Creation de la AssemblyARevTable
                    _assemblyRevTable = Assembly_Rev_Factory.GetAssemblyRevEmpty();
                    //Référence dans AssemblyTable
                    _partViewTableSource.AssemblyTable.AssemblyRevTable = _assemblyRevTable;
                    //Ajout de AssemblyRevTable à la base de données
                    database.Add(_assemblyRevTable);
                }
                else
                {
                    database.Add(_partViewTableSource.AssemblyTable);
                    database.AddDependency(_partViewTableSource.AssemblyTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
                }
            }
            // _partToolTable is added here without a null check, while RemoveFromDataBase checks it for null.
            database.Add(_partToolTable);
            // Part tool rows are tied to Part by idPart, like the other child tables.
            database.AddDependency(_partToolTable, new string[] { "idPart" }, _partViewTableSource.PartTable, new string[] { "idPart" });
            if (Param.GestionRevision)
            {
                // The empty tool revision table is referenced by _partToolTable through
                // ParttoolRevTable before being registered.
                _partToolRevTable = PartTool_Rev_Factory.GetPartToolRevEmpty();
                //Référence dans table Part_Tool_Table
                _partToolTable.ParttoolRevTable = _partToolRevTable;
                database.Add(_partToolRevTable);

            }


            // These four handlers are subscribed only after every table is registered, and
            // RemoveFromDataBase unsubscribes them.
            database.BeforeSave += _Database_BeforeSave;
            database.OnSaveOK += _Database_OnSaveOKEvent;
            database.BeforeCancel += _Database_BeforeCancelEvent;
            database.AfterCancel += _Database_AfterCancelEvent;

            // myDatabase is assigned last, so if any earlier step throws it stays null and
            // RemoveFromDataBase will refuse to run.
            myDatabase = database;
        }


        /// <summary>
        /// Réduit tous les éléments de l'arborescence.
        /// </summary>
        public List<PartView_Row> CollapseAll()
        {
            // Starts from the list returned by GetExpandRow and appends each row whose trimmed
            // Expand text equals the minus marker, switching that row to the plus marker. Rows
            // whose Expand is DBNull or null are skipped. Rows are scanned from the last index to
            // the first, so appended rows come in descending index order.
            List<PartView_Row> rows = GetExpandRow();
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Expand != DBNull.Value)
                {
                    if (this[i].Expand != null)
                    {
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
       
            // Does the reverse of CollapseAll: each row showing the plus marker is switched to the
            // minus marker, rows with a DBNull or null Expand are skipped, and nothing is
            // returned.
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
