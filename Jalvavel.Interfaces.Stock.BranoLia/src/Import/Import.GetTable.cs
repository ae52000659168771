/*
 * Routes named table requests to LiaisonStock_Factory queries, runs one nesting refresh action,
 * and holds helpers for equivalence lookups, the correspondence dialog and a planning test, plus
 * three small holder classes compared by key. GetTable first narrows by name length and sometimes
 * by one character, then confirms the exact name before calling the query. A null or unmatched
 * name gives null. The equivalence helpers read Param flags and the current nestingRow, so both
 * must be set before they are called.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

#endregion

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport, INestDorrevikImport
    {
        public DataTable GetTable(string table, SpDbParameterCollection bradavanParameter)
        {
            // A null name skips the dispatch and falls through to the null return.
            if (table != null)
                switch (table.Length)
                {
                    case 14:
                        // All three length-14 names start with "LiaisonPlm_", which is 11
                        // characters, so index 11 is the first one that differs: 'S' for Sel, 'A'
                        // for Aff and 'P' for Pro.
                        switch (table[11])
                        {
                            case 'S':
                                if (table == "LiaisonPlm_Sel")
                                    return LiaisonStock_Factory.GetWorkstationRemonte(bradavanParameter);
                                break;
                            case 'A':
                                if (table == "LiaisonPlm_Aff")
                                    return LiaisonStock_Factory.GetProjectRemonte(bradavanParameter);
                                break;
                            case 'P':
                                if (table == "LiaisonPlm_Pro")
                                    return LiaisonStock_Factory.GetProfileRemonte(bradavanParameter);
                                break;
                        }

                        break;
                    case 26:
                    case 30:
                        // Lengths 26 and 30 share this switch because both names have
                        // "LiaisonPlm_Pro_" as their first 15 characters. Index 15 is 'M' in
                        // "LiaisonPlm_Pro_Mvt_Affaire" (26 characters) and 'A' in
                        // "LiaisonPlm_Pro_Aff_Mvt_Affaire" (30 characters). The exact comparison
                        // then rejects, for example, a 30-character name with 'M' at that index.
                        switch (table[15])
                        {
                            case 'M':
                                if (table == "LiaisonPlm_Pro_Mvt_Affaire")
                                    return LiaisonStock_Factory.GetProfileMvtAffaire(bradavanParameter);
                                break;
                            case 'A':
                                if (table == "LiaisonPlm_Pro_Aff_Mvt_Affaire")
                                    return LiaisonStock_Factory.GetProjectMvtAffaire(bradavanParameter);
                                break;
                        }

                        break;
                    case 11:
                        // Both length-11 names differ at their first character, 'B' for
                        // "BarStockSel" and 'C' for "ConfigPiece".
                        switch (table[0])
                        {
                            case 'B':
                                if (table == "BarStockSel")
                                    return LiaisonStock_Factory.GetBarsRemonte(bradavanParameter);
                                break;
                            case 'C':
                                if (table == "ConfigPiece")
                                    return LiaisonStock_Factory.GetPartsRemonte(bradavanParameter);
                                break;
                        }

                        break;
                    case 18:
                        if (table == "InfoDorrevikClient")
                            return LiaisonStock_Factory.GetCorrespoAvecProduit();
                        break;
                    // Three names are 20 characters long, so they are compared in turn without a
                    // character switch.
                    case 20:
                        if (table == "Correspondence_Table")
                            return LiaisonStock_Factory.GetCorrespoPLM();
                        if (table == "LiaisonPlm_ListeFile")
                            return LiaisonStock_Factory.GetFiles4OneTrackingId(bradavanParameter);
                        if (table == "NestingTableToUpdate")
                            return LiaisonStock_Factory.GetNestingUpdate(
                                (LinkDllLoader.Deserialize(LinkRow.LNK_OPT.ToString(), typeof(Options)) as Options)
                                .Warehouse);
                        break;
                    case 15:
                        if (table == "MVT_AFF_PERIODE")
                            return LiaisonStock_Factory.GetMvtAffPeriode(bradavanParameter);
                        break;
                }

            // This is reached for a null name, an unknown length, or a name that passed the length
            // and character checks but not the exact comparison.
            return null;
        }

        public SP_DataTable GetSpTable(string table, SpDbParameterCollection bradavanParameter)
        {
            // Only this one name is served as an SP_DataTable. Every other name returns null.
            if (table == "DossierSuividi_Read")
                return LiaisonStock_Factory.GetTrackingIdData(bradavanParameter);
            return null;
        }

        public void ProcessAction(string action)
        {
            // Any action other than "REFRESH_NESTING" does nothing. This one deletes the nesting
            // update process for the warehouse named in the link options, the same options
            // GetTable uses for "NestingTableToUpdate".
            if (action == "REFRESH_NESTING")
                LiaisonStock_Factory.DeleteNestingUpdateProcess(
                    (LinkDllLoader.Deserialize(LinkRow.LNK_OPT.ToString(), typeof(Options)) as Options).Warehouse);
        }


        /// <summary>
        /// Returns the material equivalences for the current nesting row's MEF_ID, but only when
        /// both EquivNuance and MebDistinctMaterial are on and the table has rows. Callers get null
        /// both when the feature is off and when nothing matches.
        /// </summary>
        private Equivalence_Table GetEquivMaterial()
        {
            Equivalence_Table ret = null;

            if (Param.EquivNuance && Param.MebDistinctMaterial)
            {
                ret = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32(0));

                if (ret.Count > 0)
                    return ret;
            }

            return null;
        }

        /// <summary>
        /// Works like GetEquivMaterial, but it depends on the single EquivProfile flag and queries
        /// profile equivalences.
        /// </summary>
        private Equivalence_Table GetEquivProfile()
        {
            Equivalence_Table ret = null;

            if (Param.EquivProfile)
            {
                ret = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32(0));
                if (ret.Count > 0)
                    return ret;
            }

            return null;
        }


        private void OpenCorrespondenceManager()
        {
            // The dialog receives the correspondence, profile, material and treatment tables in
            // export mode. The flag is true only when ExecutionClass is 1. Load runs before the
            // modal ShowDialog, and the using block disposes the form once it closes.
            using (var FormCorrespoManager =
                new FormCorrespoManager(_correspoTable, profileTable, materialTable, treatmentTable,
                    options.ExecutionClass == 1, CorrespoMode.Export))
            {
                FormCorrespoManager.Load();
                FormCorrespoManager.ShowDialog();
            }
        }


        private bool TestPlanning(Neststk_Row p)
        {
            // A nesting row counts as planning only when NST_TYP converts to 0 or 9.
            return p.NST_TYP.ToInt32(0) == 0 || p.NST_TYP.ToInt32(0) == 9;
        }
    }


    /// <summary>
    /// Groups Neststk rows under one product key. Equality compares only the key, so two instances
    /// with different row lists are equal.
    /// </summary>
    internal class MultiProduit : IEquatable<MultiProduit>
    {
        private string _cleProdSp;

        /// <summary>
        /// The list is created once and handed out by reference through BradavanNestDorrevikRow, so
        /// callers add rows to it directly.
        /// </summary>
        private List<Neststk_Row> bradavanNestDorrevikRow = new List<Neststk_Row>();

        public MultiProduit(string cleProdSp)
        {
            _cleProdSp = cleProdSp;
        }

        public string CleProdSp => _cleProdSp;

        public List<Neststk_Row> BradavanNestDorrevikRow => bradavanNestDorrevikRow;

        public bool Equals(MultiProduit other)
        {
            return _cleProdSp == other.CleProdSp;
        }
    }

    /// <summary>
    /// Records an update for one nesting id. Equality uses only NesId, and CleProduit and
    /// NestingType play no part in it.
    /// </summary>
    internal class UpdateNestDorrevikRow : IEquatable<UpdateNestDorrevikRow>
    {
        private int _nesId;


        public UpdateNestDorrevikRow(int id)
        {
            _nesId = id;
        }

        public int NesId
        {
            get => _nesId;

            set => _nesId = value;
        }

        public string CleProduit { get; set; }

        public int NestingType { get; set; }

        public bool Equals(UpdateNestDorrevikRow other)
        {
            return _nesId == other.NesId;
        }
    }

    /// <summary>
    /// Keeps the two minimum lengths for one profile key, both starting at 0. Equality compares
    /// only the key and ignores the lengths.
    /// </summary>
    internal class ProfilProcess : IEquatable<ProfilProcess>
    {
        private string _cle;
        private double _minLength = 0;
        private double _minBizLength = 0;

        public ProfilProcess(string cle)
        {
            _cle = cle;
        }

        public string CleProdSp
        {
            get => _cle;

            set => _cle = value;
        }

        public double MinLength
        {
            get => _minLength;
            set => _minLength = value;
        }

        public double MinBizLength
        {
            get => _minBizLength;
            set => _minBizLength = value;
        }

        public bool Equals(ProfilProcess other)
        {
            return _cle == other.CleProdSp;
        }
    }
}
