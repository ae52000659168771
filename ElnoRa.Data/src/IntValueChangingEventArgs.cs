using System;

namespace ElnoRa.Data
{
    /// <summary>
    /// Argument d'événement pour le changement d'une valeur de nombre entier.
    /// </summary>
    public class IntValueChangingEventArgs : EventArgs
    {
        /// <summary>
        /// Valeur avant l'affectation.
        /// </summary>
        int oldValue;
        /// <summary>
        /// Valeur après l'affectation.
        /// </summary>
        int newValue;
        /// <summary>
        /// Annule ou pas l'affectation.
        /// </summary>
        bool cancel;
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="pOldValue">Ancienne valeur.</param>
        /// <param name="pNewValue">Nouvelle valeur.</param>
        public IntValueChangingEventArgs(int pOldValue, int pNewValue) : base()
        {
            oldValue = pOldValue;
            newValue = pNewValue;
        }
        /// <summary>
        /// Ancienne valeur.
        /// </summary>
        public int OldValue
        {
            get { return oldValue; }
        }
        /// <summary>
        /// Nouvelle valeur.
        /// </summary>
        public int NewValue
        {
            get { return newValue; }
        }

        /// <summary>
        /// Set by a handler to true to keep the previous value; it starts as false, so the
        /// assignment goes ahead unless a handler objects.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
