using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;

using NormeLin;

namespace NormeLin.Plm.Analysis.GadgetValuesDef
{
	/// <summary>
	/// Répresente une Usine de création de classe Data Access spécialisée dans l'accès à la table SpAppGadgetValuesDef.
	/// </summary>
	public static class GadgetValuesDef_Factory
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
			public static GadgetValuesDef_Table GetAll()
			{
			    // Each select stores its data adapter in the shared static adpt. Save later uses
			    // whichever adapter was loaded last.
			    return new GadgetValuesDef_Table(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2084349), ref adpt));
			}

			/// <summary>
			/// GetById
			/// </summary>
			public static GadgetValuesDef_Table GetById(int iIdGadgetValuesDef)
			{
			    // An empty string is passed as the last argument to GetSPById.
			    return new GadgetValuesDef_Table(ConnexionManager.PlmMain.GetSPById(lm.iwe(2084303), lm.iwe(2084258), iIdGadgetValuesDef, ref adpt, ""));
			}
	
			/// <summary>
			/// Lit les valeurs de la base de données et les ajoute 
			/// à la datatable fournie en paramètre.
			/// </summary>
            public static void SetAll(NormeLin.SOLVEVAN_Table tbl)
			{
			    tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(lm.iwe(2084281), ref adpt));
			}
		
			#endregion SELECT
			
			#region UPDATE
			/// <summary>
			/// Supprime toutes les lignes ne respectant pas les paramètres
			/// de droit en écriture.
			/// </summary>
			public static void DeleteAll()
			{
			    // Deletes through the connection manager. Which rows are removed is decided there.
			    ConnexionManager.PlmMain.DeleteAll(lm.iwe(2086173));
			}			
			#endregion UPDATE

			#region OTHER
			/// <summary>			
			/// Renvoi le nombre d'enregistrements contenus dans SpAppGadgetValuesDef
			/// </summary>
			public static int NbEnregistrement()
			{
			    return ConnexionManager.PlmMain.GetRowCount(lm.iwe(2086127));
			}			
			#endregion OTHERS
			
			#region SAVE OPERATIONS
			/// <summary>
			/// Saves through the adapter from the most recent select. It must follow a GetAll,
			/// GetById or SetAll on this factory, otherwise adpt may be null or belong to a
			/// different query.
			/// </summary>
			public static void Save(GadgetValuesDef_Table tblGadgetValuesDef)
			{
			    ConnexionManager.PlmMain.SaveTable(adpt, tblGadgetValuesDef);
			}
			#endregion 		

			#region VALIDATION_DELETE
			#endregion
	}
}
