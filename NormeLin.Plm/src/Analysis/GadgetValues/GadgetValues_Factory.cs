using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using NormeLin;


namespace NormeLin.Plm.Analysis.GadgetValues
{
	/// <summary>
	/// Répresente une Usine de création de classe Data Access spécialisée dans l'accès à la table SpAppGadgetValues.
	/// </summary>
	public static class GadgetValues_Factory
	{		
			#region ATTRIBUTES
			/// <summary>
			/// DataAdapter lié à la requête SELECT
			/// </summary>
            private static System.Data.Common.DbDataAdapter adpt;
			#endregion ATTRIBUTES

			#region SELECT
			/// <summary>
			/// GetAll
			/// </summary>
			public static GadgetValues_Table GetAll()
			{
			    return new GadgetValues_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2091398), ref adpt));
			}

			/// <summary>
			/// GetById
			/// </summary>
			public static GadgetValues_Table GetById(int gadId)
			{
			    return new GadgetValues_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(2091372), lm.iwe(2091377), gadId, ref adpt, ""));
			}			


            /// <summary>
            /// GetAllWithDef
            /// </summary>
            public static GadgetValues_Table GetAllWithDef(int? gadId = null)
            {
                SP_DataTable eTable = null;
                try
                {
                    string sCom = "";

                    sCom += lm.iwe(2091322) + Environment.NewLine;
                    sCom += lm.iwe(2091980) + Environment.NewLine;
                    sCom += lm.iwe(2091210) + Environment.NewLine;
                    sCom += lm.iwe(2091328) + Environment.NewLine;
                    sCom += lm.iwe(2091061) + Environment.NewLine;
                    sCom += lm.iwe(2091092) + Environment.NewLine;
                    sCom += lm.iwe(2091122) + Environment.NewLine;
                    sCom += lm.iwe(2091315) + Environment.NewLine;
                    sCom += lm.iwe(2091030) + Environment.NewLine;
                    sCom += lm.iwe(2091179) + Environment.NewLine;
                    sCom += lm.iwe(2091987) + Environment.NewLine;
                    sCom += lm.iwe(2091170) + Environment.NewLine;

                    if (gadId != null)
                    {
                        sCom += lm.iwe(2091943) + Environment.NewLine;
                        // gadId is concatenated into the SQL text rather than bound as a
                        // parameter. It is an int?, so only digits are inserted.
                        sCom += lm.iwe(2091967) + gadId.ToString() + Environment.NewLine;
                    }


                    DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sCom);
                    // Replaces the shared adapter with the one for this joined query, so a later
                    // Save uses this command.
                    adpt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref eTable);
                    return new GadgetValues_Table(eTable);
                }
                catch (Exception ex)
                {
                    // Any failure returns null instead of throwing, so callers must check for
                    // null.
                    ValvoNia.Base.Log.WriteLog(ex);
                    return null;
                }
            }


            /// <summary>
            /// Lit les valeurs de la base de données et les ajoute 
            /// à la datatable fournie en paramètre.
            /// </summary>
            public static void SetAll(NormeLin.SOLVEVAN_Table tbl)
			{
			    tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2091883), ref adpt));
			}
		
			#endregion SELECT
			
			#region UPDATE
			/// <summary>
			/// Supprime toutes les lignes ne respectant pas les paramètres
			/// de droit en écriture.
			/// </summary>
			public static void DeleteAll()
			{
			    ConnexionManager.PlmMain.DeleteAll(lm.iwe(2091892));
			}			
			#endregion UPDATE

			#region OTHER
			/// <summary>			
			/// Renvoi le nombre d'enregistrements contenus dans SpAppGadgetValues
			/// </summary>
			public static int NbEnregistrement()
			{
			    return ConnexionManager.PlmMain.GetRowCount(lm.iwe(2091842));
			}			
			#endregion OTHERS
			
			#region SAVE OPERATIONS
			public static void Save(GadgetValues_Table tblGadgetValues)
			{
			    // Uses the adapter from the last select. After GetAllWithDef, that is the joined
			    // query's adapter.
			    ConnexionManager.PlmMain.SaveTable(adpt, tblGadgetValues);
			}
			#endregion 		

			#region VALIDATION_DELETE
			#endregion
    }
}
