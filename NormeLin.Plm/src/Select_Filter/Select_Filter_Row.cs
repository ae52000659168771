using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Select_Part;
using Jalvavel.Fnc;
using System;
using System.Data;

namespace NormeLin.Plm.Select_Filter
{
    /// <summary>
    /// Représente une ligne de la table <see cref="Select_Filter_Table"/>.
    /// </summary>
    public class Select_Filter_Row : Row
    {
        #region Objets
        /// <summary>
        /// Gets or sets the SFI_ID <see cref="object"/> value in cell "SFI_ID".
        /// </summary>
        public object SFI_ID
        {
            get { return this["SFI_ID"]; }
        }
        /// <summary>
        /// Gets or sets the SFI_NAM <see cref="object"/> value in cell "SFI_NAM".
        /// </summary>
        public object SFI_NAM
        {
            get { return this["SFI_NAM"]; }
            set { this["SFI_NAM"] = value; }
        }
        /// <summary>
        /// Gets or sets the CPY_ID <see cref="object"/> value in cell "CPY_ID".
        /// </summary>
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_DES <see cref="object"/> value in cell "SFI_DES".
        /// </summary>
        public object SFI_DES
        {
            get { return this["SFI_DES"]; }
            set { this["SFI_DES"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_COM_CAT <see cref="object"/> value in cell "SFI_COM_CAT".
        /// </summary>
        public object SFI_COM_CAT
        {
            get { return this["SFI_COM_CAT"]; }
            set { this["SFI_COM_CAT"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_DWG_CAT <see cref="object"/> value in cell "SFI_DWG_CAT".
        /// </summary>
        public object SFI_DWG_CAT
        {
            get { return this["SFI_DWG_CAT"]; }
            set { this["SFI_DWG_CAT"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_DWG_CON <see cref="object"/> value in cell "SFI_DWG_CON".
        /// </summary>
        public object SFI_DWG_CON
        {
            get { return this["SFI_DWG_CON"]; }
            set { this["SFI_DWG_CON"] = value; }
        }

        /// <summary>
        /// Gets or sets the SFI_DWG_DELIV <see cref="object"/> value in cell "SFI_DWG_DELIV".
        /// </summary>
        public object SFI_DWG_DELIV
        {
            get
            {
                // True only when both delivery dates hold DateTime values; a DBNull in either cell
                // makes the flag false.
                return this.SFI_DWG_DELIV_START as DateTime? != null && this.SFI_DWG_DELIV_END as DateTime? != null;
            }
            set
            {
                // The value must be a bool; any other type throws on the cast.
                if ((bool)value == false)
                {
                    SFI_DWG_DELIV_START = null;
                    SFI_DWG_DELIV_END = null;
                }
                else
                {
                    // Turning the flag on sets both bounds to today's date at midnight, for
                    // example a range from today to today, which the user can widen afterwards.
                    SFI_DWG_DELIV_START = DateTime.Now.Date;
                    SFI_DWG_DELIV_END = DateTime.Now.Date;
                }
            }
        }
        /// <summary>
        /// Gets or sets the SFI_DWG_DELIV_START <see cref="object"/> value in cell "SFI_DWG_DELIV_START".
        /// </summary>
        public object SFI_DWG_DELIV_START
        {
            get { return this["SFI_DWG_DELIV_START"]; }
            set { this["SFI_DWG_DELIV_START"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_DWG_DELIV_END <see cref="object"/> value in cell "SFI_DWG_DELIV_END".
        /// </summary>
        public object SFI_DWG_DELIV_END  
        {
            get { return this["SFI_DWG_DELIV_END"]; }
            set { this["SFI_DWG_DELIV_END"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_ASS_NAM <see cref="object"/> value in cell "SFI_ASS_NAM".
        /// </summary>
        public object SFI_ASS_NAM
        {
            get { return this["SFI_ASS_NAM"]; }
            set { this["SFI_ASS_NAM"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_ASS_TYP <see cref="object"/> value in cell "SFI_ASS_TYP".
        /// </summary>
        public object SFI_ASS_TYP
        {
            get { return this["SFI_ASS_TYP"]; }
            set { this["SFI_ASS_TYP"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_ASS_ENC <see cref="object"/> value in cell "SFI_ASS_ENC".
        /// </summary>
        public object SFI_ASS_ENC
        {
            get { return this["SFI_ASS_ENC"]; }
            set { this["SFI_ASS_ENC"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_NAM <see cref="object"/> value in cell "SFI_PCE_NAM".
        /// </summary>
        public object SFI_PCE_NAM
        {
            get { return this["SFI_PCE_NAM"]; }
            set { this["SFI_PCE_NAM"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_PRF <see cref="object"/> value in cell "SFI_PCE_PRF".
        /// </summary>
        public object SFI_PCE_PRF
        {
            get { return this["SFI_PCE_PRF"]; }
            set { this["SFI_PCE_PRF"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_THICKNESS <see cref="object"/> value in cell "SFI_PCE_THICKNESS".
        /// </summary>
        public object SFI_PCE_THICKNESS
        {
            get { return this["SFI_PCE_THICKNESS"]; }
            set { this["SFI_PCE_THICKNESS"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_MAT <see cref="object"/> value in cell "SFI_PCE_MAT".
        /// </summary>
        public object SFI_PCE_MAT
        {
            get { return this["SFI_PCE_MAT"]; }
            set { this["SFI_PCE_MAT"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_TRT <see cref="object"/> value in cell "SFI_PCE_TRT".
        /// </summary>
        public object SFI_PCE_TRT
        {
            get { return this["SFI_PCE_TRT"]; }
            set { this["SFI_PCE_TRT"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_GRP <see cref="object"/> value in cell "SFI_PCE_GRP".
        /// </summary>
        public object SFI_PCE_GRP
        {
            get { return this["SFI_PCE_GRP"]; }
            set { this["SFI_PCE_GRP"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_USI <see cref="object"/> value in cell "SFI_PCE_USI".
        /// </summary>
        public object SFI_PCE_USI
        {
            get { return this["SFI_PCE_USI"]; }
            set { this["SFI_PCE_USI"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_SUB_ASSEMBLY <see cref="object"/> value in cell "SFI_PCE_SUB_ASSEMBLY".
        /// </summary>
        public object SFI_PCE_SUB_ASSEMBLY
        {
            get { return this["SFI_PCE_SUB_ASSEMBLY"]; }
            set { this["SFI_PCE_SUB_ASSEMBLY"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_FINISHED_PIECE <see cref="object"/> value in cell "SFI_PCE_FINISHED_PIECE".
        /// </summary>
        public object SFI_PCE_FINISHED_PIECE
        {
            get { return this["SFI_PCE_FINISHED_PIECE"]; }
            set { this["SFI_PCE_FINISHED_PIECE"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_MASTER_PART <see cref="object"/> value in cell "SFI_PCE_MASTER_PART".
        /// </summary>
        public object SFI_PCE_MASTER_PART
        {
            get { return this["SFI_PCE_MASTER_PART"]; }
            set { this["SFI_PCE_MASTER_PART"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_INV <see cref="object"/> value in cell "SFI_INV".
        /// </summary>
        public object SFI_INV
        {
            get { return this["SFI_INV"]; }
            set { this["SFI_INV"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_NOT_IN_MEF <see cref="object"/> value in cell "SFI_PCE_NOT_IN_MEF".
        /// </summary>
        public object SFI_PCE_NOT_IN_MEF
        {
            get { return this["SFI_PCE_NOT_IN_MEF"]; }
            set { this["SFI_PCE_NOT_IN_MEF"] = value; }
        }
        /// <summary>
        /// Gets or sets the SFI_PCE_NOMENC_ONLY <see cref="object"/> value in cell "SFI_PCE_NOMENC_ONLY".
        /// </summary>
        public object SFI_PCE_NOMENC_ONLY
        {
            get { return this["SFI_PCE_NOMENC_ONLY"]; }
            set { this["SFI_PCE_NOMENC_ONLY"] = value; }
        }
        #endregion //Objets
        #region Constructeurs
        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="dtRow"><see cref="DataRow"/> correspondant à <see cref="Select_Filter_Row"/>.</param>
        public Select_Filter_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="dt"><see cref="DataTable"/> à associée au <see cref="Select_Filter_Row"/> ajoutée.</param>
        public Select_Filter_Row(DataTable dt) : base(dt) { }
        #endregion //Constructeurs

        #region Override Methods
        /// <summary>
        /// Initialisation des valeurs par défaut de la ligne <see cref="Select_Filter_Row"/>.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.SFI_NAM = string.Empty;
            // A new filter belongs to the company that is active when it is created, which matches
            // the cpy_id condition used when filters are read back.
            this.CPY_ID = CurrentCompany.ID;
            // Status categories are stored as comma-separated text, so the defaults are written as
            // strings, for example "10" and "50", to be split later by SetList.
            this.SFI_COM_CAT = 10.ToString();
            this.SFI_DWG_CAT = 50.ToString();
            this.SFI_INV = 0;
        }
        #endregion //Override Methods

        #region SP2.env
        public void SetInFiltreSelection(FiltreSelection filtreSelection)
        {
            filtreSelection.Name = this.SFI_NAM.ToString();
            // Status lists are only loaded when the DrawingStatus parameter is on; otherwise the
            // status lists in the filter keep whatever they held before.
            if (Param.DrawingStatus == true)
            {
                SetList(this.SFI_COM_CAT.ToString(), filtreSelection.BradavanComStatut);
                SetList(this.SFI_DWG_CAT.ToString(), filtreSelection.BradavanDwgStatut);
            }
            // Each ToString call here assumes the cell is not a C# null; a DBNull cell gives an
            // empty string.
            filtreSelection.SetList(filtreSelection.BradavanRepere, this.SFI_ASS_NAM.ToString());
            filtreSelection.SetList(filtreSelection.BradavanTypologie, this.SFI_ASS_TYP.ToString());
            filtreSelection.SetList(filtreSelection.BradavanEncombrement, this.SFI_ASS_ENC.ToString());
            filtreSelection.SetList(filtreSelection.BradavanSecondaire, this.SFI_PCE_NAM.ToString());
            filtreSelection.SetList(filtreSelection.BradavanProfil, this.SFI_PCE_PRF.ToString());
            SetListEpaisseur(filtreSelection.BradavanEpaisseur);
            filtreSelection.SetList(filtreSelection.BradavanNuance, this.SFI_PCE_MAT.ToString());
            filtreSelection.SetList(filtreSelection.BradavanTraitement, this.SFI_PCE_TRT.ToString());
            SetList(this.SFI_PCE_GRP.ToString(), filtreSelection.iBradavanGrpFab);
            SetList(this.SFI_PCE_USI.ToString(), filtreSelection.iBradavanTooling);
            filtreSelection.iDwgDeleveryStartDate = this.SFI_DWG_DELIV_START as DateTime?;
            filtreSelection.iDwgDeleveryEndDate = this.SFI_DWG_DELIV_END as DateTime?;
            filtreSelection.iSousAssemblage = ReturnValue(this.SFI_PCE_SUB_ASSEMBLY);
            filtreSelection.iFinishedPieces = ReturnValue(this.SFI_PCE_FINISHED_PIECE);
            filtreSelection.iMasterPart = ReturnValue(this.SFI_PCE_MASTER_PART);
            filtreSelection.PceNotInMef = ReturnValue(this.SFI_PCE_NOT_IN_MEF);
            filtreSelection.iNomenclatureOnly = ReturnValue(this.SFI_PCE_NOMENC_ONLY);
            filtreSelection.iPlanConstruction = ReturnValue(this.SFI_DWG_CON);
            // Only the value 1 turns inversion on; a DBNull or any other number leaves it off.
            filtreSelection.bInversion = this.SFI_INV.ToInt32(0) == 1;
        }

        /// <summary>
        /// Initialisation de la liste <paramref name="bradavanEpaisseur"/> par les informations content dans la ligne de la table <see cref="Select_Filter_Row"/>.
        /// </summary>
        /// <param name="bradavanEpaisseur">Liste à initialisé.</param>
        public void SetListEpaisseur(System.Collections.Generic.List<FiltreEpaisseur> bradavanEpaisseur)
        {
            bradavanEpaisseur.Clear();
            // The thickness cell holds entries separated by '#', each shaped as unit code, '@',
            // one more character, then the value; for example "1@=2.5" gives unit 1 and value 2.5.
            string[] sEpaisseur = this.SFI_PCE_THICKNESS.ToString().Split('#');
            string text;
            for (int i = 0; i < sEpaisseur.Length; i++)
            {
                text = sEpaisseur[i];
                int num;
                // An entry with no '@' or with '@' in first place is skipped without error.
                if (string.IsNullOrEmpty(text) == false && ((num = text.IndexOf("@")) > 0))
                {
                    FiltreEpaisseur item = new FiltreEpaisseur();
                    item.Unite = (Unite)Convert.ToInt32(text.Substring(0, num));
                    item.Value = Convert.ToDouble(text.Substring(num + 2));
                    bradavanEpaisseur.Add(item);
                }
            }
        }
        #endregion //SP2.env

        #region Private Methode
        /// <summary>
        /// Initialisation de la liste <paramref name="bradavanToCompleted"/> avec l'information contenue dans <paramref name="listStr"/>.
        /// </summary>
        /// <param name="bradavanToCompleted">Liste à être complété par les informations content dans <paramref name="listStr"/>.</param>
        /// <param name="listStr">Information source pour remplir <paramref name="bradavanToCompleted"/>.</param>
        private void SetList(string listStr, System.Collections.Generic.List<int> bradavanToCompleted)
        {
            // The list is cleared first, so an empty cell leaves it empty rather than keeping
            // earlier values.
            bradavanToCompleted.Clear();
            string[] list = listStr.Split(',');
            string s = string.Empty;
            for (int i = 0; i < list.Length; i++)
            {
                s = list[i];
                // Empty pieces, such as those from ",," or a trailing comma, are skipped; any
                // other piece that is not an integer makes Convert.ToInt32 throw.
                if (s != string.Empty)
                {
                    bradavanToCompleted.Add(Convert.ToInt32(s));
                }
            }
        }

        /// <summary>
        /// Transforme <paramref name="ValueToConvert"></paramref> en valeur ayant la signification du paramètre <see cref="FiltreSelection.Construction_Fields.Sla_Descr"/>.
        /// </summary>
        /// <param name="ValueToConvert">La valeur à convertir.</param>
        /// <returns>0 : indifférent, 1 : Oui, 2 : Non</returns>
        private int ReturnValue(object ValueToConvert)
        {
            // DBNull maps to 2, the text "N" maps to 1, and every other value maps to 0.
            if (ValueToConvert == DBNull.Value)
                return 2;
            if (ValueToConvert.ToString() == "N")
                return 1;
            return 0;
        }
        #endregion //Private Methode
    }
}
