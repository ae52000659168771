using System;
using System.ComponentModel;

namespace ElnoRa.Data
{
    /// <summary>
    /// Fournisseur de données liées.
    /// 
    /// Ce composant permet de lier les contrôles visuels à des variables non liées à une base de données.
    /// 
    /// Il fournie plusieurs types de données :
    /// 
    /// * Nombre entier,
    /// * Chaîne de caractères,
    /// * Date.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class DataBindingProvider : Component, System.Windows.Forms.IBindableComponent
    {
        /// <summary>
        /// Type de gestionnaire d'évenement pour la changement d'un nombre entier.
        /// </summary>
        public delegate void IntValueChangingEventHandler(System.Object sender, IntValueChangingEventArgs e);
        /// <summary>
        /// Données liées du type nombre entier.
        /// </summary>
        private int intValue;
        /// <summary>
        /// Setting this raises OnIntValueChanging first when it has subscribers; with no
        /// subscribers the value is stored directly and cannot be cancelled.
        /// </summary>
        public int IntValue
        {
            get
            {
                return intValue;
            }

            set
            {
                // The event fires even when the new value equals the current one, so handlers see
                // OldValue equal to NewValue in that case.
                if(OnIntValueChanging != null)
                {
                    // envoi l'évènement
                    IntValueChangingEventArgs e = new IntValueChangingEventArgs(intValue, value);

                    OnIntValueChanging(this, e);

                    // Cancel is read only after every subscriber has run, so the last handler to
                    // set it decides whether the value is stored.
                    if(!e.Cancel)
                    {
                        intValue = value;
                    }
                }
                else
                {
                    intValue = value;
                }
            }
        }
        /// <summary>
        /// Données liées du type chaîne de caractère.
        /// </summary>
        private string stringValue;
        /// <summary>
        /// Données liées du type date.
        /// </summary>
        private System.DateTime dateValue;
        /// <summary>
        /// Plain text value with no change notification; null is stored as given.
        /// </summary>
        public string StringValue
        {
            get
            {
                return stringValue;
            }

            set
            {
                stringValue = value;
            }
        }

        /// <summary>
        /// Date value with no change notification; until set it holds DateTime's default value.
        /// </summary>
        public System.DateTime DateValue
        {
            get
            {
                return dateValue;
            }

            set
            {
                dateValue = value;
            }
        }
        /// <summary>
        /// Evenement de changement d'une valeur de nombre entier.
        /// </summary>
        public event IntValueChangingEventHandler OnIntValueChanging;

        // On définit l'objet de liaison
        System.Windows.Forms.BindingContext formBindingContext = null;
        /// <summary>
        /// Created on first access to DataBindings and kept, so all bindings added to this
        /// component share one collection.
        /// </summary>
        System.Windows.Forms.ControlBindingsCollection dataBindings = null;

        /// <summary>
        /// Le contexte de liaison.
        /// </summary>
        public System.Windows.Forms.BindingContext BindingContext
        {
            get
            {
                // A BindingContext is created lazily when none was assigned, so a standalone
                // component still works; assigning one replaces it, and assigning null causes a
                // new one on the next read.
                if (formBindingContext == null)
                {
                    formBindingContext = new System.Windows.Forms.BindingContext();
                }

                return formBindingContext;
            }

            set
            {
                formBindingContext = value;
            }
        }

        public System.Windows.Forms.ControlBindingsCollection DataBindings
        {
            get
            {
                if (dataBindings == null)
                {
                    dataBindings = new System.Windows.Forms.ControlBindingsCollection(this);
                }

                return dataBindings;
            }
        }
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DataBindingProvider() : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructeur avec contenant.
        /// </summary>
        /// <param name="container">Contenant du fournisseur de données liées.</param>
        public DataBindingProvider(System.ComponentModel.IContainer container)
        {
            ///
            /// Requis pour la prise en charge du Concepteur Windows Forms
            ///
            container.Add(this);
            // The component is added to the container before initialisation, so disposing the
            // container also disposes this component.
            InitializeComponent();
        }
        /// <summary>
        /// Nettoyage des ressources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finaliser.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur de composant

        /// <summary>
        /// Méthode required for Designer support - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
