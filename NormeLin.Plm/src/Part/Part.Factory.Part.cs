/*
 * Builds SQL condition text that selects parts or sub-assemblies from contract element selections,
 * and runs a few fixed commands against part data. The public sConditionForElementCollection
 * routes a collection to one of two builders. A top-level selection goes to
 * GetTopAssemblyCondition, which calls AppendLevel for each level list from Level2 to Level5.
 * Other selections go to GetElementCondition, either once or once per same-origin group. Save,
 * SetLevelId and SetPartViewCommand all write the shared _da.DeleteCommand, so whichever ran last
 * decides the delete command Save passes along. ExistAsSubassemblyPart and
 * UpdateGetInvalidPartGraphics each assemble SQL line by line and execute it on a connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Core = ValvoNia;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        #region Private members

        #region sConditionForElementCollection

        /// <summary>
        /// Only the first definition drives the parent-level filters and the level fragment; the
        /// others contribute only their selected element ids, and in the GUID branch their GUIDs
        /// too. An empty collection returns an empty string. For example, a first definition at
        /// Level3 runs the Level1 and Level2 cases, which add the Level2 id and then the Level3 id
        /// when each is not -1.
        /// </summary>
        static string GetElementCondition(ValvoNia.Base.ContractElementDefCollection bradavanElement)
        {
            int PCE_ID = 0;
            string strGuid = null;
            System.Text.StringBuilder strCondition = new System.Text.StringBuilder();

            if (bradavanElement.Count > 0)
            {
                ValvoNia.Base.ContractElementDef elementDef = bradavanElement[0];
                // The loop runs up to SelectedLevel, but the body acts only while i is below it,
                // so only levels strictly above the selected one add filters. Each case matches i
                // against an enum value and filters on the next level down: the Level1 case writes
                // the Level2 id.
                for (int i = 1; i <= (int)elementDef.SelectedLevel; i++)
                {
                    if (i < (int)elementDef.SelectedLevel)
                    {
                        switch (i)
                        {
                            case (int)ValvoNia.Base.Enums.Level.Level1:
                                // An id of -1 marks an unset level and writes nothing. This case
                                // needs no separator because it is always the first thing
                                // appended.
                                if (elementDef.Level2.ID != -1)
                                    strCondition.AppendLine(lm.iwe(2420280) + elementDef.Level2.ID);
                                break;
                            case (int)ValvoNia.Base.Enums.Level.Level2:
                                if (elementDef.Level3.ID != -1)
                                {
                                    // The joining fragment is added only when text already exists,
                                    // so the condition never starts with a separator. This holds
                                    // even when earlier levels were skipped for an id of -1.
                                    if (strCondition.ToString() != string.Empty)
                                        strCondition.Append(lm.iwe(2420235));
                                    strCondition.AppendLine(lm.iwe(2420225) + elementDef.Level3.ID);
                                }
                                break;
                            case (int)ValvoNia.Base.Enums.Level.Level3:
                                if (elementDef.Level4.ID != -1)
                                {
                                    if (strCondition.ToString() != string.Empty)
                                        strCondition.Append(lm.iwe(2420235));
                                    strCondition.AppendLine(lm.iwe(2420244) + elementDef.Level4.ID);
                                    //Si on utilise les GUIDs, on ajoute une 
                                    //protection au cas ou le PCE_ID ne soit pas le bon
                                    if (elementDef.Level4.HasGuid())
                                        strCondition.AppendLine(lm.iwe(2421240) + StringFunctions.StringToRowFilter(elementDef.Level4.GUID.ToHexa()) + lm.iwe(2421212));
                                }
                                break;
                        }
                    }
                }

                // A separator goes before the level fragment only when some parent filter was
                // written. With SelectedLevel Level1, nothing precedes it.
                if (strCondition.ToString() != string.Empty)
                    strCondition.Append(lm.iwe(2420235));

                // Level5 is the only case that embeds an id, Level5.ID, between two fragments;
                // every other level appends a single fixed fragment.
                switch (elementDef.SelectedLevel)
                {
                    case ValvoNia.Base.Enums.Level.Level1:
                        strCondition.Append(lm.iwe(2421214));
                        break;
                    case ValvoNia.Base.Enums.Level.Level2:
                        strCondition.Append(lm.iwe(2421167));
                        break;
                    case ValvoNia.Base.Enums.Level.Level3:
                        strCondition.Append(lm.iwe(2421168));
                        break;
                    case ValvoNia.Base.Enums.Level.Level4:
                        strCondition.Append(lm.iwe(2421122));
                        break;
                    case ValvoNia.Base.Enums.Level.Level5:
                        strCondition.AppendLine(lm.iwe(2421136) + elementDef.Level5.ID + lm.iwe(2421625));
                        break;
                }

                // This is the first definition's selected element. The single-selection path uses
                // its id alone, and the id-list path uses it as the first id.
                ValvoNia.Base.ContractElement element = elementDef.GetSelectedElement();

                // With a single selection, its id is appended. At Level3 the Level4 GUID guard is
                // added here, because the loop above only reaches the Level3 case when the
                // selected level is deeper than Level3.
                if (bradavanElement.Count == 1)
                {
                    strCondition.Append(lm.iwe(2421570) + element.ID);
                    if (elementDef.SelectedLevel == ValvoNia.Base.Enums.Level.Level3)
                    {
                        if (elementDef.Level4.HasGuid())
                            strCondition.AppendLine(lm.iwe(2421240) + StringFunctions.StringToRowFilter(elementDef.Level4.GUID.ToHexa()) + lm.iwe(2421212));
                    }
                }
                else
                {
                    // The GUID grouping is used only when the global GestionGuid parameter is on
                    // and the first definition sits at Level3; every other multi-selection falls
                    // through to the plain id list.
                    if (Core.Base.Param.GestionGuid && elementDef.SelectedLevel == Core.Base.Enums.Level.Level3)
                    {
                        //ici, nous avons une sélection de plusieurs groupe d'élément comparable
                        //Si leur guid sont vides, il faudra les sélectionner via leur code pour les applatir et les mettre ensemble dans un seul in
                        //pour ne pas appeler un seul des guids de ce noeud         
                        Dictionary<int, HashSet<string>> dicGuids = new Dictionary<int, HashSet<string>>();

                        // Groups GUIDs by selected element id. The dictionary merges definitions
                        // sharing an id, and the HashSet drops repeated GUIDs. For example, ids 5,
                        // 5, 7 with GUIDs a, a and none yield {5: {a}, 7: {}}.
                        foreach (ContractElementDef elem in bradavanElement)
                        {
                            PCE_ID = elem.GetSelectedElement().ID;
                            strGuid = elem.GetSelectedElement().HasGuid() ? elem.GetSelectedElement().GUID.ToHexa() : null;

                            //on ajoute l'id au dictionnaire
                            if (!dicGuids.ContainsKey(PCE_ID))
                                dicGuids.Add(PCE_ID, new HashSet<string>());

                            //Si le guid contenu n'est pas null ou vide on l'ajoute ensuite au dictionnaire
                            if (!string.IsNullOrWhiteSpace(strGuid))
                                dicGuids[PCE_ID].Add(strGuid);
                        }

                        List<string> bradavanCdt = new List<string>();

                        // Each id becomes its own wrapped condition. The GUID clause is appended
                        // only when that id's set is non-empty, so an id without GUIDs is matched
                        // by id alone.
                        foreach (KeyValuePair<int, HashSet<string>> dicGuild in dicGuids)
                        {
                            string strCdt = string.Format(lm.iwe(2421574), dicGuild.Key);

                            if (dicGuild.Value != null && dicGuild.Value.Count > 0)
                                strCdt += lm.iwe(2421548) + string.Join(lm.iwe(2421505), dicGuild.Value.Select(guid => guid.SingleQuotes())) + lm.iwe(2421508);

                            bradavanCdt.Add(lm.iwe(2421510) + strCdt + lm.iwe(2421508));
                        }

                        strCondition.Append(lm.iwe(2421528));
                        // The per-id conditions are joined with the 2421475 fragment and enclosed
                        // between the 2421472 and 2421496 fragments, after the 2421528 prefix.
                        strCondition.Append(lm.iwe(2421472) + string.Join(lm.iwe(2421475), bradavanCdt) + lm.iwe(2421496));
                    }
                    else
                    {
                        //On ajoute seulement la sélection des éléments supérieurs
                        strCondition.Append(lm.iwe(2421499) + element.ID);
                        // Index 0 was already written from element, so the loop starts at 1 and
                        // prefixes each further id with the 2421489 fragment. For example, ids 4,
                        // 9, 12 give 4 after the opening fragment, then 9 and 12 each prefixed,
                        // and then the closing 2421508 fragment.
                        for (int j = 1; j < bradavanElement.Count; j++)
                        {
                            element = bradavanElement[j].GetSelectedElement();
                            strCondition.Append(lm.iwe(2421489) + element.ID);
                        }

                        strCondition.Append(lm.iwe(2421508));
                    }
                }
            }

            return strCondition.ToString();
        }

        /// <summary>
        /// Each non-empty level list adds one clause in the fixed order Level2, Level3, Level4,
        /// Level5. Empty lists are skipped, so a collection with all lists empty returns an empty
        /// string.
        /// </summary>
        static string GetTopAssemblyCondition(ContractElementDefCollectionBySelectedLevel topAssemblyCol)
        {
            System.Text.StringBuilder strCondition = new System.Text.StringBuilder();

            AppendLevel(lm.iwe(2392397), topAssemblyCol.ListLevel2, strCondition);
            AppendLevel(lm.iwe(2392432), topAssemblyCol.ListLevel3, strCondition);
            AppendLevel(lm.iwe(2392365), topAssemblyCol.ListLevel4, strCondition);
            AppendLevel(lm.iwe(2392943), topAssemblyCol.ListLevel5, strCondition);

            return strCondition.ToString();
        }

        #endregion

        #endregion

        #region Public functions

        /// <summary>
        /// The delete command is created lazily and only for SqlConnection; other connection types
        /// save with whatever delete command _da already holds. A table with no connection object
        /// throws.
        /// </summary>
        public static void Save(Part_Table tblPart)
        {
            // The `is object` pattern is a null check on the connection object.
            if (tblPart.ConnectionObject is object)
            {
                // The command is filled only when it is still null, so a delete command set
                // earlier by SetLevelId or SetPartViewCommand is kept.
                if (_da.DeleteCommand is null)
                {
                    if (tblPart.ConnectionObject.ConnectionType == typeof(SqlConnection))
                    {
                        _da.DeleteCommand = evh();
                    }
                }

                tblPart.ConnectionObject.SaveTable(_da, tblPart);
            }
            else
            {
                throw new NotImplementedException(lm.iwe(2393406));
            }
        }

        /// <summary>
        /// The two static ids are assigned before evh() runs, so the fields already hold the new
        /// values when it is called. The delete command is then replaced unconditionally, unlike in
        /// Save.
        /// </summary>
        public static void SetLevelId(int DWG_ID, int ASS_ID)
        {
            assemblyId = ASS_ID;
            drawingId = DWG_ID;
            _da.DeleteCommand = evh();
        }

        /// <summary>
        /// Overwrites whatever delete command is present; because it is then non-null, the next
        /// Save keeps it instead of calling evh().
        /// </summary>
        public static void SetPartViewCommand()
        {
            _da.DeleteCommand = evi();
        }

        #region ExistAssemblyPart

        /// <summary>
        /// Builds a six-line statement, binds PCE_ID as an Int32 parameter and reads the first
        /// column of the first row. The result is true only when that value converts to an integer
        /// above zero. DBNull, zero or a negative value gives false.
        /// </summary>
        public static bool ExistAsSubassemblyPart(int PCE_ID)
        {
            DbCommand consoCommandePlm;
            object ObRes;

            string SQLCommand = "";
            SQLCommand = SQLCommand + lm.iwe(2394419) + Environment.NewLine;
            SQLCommand = SQLCommand + lm.iwe(2394343) + Environment.NewLine;
            SQLCommand = SQLCommand + lm.iwe(2393320) + Environment.NewLine;
            SQLCommand = SQLCommand + lm.iwe(2394448) + Environment.NewLine;
            SQLCommand = SQLCommand + lm.iwe(2394427) + Environment.NewLine;
            SQLCommand = SQLCommand + lm.iwe(2394380) + Environment.NewLine;

            consoCommandePlm = ConnexionManager.Default.GetCommand(SQLCommand);
            ConnexionManager.Default.AddParameter(consoCommandePlm, lm.iwe(2394351), DbType.Int32, PCE_ID);
            using (DbDataReader reader = ConnexionManager.Default.GetReader(consoCommandePlm))
            {
                reader.Read();
                ObRes = reader[0];
                reader.Close();
            }

            // DBNull must be caught here because Convert.ToInt32 throws InvalidCastException on
            // DBNull.Value.
            if (ObRes == DBNull.Value)
                return false;

            if (ObRes is object && Convert.ToInt32(ObRes) > 0)
                return true;

            return false;
        }

        #endregion

        #region UpdateGetInvalidPartGraphics

        /// <summary>
        /// Runs a five-line statement on ConnexionManager.PlmMain and returns the integer result of
        /// ExecDbCommandNonQuery, passing false as its second argument.
        /// </summary>
        public static int UpdateGetInvalidPartGraphics()
        {
            DbCommand consoCommandePlm;

            string sqlCmd = "";
            sqlCmd = sqlCmd + lm.iwe(2395122) + Environment.NewLine;
            sqlCmd = sqlCmd + lm.iwe(2394257) + Environment.NewLine;
            sqlCmd = sqlCmd + lm.iwe(2394223) + Environment.NewLine;
            sqlCmd = sqlCmd + lm.iwe(2394328) + Environment.NewLine;
            sqlCmd = sqlCmd + lm.iwe(2394195) + Environment.NewLine;

            // The cast throws InvalidCastException if PlmMain is not a ConnectionFlavorBase.
            consoCommandePlm = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sqlCmd);
            return ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecDbCommandNonQuery(consoCommandePlm, false);
        }

        #endregion

        #region Condition For Element Collection Public
        /// <summary>
        /// Return the condition to insert in SQL WHERE clause, to identifie all part or sub-assembly belonging
        /// to the collection given on parameter.
        /// </summary>
        /// <param name="bradavanElement">Contract element collection</param>
        /// <returns></returns>
        public static string sConditionForElementCollection(Core.Base.ContractElementDefCollection bradavanElement, bool bSubAssembly)
        {
            // The top-level check reads only the first element, so bradavanElement must not be empty;
            // it throws otherwise.
            int i = 0;
            System.Text.StringBuilder strCondition = new System.Text.StringBuilder();
            // A top-level selection returns at once, so bSubAssembly has no effect on it.
            if (bradavanElement[0].SelectedTopLevel == Core.Base.Enums.TopLevel.TopLevel)
            {
                return GetTopAssemblyCondition(new ContractElementDefCollectionBySelectedLevel(bradavanElement));
            }
            else if (bradavanElement.HaveSameOrigin())
            {
                // When every definition shares one origin, a single GetElementCondition result
                // follows the 2395016 prefix.
                strCondition.AppendLine(lm.iwe(2395016) + GetElementCondition(bradavanElement));
            }
            else
            {
                var collectionWithSameOrigin = new ContractElementDefCollectionWithSameOrigin(bradavanElement);
                //Génération Where statement
                strCondition.AppendLine(lm.iwe(2395033));
                bool bPreviousLevelExists = false;

                for (i = 0; i < collectionWithSameOrigin.ListSameOrigin.Count; i++)
                {
                    // With bSubAssembly false, groups whose first definition is at Level5 are
                    // skipped and all others are kept. With bSubAssembly true, groups at Level4 or
                    // any level above it except Level5 are skipped, while Level5 and shallower
                    // groups are kept.
                    if (bSubAssembly || (collectionWithSameOrigin.ListSameOrigin[i])[0].SelectedLevel == Core.Base.Enums.Level.Level5)
                    {
                        if (!bSubAssembly || ((collectionWithSameOrigin.ListSameOrigin[i])[0].SelectedLevel != Core.Base.Enums.Level.Level5 && (collectionWithSameOrigin.ListSameOrigin[i])[0].SelectedLevel >= Core.Base.Enums.Level.Level4))
                            continue;
                    }

                    // The first group actually written gets the 2395025 opener and later ones get
                    // 2395029; skipped groups never set the flag. If every group is skipped, only
                    // the opening and closing lines remain.
                    if (!bPreviousLevelExists)
                    {
                        strCondition.AppendLine(lm.iwe(2395025) + GetElementCondition(collectionWithSameOrigin.ListSameOrigin[i]) + lm.iwe(2395027));
                        bPreviousLevelExists = true;
                    }
                    else
                    {
                        strCondition.AppendLine(lm.iwe(2395029) + GetElementCondition(collectionWithSameOrigin.ListSameOrigin[i]) + lm.iwe(2395027));
                    }
                }

                strCondition.AppendLine(lm.iwe(2395027));
            }

            return strCondition.ToString();
        }
                
        #endregion

        #endregion

        #region Private functions
        /// <summary>
        /// An empty list adds nothing. Otherwise the clause starts with 2393590 when text already
        /// exists, or 2393565 when it does not. A second 2393506 closes the clause in both the
        /// single-id and multi-id cases. For example, ids 3 and 8 produce treeLevel, 2393514 with
        /// 3, 2393504 with 8, 2393506, then 2393506 again.
        /// </summary>
        private static void AppendLevel(string treeLevel, System.Collections.Generic.List<ContractElementDef> bradavanDef, System.Text.StringBuilder strCondition)
        {
            if (bradavanDef.Count > 0)
            {
                if (strCondition.ToString() != string.Empty)
                    strCondition.Append(lm.iwe(2393590));
                else
                    strCondition.Append(lm.iwe(2393565));

                strCondition.Append(treeLevel);

                if (bradavanDef.Count == 1)
                {
                    strCondition.Append(lm.iwe(2393558) + bradavanDef[0].GetSelectedElement().ID);
                }
                else
                {
                    strCondition.Append(lm.iwe(2393514) + bradavanDef[0].GetSelectedElement().ID);

                    // The bound Count - 1 is inclusive, so every definition after the first is
                    // appended exactly once.
                    for (int j = 1; j <= bradavanDef.Count - 1; j++)
                    {
                        strCondition.Append(lm.iwe(2393504) + bradavanDef[j].GetSelectedElement().ID);
                    }

                    strCondition.Append(lm.iwe(2393506));
                }

                strCondition.Append(lm.iwe(2393506));
            }
        }
        #endregion
    }
}
