/*
 * Holds the per-run state of the part GUID check and the helpers that fill and flush it. Pending
 * rows for the KeyDwg_Guid and KeyAss_Guid tables are built on demand and registered in
 * `database`. Drawing and association ids queued for internal GUID updates collect in two sets.
 * N0_Pushes then saves the tables, runs the update commands and logs how many rows each step
 * touched. Alongside this, printReport logs the OK and not-in-DTB counters with their text sets
 * and then resets them. Two dictionaries map CAD ids to process ids so that messages can carry a
 * three-digit position number.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyDwg_Guid;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    /// <summary>
    /// Verifie la coherence des informations de GUID d'une piece avec les informations redondantes venant du fichier plm
    /// 
    /// </summary>
    [ApplicationProcessDescription("Pieces", "Guid", true, true, "GESTION_GUID", 1)]

    public partial class PartGuidChecker : DataCheckerProcess
    {
        /// <summary>
        /// Champ privé stockage temporaire des GUID d'Dwg
        /// </summary>
        KeyDwg_Guid_Table KeyDwg_Guid_Table;

        /// <summary>
        /// Champ privé stockage temporaire des GUID d'association
        /// </summary>
        KeyAss_Guid_Table KeyAss_Guid_Table;

        #region "compteurs pour le rapport"
        /// <summary>
        /// printReport reads and resets only nbDwgOk, nbDwgOutDTB, nbAssOk and nbAssOutDTB. Each of
        /// these decides both the log level of its heading and whether its text set is printed, so
        /// it has to be kept in step with the matching set.
        /// </summary>
        int nbDwgInCad;
        int nbDwgOutDTB;
        int nbDwgOk;
        int nbAssInCad;
        int nbAssOutDTB;
        int nbAssOk;
        int nbDwg1RefOrMoreInPrj;
        int nbAss1RefOrMoreInPrj;

        #endregion
        /// <summary>
        /// Collection of tables written by N0_Pushes. AddKeyDwgGuid and AddKeyAssGuid call
        /// database.Add on it, so it must be assigned before either of them runs.
        /// </summary>
        SP_Database database;
        /// <summary>
        /// Both relocation sets are created lazily by the AddRelocalise methods and read by
        /// N0_Pushes. Being sets, they hold each id only once, however often it is queued.
        /// </summary>
        HashSet<int> relocaliseAssociationIds;
        HashSet<int> relocaliseDrawingIds;

        /// <summary>
        /// HashTable associant un identifiant du process avec un autre systeme à une liste des KEYDI_ID associés
        /// </summary>
        #region "Hash table pour completion finale"
        Dictionary<int, HashSet<int>> addGuidIntInfo = null;
        /// <summary>
        /// Keyed by CAD association id, each value holds (process id, geometry process id) pairs.
        /// Tuples compare by value, so adding the same pair twice keeps one entry.
        /// </summary>
        Dictionary<int, HashSet<Tuple<int, int>>> addGuidExtInfo = null;
        #endregion

        #region "variables communes"
        /// <summary>
        /// Executed by N0_Pushes only when that method does not return early. If the database is
        /// empty and no ids are queued, this command is not run even when it is set.
        /// </summary>
        DbCommand imageGeoUpdateCommand;
        #endregion
        #region "Rapport"
        /// <summary>
        /// Lines listed under each report heading. Identical texts are kept once, and printReport
        /// replaces all four sets after printing.
        /// </summary>
        HashSet<string> ddOk = new HashSet<string>();
        HashSet<string> ddNio = new HashSet<string>();
        HashSet<string> assOk = new HashSet<string>();
        HashSet<string> assNio = new HashSet<string>();
        #endregion
        int currentIndex = -1;

        /// <summary>
        /// Nom interne de ce processus
        /// </summary>
        public override string Name
        {
            get
            {
                return "CHECK_GUID_PIECE_TP";
            }
        }

        /// <summary>
        /// Nom traduit de ce processus
        /// </summary>
        public override string Text
        {
            get
            {
                return "Vérification des informations de GUID des pieces métiers";
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public PartGuidChecker()
            : base()
        {
        }

        /// <summary>
        /// Builds the progress text from the base counters, for example "3/10" when NbProcessed is
        /// 3 and NbTotal is 10.
        /// </summary>
        string GetProgressText()
        {
            return string.Format("{0}/{1}", NbProcessed, NbTotal);
        }

        /// <summary>
        /// Logs four sections: drawings OK, drawings not in the DTB, associations OK and
        /// associations not in the DTB. Each heading is logged as OK when its counter is above zero
        /// and as a warning when it is zero. A section's lines and the blank line after them are
        /// printed only when the counter is positive. At the end, all four counters are set back to
        /// zero and fresh sets are created, so the next report starts empty.
        /// </summary>
        void printReport()
        {
            #region "Rapport"
            OnLog(LogEventType.ProcessComment, string.Empty);
            OnLog((nbDwgOk > 0) ? LogEventType.ProcessOK : LogEventType.ProcessWarning, string.Format("{0} {1}", nbDwgOk, ValvoNia.Base.Traduction.TradWord("dessins Ok")));
            if (nbDwgOk > 0)
            {
                printToLogggggg(ddOk);
                OnLog(LogEventType.ProcessComment, string.Empty);
            }

            OnLog((nbDwgOutDTB > 0) ? LogEventType.ProcessOK : LogEventType.ProcessWarning, string.Format("{0} {1}", nbDwgOutDTB, ValvoNia.Base.Traduction.TradWord("dessins pas dans la DTB")));
            if (nbDwgOutDTB > 0)
            {
                printToLogggggg(ddNio);
                OnLog(LogEventType.ProcessComment, string.Empty);
            }

            OnLog((nbAssOk > 0) ? LogEventType.ProcessOK : LogEventType.ProcessWarning, string.Format("{0} {1}", nbAssOk, ValvoNia.Base.Traduction.TradWord("associations Ok")));
            if (nbAssOk > 0)
            {
                printToLogggggg(assOk);
                OnLog(LogEventType.ProcessComment, string.Empty);
            }

            OnLog((nbAssOutDTB > 0) ? LogEventType.ProcessOK : LogEventType.ProcessWarning, string.Format("{0} {1}", nbAssOutDTB, ValvoNia.Base.Traduction.TradWord("associations pas dans la DTB")));
            if (nbAssOutDTB > 0)
            {
                printToLogggggg(assNio);
                OnLog(LogEventType.ProcessComment, string.Empty);
            }
            nbAssOk = 0;

            #region "Initialisation des differents Compteurs"
            nbAssOutDTB = 0;
            nbDwgOutDTB = 0;
            nbDwgOk = 0;
            #endregion

            #region "Initialisation des HashSet pour le rapport"
            ddOk = new HashSet<string>();
            ddNio = new HashSet<string>();
            assOk = new HashSet<string>();
            assNio = new HashSet<string>();
            #endregion
            #endregion
        }

        /// <summary>
        /// Logs every text at ProcessOK level, including the texts from the not-in-DTB sets.
        /// </summary>
        void printToLogggggg(HashSet<string> hash)
        {
            foreach (string text in hash)
                OnLog(LogEventType.ProcessOK, text);
        }
        /// <summary>
        /// Flushes the pending changes in a fixed order: it saves the table set, then runs the
        /// drawing update, then the association update, then the image geometry update. Each count
        /// it logs is either a table row count or the value returned by ExecuteNonQuery.
        /// </summary>
        void N0_Pushes()
        {
            // *** La sauvegarde si necessaire des tables modifiées
            if ((database == null) || (database.Count == 0))
            {
                // The early return needs three things at once: no database content, no drawing ids
                // and no association ids. A single queued id is enough to go on.
                bool hasKey4 = (relocaliseDrawingIds != null) && (relocaliseDrawingIds.Count > 0);
                bool hasKey5 = (relocaliseAssociationIds != null) && (relocaliseAssociationIds.Count > 0);
                if (!hasKey4 && !hasKey5)
                    return;
            }
            OnWorking(ValvoNia.Base.Traduction.TradWord("save table") + "...");

            if ((database != null) && (database.Count > 0))
            {
                database.Save(null);
                // The two tables start from GetEmptyTable in AddKeyDwgGuid and AddKeyAssGuid, so
                // their Count is the number of rows added through those methods. When a table was
                // never created, the count is logged as 0.
                OnLog(LogEventType.ProcessWarning, string.Format("{0} {1}{2}", KeyDwg_Guid_Table?.Count ?? 0, ValvoNia.Base.Traduction.TradWord("Nouvelles entrées créées pour la table KeyDwg_Guid"), "."));
                OnLog(LogEventType.ProcessWarning, string.Format("{0} {1}{2}", KeyAss_Guid_Table?.Count ?? 0, ValvoNia.Base.Traduction.TradWord("Nouvelles entrées créées pour la table KeyAss_Guid"), "."));
            }
            if ((relocaliseDrawingIds != null) && (relocaliseDrawingIds.Count > 0))
            {
                // The factory builds one update command from the whole id set. A null command
                // skips both the execution and its log line.
                DbCommand command2 = KeyDwg_Guid_Factory.GetInternalGuidUpdateCommand(relocaliseDrawingIds);
                if (command2 != null)
                {
                    int num2 = command2.ExecuteNonQuery();
                    OnLog(LogEventType.ProcessWarning, string.Format("{0} {1}{2}", num2, ValvoNia.Base.Traduction.TradWord("Entrées modifiées pour la table KeyDwg_Guid"), "."));
                }
            }
            if ((relocaliseAssociationIds != null) && (relocaliseAssociationIds.Count > 0))
            {
                DbCommand command3 = KeyAss_Guid_Factory.GetInternalGuidUpdateCommand(relocaliseAssociationIds);
                if (command3 != null)
                {
                    int num3 = command3.ExecuteNonQuery();
                    OnLog(LogEventType.ProcessWarning, string.Format("{0} {1}{2}", num3, ValvoNia.Base.Traduction.TradWord("Entrées modifiées pour la table KeyAss_Guid"), "."));
                }
            }
            if (imageGeoUpdateCommand != null)
            {
                int num4 = imageGeoUpdateCommand.ExecuteNonQuery();
                OnLog(LogEventType.ProcessWarning, string.Format("{0} {1}{2}", num4, ValvoNia.Base.Traduction.TradWord("Entrées modifiées pour la table KeyRace_Image_Geo"), "."));
            }
            OnLog(LogEventType.ProcessWarning, ValvoNia.Base.Traduction.TradWord("Sauvegarde de la base données réalisée") + ".");
        }

        #region "Integration des bordereaux dans le PDNA"
        /// <summary>
        /// Records a process id under a CAD drawing id, creating the dictionary and the set on
        /// first use. A repeated id is ignored by the set, so it keeps its first position for
        /// GetMessageToAssignThisInfo.
        /// </summary>
        void AddToHashTableFromProcessIntegerInfo(int IdDrawingCad, int IdemProcess)
        {
            if (addGuidIntInfo == null)
                addGuidIntInfo = new Dictionary<int, HashSet<int>>();
            HashSet<int> idems = null;
            if (!addGuidIntInfo.TryGetValue(IdDrawingCad, out idems))
                addGuidIntInfo[IdDrawingCad] = new HashSet<int> { IdemProcess };
            else
                addGuidIntInfo[IdDrawingCad].Add(IdemProcess);
        }
        /// <summary>
        /// Same as the integer version, but it stores a (process id, geometry process id) pair
        /// under a CAD association id.
        /// </summary>
        void AddToHashTableFromProcessCombinedInfo(int IdAssociationCad, int IdProcess, int IdGeometryProcess)
        {
            if (addGuidExtInfo == null)
                addGuidExtInfo = new Dictionary<int, HashSet<Tuple<int, int>>>();
            HashSet<Tuple<int, int>> idems = null;
            if (!addGuidExtInfo.TryGetValue(IdAssociationCad, out idems))
                addGuidExtInfo[IdAssociationCad] = new HashSet<Tuple<int, int>> { Tuple.Create(IdProcess, IdGeometryProcess) };
            else
                addGuidExtInfo[IdAssociationCad].Add(Tuple.Create(IdProcess, IdGeometryProcess));
        }

        /// <summary>
        /// Reads the CHECK_GUID_PCE column as the flag enum, with Unchecked passed as the fallback
        /// to ToEnumType. It then ORs in the new flag, so statuses pile up on the row instead of
        /// replacing each other.
        /// </summary>
        void AddInfoStatus(DataRow rw, PartGuidCheckerStatus statusInfo)
        {
            PartGuidCheckerStatus partGuidCheckerStatus = rw["CHECK_GUID_PCE"].ToEnumType(PartGuidCheckerStatus.Unchecked);
            partGuidCheckerStatus |= statusInfo;
            rw["CHECK_GUID_PCE"] = partGuidCheckerStatus;
        }

        /// <summary>
        /// Numbers the message with the value's 1-based position in the set's enumeration order,
        /// padded to three digits. For example, if the set enumerates 12, 40, 7 and the value is
        /// 40, the index is 1 and the text ends in "002". An unknown drawing id or value falls back
        /// to "001".
        /// </summary>
        string GetMessageToAssignThisInfo(int IdDrawingCad, string infoToAssign, int integerValueToAssign)
        {
            int IndexInPdna = 1;
            if (addGuidIntInfo != null)
                if (addGuidIntInfo.TryGetValue(IdDrawingCad, out var processIds))
                {
                    int index = processIds.ToList().IndexOf(integerValueToAssign);
                    if (index >= 0)
                        IndexInPdna = index + 1;
                }
            return string.Format("{0} {1:d3}", infoToAssign, IndexInPdna);
        }

        /// <summary>
        /// Tuple.Create builds a new pair that compares equal to the stored one, which lets IndexOf
        /// find it. Missing entries give position 1, as in the integer version.
        /// </summary>
        string GetMessageToAssignThisInfo(int IdAssociationCad, string infoToAssign, int IdProcess, int IdGeometryProcess)
        {
            int IndexInPdna = 1;
            if (addGuidExtInfo != null)
                if (addGuidExtInfo.TryGetValue(IdAssociationCad, out var processPairs))
                {
                    int index = processPairs.ToList().IndexOf(Tuple.Create(IdProcess, IdGeometryProcess));
                    if (index >= 0)
                        IndexInPdna = index + 1;
                }
            return string.Format("{0} {1:d3}", infoToAssign, IndexInPdna);
        }
        /// <summary>
        /// Appends the raw id without padding, for example "info 123" for id 123.
        /// </summary>
        string GetMessageToAssignThisDrawingInfo(int IdDrawingCad, string infoToAssign)
        {
            return string.Format("{0} {1}", infoToAssign, IdDrawingCad);
        }
        string GetMessageToAssignThisAssociationInfo(int IdAssociationCad, string infoToAssign)
        {
            return string.Format("{0} {1}", infoToAssign, IdAssociationCad);
        }
        /// <summary>
        /// Returns false for a null or empty table without filtering. Otherwise DataTable.Select
        /// needs the IDT and VallInt columns, and a missing column makes the filter expression
        /// throw.
        /// </summary>
        bool hasRowsInDataTableSelectNotificationDef(DataTable datatable, int val)
        {
            bool retval = false;
            if ((datatable != null) && (datatable.Rows.Count > 0))
                retval = (datatable.Select(string.Format("IDT=-8 AND VallInt={0}", val)).Length != 0);
            return retval;
        }
        /// <summary>
        /// Same pattern as the other check, with the filter IDT=1 on the NotificationDefinitionId
        /// column.
        /// </summary>
        bool hasRowsInDataTableSelectNotification(DataTable datatable, int val)
        {
            bool retval = false;
            if ((datatable != null) && (datatable.Rows.Count > 0))
                retval = (datatable.Select(string.Format("IDT=1 AND NotificationDefinitionId={0}", val)).Length != 0);
            return retval;
        }

        #region "Fonction prealablement à l'intégration dans le PDNA"

        /// <summary>
        /// Creates the pending KeyDwg_Guid table on first use and registers it in `database`. Each
        /// call then appends one row whose external GUID is DBNull. The internal GUID is set to the
        /// ProjectGuid.Null text only when hasAddrGuid is true; otherwise it keeps the row's
        /// default.
        /// </summary>
        void AddKeyDwgGuid(int idTable, bool hasAddrGuid)
        {
            #region "On creer une entrée dans le lien fichier plm -> lien objet du plm ou dans le lien objet du plm -> lien objet du cad si besoin"
            if (KeyDwg_Guid_Table == null)
            {
                KeyDwg_Guid_Table = KeyDwg_Guid_Factory.GetEmptyTable();
                database.Add(KeyDwg_Guid_Table);
            }
            KeyDwg_Guid_Row keyDwg_Guid_Row = new KeyDwg_Guid_Row(KeyDwg_Guid_Table.GetTable());
            #region "Ajout Externe de GEOMETRY_GUID"
            keyDwg_Guid_Row.KEYDI_ID = idTable;
            keyDwg_Guid_Row.KEYDG_GUID_EXT = DBNull.Value;
            if (hasAddrGuid)
                keyDwg_Guid_Row.KEYDG_GUID_INT = ValvoNia.Base.ProjectGuid.Null.ToString();
            #endregion "Ajout Externe de GEOMETRY_GUID"
            KeyDwg_Guid_Table.NewRow(keyDwg_Guid_Row);
            #endregion

        }

        /// <summary>
        /// Same pattern as AddKeyDwgGuid for associations. The row also carries KEYRI_ID from
        /// idsTable.
        /// </summary>
        void AddKeyAssGuid(int idTable, int idsTable, bool hasAddrGuid)
        {
            #region "On creer une entrée dans le lien fichier plm -> lien objet du plm ou dans le lien objet du plm -> lien objet du cad si besoin"
            if (KeyAss_Guid_Table == null)
            {
                KeyAss_Guid_Table = KeyAss_Guid_Factory.GetEmptyTable();
                database.Add(KeyAss_Guid_Table);
            }
            KeyAss_Guid_Row keyGuid_Row = new KeyAss_Guid_Row(KeyAss_Guid_Table.GetTable());
            #region "Ajout Externe de GEOMETRY_GUID"
            keyGuid_Row.KEYDI_ID = idTable;
            keyGuid_Row.KEYRI_ID = idsTable;
            keyGuid_Row.KEYRG_GUID_EXT = DBNull.Value;
            if (hasAddrGuid)
                keyGuid_Row.KEYRG_GUID_INT = ValvoNia.Base.ProjectGuid.Null.ToString();
            #endregion "Ajout Externe de GEOMETRY_GUID"
            KeyAss_Guid_Table.NewRow(keyGuid_Row);
            #endregion
        }
        #endregion
        /// <summary>
        /// Searches only the pending in-memory KeyDwg_Guid table, not the stored data. It returns
        /// false before the first AddKeyDwgGuid call or when that table is empty.
        /// </summary>
        bool hasGuidDwgKey(int idTable)
        {
            bool retval = false;
            if ((KeyDwg_Guid_Table != null) && (KeyDwg_Guid_Table.Count > 0))
                retval = (KeyDwg_Guid_Table.Select(string.Format("KEYDI_ID = {0}", idTable)).Length != 0);
            return retval;
        }
        /// <summary>
        /// Queues a drawing id for the internal GUID update that N0_Pushes runs. Duplicate ids
        /// collapse in the set.
        /// </summary>
        void AddRelocaliseDrawingProcessId(int IdDesign)
        {
            if (relocaliseDrawingIds == null)
                relocaliseDrawingIds = new HashSet<int>();
            relocaliseDrawingIds.Add(IdDesign);
        }

        /// <summary>
        /// Queues an association id for the KeyAss_Guid internal GUID update that N0_Pushes runs.
        /// As with drawings, duplicates are kept once.
        /// </summary>
        void AddRelocaliseAssociationProcessId(int IdAssociation)
        {
            if (relocaliseAssociationIds == null)
                relocaliseAssociationIds = new HashSet<int>();
            relocaliseAssociationIds.Add(IdAssociation);
        }
        #endregion
    }
}
