using System;
using System.Linq;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Profile
{
    using Param = ValvoNia.Base.Param;
    /// <summary>
    /// Processses appliqués sur les profilés
    /// </summary>
    public static partial class Profile_Factory
    {
        #region Proc création rows à la volée

        /// <summary>
        /// Factory qui construit un profil à venir, c.a.d non-ecrit en BD.
        /// Utilise le systeme CONFIG_SOC qq part ds la table ConfParam
        /// Retourne le profilé reconstitué ou null si le nom du profilé est invalide.
        /// </summary>
        /// <param name="profileTable"></param>
        /// <param name="profileName"></param>
        /// <returns>null si auncun tuteur n'est trouvé ou en cas d'erreur</returns>
        public static Profile_Row CreateProfileAutoRow(Profile_Table profileTable, string profileName, ConnectionFlavorBase cnxObject = null)
        {
            //---
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            //---
            Profile_Row profileRow = null;
            System.Data.Common.DbDataReader drPrfAuto = null;

            try
            {
                //Le profil doit être configuré (ou pas ds la base pour être reconstituable à la volée)
                //faut récupérer le prefixe de la profilé
                string sPrefix = null;
                string sDimObtenu = null;
                Profile_Category PRF_CAT = Profile_Category.Profile_Category_INVALIDE;
                GetPrefixe(profileName, out sPrefix, out sDimObtenu);

                if (!string.IsNullOrEmpty(sPrefix))
                {
                    // The template row is stored under the prefix followed by the config table
                    // suffix, e.g. the template for TE000 names is looked up under TE000 plus that
                    // suffix.
                    drPrfAuto = GetProfileAutoDataReader(sPrefix + Globals.ProfileAutoConfigTableName, cnxObject);

                    int iNbParam = default(int);
                    string sBradavanParam = default(string);

                    ValvoNia.Base.Enums.Unite prfUnit = Unite.Unite_METRIQUE;
                    if (GetInfosProfileAuto(drPrfAuto, out iNbParam, out sBradavanParam, out PRF_CAT, out prfUnit))
                    {

                        //-  Reconstituer le profil.
                        //   On doit extraire les parametres contenus ds le prefixe
                        bool bMetric = !Convert.ToBoolean(drPrfAuto[Names.PRF_UNI.ToString()]);

                        char[] stringSeparators = GetProfileAutoSeparator();
                        string[] asTmp = sDimObtenu.Split(stringSeparators);

                        // The name must give exactly as many dimensions as the template has
                        // distinct positions; otherwise no row is built and null is returned.
                        if (asTmp.Length == iNbParam)
                        {
                            // Holds at most 16 dimensions; a longer name that still matches
                            // iNbParam would overflow this array, and the catch below turns that
                            // into a null return.
                            var lParms = new double[16];
                            int i = 0, j = 0;

                            do
                            {
                                // Imperial dimensions are read as feet-inches and divided by 25.4;
                                // ml later multiplies by dFctConvertion (25.4), so both steps have
                                // to change together if the unit handling changes.
                                if (bMetric) lParms[i++] = ConversionFunctions.StringToDouble(asTmp[j]);
                                else lParms[i++] = ConversionFunctions.GetPiedPouce(asTmp[j]) / 25.4;
                                j++;  //Param suivant ds prefixe
                            } while (j < asTmp.Length);


                            //----------------
                            //REFORMATER LES DIMENSIONS 
                            //- initier avec 1. En métric on ne doit rien faire - 25.4 en pied/pouce

                            profileRow = new Profile_Row(profileTable.GetTable());

                            double dFctConvertion = 1d;
                            if (!bMetric) dFctConvertion = 25.4;

                            var dRecord = drPrfAuto;

                            profileRow.PRF_CAT = dRecord["PRF_CAT"];
                            profileRow.PRF_DES = dRecord["PRF_DES"];

                            // ml takes the template cell, the unit factor, the count and the
                            // parsed dimensions to produce each dimensioned field; fields copied
                            // directly from the record are not dimension-driven.
                            profileRow.PRF_H = ml(dRecord["PRF_H"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_B = ml(dRecord["PRF_B"], dFctConvertion, iNbParam, lParms);

                            profileRow.PRF_C = ml(dRecord["PRF_C"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_A = ml(dRecord["PRF_A"], dFctConvertion, iNbParam, lParms);

                            profileRow.PRF_E = ml(dRecord["PRF_E"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_R = ml(dRecord["PRF_R"], dFctConvertion, iNbParam, lParms);


                            profileRow.PRF_TR1 = dRecord["PRF_TR1"];
                            profileRow.PRF_PRC = dRecord["PRF_PRC"];

                            profileRow.PRF_C1 = ml(dRecord["PRF_C1"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_A1 = ml(dRecord["PRF_A1"], dFctConvertion, iNbParam, lParms);

                            // An on-the-fly row is always built with PRF_VIS at 0, which keeps it
                            // apart from rows GetTubeProfile treats as locked (PRF_VIS == 1).
                            profileRow.PRF_VIS = 0;
                            profileRow.PRF_EX = dRecord["PRF_EX"];

                            profileRow.PRF_EY = dRecord["PRF_EY"];
                            profileRow.PRF_TR = dRecord["PRF_TR"];

                            profileRow.PRF_R2 = ml(dRecord["PRF_R2"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_NAM = profileName;

                            profileRow.PRF_H1 = ml(dRecord["PRF_H1"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_B1 = ml(dRecord["PRF_B1"], dFctConvertion, iNbParam, lParms);

                            profileRow.PRF_E1 = ml(dRecord["PRF_E1"], dFctConvertion, iNbParam, lParms);
                            profileRow.PRF_R1 = ml(dRecord["PRF_R1"], dFctConvertion, iNbParam, lParms);

                            profileRow.PRF_PRC = dRecord["PRF_PRC"];
                            profileRow.PRF_UNI = dRecord["PRF_UNI"];

                            profileRow.PRF_PRC1 = dRecord["PRF_PRC1"];


                            // Weight is computed last, after every dimension field has been set.
                            profileRow.ComputeWeight();
                        }
                    }

                    // Runs whether or not a row was built; an exception thrown before this
                    // point has the reader disposed in the catch below.
                    drPrfAuto.Close();
                    drPrfAuto.Dispose();
                }

            }
            catch
            {
                drPrfAuto?.Dispose();
            }

            return profileRow;
        }

        /// <summary>
        /// Get infos profil auto
        /// Retourne les parametres du profilé et la dernière version de la configuration profil auto
        /// </summary>
        /// <param name="drPrfAuto"></param>
        /// <param name="sBradavanParam"></param>
        /// <param name="iNbParam"></param>
        /// <param name="cat"></param>
        /// <param name="prfUnit">retournée par référence</param>
        /// <returns></returns>
        public static bool GetInfosProfileAuto(System.Data.Common.DbDataReader drPrfAuto, out int iNbParam, out string sBradavanParam, out Profile_Category cat, out Unite prfUnit)
        {
            cat = Profile_Category.Profile_Category_INVALIDE;

            sBradavanParam = string.Empty;
            iNbParam = 0;
            prfUnit = Unite.Unite_METRIQUE;

            string[] asValue = new string[13];

            try
            {
                // Only the first row is read; the caller reads the remaining columns from the same
                // reader afterwards, so it must not be advanced again.
                if (drPrfAuto.Read())
                {
                    string sFieldName = null;   // 'nom du champ ds la table ConfParam
                    var dFactorConversion = 1d;    // facteur de conversion

                    cat = drPrfAuto[Profile.Names.PRF_CAT].ToProfileCategory(Profile_Category.Profile_Category_INVALIDE);
                    // PRF_UNI true marks an imperial template, whose position cells are stored
                    // multiplied by 25.4.
                    if (Convert.ToBoolean(drPrfAuto[Profile.Names.PRF_UNI]))
                    {
                        dFactorConversion = 25.4; //conversion métric -> pied/pouce
                        prfUnit = Unite.Unite_POUCE;
                    }

                    var aTmp = new string[] { Profile.Names.PRF_H,
                                              Profile.Names.PRF_B,
                                              Profile.Names.PRF_A,
                                              Profile.Names.PRF_C,
                                              Profile.Names.PRF_D,
                                              Profile.Names.PRF_E,
                                              Profile.Names.PRF_R,
                                              Profile.Names.PRF_H1,
                                              Profile.Names.PRF_B1,
                                              Profile.Names.PRF_R2,
                                              Profile.Names.PRF_EX,
                                              Profile.Names.PRF_EY,
                                              Profile.Names.PRF_TR };

                    int ii;

                    var iPtr = 0;
                    do
                    {
                        sFieldName = aTmp[iPtr];

                        // Each template cell holds the 1-based position of a dimension in the
                        // name, stored scaled by the unit factor; dividing by 25.4 in imperial and
                        // rounding recovers the index, e.g. 50.8 / 25.4 = 2 means the second
                        // dimension. Zero or negative leaves the field fixed. asValue has 13
                        // slots, so an index of 13 or more throws and the catch returns false.
                        ii = Convert.ToInt32(ValvoNia.Base.Tools.Math.Round(Convert.ToDouble(drPrfAuto[Profile.Names.PRF_CBN + sFieldName].ToString()) / dFactorConversion, 2, false));

                        if (ii > 0)
                        {
                            // Several fields can share one position; the first one found counts
                            // toward iNbParam and later ones are appended with the pair separator,
                            // so iNbParam counts distinct positions rather than fields.
                            if (asValue[ii] == null)
                            {
                                iNbParam = iNbParam + 1;                //memoriser le nb de vraiables
                                asValue[ii] = sFieldName;

                            }
                            else
                            {
                                var _with6 = asValue;
                                _with6[ii] = _with6[ii] + Globals.ProfileAutoPairSeparator + sFieldName;
                            }
                        }

                        iPtr++; //nom du champ ds la table ParProf
                    } while (iPtr < aTmp.Length);



                    // j starts at 1 because position 0 is never filled; the list is built from
                    // positions 1 to iNbParam, which assumes the positions used are contiguous
                    // from 1. A gap puts a null entry in the list.
                    var j = 1;
                    if (!(j == 0))
                    {
                        do
                        {
                            if (j > 1)
                                sBradavanParam = sBradavanParam + Globals.ProfileAutoPairSeparator; //Si plusieurs champs correspondent au même ordre en met un séparateur

                            sBradavanParam = sBradavanParam + asValue[j];
                            j++;
                        } while (j <= iNbParam);
                    }

                    //---
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion


        #region Proc de génération des profilés auto

        /// <summary>
        /// TROUVE ou GÉNÈRE le profilé tuteur en auto-profil standard
        /// </summary>
        /// <param name="partProfileName"></param>
        /// <param name="partUnit"></param>
        /// <returns></returns>
        public static Profile_Row GetTubeProfile(string partProfileName, Unite partUnit)
        {


            var profileTable = GetByNam(partProfileName);


            if (profileTable.Count > 0)
            {
                //'Le profilé existe déjà. Automatiquement réutilisé
                if (profileTable[0].PRF_VIS.ToInt32(0) == 1)
                {
                    //'Postes en cours sur la production.
                    //'On ne touche plus à rien. (cela peut nécessiter une compilation et risque de mettre à jour les postes en cours impactés par cette nouveauté)
                    //'Ds ce cas on sort directement et on retourne le tube.
                    //'(Ce bloc dt être placé avant l'appel à la proc de verif car sinon les tubes type TE000-035x080X80 seraient impactés)

                    return profileTable[0];
                }
            }


            string sStandardPrefix = null, sDimsOfPrefix = null;
            int iReuseProfileTableId = 0;

            #region VERIF POSSIBILITE CRÉATION FACTORY

            // Invalid names fall through to a null return; for valid names outside the tube
            // prefixes nothing is created, and the row is looked up by name only.
            if (bPrfNamValide(partProfileName))
            {
                var tubes = new[] { Param.SquareTubesPrefix, Param.RectangularTubesPrefix, Param.RoundTubesPrefix };
                string standardPrefix;
                string dimsOfPrefix;
                GetPrefixe(partProfileName, out standardPrefix, out dimsOfPrefix);

                //---
                if (tubes.Contains(standardPrefix))
                {
                    #region TUBES

                    profileTable = GetByNam(standardPrefix + Globals.ProfileAutoConfigTableName);

                    // Creates the tube template if it is missing and saves it before the
                    // template's unit is compared below.
                    GetOrBuildTubeProfileAuto(profileTable, standardPrefix);
                    profileTable.FactorySave();

                    if (profileTable.Count > 0)
                    {
                        string sSeparateur = string.Empty;
                        const string SEPARATE_VALUE = "x";

                        // When the template's unit differs from the part's unit, each dimension is
                        // rewritten in the other unit and rejoined with "x", so the name matches
                        // the template's format. Only '*', 'x' and 'X' are treated as dimension
                        // separators here.
                        if (profileTable[0].PRF_UNI.ToEnumType<Unite>(Unite.Unite_METRIQUE) != partUnit)
                        {
                            #region BUILD VALEURS SOUS MDIMENSION

                            //DECOUPE
                            var DimsSplit = dimsOfPrefix.Split(new[] { '*', 'x', 'X' });

                            for (int j = 0; j < DimsSplit.Length; j++)
                            {
                                if (sSeparateur != string.Empty)
                                    sSeparateur += SEPARATE_VALUE;

                                if (partUnit == Unite.Unite_METRIQUE)
                                    sSeparateur += ConversionFunctions.SetPiedPouce(DimsSplit[j].ToDouble(0d));
                                else if (partUnit == Unite.Unite_POUCE)
                                    sSeparateur += $"{ConversionFunctions.GetPiedPouce(DimsSplit[j])}\""; //RECUPERE DECIMALE LIE AU FORMAT (ex : 0.25->0-1/4)

                            }

                            partProfileName = standardPrefix + sSeparateur;

                            #endregion

                        }

                        //---
                        CreeProfileAutoSiNecessaire(partProfileName, true, out sStandardPrefix, out sDimsOfPrefix, out iReuseProfileTableId);
                    }

                    #endregion
                }

                #endregion

                #region Retourner le profilé

                //--

                if (iReuseProfileTableId > 0)
                    return GetById(iReuseProfileTableId).GetFirst();
                else
                    return GetByNam(partProfileName).GetFirst();


                #endregion
            }

            //---
            return null;
        }

        /// <summary>
        /// Retourne le profilé RGK auto correspondant au tubulaire choisi
        /// </summary>
        /// <param name="profileTable">Table des profilés à checker</param>
        /// <param name="standardFlatsPrefix">Prefixe profil [RGK000-{dimensions}] auto. Seules les dimensions doivent être définies.</param>
        /// <returns></returns>
        /// <remarks>Le profil auto est crée s'il n'existe pas.</remarks>
        public static Profile_Row GetOrBuildFlatStdProfileAuto(Profile_Table profileTable, string standardFlatsPrefix)
        {
            Profile_Row profileRow = null;

            if (profileTable == null)
                throw new ArgumentNullException();

            if (!string.IsNullOrEmpty(standardFlatsPrefix))
            {

                var sPrefixToSeek = standardFlatsPrefix.Trim() + Globals.ProfileAutoConfigTableName;


                //Qd un profilé s'appelle "RGK000-050X050X015", le prefixe du profilé est RGK000 et la dimension obtenue est 050X050X015

                //'Verif si c'est un prefixe connu
                if (profileTable.Count > 0)
                {
                    // A table holding just the template row is matched directly; otherwise the
                    // search uses the primary key, and only when that key is the single PRF_NAM
                    // column. With any other key layout no match is found and a duplicate template
                    // can be added.
                    if (profileTable.Count == 1 && profileTable[0].PRF_NAM.ToString().Trim() == sPrefixToSeek)
                        profileRow = profileTable[0];
                    else
                    {
                        //Le profile existe-t-il dj
                        if (profileTable.GetTable().PrimaryKey != null)
                            if (profileTable.GetTable().PrimaryKey.Length == 1)
                                if (profileTable.GetTable().PrimaryKey[0].ToString().Trim() == Names.PRF_NAM)
                                    profileRow = profileTable.FindPrimaryKey(new object[] { sPrefixToSeek });
                    }
                }



                //'-- Non - Ajouter le profil auto tubulaire correspondant
                if (profileRow == null)
                {
                    profileRow = new Profile_Row(profileTable.GetTable());

                    profileRow.PRF_NAM = sPrefixToSeek;

                    profileRow.PRF_CAT = 'Y';

                    // Template cells hold dimension positions scaled by the unit factor: H is
                    // position 1 and A is position 2, i.e. 25.4 and 50.8 in imperial. Any unit
                    // other than these two leaves them unset.
                    if (Param.Unite == Unite.Unite_POUCE)
                    {
                        profileRow.PRF_H = 25.4;
                        profileRow.PRF_A = 50.8;
                    }
                    else if (Param.Unite == Unite.Unite_METRIQUE)
                    {
                        //les tuteurs sont stockés en métrique
                        profileRow.PRF_H = 1d;
                        profileRow.PRF_A = 2d;
                    }

                    // The template's unit follows the current Param.Unite at creation time, not
                    // the part's unit.
                    profileRow.PRF_UNI = (int)Param.Unite;

                    // The row is only added to the table here; persisting it is up to the caller,
                    // as GetTubeProfile does with FactorySave.
                    profileTable.NewRow(profileRow);
                }
            }

            return profileRow;
        }

        public static Profile_Row GetOrBuildTubeProfileAuto(Profile_Table profileTable, string tubePrefix)
        {
            Profile_Row profileRow = null;

            if (profileTable == null)
                throw new ArgumentNullException();

            if (!string.IsNullOrEmpty(tubePrefix))
            {

                var sPrefixToSeek = tubePrefix.Trim() + Globals.ProfileAutoConfigTableName;


                //Qd un profilé s'appelle "TE000-050X050X015", le prefixe du profilé est TE000 et la dimension obtenue est 050X050X015

                //'Verif si c'est un prefixe connu
                if (profileTable.Count > 0)
                {
                    if (profileTable.Count == 1 && profileTable[0].PRF_NAM.ToString().Trim() == sPrefixToSeek)
                        profileRow = profileTable[0];
                    else
                    {
                        //Le profile existe-t-il dj
                        if (profileTable.GetTable().PrimaryKey != null)
                            if (profileTable.GetTable().PrimaryKey.Length == 1)
                                if (profileTable.GetTable().PrimaryKey[0].ToString().Trim() == Names.PRF_NAM)
                                    profileRow = profileTable.FindPrimaryKey(new object[] { sPrefixToSeek });
                    }
                }



                //'-- Non - Ajouter le profil auto tubulaire correspondant
                if (profileRow == null)
                {
                    profileRow = new Profile_Row(profileTable.GetTable());


                    profileRow.PRF_NAM = sPrefixToSeek;


                    //'Setter en type tubulaire
                    profileRow.PRF_CAT = 'E';

                    double dFactorConversion = 1d;

                    if (Param.Unite == Unite.Unite_POUCE)
                        dFactorConversion = 25.4d;

                    // Round tubes use category 'F' and two positions (H, A); square and
                    // rectangular tubes keep 'E' and use three (H, B, A).
                    if (tubePrefix == Param.RoundTubesPrefix)
                    {
                        profileRow.PRF_CAT = 'F';
                        profileRow.PRF_H = 1d * dFactorConversion;
                        profileRow.PRF_A = 2d * dFactorConversion;
                    }
                    else
                    {
                        profileRow.PRF_H = 1d * dFactorConversion;
                        profileRow.PRF_B = 2d * dFactorConversion;
                        profileRow.PRF_A = 3d * dFactorConversion;
                    }


                    profileRow.PRF_UNI = (int)Param.Unite;

                    profileTable.NewRow(profileRow);
                }
            }

            return profileRow;

        }

        public static Profile_Row GetOrBuildPlateProfileAuto(Profile_Table profileTable, string platePrefix)
        {
            Profile_Row profileRow = null;

            if (profileTable == null)
                throw new ArgumentNullException();

            if (!string.IsNullOrEmpty(platePrefix))
            {

                // Unlike the tube and flat versions, the prefix is not trimmed, so surrounding
                // spaces become part of the name searched for.
                var sPrefixToSeek = platePrefix + Globals.ProfileAutoConfigTableName;


                //Qd un profilé s'appelle "PL-000-050X050X015", le prefixe du profilé est PL-000 et la dimension obtenue est 050X050X015

                //'Verif si c'est un prefixe connu
                if (profileTable.Count > 0)
                {
                    if (profileTable.Count == 1 && profileTable[0].PRF_NAM.ToString().Trim() == sPrefixToSeek)
                        profileRow = profileTable[0];
                    else
                    {
                        //Le profile existe-t-il dj
                        if (profileTable.GetTable().PrimaryKey != null)
                            if (profileTable.GetTable().PrimaryKey.Length == 1)
                                if (profileTable.GetTable().PrimaryKey[0].ToString().Trim() == Names.PRF_NAM)
                                    profileRow = profileTable.FindPrimaryKey(new object[] { sPrefixToSeek });
                    }
                }



                //'-- Non - Ajouter le profil auto plh correspondant
                if (profileRow == null)
                {
                    profileRow = new Profile_Row(profileTable.GetTable());

                    profileRow.PRF_NAM = sPrefixToSeek;

                    //'Setter en type plh
                    profileRow.PRF_CAT = 'R';

                    // A plate has a single position, A; in imperial it is stored as 1 × 25.4.
                    if (Param.Unite == Unite.Unite_POUCE)
                        profileRow.PRF_A = 25.4;
                    else if (Param.Unite == Unite.Unite_METRIQUE)
                    {
                        profileRow.PRF_A = 1d;  //Les plats (PL) sont stockés en métric        
                    }
                    profileRow.PRF_UNI = (int)Param.Unite;
                    profileTable.NewRow(profileRow);
                }
            }


            return profileRow;
        }
        #endregion


    }
}
