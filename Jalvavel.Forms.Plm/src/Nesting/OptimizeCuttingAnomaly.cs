/*
 * Wraps an optimised cutting record for an editable grid. Its columns are exposed as read-only
 * pass-through properties, and the wrapper adds a chosen action, an error code and a list of stock
 * rows. The static factory builds one wrapper per record, each starting with action 0 and an empty
 * stock list. IsReadOnlyProperty decides which columns a user may edit, based on the current
 * action, while ACTION and Stock raise PropertyChanged so bound views refresh.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class OptimizeCuttingAnomaly : IReadOnlyPropertyObject, INotifyPropertyChanged
    {
        private OptimizeCutting m_OptimizeCutting;
        private NestDorrevikAnomalyCollection m_Stock;
        private int m_Action;
        private int m_Error;

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object BAR_IDT
        {
            // Each pass-through getter casts the wrapped record to OptimizeCuttingViewRow and
            // returns its column of the same name as an untyped object, read again on every call.
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).BAR_IDT; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object PRF_ID
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).PRF_ID; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object MAT_ID
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).MAT_ID; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object TRT_ID
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).TRT_ID; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object BAR_QTY
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).BAR_QTY; }
        }

        /// <summary>
        ///  Length
        /// </summary>
        public Object NST_LEN
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).NST_LEN; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object NST_WDT
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).NST_WDT; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object BAR_UNI
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).BAR_UNI; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object BAR_CHU
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).BAR_CHU; }
        }

        /// <summary>
        ///  Prop inutilise
        /// </summary>
        public Object BAR_RIB
        {
            get { return ((OptimizeCuttingViewRow)m_OptimizeCutting).BAR_RIB; }
        }

        /// <summary>
        /// Action
        /// </summary>
        public int ACTION
        {
            get { return m_Action; }
            set
            {
                // Notifies only on a real change, and also announces ACTION_LBL so anything bound
                // to that label refreshes along with the action.
                if (m_Action != value)
                {
                    m_Action = value;
                    this.OnPropertyChanged("ACTION");
                    this.OnPropertyChanged("ACTION_LBL");
                }
            }
        }

        /// <summary>
        /// Action
        /// </summary>
        public Action ActionEnum
        {
            // Reads the stored integer as the Action enum; IsReadOnlyProperty relies on this to
            // test for Action.Stock.
            get { return (Action)m_Action; }
        }

        public OptimizeCutting OptimizeCutting
        {
            get { return m_OptimizeCutting; }
        }

        /// <summary>
        /// Neststk if action = STOCK
        /// </summary>
        public NestDorrevikAnomalyCollection Stock
        {
            get { return m_Stock; }
            set
            {
                m_Stock = value;
                // Notifies on every assignment, even when the same collection is assigned again.
                this.OnPropertyChanged("Stock");
            }
        }

        /// <summary>
        /// ERROR raises no PropertyChanged, so bound views only see a new value when they read it
        /// again.
        /// </summary>
        public int ERROR
        {
            get { return m_Error; }
            set { m_Error = value; }
        }

        public OptimizeCuttingAnomaly(OptimizeCutting optimizeCutting)
        {
            m_OptimizeCutting = optimizeCutting;
            m_Action = 0;

            // Starting with an empty list keeps Stock non-null unless a caller assigns null.
            m_Stock = new NestDorrevikAnomalyCollection();
        }

        /// <summary>
        /// Returns false for editable columns: ACTION_LBL always, and BAR_QTY only while ActionEnum
        /// is Stock; every other name, ACTION included, is read-only. For example, NST_LEN gives
        /// true whatever the action, while BAR_QTY changes from true to false once ACTION is set to
        /// the Stock value.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "ACTION_LBL")
                return false;

            if (propertyName == "BAR_QTY" && (ActionEnum == Action.Stock))
                return false;
            else
                return true;
        }

        public bool CanDeleteObject()
        {
            // Every wrapper reports that it cannot be deleted.
            return false;
        }

        #region INotifiable Implement

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        internal static List<OptimizeCuttingAnomaly> GetOptimizeCuttingAnomaly(List<OptimizeCutting> bradavan)
        {
            // Keeps the input order and gives an empty list for an empty input; a null input makes
            // the foreach throw.
            var result = new List<OptimizeCuttingAnomaly>();
            foreach (OptimizeCutting row in bradavan)
            {
                result.Add(new OptimizeCuttingAnomaly(row));
            }
            return result;
        }
    }
}
