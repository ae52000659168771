using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using System;
using System.Data;
using NestingType = ValvoNia.Cad.Cam3D.NestingType;

namespace NormeLin.Plm.Nesting
{
    /// <summary>
    /// Représente une ligne de la table <see cref="Nesting_Table"/>.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("NES_ID={this.NES_ID}, NES_BON={this.NES_BON}, MEF_ID={this.MEF_ID}")]
    public partial class Nesting_Row : Nesting_Base_Row, SOLVEVAN_Cam3DItem
    {
        #region Object
        /// <summary>
        /// Gets or sets the MEF_ID <see cref="object"/> value in cell "MEF_ID".
        /// </summary>
        public object MEF_ID
        {
            get { return this["MEF_ID"]; }
            set { this["MEF_ID"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_BON <see cref="object"/> value in cell "NES_BON".
        /// </summary>
        public object NES_BON
        {
            get { return this["NES_BON"]; }
            set { this["NES_BON"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_TYP <see cref="object"/> value in cell "NES_TYP".
        /// </summary>
        public object NES_TYP
        {
            get { return this["NES_TYP"]; }
            set { this["NES_TYP"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_NB_REV <see cref="object"/> value in cell "NES_NB_REV".
        /// </summary>
        public object NES_NB_REV
        {
            get { return this["NES_NB_REV"]; }
            set { this["NES_NB_REV"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_REV <see cref="object"/> value in cell "NES_REV".
        /// </summary>
        public object NES_REV
        {
            get { return this["NES_REV"]; }
            set { this["NES_REV"] = value; }
        }
        /// <summary>
        /// Gets or sets the NES_DORREVIK <see cref="object"/> value in cell "NES_DORREVIK".
        /// </summary>
        public object NES_DORREVIK
        {
            get { return this["NES_DORREVIK"]; }
            set { this["NES_DORREVIK"] = value; }
        }

        /// <summary>
        /// <see cref="Nesting_Row"/> MEF_NAM
        /// </summary>
        public object MEF_NAM => this.ContainProperty("MEF_NAM") == true ? this["MEF_NAM"] : null;

        /// <summary>
        /// <see cref="Nesting_Row"/> CPY_ID
        /// </summary>
        public object CPY_ID => this.ContainProperty("CPY_ID") == true ? this["CPY_ID"] : null;

        #endregion //Object

        #region Constructeurs
        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="dtRow"><see cref="DataRow"/> correspondant à <see cref="Nesting_Row"/>.</param>
        public Nesting_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Initialisation
        /// </summary>
        /// <param name="dt"><see cref="DataTable"/> à associée au <see cref="Nesting_Row"/> ajoutée.</param>
        public Nesting_Row(DataTable dt) : base(dt) { }
        #endregion //Constructeurs

        #region Override Methods
        /// <summary>
        /// Définition des valeurs par défaut.
        /// </summary>
        public override void SetDefaultValue()
        {
            // A new row starts with both revision counters and the stock flag at zero, so readers
            // that convert these cells never meet a null on a fresh record.
            NES_NB_REV = 0;
            NES_REV = 0;
            NES_DORREVIK = 0;
        }
        #endregion //Override Methods

        #region SOLVEVAN_Nesting Implémentation
        /// <summary>
        /// Génère l'objet Cam3D [<see cref="Nesting"/> et <see cref="ICam3DItem"/>] correspondant à l'information contendu dans <see cref="Nesting_Row"/>.
        /// </summary>
        /// <param name="args">Liste d'argument non utilisé dans la méthode mais imposé par l'interface<see cref="SOLVEVAN_Cam3DItem"/>.</param>
        /// <returns><see cref="Nesting"/> contenant la valeur de <see cref="Nesting_Row"/>.</returns>
        public ICam3DItem ToCam3D(params object[] args)
        {
            // Only the cutting-sheet number, status, type and reference come from the row;
            // FabricationJobId is always -1 here, so callers must set it themselves if they need
            // it.
            return new ValvoNia.Cad.Cam3D.Optimizing.Nesting()
            {
                CuttingSheet = this.NES_BON.ToInt32(0), 
                FabricationJobId = -1,
                Status = (DrawingStatus)Enum.Parse(typeof(DrawingStatus), NES_STA.ToString()),
                Type = (NestingType)Enum.Parse(typeof(NestingType), NES_TYP.ToString()),
                Reference = this.MEF_ID.ToInt32(-1) > -1 ? this.MEF_ID.ToString() : string.Empty
            };
        }
        #endregion //SOLVEVAN_Nesting Implémentation
    }
}
