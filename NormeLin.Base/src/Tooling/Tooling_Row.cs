/*
 * Wraps one tool row and reads its TOL_COR code as a Usinage machining type. Setting TOL_COR also
 * recomputes the TOL_FCT_DRV flag from the new type. Three static helpers group the Usinage values
 * into families. GetMainTooling collapses a variant to its family head. IsMainTooling checks
 * whether a value is already a head. GetListForMainTooling expands a head back into its variants,
 * so those two switches have to list the same members per family.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Tooling
{
    [DebuggerDisplay("TOL_ID={this.TOL_ID}, TOL_NAM={this.TOL_NAM}")]
    public class Tooling_Row : Row
    {
        #region Colonnes de la table
        // the column that WorkstationView relates the tool table and the workstation-tool table (WSTOOL: WS_ID, TOL_ID) on
        public const string CODE_COL = "TOL_ID";
        // The tool-name column under another version's name (141's part tool grid shows it in its tool search column).
        public const string cFLD_TOL_NOM = "TOL_NAM";

        // The workstation-tool id of another version that NormeLin.Plm's production compares (chosen: the column named after itself).
        public object WST_ID => this["WST_ID"];


        /// <summary>
        /// TOL_ID, TOL_STD and WST_ID have no setter, so this class can read them but never writes
        /// them.
        /// </summary>
        public object TOL_ID
        {
            get
            {
                return this["TOL_ID"];
            }
        }
        public object CPY_ID
        {
            get
            {
                return this["CPY_ID"];
            }
            set
            {
                this["CPY_ID"] = value;
            }
        }
        public object TOL_NAM
        {
            get
            {
                return this["TOL_NAM"];
            }
            set
            {
                this["TOL_NAM"] = value;
            }
        }
        public object TOL_DES
        {
            get
            {
                return this["TOL_DES"];
            }
            set
            {
                this["TOL_DES"] = value;
            }
        }
        public object TOL_COR
        {
            get
            {
                return this["TOL_COR"];
            }
            set
            {
                this["TOL_COR"] = value;

                // The flag is derived from Usinage, which reads back the value just stored, so it
                // has to follow the assignment above. TOL_FCT_DRV becomes 1 only for AucunUsinage
                // or AucunOutillage, and 0 for every other type.
                if (Usinage == Usinage.AucunUsinage || Usinage == Usinage.AucunOutillage)
                {
                    this["TOL_FCT_DRV"] = 1;
                }
                else
                {
                    this["TOL_FCT_DRV"] = 0;
                }
            }
        }

        public Usinage Usinage
        {
            // The stored code is converted with ToInt32, with 0 passed as the default, and then
            // cast to Usinage. An integer with no matching member still casts without error and
            // simply matches no case below.
            get { return (Usinage)this["TOL_COR"].ToInt32(0); }
        }
        public object TOL_STD
        {
            get
            {
                return this["TOL_STD"];
            }
        }
        public object TOL_COD
        {
            get
            {
                return this["TOL_COD"];
            }
            set
            {
                this["TOL_COD"] = value;
            }
        }

        public object TRT_ID
        {
            get
            {
                // When ContainProperty reports no TRT_ID, DBNull.Value is returned, so callers can
                // treat a missing column like a null value.
                if (ContainProperty("TRT_ID"))
                    return this["TRT_ID"];
                else
                    return DBNull.Value;
            }
        }
        public object PNT_ID
        {
            get
            {
                // Same fallback as TRT_ID: DBNull.Value when ContainProperty reports no PNT_ID.
                if (ContainProperty("PNT_ID"))
                    return this["PNT_ID"];
                else
                    return DBNull.Value;
            }
        }


        #endregion

        #region Constructeur

        public Tooling_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public Tooling_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }

        #endregion
        public override void SetDefaultValue()
        {
            // Going through the TOL_COR setter instead of the indexer means a new row also gets
            // TOL_FCT_DRV computed for code 0.
            this.TOL_COR = 0;
        }

        /// <summary>
        /// A type is a main tool when GetMainTooling returns it unchanged. That holds for each
        /// family head, such as Plieuse, and for every value listed in no case, such as
        /// AucunUsinage, which counts as its own head.
        /// </summary>
        public static bool IsMainTooling(Usinage tooling)
        {
            return (tooling == GetMainTooling(tooling));
        }

        public static Usinage GetMainTooling(Usinage tooling)
        {
            Usinage res = tooling;

            // Each variant maps to its family head. Any value not listed, heads included, falls
            // through and keeps its input value in res. For example, Decoupelaser4 gives
            // DecoupeLaser, Roules_Cintre gives Roules, and DecoupeLaser gives DecoupeLaser.
            switch (tooling)
            {
                case Usinage.FD_Plieuse_Tole:
                case Usinage.Plieuse_sans_detection:
                    res = Usinage.Plieuse;
                    break;
                case Usinage.FD_DecoupeLaser:
                case Usinage.Decoupelaser2:
                case Usinage.DecoupeLaserDe3By:
                case Usinage.Decoupelaser4:
                case Usinage.DecoupeLaserDeRaboutage:
                case Usinage.DecoupeLaserPlan:
                case Usinage.Decoupelaser2Tetes:
                case Usinage.DecoupeLaser3By:
                case Usinage.Decoupelaser2Rapid:
                case Usinage.DecoupeLaserMarquage:
                case Usinage.Decoupelaser_Nesting:
                    res = Usinage.DecoupeLaser;
                    break;
                case Usinage.Roules_Tole:
                case Usinage.Roules_Cornieres:
                case Usinage.Roules_Chassis:
                case Usinage.Roules_Cornieres_Cintrees:
                case Usinage.Roules_Cintre:
                    res = Usinage.Roules;
                    break;
                case Usinage.FD_Poincon_Tole:
                case Usinage.Poincon_fond_de_canal:
                case Usinage.FD_Poincon_Trou:
                    res = Usinage.Poincon;
                    break;
                case Usinage.FD_Cisaille_Tole:
                case Usinage.Cisaille_fond_de_canal:
                case Usinage.FD_Cisaille_Cornieres:
                case Usinage.FD_Cisaille_Prisme:
                    res = Usinage.Cisaille;
                    break;
                case Usinage.FD_Scie_Tole:
                case Usinage.Scie_fond_de_canal:
                    res = Usinage.Scie;
                    break;
                case Usinage.FD_Soudure:
                case Usinage.Soudure_fond_de_canal:
                case Usinage.Soudure_Cornieres:
                    res = Usinage.Soudure;
                    break;
                case Usinage.FA_Bancs_Marquage:
                case Usinage.FA_Bancs_Entreposage:
                case Usinage.FA_Bancs_Assemblage:
                case Usinage.FA_Bancs_Pliage:
                case Usinage.FA_Bancs_Sertissage:
                    res = Usinage.FA_Bancs;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Returns the family of a main tool, starting with the head itself unless addMaintTooling
        /// is false. For example, Scie gives Scie, FD_Scie_Tole and Scie_fond_de_canal, or only the
        /// two variants when the flag is false.
        /// </summary>
        public static List<Usinage> GetListForMainTooling(Usinage mainTooling, Boolean addMaintTooling = true)
        {
            // Variants such as FD_Soudure are rejected with an Exception because they are not
            // family heads. A head with no case below, such as AucunUsinage, passes this check and
            // yields only itself, or an empty list when addMaintTooling is false.
            if (IsMainTooling(mainTooling) == false)
                throw new Exception("L'outil doit être un outil principal !");

            List<Usinage> list = new List<Usinage>();

            if (addMaintTooling)
                list.Add(mainTooling);

            // Each case must list the same variants as the matching group in GetMainTooling, or
            // the two directions disagree. The order inside a family differs from that switch:
            // FD_Poincon_Trou comes before Poincon_fond_de_canal, and FA_Bancs_Assemblage comes
            // before FA_Bancs_Entreposage. Callers that rely on position get this order.
            switch (mainTooling)
            {
                case Usinage.Plieuse:
                    list.Add(Usinage.FD_Plieuse_Tole);
                    list.Add(Usinage.Plieuse_sans_detection);
                    break;
                case Usinage.DecoupeLaser:
                    list.Add(Usinage.FD_DecoupeLaser);
                    list.Add(Usinage.Decoupelaser2);
                    list.Add(Usinage.DecoupeLaserDe3By);
                    list.Add(Usinage.Decoupelaser4);
                    list.Add(Usinage.DecoupeLaserDeRaboutage);
                    list.Add(Usinage.DecoupeLaserPlan);
                    list.Add(Usinage.Decoupelaser2Tetes);
                    list.Add(Usinage.DecoupeLaser3By);
                    list.Add(Usinage.Decoupelaser2Rapid);
                    list.Add(Usinage.DecoupeLaserMarquage);
                    list.Add(Usinage.Decoupelaser_Nesting);
                    break;
                case Usinage.Roules:
                    list.Add(Usinage.Roules_Tole);
                    list.Add(Usinage.Roules_Cornieres);
                    list.Add(Usinage.Roules_Chassis);
                    list.Add(Usinage.Roules_Cornieres_Cintrees);
                    list.Add(Usinage.Roules_Cintre);
                    break;
                case Usinage.Cisaille:
                    list.Add(Usinage.FD_Cisaille_Tole);
                    list.Add(Usinage.Cisaille_fond_de_canal);
                    list.Add(Usinage.FD_Cisaille_Cornieres);
                    list.Add(Usinage.FD_Cisaille_Prisme);
                    break;
                case Usinage.Scie:
                    list.Add(Usinage.FD_Scie_Tole);
                    list.Add(Usinage.Scie_fond_de_canal);
                    break;
                case Usinage.Soudure:
                    list.Add(Usinage.FD_Soudure);
                    list.Add(Usinage.Soudure_fond_de_canal);
                    list.Add(Usinage.Soudure_Cornieres);
                    break;
                case Usinage.Poincon:
                    list.Add(Usinage.FD_Poincon_Tole);
                    list.Add(Usinage.FD_Poincon_Trou);
                    list.Add(Usinage.Poincon_fond_de_canal);
                    break;
                case Usinage.FA_Bancs:
                    list.Add(Usinage.FA_Bancs_Marquage);
                    list.Add(Usinage.FA_Bancs_Assemblage);
                    list.Add(Usinage.FA_Bancs_Entreposage);
                    list.Add(Usinage.FA_Bancs_Pliage);
                    list.Add(Usinage.FA_Bancs_Sertissage);
                    break;
            }

            // The list is built fresh on every call, so callers may change it without affecting
            // later results.
            return list;
        }
    }
}
