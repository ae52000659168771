/*
 * Represents one child line under a master row: it is always a Raw, Part row built from a
 * FeedBackFbkError_Row, shares its parent's master table and reads its fields through the base
 * indexer. Its Expand marker is fixed at "P" and ignores writes, and IDataErrorInfo reports no
 * error for the row or any column.
 */
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.FeedBackFbkError;

namespace NormeLin.Plm.Feedback.FeedbackError
{
    public class FeedbackErrorHDetailRow : FeedbackErrorHBaseRow, IExpandChildObject, System.ComponentModel.IDataErrorInfo
    {
        #region Propertie - Local - Parent
        private readonly FeedbackErrorHMasterRow parent;

        public FeedbackErrorHMasterRow Parent
        {
            get { return parent; }
        }
        #endregion Propertie - Local - Parent
        #region Constructeur - FeedbackErrorAtLvlDaRow
        /// <summary>
        /// parent is dereferenced for its MasterTable before the body runs, so a null parent throws
        /// NullReferenceException.
        /// </summary>
        public FeedbackErrorHDetailRow(FeedBackFbkError_Row ffrSource, FeedbackErrorHMasterRow parent) : base(ffrSource, FbkErrorRowSource.Raw, FbkErrorRowType.Part, parent.MasterTable)
        {
            this.parent = parent;

        }
        #endregion Constructeur - FeedbackErrorAtLvlDaRow
        #region Property - Local - ParentRow
        public IExpandParentObject<IExpandChildObject> ParentRow
        {
            get
            {
                try
                {
                    // A failed cast calls Debugger.Break and then rethrows the exception.
                    return (IExpandParentObject<IExpandChildObject>)Parent;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debugger.Break();
                    throw ex;
                }
            }
        }
        #endregion Property - Local - ParentRow
        #region Property - Target - SecondOrder

        public Int32 SecondOrder
        {
            get { return FFX_TIM.ToInt32(); }
        }

		#endregion Property - Target - SecondOrder

		#region IDataErrorInfo Members

		String System.ComponentModel.IDataErrorInfo.Error
        {
            get { return null; }
        }

        String System.ComponentModel.IDataErrorInfo.this[String columnName]
        {
            get { return null; }
        }

        #endregion IDataErrorInfo Members

        /// <summary>
        /// Constant "P", so a detail row never toggles; assigned values are dropped.
        /// </summary>
        public override Object Expand
        {
            get { return "P"; }
            set { }
        }

        #region Property - Local - BAR_SRC

        /// <summary>
        /// Detail rows carry no bar source, so this returns DBNull, and ITM_SCR below does the
        /// same.
        /// </summary>
        public override Object BAR_SRC
        {
            get
            {
                return DBNull.Value;
            }
        }
        #endregion Property - Local - BAR_SRC
        #region Property - Local - ITM_SUM

        public override Object ITM_SUM
        {
            get
            {
                // Each of the four fields becomes one space when null, DBNull or empty, so COM_DIS
                // "12" with the others empty gives "FANUC:12 - DESSIN:  - ASSEMBLE:  - PIECE ";
                // the master row's Part summary uses the same layout with different casing.
                return String.Format(@"FANUC:{0} - DESSIN:{1} - ASSEMBLE:{2} - PIECE{3}", COM_DIS.IsNullOrDbNull() || COM_DIS.ToString().Length <= 0 ? " " : COM_DIS.ToString(), DWG_DIS.IsNullOrDbNull() || DWG_DIS.ToString().Length <= 0 ? " " : DWG_DIS.ToString(), ASS_DIS.IsNullOrDbNull() || ASS_DIS.ToString().Length <= 0 ? " " : ASS_DIS.ToString(), PCE_DIS.IsNullOrDbNull() || PCE_DIS.ToString().Length <= 0 ? " " : PCE_DIS.ToString());
            }
        }
        #endregion Property - Local - ITM_SUM
        #region Property - Local - ITM_LEN

        public override Object ITM_LEN
        {
            get
            {
                // Reads the row's own ITM_LEN field, while master rows fill ITM_LEN from QTT_MIN.
                var valueRetour = this["Properties.ITM_LEN"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
        #endregion Property - Local - ITM_LEN
        #region Property - Local - ITM_SCR

        public override Object ITM_SCR
        {
            get
            {
                return DBNull.Value;
            }
        }
        #endregion Property - Local - ITM_SCR
    }
}
