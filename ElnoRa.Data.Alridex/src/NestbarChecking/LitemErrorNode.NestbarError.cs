using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using ElnoRa.Data.Alridex.NestbarChecking;
using ElnoRa.Data.Alridex.PartChecking;
using NormeLin.Plm.NestBar_Pb_Suivi;


namespace ElnoRa.Data.Alridex.NestbarChecking
{
    /// <summary>
    /// Classe d'implémentation d'un error de type Nestbar
    /// </summary>
    public class NestbarErrorNode : ErrorNodeBase<NestBar_Pb_Suivi_Row, NestbarErrorList>

    {
        /// <summary>
        /// Combo qui décrit les différents types d'erreurs des nestbar
        /// </summary>
        private NestbarErrorTypeCollection _NestbarErrorTypes;


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="nestbarErrorList"></param>
        /// <param name="nestbarPbSuiviRow"></param>
        public NestbarErrorNode(

           NestbarErrorList nestbarErrorList,
            NestBar_Pb_Suivi_Row nestbarPbSuiviRow)
           : base(nestbarErrorList, nestbarPbSuiviRow)

        {
        }

        /// <summary>
        /// Permet de savoir le ctrl de l'erreur en cours
        /// </summary>
        protected override bool Ctrl
        {
            get
            {
                // A missing or unconvertible BPS_CTRL reads as 0, so only a stored 1 counts as
                // controlled.
                return Row.BPS_CTRL.ToInt32(0) == 1;
            }
        }

        /// <summary>
        /// Permet de savoir le type de l'erreur en cours
        /// </summary>
        protected override int Typ
        {
            get
            {
                // Unlike Ctrl, no default is given for a missing type code.
                return Row.BPS_TYP.ToInt32();
            }
        }

        /// <summary>
        /// Permet de recupérer le texte d'un type (code/valeur)
        /// </summary>
        /// <param name="typ">Code du type</param>
        /// <returns></returns>
        protected override String GetTextForTyp(int typ)
        {
            if (this._NestbarErrorTypes == null)
            {
                this._NestbarErrorTypes = NestbarErrorTypeCollection.GetAll();
                this._NestbarErrorTypes.DoTrad();
            }
            var typ1 = this._NestbarErrorTypes.GetByValue(typ.ToInt32());
            if (typ1 != null)
                return typ1.TradText;
            return ValvoNia.Base.Traduction.TradWord("Inconnu");
        }

        protected override object Dat
        {
            get { return Row.BPS_DAT; }
        }

        protected override object UsrNam
        {
            get { return Row.USR_NAM; }
        }

        /// <summary>
        /// Validation is delegated to the problem row itself.
        /// </summary>
        protected override void ValidateRow()
        {

            Row.Validate();
        }


    }
}
