/*
 * Loads, counts, deletes and saves gadget records through named stored procedures on
 * ConnexionManager.PlmMain, and seeds up to three default gadgets with their value, filter and
 * regroup rows. Every load method stores its data adapter in the shared static field. Save writes
 * through whichever adapter the last load left there, so a table should be saved after the load
 * that produced it and before any other load. CreateDefaultGadgets reads the existing defaults and
 * builds each missing kind with one of the three Create methods. Those methods only append rows to
 * the tables passed in, and CreateDefaultGadgets then saves all of them together through one
 * SP_Database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;
using NormeLin.Plm.Analysis.GadgetValuesDef;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Trad;
using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.Gadget
{
    public static class Gadget_Factory
    {
		/// <summary>
		/// Holds the adapter from the most recent GetAll, GetById or GetDefaults call; each of
		/// those overwrites it, and Save uses whatever value it holds.
		/// </summary>
		static System.Data.Common.DbDataAdapter dataAdapter;

		/// <summary>
		/// Méthode pour récupérer toutes les lignes de Gadget.
		/// </summary>
		/// <returns>Gadget_Table avec toutes les lignes de Gadget.</returns>

		public static Gadget_Table GetAll()
		{
			// Runs gadget_select_all and keeps the adapter it returns for a later Save.
			return new Gadget_Table( ConnexionManager.PlmMain.GetSPAll("gadget_select_all", out dataAdapter));
		}

		/// <summary>
		/// Méthode pour récupérer un seul Gadget identifié avec la clé primaire GAD_ID.
		/// </summary>
		/// <param name="iIdGadget">int qui représente la clé primaire GAD_ID</param>
		/// <returns>Gadget_Table remplie avec les Gadget correspondant.</returns>
public static Gadget_Table GetById(int iIdGadget)
        {
// Passes iIdGadget as the @GAD_ID parameter; the table holds whatever rows the procedure matches,
// and its adapter replaces the shared one.
return new Gadget_Table( ConnexionManager.PlmMain.GetSPById("gadget_select_by_id","@GAD_ID", iIdGadget, out dataAdapter));
        }

		/// <summary>
		/// Loads the rows of gadget_select_default_gadget, which CreateDefaultGadgets checks.
		/// Unlike the other loads, it builds the command first, and GetSPTableEtDataAdapter hands
		/// the table back through result while returning the adapter kept for Save.
		/// </summary>
		public static Gadget_Table GetDefaults()
		{
    string procedure = "gadget_select_default_gadget";
    System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(procedure);
    SP_DataTable result = null;

    dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out result);

    return new Gadget_Table(result);
    }

/// <summary>
/// Méthode pour supprimer tous les enregistrements de la table Gadget
/// </summary>

        public static void DeleteAll()
{
// Runs gadget_delete_all directly and leaves the shared adapter unchanged.
ConnexionManager.PlmMain.DeleteAll("gadget_delete_all");

}/// <summary>
/// Méthode pour compter le nombre d'enregistrements dans la table Gadget
/// </summary>

public static int NbEnregistrement()
{
// Returns the count produced by gadget_get_nb_records rather than counting a loaded table.
return ConnexionManager.PlmMain.GetRowCount("gadget_get_nb_records");
}
/// <summary>
/// Méthode permet de sauvegarder un Gadget_Table dans la base de données.
/// </summary>
/// <param name="tblGadget">Gadget_Table correspondant à la table Gadget.</param>


public static void Save(Gadget_Table tblGadget)
{

// Writes tblGadget through the adapter from the latest load, so load this table first and make no
// other load in between.
ConnexionManager.PlmMain.SaveTable(dataAdapter, tblGadget);

}

        /// <summary>
        /// When fewer than three defaults are loaded, it creates only the missing kinds and returns
        /// just those new rows. Otherwise it returns every loaded default row without saving.
        /// Example: if ProducedWeight and TimesPerDay rows exist, only the TimesIndicator gadget is
        /// built and the result holds that one row. The optional transactionManager is handed to
        /// SP_Database, which does the saving.
        /// </summary>
        public static Gadget_Row[] CreateDefaultGadgets(IDbTransactionManager transactionManager = null)
        {
            var result = new List<Gadget_Row>();

            using (var db = new SP_Database(transactionManager))
            {
                var gadgetTable = GetDefaults();
                
                // A count of three or more is taken as all defaults present, without checking
                // which flags those rows carry.
                if (gadgetTable.Count < 3)
                {
                    // The child tables are loaded with the id -1 and then handed to the Create
                    // methods, which append the new rows to them.
                    var gadgetValuesTable = GadgetValues_Factory.GetById(-1);
                    var gadgetFilterTable = GadgetFilter_Factory.GetByGadgetId(-1);
                    var gadgetRegroupTable = GadgetRegroup_Factory.GetByGadgetId(-1);
                    GadgetValuesDef_Factory.GetAll();

                    // All four tables are registered with db so that the single Save below writes
                    // the gadget rows and their children together.
                    db.Add(gadgetTable);
                    db.Add(gadgetValuesTable);
                    db.Add(gadgetFilterTable);
                    db.Add(gadgetRegroupTable);

                    // Each child table is declared as depending on the gadget table before any row
                    // is appended.
                    db.AddDependency(gadgetValuesTable, new string[] { "" }, gadgetTable, new string[] { "" }, "");
                    db.AddDependency(gadgetFilterTable, new string[] { "" }, gadgetTable, new string[] { "" }, "");
                    db.AddDependency(gadgetRegroupTable, new string[] { "" }, gadgetTable, new string[] { "" }, "");
                    
                    // PRODUCED WEIGHT
                    if (gadgetTable.SelectDataRows("GAD_FLG = " + (int)GadgetDefaultType.ProducedWeight).Length == 0)
                    {
                        // Built only when no loaded row carries the ProducedWeight flag, so a kind
                        // that already exists is never duplicated.
                        var gadget_ProducedWeight = CreateProducedWeightGadget(gadgetTable, gadgetValuesTable, gadgetFilterTable, gadgetRegroupTable);
                        result.Add(gadget_ProducedWeight);
                    }
                    
                    // TIMES 
                    if (gadgetTable.SelectDataRows("GAD_FLG = " + (int)GadgetDefaultType.TimesPerDay).Length == 0)
                    {
                        // Same check, for the TimesPerDay flag.
                        var gadget_Times = CreateTimesGadget(gadgetTable, gadgetValuesTable,
                            gadgetFilterTable, gadgetRegroupTable);
                        result.Add(gadget_Times);
                    }

                    // TIMES INDICATOR
                    if (gadgetTable.SelectDataRows("GAD_FLG = " + (int)GadgetDefaultType.TimesIndicator).Length == 0)
                    {
                        // Same check, for the TimesIndicator flag.
                        var gadget_TimesIndicator = CreateTimesIndicator(gadgetTable, gadgetValuesTable,
                            gadgetFilterTable, gadgetRegroupTable);
                        result.Add(gadget_TimesIndicator);
                    }   

                    // Saving is skipped when nothing was created.
                    if (result.Count > 0)
                        db.Save();
                }
                else
                {
                    // In this branch nothing is created or saved, and the result is every row of
                    // the loaded default table.
                    result = gadgetTable.ToList();
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Appends a Line gadget flagged ProducedWeight, with one Total value at order 1, the
        /// ExcludeChantier, CompletedStatus and IncludeNamedBar filters and a FulfilledDate
        /// regroup. The name and category are the GADGET_PRODUCED_WEIGHT and GADGET_WEIGHT
        /// translations in Param.MainLanguage. Nothing is saved here, since the caller saves all
        /// four tables.
        /// </summary>
        public static Gadget_Row CreateProducedWeightGadget(Gadget_Table gadgetTable, GadgetValues_Table gadgetValuesTable, GadgetFilter_Table gadgetFilterTable, GadgetRegroup_Table gadgetRegroupTable)
        {
            // GADGET
            var gadget_Row = new Gadget_Row(gadgetTable.GetTable()) 
            {
                GAD_NAM = Trad_Factory.GetTrad("GADGET_PRODUCED_WEIGHT", Param.MainLanguage), 
                GAD_TYP = (int)GadgetType.Line, 
                GAD_CAT = Trad_Factory.GetTrad("GADGET_WEIGHT", Param.MainLanguage), 
                GAD_COMPARE = (int)GadgetComparison.Greater, 
                GAD_FLG = (int)GadgetDefaultType.ProducedWeight
            };
            // The gadget row is added before its children are built, because each child copies
            // gadget_Row.GAD_ID as read after this call.
            gadgetTable.NewRow(gadget_Row);
            
            // GADGET VALUES
            var gadget_ValuesTotal = new GadgetValues_Row(gadgetValuesTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GVL_ID = (int)ColumnReturnValue.Total, 
                GVS_ORD = 1
            };
            gadgetValuesTable.NewRow(gadget_ValuesTotal);

            // GADGET FILTERS
            var gadget_Filter_ExcludeChantier = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID,
                GFL_ID = (int)ItemFilterType.ExcludeChantier
            };
            gadgetFilterTable.NewRow(gadget_Filter_ExcludeChantier);

            var gadget_Filter_CompletedStatus = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.CompletedStatus
            };
            gadgetFilterTable.NewRow(gadget_Filter_CompletedStatus);

            var gadget_Filter_IncludeNamedBar = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.IncludeNamedBar
            };
            gadgetFilterTable.NewRow(gadget_Filter_IncludeNamedBar);

            // GADGET REGROUP
            var gadget_Regroup_FulfilledDate = new GadgetRegroup_Row(gadgetRegroupTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GRE_ID = (int)GadgetRegroupType.FulfilledDate
            };
            gadgetRegroupTable.NewRow(gadget_Regroup_FulfilledDate);

            return gadget_Row;
        }

        /// <summary>
        /// Same layout as CreateProducedWeightGadget, but as a Digit gadget flagged TimesPerDay and
        /// named from GADGET_TIMES_PER_DAY and GADGET_TIME. Its only value row is NEXT_WPS_DATE at
        /// GVS_ORD 2 instead of Total at order 1, and its filters and regroup are identical.
        /// </summary>
        public static Gadget_Row CreateTimesGadget(Gadget_Table gadgetTable, GadgetValues_Table gadgetValuesTable, GadgetFilter_Table gadgetFilterTable, GadgetRegroup_Table gadgetRegroupTable)
        {
            // GADGET
            var gadget_Row = new Gadget_Row(gadgetTable.GetTable()) 
            {
                GAD_NAM = Trad_Factory.GetTrad("GADGET_TIMES_PER_DAY", Param.MainLanguage), 
                GAD_TYP = (int)GadgetType.Digit, 
                GAD_CAT = Trad_Factory.GetTrad("GADGET_TIME", Param.MainLanguage), 
                GAD_COMPARE = (int)GadgetComparison.Greater, 
                GAD_FLG = (int)GadgetDefaultType.TimesPerDay
            };
            gadgetTable.NewRow(gadget_Row);
            
            // GADGET VALUES
            var gadget_ValuesAverage = new GadgetValues_Row(gadgetValuesTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GVL_ID = (int)ColumnReturnValue.NEXT_WPS_DATE, 
                GVS_ORD = 2
            };
            gadgetValuesTable.NewRow(gadget_ValuesAverage);

            // GADGET FILTERS
            var gadget_Filter_ExcludeChantier = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.ExcludeChantier
            };
            gadgetFilterTable.NewRow(gadget_Filter_ExcludeChantier);

            var gadget_Filter_CompletedStatus = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.CompletedStatus
            };
            gadgetFilterTable.NewRow(gadget_Filter_CompletedStatus);
            
            var gadget_Filter_IncludeNamedBar = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID,
                GFL_ID = (int)ItemFilterType.IncludeNamedBar
            };
            gadgetFilterTable.NewRow(gadget_Filter_IncludeNamedBar);

            // GADGET REGROUP
            var gadget_Regroup_FulfilledDate = new GadgetRegroup_Row(gadgetRegroupTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GRE_ID = (int)GadgetRegroupType.FulfilledDate
            };
            gadgetRegroupTable.NewRow(gadget_Regroup_FulfilledDate);

            return gadget_Row;
        }

        /// <summary>
        /// Builds an Indicator gadget flagged TimesIndicator, named from GADGET_TIMES_INDICATOR and
        /// GADGET_AVERAGE_TIME_EXCEEDED. It has two value rows, Average at GVS_ORD 1 and
        /// NEXT_WPS_DATE at GVS_ORD 2, plus the same three filters and FulfilledDate regroup as the
        /// other defaults.
        /// </summary>
        public static Gadget_Row CreateTimesIndicator(Gadget_Table gadgetTable, GadgetValues_Table gadgetValuesTable, GadgetFilter_Table gadgetFilterTable, GadgetRegroup_Table gadgetRegroupTable)
        {
            // GADGET
            var gadget_Row = new Gadget_Row(gadgetTable.GetTable()) 
            {
                GAD_NAM = Trad_Factory.GetTrad("GADGET_TIMES_INDICATOR", Param.MainLanguage), 
                GAD_TYP = (int)GadgetType.Indicator, 
                GAD_CAT = Trad_Factory.GetTrad("GADGET_AVERAGE_TIME_EXCEEDED", Param.MainLanguage), 
                GAD_COMPARE = (int)GadgetComparison.Greater, 
                GAD_FLG = (int)GadgetDefaultType.TimesIndicator
            };
            // As in the other builders, the gadget row is added first so the child rows can read
            // its GAD_ID.
            gadgetTable.NewRow(gadget_Row);

           // GADGET VALUES
            var gadget_ValuesAverage = new GadgetValues_Row(gadgetValuesTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GVL_ID = (int)ColumnReturnValue.Average, 
                GVS_ORD = 1
            };
            gadgetValuesTable.NewRow(gadget_ValuesAverage);

            // GVS_ORD 2 follows the Average row's 1.
            var gadget_Values_ = new GadgetValues_Row(gadgetValuesTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GVL_ID = (int)ColumnReturnValue.NEXT_WPS_DATE, 
                GVS_ORD = 2
            };
            gadgetValuesTable.NewRow(gadget_Values_);

            // GADGET FILTERS
            var gadget_Filter_ExcludeChantier = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID,
                GFL_ID = (int)ItemFilterType.ExcludeChantier
            };
            gadgetFilterTable.NewRow(gadget_Filter_ExcludeChantier);

            var gadget_Filter_CompletedStatus = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.CompletedStatus
            };
            gadgetFilterTable.NewRow(gadget_Filter_CompletedStatus);

            var gadget_Filter_IncludeNamedBar = new GadgetFilter_Row(gadgetFilterTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GFL_ID = (int)ItemFilterType.IncludeNamedBar
            };
            gadgetFilterTable.NewRow(gadget_Filter_IncludeNamedBar);

            // GADGET REGROUP
            var gadget_Regroup_FulfilledDate = new GadgetRegroup_Row(gadgetRegroupTable.GetTable()) 
            {
                GAD_ID = gadget_Row.GAD_ID, 
                GRE_ID = (int)GadgetRegroupType.FulfilledDate
            };
            gadgetRegroupTable.NewRow(gadget_Regroup_FulfilledDate);

            return gadget_Row;
        }
    }
}
