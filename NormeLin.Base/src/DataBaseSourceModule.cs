/*
 * Keeps a database table of licensed modules, their seat counts and expiry dates in step with a
 * module list. The constructor loads every row into the fk field, which all other methods then
 * read or change. If the caller asks for it and nothing was loaded, the constructor fills the
 * table from the protection manager's active features. UpdateTable compares a requested list with
 * the list GetModuleList builds from fk, then adds, changes and removes rows. When the company is
 * linked to one particular link DLL, it also appends rows read from the PlmMain connection before
 * saving everything in one database call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Filter;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Properties;
using NormeLin.Base.UsedModule;
using VelviLor;

namespace NormeLin.Base
{
    ///<inheritdoc cref="ISourceModule"/>
    public class DataBaseSourceModule : MarshalByRefObject, ISourceModule
    {
        #region Variables

        /// <summary>
        /// Loaded once in the constructor and changed in place by UpdateTable and
        /// InitNLModulListeFromRenbevik, so readers see unsaved edits too.
        /// </summary>
        private UsedModule_Table fk;

        #endregion Variables

        #region Constructors

        ///<inheritdoc cref="ISourceModule"/>
        public DataBaseSourceModule() :
            this(true)
        {
        }

        #endregion Constructors

        ///<inheritdoc cref="ISourceModule"/>
        public DataBaseSourceModule(bool tryFirstStartPopulate)
        {
            // A failed load is tolerated only in debug-tech mode; in any other mode the exception
            // leaves the constructor.
            try
            {
                fk = UsedModule_Factory.GetAll(null);
            }
            catch (Exception ex)
            {
                if (Variables.IsModeDebug && Variables.IsModeDebugTech)
                {
                    Log.WriteLog(ex);

                    SP_DataTable emptyTable = new SP_DataTable();
                    emptyTable.ConnectionObject = ConnexionManager.Default;

                    DataColumn valueColumn = ((DataTable)emptyTable).Columns.Add();
                    valueColumn.DataType = typeof(int);
                    valueColumn.ColumnName = "SPM_VALUE";
                    valueColumn.AllowDBNull = false;
                    // SPM_VALUE is unique because UpdateTable finds rows by feature OldID through
                    // FindPrimaryKey.
                    valueColumn.Unique = true;

                    DataColumn seatsColumn = ((DataTable)emptyTable).Columns.Add();
                    seatsColumn.DataType = typeof(int);
                    seatsColumn.ColumnName = "SPM_SEATS_NUM";
                    seatsColumn.AllowDBNull = true;
                    seatsColumn.Unique = false;

                    DataColumn expiryColumn = ((DataTable)emptyTable).Columns.Add();
                    expiryColumn.DataType = typeof(DateTime);
                    expiryColumn.ColumnName = "SPM_EXPIRY_DATE";
                    expiryColumn.AllowDBNull = true;
                    expiryColumn.Unique = false;

                    fk = new UsedModule_Table(emptyTable);
                }
                else
                {
                    throw;
                }
            }

            // Seeding happens only when the table is null or empty, so stored rows are never
            // replaced on start.
            if (tryFirstStartPopulate)
            {
                Log.WriteLog(LogEventType.ApplicationEvent, Resources.DataBaseSourceModule_FirstStartPopulate, Resources.DataBaseSourceModule, "");

                /* RecordFinder is empty */

                if ((fk?.Count ?? 0) == 0)
                {
                    Log.WriteLog(LogEventType.ApplicationEvent, Resources.DataBase_UsedModule_SourceModule_UpdateUsedModule_Table, Resources.DataBaseSourceModule, "");

                    try
                    {
                        // A missing activation record raises InvalidOperationException; the object
                        // is still built, with an empty table, and only a warning is logged.
                        UpdateTableWithProtectManager();
                    }
                    catch (InvalidOperationException)
                    {
                        Log.WriteLog(LogEventType.ErrorWarning, Resources.DataBase_UsedModule_SourceModule_Command_ReadActivationInformation_Information_Not_Found, Resources.DataBaseSourceModule, "");
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.ApplicationEvent, Resources.DataBase_UsedModule_SourceModule_FoundExisting, Resources.DataBaseSourceModule, "");
                }
            }
        }

        #region Subclasses

        #region "PublicFunctions"

        /// <summary>
        /// Récupère et transforme les valeurs de la table en ModuleList.
        /// </summary>
        public ModuleList GetModuleList()
        {
            ModuleList returnValue = new ModuleList();
            // Rows are mapped to features through their numeric SPM_VALUE. For example, a value of
            // "abc" fails to parse, stays NoFeature and is skipped. A number that maps to
            // HackedFeature is dropped as well.
            foreach (var row in fk)
            {
                int moduleIdInt;
                Feature ourFeature = Features.NoFeature;

                if (int.TryParse(row.SPM_VALUE.ToString(), out moduleIdInt))
                {
                    ourFeature = Features.GetFeatureFromOldID(moduleIdInt);
                }

                if (ourFeature != Features.NoFeature && ourFeature != Features.HackedFeature)
                {
                    // A seat count that cannot be read is passed as 0.
                    returnValue.Add(new ValvoNia.Base.Module.Module(ourFeature, row.SPM_SEATS_NUM.ToInt32(0), row.SPM_EXPIRY_DATE.ToDateTimeNullable()));
                }
            }
            return returnValue;
        }

        public bool UpdateTable(ModuleList moduleList)
        {
            // Any list holding NoFeature is also rejected, because NoFeature has no table row.
            if (moduleList == null)
            {
                throw new ArgumentNullException(Resources.DataBaseSourceModule_moduleList_EmptyOrNull);
            }
            if (moduleList.Contains(Features.NoFeature))
            {
                throw new ArgumentException(Resources.DataBaseSourceModule_moduleList_EmptyOrNull);
            }
            // The original list comes from GetModuleList, so rows whose value maps to no valid
            // feature are in none of the three sets below and are left untouched.
            ModuleList myOriginalList = GetModuleList();

            // Example: if the table holds {A,B} and the request is {B,C}, then C is added, A is
            // removed and B is compared field by field.
            var modulesToAddOrUpdate = new HashSet<Feature>();
            modulesToAddOrUpdate.UnionWith(moduleList.ToHashSet());
            modulesToAddOrUpdate.ExceptWith(myOriginalList.ToHashSet());

            var modulesToRemove = new HashSet<Feature>();
            modulesToRemove.UnionWith(myOriginalList.ToHashSet());
            modulesToRemove.ExceptWith(moduleList.ToHashSet());

            var modulesToUpdate = myOriginalList.ToHashSet();
            modulesToUpdate.IntersectWith(moduleList.ToHashSet());

            foreach (var item in modulesToUpdate)
            {
                UsedModule_Row moduleRow = fk.FindPrimaryKey(item.OldID);
                if (moduleRow != null)
                {
                    var newModule = moduleList[item];
                    // Fields are written only when they differ, so unchanged rows do not count as
                    // changes in the result.
                    if (moduleRow.SPM_SEATS_NUM.ToInt32(-1) != newModule.SeatNum)
                    {
                        moduleRow.SPM_SEATS_NUM = newModule.SeatNum;
                    }
                    var roweExperyDate = moduleRow.SPM_EXPIRY_DATE.ToDateTimeNullable();
                    var newExperyDate = newModule.ExperyDate;
                    // Comparing nullable dates also treats "no expiry" as a value, so clearing a
                    // date writes DBNull.
                    if (roweExperyDate != newExperyDate)
                    {
                        if (newModule.ExperyDate != null)
                        {
                            moduleRow.SPM_EXPIRY_DATE = newModule.ExperyDate.Value;
                        }
                        else
                        {
                            moduleRow.SPM_EXPIRY_DATE = DBNull.Value;
                        }
                    }
                }
            }

            foreach (var item in modulesToAddOrUpdate)
            {
                ValvoNia.Base.Module.Module newModule = moduleList[item];
                // New rows take no expiry date when the module has none, leaving the column empty.
                UsedModule_Row moduleRow = new UsedModule_Row(fk.GetTable());
                moduleRow.SPM_VALUE = item.OldID;
                moduleRow.SPM_SEATS_NUM = newModule.SeatNum;
                if (newModule.ExperyDate != null)
                {
                    moduleRow.SPM_EXPIRY_DATE = newModule.ExperyDate.Value;
                }
                // A row that cannot be added, for example a duplicate SPM_VALUE, is skipped
                // without error.
                try
                {
                    fk.NewRow(moduleRow);
                }
                catch { }
            }
            foreach (var item in modulesToRemove)
            {
                UsedModule_Row moduleRow = fk.FindPrimaryKey(item.OldID);
                if (moduleRow != null)
                {
                    fk.Remove(moduleRow);
                }
            }

            // An IDLINK parameter of 0 or one that is not a number means there is no link, and the
            // extra rows are not fetched.
            var myCompanyId = Param_Factory.ValeurParam(CurrentCompany.ID, "IDLINK", 0).ToInt32(0);

            if (myCompanyId > 0)
            {
                var myLink = Link_Factory.GetById(myCompanyId).GetFirst();
                if (myLink != null && myLink.LNK_DLL.ToString().Trim() == "Jalvavel.LinkRenbevik.ObjectsV2.LinkRenbevikV2")
                {
                    this.InitNLModulListeFromRenbevik();
                }
            }

            // This is read before Save, so the returned flag says whether this call left pending
            // changes. That includes rows appended by InitNLModulListeFromRenbevik. In debug-tech
            // mode it is returned even if the save then fails.
            bool myBool = fk.GetChanges(true) != null;

            using (var db = new SP_Database())
            {
                // All edits made above are sent in this one Save call.
                db.Add(fk);
                try
                {
                    db.Save();
                }
                catch (Exception ex)
                {
                    if (Variables.IsModeDebug && Variables.IsModeDebugTech)
                    {
                        Log.WriteLog(ex);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return myBool;
        }

        /// <summary>
        /// Récupère les messages protects.
        /// </summary>
        public void UpdateTableWithProtectManager()
        {
            ModuleList newModuleList = new ModuleList();

            // The seat count and validity date for each active feature come from the manager's
            // full feature info.
            foreach (var feature in Manager.ActiveModuleList)
            {
                int seatCount = Manager.CompleteFeatureInfoList[feature].SeatCount;
                DateTime? expiryDate = Manager.CompleteFeatureInfoList[feature].ValidityDate;
                // DateTime.MinValue from the manager means no expiry, so it is stored as null, the
                // same as a missing date.
                if (expiryDate is null || expiryDate.Value == DateTime.MinValue)
                {
                    expiryDate = null;
                }

                ValvoNia.Base.Module.Module myModule = new ValvoNia.Base.Module.Module(feature, seatCount, expiryDate);

                newModuleList.Add(myModule);
            }

            // The change flag is not used here. Exceptions from UpdateTable reach the caller,
            // which is how the constructor sees InvalidOperationException.
            UpdateTable(newModuleList);

            Log.WriteLog(LogEventType.ApplicationEvent, Resources.DataBaseSourceModule_UpdateModuleFromActivationModuleData0, Resources.DataBaseSourceModule, "");
        }

        #endregion "PublicFunctions"

        #region "PrivateFunctions"

        /// <summary>
        /// Appends rows from the PlmMain connection straight into fk without checking for
        /// duplicates. It runs after UpdateTable's own changes, so those rows are saved in the same
        /// call.
        /// </summary>
        private void InitNLModulListeFromRenbevik()
        {
            try
            {
                // The SPM_SEATS_NUM column is a literal built from the database name, with a fixed
                // text removed, plus the current company ID. It is the same for every returned
                // row.
                string myQuery = "select * " +
                                   $", 1111{Variables.DatabaseName.Replace("v30PlmRenbevik_Base", "")}{CurrentCompany.ID}01001 as SPM_SEATS_NUM " +
                                   ", {EFast.DATE_NOW} as SPM_EXPIRY_DATE " +
                                 $"from v30PlmMain_NLModulList " +
                                 $"where NLM_ID IN " +
                                 $"(" +
                                 $"111010010,111100010,11100101101114,11100101101114,11100101101115,11100101101117,11100101101117,11100101101119,11100101101121,1110010110112127,1110010110112126,1110010110112125,1110010110112124,1110010110112123,1110010110112122,1110010110112121,1110010110112120,1110010110112119,1110010110112118,1110010110112116,11100101101164,11100101101161,11100101101160,11100101101159,11100101101158,11100101101157,11100101101156,11100101101155,11100101101154,11100101101127,11100101101126,11100101101125,11100101101123,11100101101116,11100101101115,11100101101114,11100101101164,11100101101162,11100101101127,11100101101126,11100101101125,111001011012116,111001011012112,11100101101166,11100101101161,11100101101127,11100101101126,11100101101125,11100101101114,1112\r\n" +
                                 $")\r\n";

                var myCommand = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(myQuery);
                // Both command and reader come from the PlmMain connection, not the default
                // connection used for fk.
                using (DbDataReader dr = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(myCommand))
                {
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            UsedModule_Row newRow = new UsedModule_Row(fk.GetTable());
                            var value = dr["SPM_VALUE"].ToString();
                            // Only these two SPM_VALUE texts are turned into feature OldIDs. Any
                            // other value leaves SPM_VALUE unset on the new row.
                            if (value == "Jalvavel.Achats.Objects")
                            {
                                newRow.SPM_VALUE = Features.SpGestionAchat.OldID.ToInt32(0);
                            }
                            else if (value == "Jalvavel.Inventory.Objects")
                            {
                                newRow.SPM_VALUE = Features.SpGestionStock.OldID.ToInt32(0);
                            }
                            newRow.SPM_SEATS_NUM = dr["SPM_SEATS_NUM"].ToInt32(0);
                            // The date must match exactly this invariant-culture pattern.
                            // Otherwise ParseExact throws, the catch below ends the loop, and rows
                            // already appended stay in fk.
                            var dateSt = DateTime.ParseExact(dr["SPM_EXPIRY_DATE"].ToString(), "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                            newRow.SPM_EXPIRY_DATE = dateSt.ToString("yyyy-MM-dd HH:mm:ss");
                            fk.NewRow(newRow);
                        }
                    }
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                // Every failure here is logged and swallowed, so UpdateTable goes on to save
                // whatever was added.
                Log.WriteLog(ex);
            }
        }

        #endregion "PrivateFunctions"

        #endregion Subclasses
    }
}
