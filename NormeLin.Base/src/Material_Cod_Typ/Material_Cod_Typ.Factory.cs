using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.Material_Cod_Typ
{
    public static class Material_Cod_Typ_Factory
    {
        /// <summary>
        /// Shared by every read method: each read replaces it, so Save writes through the adapter
        /// of the most recent read, whichever table was passed in.
        /// </summary>
        private static DbDataAdapter s4dAdapter;

        #region Factory

        /// <summary>
        /// Récupère tous les enregistrements de la table S4D_MATERIAL_COD_TYP
        /// </summary>
        public static Material_Cod_Typ_Table GetAll()
        {
            // Reads through the stored procedure and keeps its adapter in s4dAdapter for a later
            // Save.
            return new Material_Cod_Typ_Table(ConnexionManager.PlmMain.GetSPAll("SP_S4D_MATERIAL_COD_TYP", ref s4dAdapter));
        }

        /// <summary>
        /// Récupère un enregistrement identifié par sa clé primaire
        /// </summary>
        /// <param name="iIdMaterial_Cod_Typ">Identifiant de l'enregistrement à récupérer</param>
        public static Material_Cod_Typ_Table GetById(Int32 iIdMaterial_Cod_Typ)
        {
            // The key is passed as @MAT_COD_ID to the stored procedure, so the lookup is by
            // material code id.
            return new Material_Cod_Typ_Table(ConnexionManager.PlmMain.GetSPById("SP_S4D_MATERIAL_COD_MAT_GET_BY_KEYTABLE", "@MAT_COD_ID", iIdMaterial_Cod_Typ, ref s4dAdapter));
        }

        /// <summary>
        /// Récupération des enregistrements dont la valeur de la clé étrangère matCodId correspond
        /// </summary>
        /// <param name="matCodId">Identifiant du code matière</param>
        /// <returns>Table des relations, null en cas d'erreur</returns>
        public static Material_Cod_Typ_Table GetByCodId(int matCodId)
        {
            Material_Cod_Typ_Table result;

            // Any failure, including a connection error, is logged and turns
            // into a null result; s4dAdapter keeps its previous value in that case.
            try
            {
                string strRequete = "Select *" + Environment.NewLine;
                strRequete += "From S4D_MATERIAL_COD_TYP" + Environment.NewLine;
                strRequete += "Where MAT_COD_ID = @MAT_COD_ID ";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strRequete);
                ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_COD_ID", DbType.Int32, matCodId);
                SP_DataTable dt = null;
                // The adapter is kept so that Save can write back the rows read here.
                s4dAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                result = new Material_Cod_Typ_Table(dt);

            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Récupération d'enregistrements dont la valeur de la clé étrangère matTypId correspond
        /// </summary>
        /// <param name="matTypId">Identifiant du type de matière</param>
        /// <returns>Table des relations, null en cas d'erreur</returns>
        public static Material_Cod_Typ_Table GetByTypId(int matTypId)
        {
            Material_Cod_Typ_Table result;

            // Same contract as GetByCodId: a failure gives null, not an exception.
            try
            {
                string strRequete = "Select * " + Environment.NewLine;
                strRequete += "From S4D_MATERIAL_COD_TYP " + Environment.NewLine;
                strRequete += "Where MAT_TYP_ID = @MAT_TYP_ID";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strRequete);
                ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_TYP_ID", DbType.Int32, matTypId);
                SP_DataTable dt = null;
                s4dAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                result = new Material_Cod_Typ_Table(dt);

            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Permet de retourner la liste des lignes de la table des relations type de matière id-code correspondant à la liste d'identifiant de type de matière
        /// </summary>
        /// <param name="materialTypeIds">Liste d'identifiant de type de matière</param>
        /// <param name="cnxObject">Connexion à utiliser pour la requête, cette connexion doit être ouverte si d'autres opérations sont réalisées en même temps, par défaut ConnexionManager.Default</param>
        /// <returns>Table des relations type de matière id-code</returns>
        public static Material_Cod_Typ_Table GetByMaterialTypeIds(HashSet<int> materialTypeIds, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, not to PlmMain as the
            // other methods use.
            cnxObject ??= ConnexionManager.Default;
            SP_DataTable dt = null;

            try
            {
                // A null or empty set returns null without querying, the same result as a failure.
                if (materialTypeIds != null && materialTypeIds.Any())
                {
                    // One id uses a plain equality parameter; more than one opens an IN clause
                    // that the id-list parameter is expected to complete.
                    int? singleId = materialTypeIds != null && materialTypeIds.Count == 1 ? materialTypeIds.First() : (int?)null;

                    var query = "Select *" + Environment.NewLine;
                    query += "From S4D_MATERIAL_COD_TYP" + Environment.NewLine;
                    query += singleId == null ? "Where MAT_TYP_ID in (" : "Where MAT_TYP_ID = @MAT_TYP_ID";

                    var dbCommand = cnxObject.GetCommand(query);

                    // Only a ConnectionMsSqlBase can bind a list of ids; any other connection type
                    // throws, and the exception is logged and yields null.
                    if (singleId != null)
                        cnxObject.AddIntParameter(dbCommand, "@MAT_TYP_ID", singleId.Value);
                    else if (cnxObject is ConnectionMsSqlBase connectionBase)
                        connectionBase.AddIdListParameter(dbCommand, materialTypeIds, "@MAT_TYP_ID");
                    else
                        throw new ArgumentOutOfRangeException("Type d'objet de connection non supporté");

                    s4dAdapter = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dt);

                    return new Material_Cod_Typ_Table(dt);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and the method returns null instead of throwing.
                Log.WriteLog(e);
            }

            return null;
        }

        /// <summary>
        /// Supprime tous les enregistrements de la table S4D_MATERIAL_COD_TYP
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row unconditionally.
            ConnexionManager.PlmMain.DeleteAll("S4D_MATERIAL_COD_TYP");
        }

        /// <summary>
        /// Retourne le nombre d'enregistrement de la table S4D_MATERIAL_COD_TYP
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("S4D_MATERIAL_COD_TYP");
        }

        /// <summary> Sauvegarde de la table dans la base de donnée </summary>
        /// <param name="tblMaterial_Cod_Typ">Table de la BDD</param>
        public static void Save(Material_Cod_Typ_Table tblMaterial_Cod_Typ)
        {
            // Uses the adapter of the last read; calling Save before any read passes a null
            // adapter.
            ConnexionManager.PlmMain.SaveTable(s4dAdapter, tblMaterial_Cod_Typ);
        }

        #endregion
    }
}
