/*
 * Builds SQL for profile records (PRF_PROFIL and related link tables), runs it through a
 * connection object (ConnexionManager.Default when none is passed) and returns commands,
 * SP_DataTable results or computed weights and surfaces. The table loaders fill through
 * GetSPTableEtDataAdapter and store the resulting adapter in the shared static mDataAdapter, which
 * Save later hands to SaveTable, so Save works with whichever adapter the latest loader left
 * there. Most loaders catch every exception and return null instead of throwing. The weight and
 * surface helpers either decode a CCam from a zipped byte buffer or take one directly, and fall
 * back to nominal profile values when no usable polygon CCam is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;

namespace NormeLin.Base.Profile
{
    using Param = ValvoNia.Base.Param;
    public static partial class Profile_Factory
    {
        /// <summary>
        /// Selects every PRF_PROFIL row whose COM_ID is a cpy_id linked in LINK_PROJET_DOSSIER to
        /// pieces that are either in idList or are children of a piece in idList. The command comes
        /// from ConnexionManager.Default, but the list parameter is bound through PlmMain cast to
        /// ConnectionMsSqlBase; if that cast yields null, the resulting exception is logged and
        /// null is returned.
        /// </summary>
        public static DbCommand GetCommandForPceIdList(HashSet<int> idList)
        {
           

            DbCommand cmd = null;
            string partSql = "";
            {
                partSql += "SELECT *" + Environment.NewLine;
                partSql += "FROM PRF_PROFIL " + Environment.NewLine;
                partSql += "WHERE COM_ID IN ( " + Environment.NewLine;
                partSql += $"    SELECT cpy_id FROM LINK_PROJET_DOSSIER WHERE pce_id IN ( {Environment.NewLine}";
                //Les pièces
                partSql += $"        SELECT cpy_id FROM PROJET_COMPONENT WHERE pce_id IN ( {Environment.NewLine}";
                // First UNION branch: the listed pieces themselves, kept only if they exist in
                // PROJET_COMPONENT.
                partSql += $"            SELECT PCE_ID FROM PROJET_COMPONENT WHERE PCE_ID IN (  @idList)) {Environment.NewLine}";
                partSql += $"        UNION {Environment.NewLine}";
                //Les sous-ensemble
                partSql += $"        SELECT cpy_id FROM PROJET_COMPONENT WHERE pce_id IN ( {Environment.NewLine}";
                // Second UNION branch: the child pieces (PCE_FILS_ID) of the listed parent pieces;
                // both branches read the same @idList parameter, which is bound once.
                partSql += $"            SELECT PCE_FILS_ID FROM LINK_PROJET_COMPONENT WHERE PCE_MERE_ID IN (  @idList)) {Environment.NewLine}";
                // Closes the LINK_PROJET_DOSSIER sub-select and the outer COM_ID IN.
                partSql += $"    )){Environment.NewLine}";
            }

            try
            {
                cmd = ConnexionManager.Default.GetCommand(partSql);
                (ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIntListParameter(cmd, "@idList", idList.ToArray());

                return cmd;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "GetCommandForPceIdList");
                return null;
            }
        }



        /// <summary>
        /// Liste des profils en équivalence dans les projets
        /// </summary>
        public static SP_DataTable GetProfileWithEquivalenceUse(int cpyId, string styp, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            try
            {
                string addwhere = string.Empty;
                string sql = string.Empty;
                // A null styp also differs from string.Empty, so null is treated as a type filter
                // too.
                if (styp != string.Empty)
                {
                    sql += " INNER JOIN LINK_PROFIL_PARENT ";
                    sql += " ON LINK_PROFIL_PARENT.LPP_ID = PRF_PROFIL.LPP_ID ";
                }
                // Traced cases: styp "" and cpyId 0 give no WHERE, so every profile is returned;
                // styp "" and cpyId 5 give "WHERE COM_ID_EQU IN (SELECT PCE_ID ... @COM_ID)"; styp
                // set and cpyId 0 give the LPP_TYPE sub-select closed by addwhere; both set nest
                // the WCS_PIECE sub-select inside the LPP_TYPE one, and addwhere supplies the
                // second closing parenthesis.
                if (styp != string.Empty || cpyId > 0)
                    sql += " WHERE PRF_PROFIL.COM_ID_EQU IN (";
                if (styp != string.Empty)
                {
                    sql += " SELECT LPP_EQU.COM_ID FROM LINK_PROFIL_PARENT AS LPP_EQU WHERE LPP_EQU.LPP_TYPE = @LPP_TYPE";
                    if (cpyId > 0)
                        sql += " AND LPP_EQU.COM_ID IN (";
                    addwhere = ") ";
                }
                if (cpyId > 0)
                    sql += "SELECT PCE_ID FROM WCS_PIECE WHERE COM_ID = @COM_ID) ";

                // The pieces are assembled as the select, the join and where fragments, then the
                // closing of the type sub-select.
                sql = "SELECT DISTINCT PRF_ID,PRF_PROFIL.COM_ID FROM PRF_PROFIL " + sql + addwhere + " ORDER BY PRF_ID";
                DbCommand cmd = cnxObject.GetCommand(sql);
                if (styp != string.Empty)
                    cnxObject.AddParameter(cmd, "@LPP_TYPE", DbType.String, styp);

                if (cpyId > 0)
                    cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, cpyId);

                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                // DISTINCT on (PRF_ID, COM_ID) makes the pair unique, so it can act as the table
                // key; a null tbl here throws and ends in the catch, which returns null.
                tbl.PrimaryKey = new DataColumn[2] { tbl.Columns["PRF_ID"], tbl.Columns["COM_ID"] };
            }
            catch
            {
                tbl = null;
            }
            return tbl;
        }

        /// <summary>
        /// Liste des profils en équivalence dans le projet (idem plus haut avec filtre sur projet)
        /// </summary>
        public static SP_DataTable GetProfileWithEquivalenceUseInProject(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            try
            {
                // The self LEFT JOIN on PRF_ID matches each row to itself; the inner joins keep
                // only profiles that appear in wcs_profil with a matching WCS_PIECE, and DISTINCT
                // collapses the duplicates these joins produce.
                var sql = $@"
		        	    SELECT DISTINCT PRF_PROFIL.PRF_ID, PRF_PROFIL.COM_ID FROM  PRF_PROFIL 
		        		    LEFT OUTER JOIN PRF_PROFIL AS PRF_PROFIL_1 
		        		     ON PRF_PROFIL.PRF_ID = PRF_PROFIL_1.PRF_ID
                             INNER JOIN wcs_profil ON PRF_PROFIL.PRF_ID=wcs_profil.PRF_ID
                             INNER JOIN WCS_PIECE ON wcs_profil.pcs_id=WCS_PIECE.pcs_id";

                // S repeats @COM_ID once for each LINK_PROJET_COMPONENT row where a component with
                // that COM_ID is the parent, so the join keeps only profiles whose COM_ID equals
                // comId, and only when such a parent link exists.
                string sub = $@" JOIN (SELECT PROJET_COMPONENT.COM_ID FROM LINK_PROJET_COMPONENT "
                          + $"INNER JOIN PROJET_COMPONENT ON LINK_PROJET_COMPONENT.PCE_MERE_ID = PROJET_COMPONENT.PCE_ID"
                          + $" WHERE PROJET_COMPONENT.COM_ID = @COM_ID)"
                          + $" AS S ON PRF_PROFIL.COM_ID = S.COM_ID";

                var cmd = cnxObject.GetCommand(sql + sub);
                cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
                tbl.PrimaryKey = new DataColumn[2] { tbl.Columns["PRF_ID"], tbl.Columns["COM_ID"] };
            }
            catch
            {
                tbl = null;
            }
            return tbl;
        }

        /// <summary>
        /// Liste des profils en équivalence toute site confondus 
        /// </summary>
        public static SP_DataTable GetCorrespondanceTAndI(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            try
            {
                // Returns all QPRF_UIT columns for rows whose PRF_ID exists in PRF_PROFIL; unlike
                // the equivalence loaders, no primary key is set on the result.
                string sql = "SELECT qprf_uit.* ";
                sql += " FROM QPRF_UIT";
                sql += " INNER JOIN PRF_PROFIL ON PRF_PROFIL.PRF_ID = QPRF_UIT.PRF_ID ";
                DbCommand cmd = cnxObject.GetCommand(sql);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);
            }
            catch
            {
                tbl = null;
            }
            return tbl;
        }
        /// <summary>
        /// Renvoie une table vide des profils (PRF_ID, nb modifiable)
        /// </summary>
        public static DataTable GetTablePrfActifEmpty(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            try
            {
                // The PRF_ID = -1 filter yields the PRF_ID and nb column layout, holding rows only
                // if some profile has that id; nb is a computed constant column.
                var loSql = "SELECT DISTINCT PRF_ID,0 AS nb  FROM PRF_PROFIL WHERE PRF_ID = -1";
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(loSql, ref tbl);
                // Computed columns come back read-only, so nb is unlocked for callers to write
                // counts into; any failure is swallowed and the possibly null tbl is returned.
                tbl.Columns["nb"].ReadOnly = false;
            }
            catch
            {
            }
            return tbl;
        }

        /// <summary>
        /// Rénvoie la table des profils pour les correspondances nomenclature pour identification d'utilisation
        /// </summary>
        public static SP_DataTable GetTablesLinkedProfile(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable tbl = null;
            return tbl;
        }

        public static double GetWeight(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight, byte[] CamBuffer)
        {
            // The buffer is decoded only when the category is a plate and the exact weight is
            // requested; otherwise a null CCam is passed, and the CCam overload then falls back to
            // the nominal calculation.
            var enumProfileCategory = profileCategory.ToProfileCategory();
            CCam cam = null;
            if (enumProfileCategory.IsPlate() && exactPlateWeight)
            {
                cam = new CCam();
                cam.FromByteZip(CamBuffer);
            }
            return GetWeight(profileCategory, profileWeight, length, width, density, exactPlateWeight, cam);
        }
        /// <summary>
        /// calcul du poids du profil avec uso si modele de calcul = masse volumique 
        /// </summary>
        /// <param name="profileCategory">intval(PRF_CG)</param>
        public static double GetWeight(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight, CCam cam)
        {
            var enumProfileCategory = profileCategory.ToProfileCategory();
            double surfPlaque = 0;
            double surfInt = 0;
            // The exact weight needs a plate, the flag, a non-null cam and a bpoly outline; in any
            // other case the flag is forced to false and both surfaces stay 0, so the category's
            // own GetWeight uses its nominal formula.
            if (enumProfileCategory.IsPlate() && exactPlateWeight && cam != null && cam.type == CamEntitee.bpoly)
            {
                surfPlaque = cam.Surface();
                surfInt = cam.SurfaceInt();
            }
            else
                exactPlateWeight = false;
            return enumProfileCategory.GetWeight(profileWeight, density, length, width, exactPlateWeight, surfPlaque, surfInt);
        }

        public static double GetSurface(string profileCategory, double ProfileSurface, double profileA, double profileH, double length, double width, byte[] camBuffer)
        {
            var enumProfile_Category = profileCategory.ToProfileCategory();
            CCam cam = null;
            // The buffer is decoded only for plates.
            if (enumProfile_Category.IsPlate())
            {
                cam = new CCam();
                cam.FromByteZip(camBuffer);
            }
            return GetSurface(profileCategory, ProfileSurface, profileA, profileH, length, width, cam);
        }

        /// <summary>
        /// Récupération de la surface
        /// (gestion de bsf + calcul si non renseigné)
        /// </summary>
        /// <param name="profileCategory">CG ou Category ex "REC"</param>
        /// <param name="profileSurface">Surface du profil</param>
        /// <param name="profileA">Epaisseur du profil</param>
        /// <param name="profileH">hauteur/pourtour du profil</param>
        /// <param name="length">Longueur de la pièce</param>
        /// <param name="width">Largeur de la pièce</param>
        /// <param name="cam">le cam EF</param>
        public static double GetSurface(string profileCategory, double profileSurface, double profileA, double profileH, double length, double width, CCam cam)
        {
            var result = 0d;
            double surfack, surfin;
            // The switch compares the raw category string, not the parsed enum, so a code must
            // match one of these literals exactly, including case.
            switch (profileCategory)
            {
                case "BSF":
                case "CZD":
                case "ZED":
                case "ZD":
                case "XXX":
                    if (cam != null && cam.type == CamEntitee.bpoly)
                    {
                        surfack = 0;
                        surfin = 0;
                        // GetPerimetre fills surfack by ref, and surfack is the length multiplied
                        // by the thickness profileA to add the edge band.
                        cam.GetPerimetre(ref surfack, ref surfin);
                        // Example: Surface 2, SurfaceInt 0.5, surfack 4000, profileA 10 give 2*1.5
                        // + 4000*10/1e6 = 3.04 (both faces plus edge) when Param.Surface is false,
                        // and 1.5 (one face) when it is true.
                        if (Param.Surface == false)
                            result = 2 * (cam.Surface() - cam.SurfaceInt()) + surfack * profileA / 1000.0 / 1000.0;
                        else
                            result = (cam.Surface() - cam.SurfaceInt());
                    }
                    else
                        result = profileSurface;
                    break;
                case "PLQ":
                    // Example: profileSurface 2, length 1000, width 500 give 2*1000*500/1e6 = 1.
                    result = profileSurface * length * width / 1000.0 / 1000.0;
                    break;
                case "XXP":
                    // Example: profileSurface 1.2, length 2000, profileH 100, profileA 10 give 2.4
                    // + 2*100*10/1e6 = 2.402, the extra term being two end sections.
                    result = profileSurface * length / 1000.0 + 2 * profileH * profileA / 1000.0 / 1000.0;
                    break;
                default:
                    // Example: profileSurface 0.5, length 3000 give 1.5.
                    result = profileSurface * length / 1000.0;
                    break;
            }
            // Negative results, such as an inner surface larger than the outer one in the polygon
            // case, are clamped to 0.
            if (result < 0) return 0;
            return result;
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("profil");
        }

        /// <summary>
        /// The table's own connection saves it, but through the shared mDataAdapter, so a loader
        /// must have run first; a table with no connection raises NotImplementedException.
        /// </summary>
        public static void Save(Profile_Table tblProfile)
        {
            if (tblProfile.ConnectionObject != null)
            {
                tblProfile.ConnectionObject.SaveTable(mDataAdapter, tblProfile);
                return;
            }
            throw new NotImplementedException("Aucun objet de connexion dans PROFIL_FACTORY");

        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            return cnxObject.GetRowCount("PRF_PROFIL");
        }

        public static int GetFirst_PRF_ID(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;

            int iFirst = -1;
            // MIN over an empty table returns a single NULL row, which leaves iFirst at -1; -1 is
            // also the result when no row is read.
            DbDataReader rs = cnxObject.GetReader("SELECT MIN(PRF_ID) AS PRFMINID FROM PRF_PROFIL");
            if (rs.Read() && rs["PRFMINID"] != DBNull.Value && rs["PRFMINID"] != null)
                iFirst = Convert.ToInt32(rs["PRFMINID"].ToString());
            rs.Close();
            return iFirst;
        }

        public static bool bProfileUse(int iIdProfile, ConnectionFlavorBase cnxObject = null)
        {
            // Only a null cnxObject or PlmMain itself is accepted; any other connection throws,
            // and the lookup always runs on PlmMain.
            if (cnxObject != null && cnxObject != ConnexionManager.PlmMain) throw new NotImplementedException();
            return ConnexionManager.PlmMain.TableIdUse("PRF_ID", iIdProfile);
        }

    }
}
