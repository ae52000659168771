/*
 * Represents one link from an owning TaskLinks to a predecessor task row, carrying a type code, a
 * lag and an IsPred flag. Each setter acts only on a real change: it first calls the owner's
 * UpdateStatus so the owner's PRED_LIST text is rewritten, then raises PropertyChanged. Property
 * changes on the predecessor row are re-raised as this object's own, and Dispose detaches that
 * handler.
 */
using System;
using System.Data;
using System.ComponentModel;
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;

namespace NormeLin.Plm.Plan.Task
{
    public class TaskPred : INotifyPropertyChanged, IDisposable
    {
        #region Properties

        /// <summary>
        /// Set by TaskLinks.Add; while it is null, the setters only raise events.
        /// </summary>
        internal TaskLinks collection;

        private Task_Row predecessor;
        public Task_Row Predecessor
        {
            get { return predecessor; }
            set
            {
                // The old row's handler is removed before the swap so that row stops forwarding
                // events. This setter does not call UpdateStatus, so PRED_LIST is not rewritten
                // when the row changes.
                if (value != predecessor)
                {
                    if (predecessor != null)
                        predecessor.PropertyChanged -= OnPredecessorPropertyChanged;

                    predecessor = value;

                    if (predecessor != null)
                        predecessor.PropertyChanged += OnPredecessorPropertyChanged;
                }

            }

        }

        /// <summary>
        /// Re-raises the same event args with this link as the sender.
        /// </summary>
        private void OnPredecessorPropertyChanged(object sender, PropertyChangedEventArgs e) { if (this.propertyChanged != null) this.propertyChanged(this, e); }

        /// <summary>
        /// Like the date properties below, this reads the predecessor row directly and throws if
        /// none is set.
        /// </summary>
        public string PredName { get { return predecessor.TSK_NAM.ToString(); } }

        private int predType = 0;
        public int PredType
        {
            get { return predType; }
            set
            {

                if (value != predType)
                {

                    predType = value;

                    if (collection != null)
                        collection.UpdateStatus(this);

                    if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs("PredType"));
                }
            }
        }

        private double lag = 0;
        public double Lag
        {
            get { return lag; }
            set
            {

                if (value != lag)
                {

                    lag = value;

                    if (collection != null)
                        collection.UpdateStatus(this);

                    if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs("Lag"));
                }
            }
        }

        public DateTime PredEarlyStart
        {
            get { return predecessor.TSK_EARLY_START.ToDateTime(true); }
        }
        public DateTime PredLateStart
        {
            get { return predecessor.TSK_LATE_START.ToDateTime(false); }
        }
        public DateTime PredEarlyFinish
        {
            get { return predecessor.TSK_EARLY_FINISH.ToDateTime(true); }
        }
        public DateTime PredLateFinish
        {
            get { return predecessor.TSK_LATE_FINISH.ToDateTime(false); }
        }
        private bool isPred = false;
        public bool IsPred
        {
            get { return isPred; }
            set
            {

                if (value != isPred)
                {

                    isPred = value;

                    if (collection != null)
                        collection.UpdateStatus(this);

                    if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs("IsPred"));
                }
            }
        }

        #endregion

        #region Constructeur

        public TaskPred() { }




        /// <summary>
        /// Builds a label for flagged links only; unflagged links give an empty string, which
        /// TaskLinks.ToString skips. Types 1 to 3 map to translated codes, and any other value adds
        /// no code. For example, type 2 with lag -1 gives the name, then " (", the translated code,
        /// " (-1j)" and ")". Type 0 with lag 0 gives the bare name.
        /// </summary>
        public override string ToString()
        {

            if (isPred == true)
            {

                string txt = this.predecessor.TSK_NAM.ToString();

                
                string codeType = "";
                switch (PredType)
                {
                    case 1:
                        codeType = Traduction.TradWord("DD");
                        break;
                    case 2:
                        codeType = Traduction.TradWord("DF");
                        break;
                    case 3:
                        codeType = Traduction.TradWord("FD");
                        break;
                    default:
                        codeType = "";
                        break;
                }
               

                string decalage = "";
                if (lag > 0)
                    decalage = string.Format(" (+{0}j)", lag);
                else if (lag < 0)
                    decalage = string.Format(" ({0}j)", lag);

                if (codeType.Length > 0 || decalage.Length > 0)
                    txt = txt + " (" + codeType + decalage + ")";

                return txt;
            }
            else
                return "";
        }

        #endregion

        #region methodes PropertyChanged
        /// <summary>
        /// Backing field for the explicitly implemented event, so handlers can subscribe only
        /// through the INotifyPropertyChanged interface.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }
        #endregion

        #region methodes IDisposable

        void IDisposable.Dispose()
        {
            // Going through the setter unsubscribes from the predecessor row's PropertyChanged.
            Predecessor = null;
        }
        #endregion


    }
}
