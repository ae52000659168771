using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Part;
using Jalvavel.Interfaces.Feedback.Renrimex.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using static ValvoNia.Base.CurrentCompany;

namespace Jalvavel.Interfaces.Feedback.Renrimex.DataBase
{
    /// <summary>
    /// Classe de définition des données de suivi d'usinage des machines Renrimex
    /// </summary>
    public class Raw
    {
        /// <summary>
        /// Nom de la table des données Renrimex dans les bases de donnée de chez un client utilisant le logiciel 
        /// de datacapture de Renrimex .
        /// </summary>
        public const string TableName = "RENRIMEX";

        /// <summary>Nom de la colonne Starttimestamp dans la table RENRIMEX
        /// </summary>
        public const string TimeStampStartColumnName = "VOO_TIMESTAMP_START";

        /// <summary>Nom de la colonne Endtimestamp dans la table RENRIMEX
        /// </summary>
        public const string TimeStampEndColumnName = "VOO_TIMESTAMP_END";

        /// <summary>Nom de la colonne WorkstationName dans la table RENRIMEX
        /// </summary>
        public const string WorkstationColumnName = "VOO_WS";

        /// <summary>Préfixe des colonne de la table RENRIMEX contenant les données json.
        /// <para>Pour les versions hors 8 ce sont des données fixe par colonne qui sont utilisée pour les colonnes à partir de 
        /// <code>Project</code></para>
        /// <para>Ces données doivent être dans l'ordre pour les version hors 8.</para>
        /// <para>Dans l'ordre Workstation, Timestampstart, Timestampend, Id, Version, Project, Drawing, PosNr, 
        /// Length, Material, Profiletype, Notation</para>
        /// <para>Les colonnes PosNr, Length, Material, ProfileType et Notation ne sont pas utilisées dans la version 8. ce qui 
        /// permet la compatibilité, ces dernières valeurs doivent être vide.
        /// </para>
        /// </summary>
        public const string PrefixeColumnName = "VOO_DATA_";

        /// <summary>Version de <a href="https://docs.renrimexonline.com/hc/nl/articles/115001537073">Renrimex 8</a>
        /// </summary>
        public const int DbVersion = 8;

        /// <summary>Nom de la propriété sérialisée Project dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// </summary>
        public const string ProjectColumnName = "Project";

        /// <summary>Nom de la propriété sérialisée Phase dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// </summary>
        public const string PhaseColumnName = "Phase";

        /// <summary>Nom de la propriété sérialisée PosNr dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// <para>N'est utilisée que dans la version 2 de la DB (Version 4 de Renrimex)</para>
        /// </summary>
        public const string PosNrColumnName = "PosNr";

        /// <summary>Nom de la propriété sérialisée Length dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// <para>N'est utilisée que dans la version 2 de la DB (Version 4 de Renrimex)</para>
        /// </summary>
        public const string LengthColumnName = "Length";

        /// <summary>Nom de la propriété sérialisée Material dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// <para>N'est utilisée que dans la version 2 de la DB (Version 4 de Renrimex)</para>
        /// </summary>
        public const string MaterialColumnName = "Material";

        /// <summary>Nom de la propriété sérialisée ProfileType dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// <para>N'est utilisée que dans la version 2 de la DB (Version 4 de Renrimex)</para>
        /// </summary>
        public const string ProfileTypeColumnName = "ProfileType";

        /// <summary>Nom de la propriété sérialisée Notation dans le code JSON de la valeur de la cellule <code>VOO_DATA_12</code>.
        /// <para>N'est utilisée que dans la version 2 de la DB (Version 4 de Renrimex)</para>
        /// </summary>
        public const string NotationColumnName = "Notation";

        #region Liste des colonnes de la table RENRIMEX

        /// <summary>Première opération démarrée
        /// </summary>
        public const string FirstOperationStartColumnName = "FirstOperationStart";

        /// <summary>Dernière opération terminée
        /// </summary>
        public const string LastOperationFinishColumnName = "LastOperationFinish";

        /// <summary>Durée de l'usinage.
        /// </summary>
        public const string OperationDurationColumnName = "OperationDuration";

        /// <summary>Nombre d'opérations Terminées
        /// </summary>
        public const string OperationCountReadyColumnName = "OperationCountReady";

        /// <summary>Nombre d'opération annulées
        /// </summary>
        public const string OperationCountCancelledColumnName = "OperationCountCancelled";

        /// <summary>Nombre d'opération restant à terminer
        /// </summary>
        public const string OperationCountUndoableColumnName = "OperationCountUndoable";

        /// <summary>Produit
        /// </summary>
        public const string ProducedColumnName = "Produced";
        #endregion Liste des colonnes de la table RENRIMEX

        /// <summary>Nom des colonnes issues de la <a href="https://docs.renrimexonline.com/hc/nl/articles/115001537073">Renrimex 8</a>.
        /// </summary>
        public static string[] Columns = { WorkstationColumnName,            // 0
                                            TimeStampStartColumnName,         // 1
                                            TimeStampEndColumnName,           // 2
                                            PrefixeColumnName + DbVersion,    // 3
                                            PrefixeColumnName + "Version",    // 4
                                            FirstOperationStartColumnName,    // 5
                                            LastOperationFinishColumnName,    // 6
                                            OperationDurationColumnName,      // 7
                                            OperationCountReadyColumnName,    // 8
                                            OperationCountCancelledColumnName,// 9
                                            OperationCountUndoableColumnName, // 10
                                            ProducedColumnName,               // 11
                                            PrefixeColumnName + "Id"
        };

        /// <summary>Nom du poste de la machine Renrimex des données saisies
        /// </summary>
        private string _workstationName;

        /// <summary>Date et heure du démarrage de l'usinage.
        /// </summary>
        private DateTime _timeStampStart;

        /// <summary>Dat et heure de la fin de l'usinage.
        /// </summary>
        private DateTime _timeStampEnd;

        /// <summary>Données bruts des colonnes VOO_DATA_12 à VOO_DATA_19 (version 8 de Renrimexn). Sous forme 'JSON' avec le nom des 
        /// colonnes comme attribut et sous forme de chaine, les valeurs des colonnes à son index.
        /// </summary>
        private Dictionary<string, string> _dataDictionary;

        /// <summary>l'objet contenant le nom du projet, de la phase, du dessin, du post et du repére image (version 8 de Renrimexn)
        /// </summary>
        PartKey _partKey;

        /// <summary>Nom du Poste d'usinage depuis lequel la donnée à été envoyée/saisie.
        /// </summary>
        public string WorkstationName { get { return _workstationName; } }

        /// <summary>Date et heure du démarrage de l'usinage.
        /// </summary>
        public DateTime TimeStampStart { get { return _timeStampStart; } }

        /// <summary>Date et heure de la fin de l'usinage.
        /// </summary>
        public DateTime TimeStampEnd { get { return _timeStampEnd; } }

        /// <summary>Object contenant le nom du projet et le nom du repére dans le projet
        /// <para>les information du projet sont aussi dans l'attribut privé</para>
        /// <para>_partKey</para>
        /// </summary>
        public PartKey PartKey
        {
            get
            {
                // The key is built once, on first access, from ProjectName and PartName, and then
                // cached. Later reads return the same instance.
                if (_partKey == null)
                {
                    _partKey = new PartKey(ProjectName, PartName);
                }
                return _partKey;
            }
        }

        /// <summary>Nom du projet auquel appartient le repère
        /// </summary>
        public string ProjectName { get { return this[ProjectColumnName]; } }

        /// <summary>Nom du dessin auquel appartient le repère
        /// </summary>
        public string DrawingName { get { return this[PhaseColumnName]; } }

        /// <summary>Nom du repére usiné.
        /// </summary>
        public string PartName { get { return this[PosNrColumnName]; } }

        /// <summary>Type de profil du repére usiné.
        /// </summary>
        public string ProfileCategory { get { return this[ProfileTypeColumnName]; } }

        /// <summary>Matière du repére usiné.
        /// </summary>
        public string MaterialName { get { return this[MaterialColumnName]; } }

        /// <summary>Profil du repére usiné.
        /// </summary>
        public string ProfileName { get { return this[NotationColumnName]; } }

        /// <summary>Longueur du profil à ses coupes.
        /// </summary>
        public double Length { get { return this[LengthColumnName].ToDouble(0); } }

        /// <summary>Données des colonnes VOO_DATA_12 à VOO_DATA_19 (version 8 de Renrimexn). Sous forme 'JSON' avec le nom des 
        /// colonnes comme attribut et sous forme de chaine, les valeurs des colonnes à son index.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // This throws KeyNotFoundException when the column is absent. The named properties
                // above all go through here, and Length falls back to 0 when its text does not
                // convert.
                return _dataDictionary[columnName];
            }
        }

        /// <summary>Nom des colonnes disponibles pour les données suivie d'usinage des machines Renrimex.
        /// </summary>
        /// <param name="columnIndex">Index de la colonne</param>
        /// <returns>La valeur <code>string</code> de la cellule.</returns>
        public string this[int columnIndex]
        {
            // columnIndex must lie from 0 to Columns.Length - 1; any other value throws
            // IndexOutOfRangeException.
            get { return _dataDictionary[Columns[columnIndex]]; }
        }

        private Raw(string workstationName, DateTime timeStampStart, DateTime timeStampEnd, Dictionary<string, string> dataDictionary, bool legacyMode = false)
        {
            // An empty name is refused as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(workstationName))
            {
                throw new ArgumentNullException("workstationName");
            }
            if (dataDictionary == null)
            {
                throw new ArgumentNullException("dataDictionary");
            }
            // A dictionary passes when it holds the Columns[0] key and has exactly Columns.Length
            // + 1 entries (14). Otherwise it must have exactly Columns.Length entries (13), and it
            // is refused in legacy mode, so a legacy row must pass the first test.
            if (!dataDictionary.ContainsKey(Columns[0]) || dataDictionary.Count != Columns.Length + 1)
            {
                if (dataDictionary.Count != Columns.Length)
                {
                    throw new ArgumentException("dataDictionary");
                }
                if (legacyMode)
                {
                    throw new ArgumentException("dataDictionary");
                }
            }
            _workstationName = workstationName;
            _timeStampStart = timeStampStart;
            _timeStampEnd = timeStampEnd;
            _dataDictionary = dataDictionary;
        }

        /// <summary>Collecte des données originelles de la machine Renrimex
        /// </summary>
        /// <param name="workstationName">Nom de la machine</param>
        /// <param name="connexionString">Chaine de connexion</param>
        /// <param name="startDateTime">Date à partir de la quelle il faut prendre en compte les données de suivi.
        /// </param>
        /// <returns></returns>
        public static Raw[] GetRawFromMachineDataBase(string workstationName, string connexionString, DateTime? startDateTime = null, bool legacyDataProcessing = false)
        {
            using (SqlConnection cn = new SqlConnection(connexionString))
            {
                cn.Open();
                string constraint = null;
                // In legacy mode the seven operation columns come first, so result positions 0 to
                // 6 are those columns and the VOO_DATA_ columns start at position 7. Reordering
                // this list shifts every positional read below.
                string query = "SELECT " +
                            (legacyDataProcessing ? "FirstOperationStart, LastOperationFinish, OperationDuration," +
                            " OperationCountReady, OperationCountCancelled," +
                            " OperationCountUndoable, Produced, " : "") +
                                PrefixeColumnName + "12," + PrefixeColumnName + "13," +
                                PrefixeColumnName + "14," + PrefixeColumnName + "15," + PrefixeColumnName + "16," + PrefixeColumnName + "17," +
                                PrefixeColumnName + "18," + PrefixeColumnName + "19, " + TableName + "." + WorkstationColumnName + ", " + TimeStampStartColumnName + ", " +
                                TimeStampEndColumnName + " FROM " + TableName +
                                " INNER JOIN MACHINES ON" +
                                "(" + TableName + "." + WorkstationColumnName + " = MACHINES.Name) ";

                // Filtre par date de début d'usinage (plus perfomant en post traitement)
                DateTime? startDate = startDateTime?.ToDateTime(true);
                if (!legacyDataProcessing)
                {
                    if (startDateTime > DateTime.MinValue)
                    {
                        constraint = " WHERE OrderID >=(@startDateTime)";
                    }
                    query += constraint + " order by OrderID";
                }
                else
                {
                    // With no start date, the legacy query keeps every row with Id from 1 upward.
                    if (startDate > DateTime.MinValue)
                    {
                        constraint += " Id >=(@startDateTime)";
                    }
                    else
                    {
                        constraint = " Id >= 1 ";
                    }
                    query += " WHERE " + constraint + " order by Id";
                }
                SqlCommand command = new SqlCommand(query, cn);
                // The parameter is bound only for a non-null date later than DateTime.MinValue.
                if (startDateTime != null && startDateTime > DateTime.MinValue)
                {
                    var param = command.CreateParameter();
                    param.SqlDbType = SqlDbType.DateTime;
                    param.SqlValue = startDateTime;
                    param.ParameterName = "@startDateTime";
                    command.Parameters.Add(param);
                }
                DateTime timeStampLimit = DateTime.MinValue;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    List<Raw> list = new List<Raw>();
                    int i = 0;

                    while (reader.Read())
                    {
                        if (legacyDataProcessing)
                        {
                            // In legacy mode at least 300 rows are always taken. After that,
                            // reading goes on only while the value at result index 8 does not rise
                            // above the one on the row before, and it stops at the first rise. A
                            // batch therefore ends at a change of that value rather than partway
                            // through a group of equal values.
                            if (++i > 300)
                            {
                                if (reader.GetValue(8).ToDateTime(true) > timeStampLimit)
                                {
                                    break;
                                }
                            }
                            // This records the previous row's value for the comparison above, so
                            // it must run after the check and before the next Read.
                            timeStampLimit = reader.GetValue(8).ToDateTime(true);
                            AddRaw(list, reader, legacyDataProcessing, startDateTime);
                        }
                        else
                        {
                            AddRaw(list, reader);
                        }
                    }
                    return list.ToArray();
                }
            }

            // Copies the first Columns.Length result columns by position, keyed by the name the
            // query gave each one. The order of the SELECT list therefore decides which values
            // land in the dictionary and under which keys.
            void AddRaw(List<Raw> list, SqlDataReader reader, bool legacyMode = false, DateTime? defaultDate = null)
            {
                DateTime timeStampEnd;
                DateTime timeStampStart;
                TimeSpan timeSpan;
                Dictionary<string, string> dictionary = new Dictionary<string, string>();

                for (int i = 0; i < Columns.Length; i++)
                {
                    string name = reader.GetName(i);
                    dictionary.Add(name, reader[i].ToString());
                }
                if (legacyMode)
                {
                    // In legacy mode the start-timestamp column is read as the end of machining,
                    // and the start is worked back from OperationDuration in milliseconds. For
                    // example, 10:00:05 with a duration of 5000 gives a start of 10:00:00. A
                    // duration that does not convert gives 0, so start equals end.
                    timeStampEnd = reader[TimeStampStartColumnName].ToDateTime(true);
                    timeSpan = TimeSpan.FromMilliseconds(reader[OperationDurationColumnName].ToInt32(0));
                    timeStampStart = timeStampEnd.Add(-timeSpan);
                    // The workstation is added after the positional columns, which makes the 14th
                    // entry the constructor expects for a legacy row.
                    dictionary.Add(WorkstationColumnName, reader[WorkstationColumnName].ToString());
                }
                else
                {
                    timeStampStart = (DateTime)reader[TimeStampStartColumnName];
                    timeStampEnd = (DateTime)reader[TimeStampEndColumnName];
                }
                Raw raw = new Raw(workstationName, timeStampStart, timeStampEnd, dictionary, legacyMode);
                list.Add(raw);
            }
        }

        /// <summary>Vérification de la structure de la base de données d'un client
        /// </summary>
        /// <para>Toute colonne manquante dans la base de donnée de la machine sera ajoutée lors
        /// des scans</para>
        /// <para>Dans le cas contraire, si la base de donnée n'a pas ses colonnes nécessaires 
        /// au système de suivi ce système ne sera pas actif sur cette base de donnée.</para>
        /// <param name="customConnection">Connexion à la base de données à vérifier.</param>
        public static void CheckDataBase(CustomConnection customConnection)
        {
            if (customConnection == null)
            {
                throw new ArgumentNullException("customConnection");
            }
            List<string> listCheck = new List<string>();
            // Builds VOO_DATA_1 to VOO_DATA_13, one per entry of Columns, all nvarchar(max).
            for (int i = 1; i <= Columns.Length; i++)
            {
                listCheck.Add(string.Format(
                    "IF COL_LENGTH('{2}', '{0}{1}') IS NULL ALTER TABLE {2} ADD [{0}{1}] nvarchar(max);",
                    PrefixeColumnName, i, TableName));
            }

            // Each column has its own ALTER TABLE statement, run only when that column does not
            // exist yet, so the missing columns are added even if others already exist.
            string query = string.Join(" ", listCheck);

            customConnection.ExecDbCommandNonQuery(query, false);
        }

        /// <summary>Insertion de données issues des Machines Renrimex pour traitements ultérieurs.
        /// </summary>
        /// <param name="customConnection">Connexion de la base de données sur laquelle insérer les 
        /// données des machines Renrimex.</param>
        /// <param name="raws">Toutes les données issues d'une ou plusieurs machines Renrimex</param>
        public static void InsertRaws(CustomConnection customConnection, Raw[] raws)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(Columns[0]).DataType = typeof(string);
            dt.Columns.Add(Columns[1]).DataType = typeof(DateTime);
            dt.Columns.Add(Columns[2]).DataType = typeof(DateTime);
            // VOO_DATA_1 to VOO_DATA_13 receive the raw values in Columns order. For example,
            // VOO_DATA_1 gets Columns[0] (the workstation) and VOO_DATA_4 gets Columns[3]
            // (VOO_DATA_8). The order of Columns is therefore the storage layout.
            for (int i = 1; i <= Columns.Length; i++)
            {
                dt.Columns.Add(string.Format(
                    "{0}{1}", PrefixeColumnName, i)).DataType = typeof(string);
            }
            for (int i = 0; i < raws.Length; i++)
            {
                Raw raw = raws[i];
                DataRow dr = dt.NewRow();
                dr[Columns[0]] = raw.WorkstationName;
                dr[Columns[1]] = raw.TimeStampStart;
                dr[Columns[2]] = raw.TimeStampEnd;
                for (int j = 1; j <= Columns.Length; j++)
                {
                    // raw[j - 1] reads the dictionary through Columns. A raw whose dictionary
                    // lacks any name in Columns throws KeyNotFoundException and aborts the whole
                    // insert before SaveBulk runs.
                    dr[string.Format(
                        "{0}{1}", PrefixeColumnName, j)] = raw[j - 1];
                }
                dt.Rows.Add(dr);
            }

            // Rows are written in one bulk operation only after every row has been built.
            customConnection.SaveBulk(dt, TableName);
        }

        /// <summary>Récupération des statuts actuels pour les éléments sélectionnés
        /// </summary>
        public static PartItemList GetPartsInfo(List<DateTimeFromFile> itemList, bool withPartQty = false)
        {
            // La liste de travail ne doit pas être nulle
            if (itemList == null)
            {
                throw new ArgumentNullException("itemList");
            }

            // Liste temporaire qui nous permettra de ne prendre en compte qu'une fois par part key
            HashSet<PartKey> hashKey = new HashSet<PartKey>();
            // Any failure while reading the part keys makes this method return null instead of
            // throwing, so callers must handle a null list.
            try
            {
                // Ajout des partKey... Si la partKey est déjà présente elle ne sera pas ajoutée.
                foreach (var item in itemList)
                {
                    // Duplicates are dropped according to PartKey equality and hashing, so each
                    // part is queried only once.
                    hashKey.Add(item.PartKey);
                }
            }
            catch { return null; }
            // The query runs only after every key has been collected.
            return GetPartsInfo(hashKey, withPartQty);
        }

        /// <summary>Recherche des statuts 
        /// </summary>
        /// <param name="partKeyList">Liste des partkeys à controler</param>
        /// <param name="withPartQty">Inclure la quantité Renrimex ?</param>
        /// <returns></returns>
        public static PartItemList GetPartsInfo(HashSet<PartKey> partKeyList, bool withPartQty = false)
        {
            // Construction de la liste des part
            PartItemList partList = new PartItemList();
            // Récupération des informations pour les parts
            DbDataReader reader = null;
            try
            {
                reader = Part_Factory.GetInfoForInterface(ID, partKeyList, withPartQty);
                while (reader.Read())
                {
                    string drawingName = reader["DrawingName"].ToString().Trim();
                    int machineNumber = reader["ManufacturingListNumber"].ToInt32(0);
                    int sortOrder = reader["SortOrder"].ToInt32(0);
                    string notation = reader["Notation"].ToString().Trim();
                    double length = reader["Length"].ToDouble(0);
                    int materialID = reader["MaterialID"].ToInt32(0);
                    string materialName = reader["MaterialName"].ToString().Trim();
                    int partID = reader["PartID"].ToInt32(0);
                    string partName = reader["PartName"].ToString().Trim();
                    // The profile category is the first character of ProfileType cast to the enum.
                    // An empty value throws IndexOutOfRangeException, which the finally block does
                    // not catch.
                    Profile_Category profileType = (Profile_Category)reader["ProfileType"].ToString()[0];
                    int projectID = reader["ProjectID"].ToInt32(0);
                    string projectName = reader["ProjectName"].ToString().Trim();
                    int qtyRenrimex = 0;
                    if (withPartQty)
                    {
                        // This column is read only when requested, which matches the withPartQty
                        // flag passed to the query.
                        qtyRenrimex = reader["QtyRenrimex"].ToInt32(0);
                    }
                    PartItem partItem = new PartItem(machineNumber, drawingName, sortOrder, notation, length,
                        materialID, materialName, profileType, partID, partName, projectID, projectName, qtyRenrimex);
                    partList.Add(partItem);
                }
            }
            finally
            {
                // The reader is closed even when reading a row throws, so the connection behind it
                // is not left open.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return partList;
        }


        /// <summary>Chargement du n° de version des données de la machine Renrimex
        /// </summary>
        /// <param name="connectionString">chaine de connexion à la machine</param>
        /// <returns>
        /// <list type="bullet">
        /// <item><term>VersionNumber : (int)</term></item>
        /// <item><term>VersionString : (string)</term></item>
        /// <item><term>isLegacy : true si versionNumber &lt;= 8</term></item>
        /// </list>
        /// </returns>
        public static (int VersionNumber, string VersionString, bool isLegacy) GetRenrimexMachineDatabaseVersion(string connectionString)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                string query = "select top 1 MAJORVERSION, COMMENTS from SYSTEM_INFO where ID = '0'";
                cn.Open();
                SqlCommand command = new SqlCommand(query, cn);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // These defaults are returned when SYSTEM_INFO has no row with ID '0': version
                    // -1 and an empty string.
                    int version = -1;
                    string str = "";
                    if (reader.Read())
                    {
                        version = reader[0].ToInt32(-1);
                        str = reader[1].ToString();
                    }
                    reader.Close();
                    // Any version of 8 or below counts as legacy, including the -1 returned when
                    // no row is found or the value does not convert.
                    return (version, str, version <= 8);
                }
            }
        }
    }
}
