using System;
using System.ComponentModel;
using ValvoNia.Base;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.NestbarChecking
{

    /// <summary>
    /// Base pour les noeuds d'erreurs pour la fenêtre de checking
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    [DesignTimeVisible(false)]
    public abstract class ErrorNodeBase<T, U> : Node
        where U : IErrorList
    {
        private T m_row;
        private Cell m_checkCell;
        private ButtonItem m_checkButton;
        private U m_list;
        private EventHandler m_validatedChangedEvent;

        /// <summary>
        /// Evénement en cas de changement de l'état
        /// </summary>
        public event EventHandler ValidatedChanged
        {
            // Lock-free subscription: combine with the current delegate and swap it in only if no
            // other thread changed the field meanwhile, else retry with the newer value. Delegates
            // are immutable, so a lost race never corrupts the list.
            add { EventHandler prevHandler; EventHandler currHandler = m_validatedChangedEvent; do { prevHandler = currHandler; EventHandler newHandler = (EventHandler)Delegate.Combine(prevHandler, value); currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_validatedChangedEvent, newHandler, prevHandler); } while ((object)currHandler != (object)prevHandler); }
            // Same compare-and-swap loop as add, so concurrent removals and additions do not
            // overwrite each other.
            remove { EventHandler prevHandler; EventHandler currHandler = m_validatedChangedEvent; do { prevHandler = currHandler; EventHandler newHandler = (EventHandler)Delegate.Remove(prevHandler, value); currHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref m_validatedChangedEvent, newHandler, prevHandler); } while ((object)currHandler != (object)prevHandler); }
        }

        /// <summary>
        /// Ligne associée à cette erreur
        /// </summary>
        public T Row
        {
            get { return m_row; }
        }

        /// <summary>
        /// Contrôle si l'erreur est contrôlée
        /// </summary>
        public bool Validated
        {
            get
            {
                return Ctrl;
            }
        }

        /// <summary>
        /// Constructeur de la base pour les noeuds d'erreurs
        /// </summary>
        /// <param name="list"></param>
        /// <param name="row"></param>
        public ErrorNodeBase(U list, T row)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            this.m_list = list;
            this.m_row = row;

            // Typ is abstract and read from the base constructor, so the derived override runs
            // before the derived constructor body; it may only use state that is already set.
            base.Text = this.GetTextForTyp((int)this.Typ);

            m_checkButton = new ButtonItem();
            m_checkButton.Click += new EventHandler(m_checkButton_Click);

            // Called before the button is hosted in a cell; it throws if the row passed in is
            // null, so a node cannot be built for a null row.
            this.UpdateButtonText();

            m_checkCell = new Cell();
            m_checkCell.StyleMouseOver = null;
            m_checkCell.HostedItem = m_checkButton;

            this.Cells.Add(m_checkCell);
        }

        /// <summary>
        /// Action à la validation de l'erreur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_checkButton_Click(object sender, EventArgs e)
        {
            // Guards against a click reaching a disabled button; once corrected, the button stays
            // disabled and the handler does nothing.
            if (m_checkButton.Enabled)
            {
                if (!this.Ctrl)
                {
                    // Order matters: the row is marked first so that Ctrl is true when the button
                    // text, the list state and the event subscribers read it.
                    this.ValidateRow();
                    this.UpdateButtonText();

                    // The owning list recomputes its overall state only after this row has
                    // changed, before subscribers are told.
                    this.m_list.UpdateState();

                    this.OnValidatedChanged();
                }
            }
        }

        /// <summary>
        /// Mise à jour du texte du bouton
        /// </summary>
        internal void UpdateButtonText()
        {
            // Both fields are cleared by Dispose, so calling this after disposal throws.
            if (this.m_checkButton == null || this.m_row == null)
            {
                throw new InvalidOperationException();
            }

            // A corrected error shows who corrected it and when, with image 1, and stays disabled;
            // an open error shows the action label with image 0 and can be clicked.
            if (this.Ctrl)
            {
                m_checkButton.Text = Traduction.TradWord("Corrigé") + " " + this.Dat.ToString() + " " + Traduction.TradWord("de l'utilisateur") + " " + this.UsrNam.ToString();
                this.ImageIndex = 1;
                m_checkButton.Enabled = false;
            }
            else
            {
                m_checkButton.Text = Traduction.TradWord("Corriger");
                this.ImageIndex = 0;
                m_checkButton.Enabled = true;
            }
        }

        /// <summary>
        /// Action de validation de l'erreur
        /// </summary>
        protected abstract void ValidateRow();

        /// <summary>
        /// Déclaration de l'évènement de validation
        /// </summary>
        protected virtual void OnValidatedChanged()
        {
            // Unlike the add and remove accessors, the field is read twice here, so a handler
            // removed between the check and the call could leave it null.
            if (this.m_validatedChangedEvent != null)
                this.m_validatedChangedEvent(this, new EventArgs());
        }

        /// <summary>
        /// Destructeur de la validation de l'erreur
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (m_checkButton != null)
            {
                // Detaching first keeps the handler from holding this node alive through the
                // button.
                m_checkButton.Click -= new EventHandler(m_checkButton_Click);
                m_checkButton.Dispose();
                m_checkButton = null;
            }

            // Releases the row reference so the node no longer keeps the data alive after
            // disposal.
            m_row = default(T);
            base.Dispose(disposing);
        }

        #region Override
        /// <summary>
        /// Détermine si l'erreur a été contrôlée
        /// </summary>
        protected abstract bool Ctrl { get; }

        /// <summary>
        /// Type du niveau d'erreur
        /// </summary>
        protected abstract int Typ { get; }

        /// <summary>
        /// Déclare le texte du niveau d'erreur
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        protected abstract string GetTextForTyp(int typ);

        /// <summary>
        /// Date de l'erreur corrigée
        /// </summary>
        protected abstract object Dat { get; }

        /// <summary>
        /// Utilisateur ayant corrigé l'erreur
        /// </summary>
        protected abstract object UsrNam { get; }

        #endregion
    }
}
