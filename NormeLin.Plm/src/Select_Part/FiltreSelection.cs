/*
 * Holds a part-selection filter and turns its lists into query condition text plus matching typed
 * parameters. Callers fill the public lists, either directly or from comma-separated text through
 * SetList, then call one sGetCondition method per list. Each call appends its parameters to the
 * shared bradavanParameter list and returns the clause fragment that refers to them. All fixed
 * text pieces of the clauses come from VariousResources keys. An empty list adds no parameters and
 * yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValvoNia.Base.Tools;
using ValvoNia.Base;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// Filter state is held in public fields, so callers read and write it directly; only
    /// PceNotInMef limits writes to its own assembly.
    /// </summary>
    public class FiltreSelection
    {
        /// <summary>
        /// pièces qui n'ont pas été importer dans MEF.
        /// </summary>
        private int miPceNotInMef = 2;

        /// <summary>
        /// Liste des statut sélectionner.
        /// </summary>
        public List<int> BradavanComStatut = new List<int>() { 0, 10, 20, 30, 40, 50,60 };

        /// <summary>
        /// Liste des statut de plan sélectionner.
        /// </summary>
        public List<int> BradavanDwgStatut = new List<int>() { 0, 10, 20, 30, 40, 50, 60 };

        /// <summary>
        /// Liste des repères sélectionnés.
        /// </summary>
        public List<string> BradavanRepere = new List<string>();
        /// <summary>
        /// Liste des typologies sélectionner.
        /// </summary>
        public List<string> BradavanTypologie = new List<string>();
        /// <summary>
        /// Liste des typologies sélectionner.
        /// </summary>
        public List<string> BradavanEncombrement = new List<string>();
        /// <summary>
        /// Liste des typologies secondaires sélectionner.
        /// </summary>
        public List<string> BradavanSecondaire = new List<string>();
        /// <summary>
        /// Liste des profile sélectionner.
        /// </summary>
        public List<string> BradavanProfil = new List<string>();
        /// <summary>
        /// Nuance sélectionner.
        /// </summary>
        public List<string> BradavanNuance = new List<string>();
        /// <summary>
        /// traitement sélectionner.
        /// </summary>
        public List<string> BradavanTraitement = new List<string>();
        /// <summary>
        /// Liste des epaisseurs sélectionner.
        /// </summary>
        public List<FiltreEpaisseur> BradavanEpaisseur = new List<FiltreEpaisseur>();
        /// <summary>
        /// Liste des groupes de fabrication des pièces sélectionner.
        /// </summary>
        public List<int> iBradavanGrpFab = new List<int>();
        /// <summary>
        /// Liste des outillages de perçage sélectionner.
        /// </summary>
        public List<int> iBradavanTooling = new List<int>();

        /// <summary>
        /// These int settings start at 2, the same starting value as miPceNotInMef; no method in
        /// this class reads them.
        /// </summary>
        public int iPlanConstruction = 2;
        public int iSousAssemblage = 2;
        public int iMasterPart = 2;
        public int iFinishedPieces = 2;
        public int idwgDeleveryDate = 2;
        /// <summary>
        /// Both delivery dates start as null, so a range is only present once a caller sets one.
        /// </summary>
        public DateTime? iDwgDeleveryStartDate = null;
        public DateTime? iDwgDeleveryEndDate = null;
        public int iNomenclatureOnly = 2;
        public bool bInversion = false;
        public string Name;
        /// <summary>
        /// ID starts at -1 and Name starts as null until a caller assigns them.
        /// </summary>
        public int ID = -1;
        /// <summary>
        /// pièces qui n'ont pas été importer dans MEF.
        /// </summary>
        public int PceNotInMef { get { return miPceNotInMef; } internal set { miPceNotInMef = value; } }

        /// <summary>
        /// Every starting value comes from the field initializers, so this constructor does nothing
        /// else.
        /// </summary>
        public FiltreSelection()
        {
        }

        /// <summary>
        /// Replaces the contents of the given list with the comma-separated pieces of sText, kept
        /// exactly as written. For example, "A, B" gives "A" and " B", and "A,,B" gives three
        /// entries, the middle one empty.
        /// </summary>
        public void SetList(List<string> bradavan, string sText)
        {
            // The list is cleared first, so an empty sText leaves it empty and never keeps entries
            // from an earlier call.
            bradavan.Clear();
            // A null sText passes this test and then throws when Split is called on it.
            if (sText != string.Empty)
            {
                string[] split = sText.Split(new Char[] { ',' });
                string spl = string.Empty;

                for (int i = 0; i < split.Length; i++)
                {
                    spl = split[i];
                    bradavan.Add(spl);
                }
            }
        }
        /// <summary>
        /// Builds a clause with one LIKE-style parameter per list entry, joined by OR. Appends each
        /// parameter to bradavanParameter and returns an empty string when the list is empty.
        /// </summary>
        public string sGetConditionChaine(string sConditionDef, string sParam, List<string> bradavan, List<ParameterSelect> bradavanParameter)
        {
            // For {"A","B"} the text is OR_1, condition 0, PARAM4, then OR_2, condition 1, PARAM4,
            // followed by one more PARAM4 after the loop.
            StringBuilder sbCondition = new StringBuilder();
            string sParamName;
            for (int i = 0; i < bradavan.Count; i++)
            {
                // Only the first entry gets the OR_1 opener, and each later entry is preceded by
                // OR_2.
                if (i == 0)
                {
                    sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_OR_1"));
                }
                else
                {
                    sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_OR_2"));
                }
                // The parameter name ends with the index, so a sParam reused in two calls on the
                // same bradavanParameter would give duplicate names.
                sParamName = StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM") + sParam + i.ToString();
                // Each value is first passed through StringToRowFilterLike, and the PARAM2 text is
                // then added to its end before it is stored as a String parameter.
                bradavanParameter.Add(new ParameterSelect(sParamName, System.Data.DbType.String, StringFunctions.StringToRowFilterLike(bradavan[i]) + StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM2")));
                sbCondition.Append(sConditionDef + StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM3") + sParamName);
                sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM4"));
            }
            // The extra closing piece is written only when there was at least one entry, so an
            // empty list still returns an empty string.
            if (bradavan.Count > 0)
            {
                sbCondition.Append( StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM4"));
            }
            return sbCondition.ToString();
        }

        /// <summary>
        /// Builds one clause for a list of ints in which sConditionDef appears only once, in the
        /// opener. For {10,20} with sParam "S", it writes PARAM5+sConditionDef+PARAM6, then name
        /// PARAM8+"S0", then PARAM7, then name PARAM8+"S1", and finally PARAM4. Both values are
        /// appended to bradavanParameter.
        /// </summary>
        public string sGetConditionInt(string sConditionDef, string sParam, List<int> bradavan, List<ParameterSelect> bradavanParameter)
        {
            StringBuilder sbCondition = new StringBuilder();
            string sParamName;
            for (int i = 0; i < bradavan.Count; i++)
            {
                if (i == 0)
                {
                    sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM5") + sConditionDef + 
                        StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM6"));
                }
                else
                {
                    sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM7"));
                }
                // Names end with the list index, so two calls that use the same sParam on one
                // parameter list give clashing names.
                sParamName = StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM8") + sParam + i.ToString();
                sbCondition.Append(sParamName);
                // The int value is stored with DbType.String.
                bradavanParameter.Add(new ParameterSelect(sParamName, System.Data.DbType.String, bradavan[i]));
            }
            if (bradavan.Count > 0)
            {
                sbCondition.Append( StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_PARAM4"));
            }
            return sbCondition.ToString();
        }

        /// <summary>
        /// Reads the class's own BradavanEpaisseur list rather than a passed list, and adds two
        /// parameters for each entry.
        /// </summary>
        public string sGetConditionEpaisseur(string sNomCat, string sNomChampA, string sNomChampUnit, List<ParameterSelect> bradavanParameter)
        {
            StringBuilder sbCondition = new StringBuilder();
            string sParamName;
            for (int i = 0; i < BradavanEpaisseur.Count; i++)
            {
                // The opener with sNomCat is written only before the first entry, and no separator
                // text is added between later entries.
                if (i == 0)
                {
                    sbCondition.Append(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM10") 
                        + sNomCat + StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM11"));
                }
                // Each fragment names the unit column and the value column, each followed by the
                // entry index i, so every entry i points at its own pair of indexed parameters.
                sParamName = StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM12") + sNomChampUnit + 
                    StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM13") + i.ToString() + 
                    StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM14") + sNomChampA + 
                    StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM15") + i.ToString() + 
                    StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM16");
                sbCondition.Append(sParamName);
                // The unit enum is cast to int and sent as Int32, and the thickness value is sent
                // as Double. The names of these two parameters come from the PARAM17 and PARAM18
                // keys plus the index.
                bradavanParameter.Add(new ParameterSelect(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM17") + i.ToString(), System.Data.DbType.Int32, (int)BradavanEpaisseur[i].Unite));
                bradavanParameter.Add(new ParameterSelect(StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM18") + i.ToString(), System.Data.DbType.Double, BradavanEpaisseur[i].Value));
            }
            // C_PARAM16 already ends each fragment, and it is written once more here only when the
            // list has at least one entry.
            if (BradavanEpaisseur.Count > 0)
            {
                sbCondition.Append( StringFunctions.VariousResources.GetString("SelectPart_FiltreSelection_Condition_C_PARAM16"));
            }
            return sbCondition.ToString();
        }
    }
}
