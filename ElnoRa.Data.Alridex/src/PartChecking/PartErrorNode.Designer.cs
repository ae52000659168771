using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;
using NormeLin;
using NormeLin.Plm;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.NestbarChecking;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using DevComponents.DotNetBar;
using PartPbSuivi = NormeLin.Plm.PartPbSuivi;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.PartChecking
{
    [DesignTimeVisible(false)]
    public class PartErrorNode : ErrorNodeBase<PartPbSuivi.PartPbSuivi_Row, PartErrorList>
    {
        #region Fields

        private PartErrorTypeCollection _errorTypes;

        #endregion //Fields

        #region Constructors

        public PartErrorNode(PartErrorList list, PartPbSuivi.PartPbSuivi_Row errorRow) : base(list, errorRow)
        {
        }

        #endregion //Constructors

        #region Properties

        protected override bool Ctrl => Row.PBS_CTRL.ToInt32(0) == 1;

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        protected override int Typ => Row.PBS_TYP.ToInt32(0);

        protected override object Dat => Row.PBS_DAT;

        protected override object UsrNam => Row.USR_NAM;

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Gets the text for the type.
        /// </summary>
        /// <param name="typ">The type.</param>
        /// <returns>
        /// A string representing the <see cref="PartErrorType" />.
        /// </returns>
        protected override string GetTextForTyp(int typ)
        {
            if (_errorTypes == null)
            {
                _errorTypes = PartErrorTypeCollection.GetAll();
                _errorTypes.DoTrad();
            }

            var errorType = _errorTypes.GetByValue(typ.ToInt32(0));

            return errorType != null ? errorType.TradText : Traduction.TradWord(15985);
        }

        /// <summary>
        /// Validates the <see cref="PartErrorNode.Row" />.
        /// </summary>
        protected override void ValidateRow()
        {
            Row.Validate();
        }

        #endregion //Methods
    }
}
