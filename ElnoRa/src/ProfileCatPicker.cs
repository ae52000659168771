using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa
{
    [DefaultBindingProperty("CategoryObj")]
    public partial class ProfileCatPicker : SpUserControl, INotifyPropertyChanged, SOLVEVANReadOnly
    {
        Profile_Category category = Profile_Category.A;
        ProfileButton categoryButton;
        char categoryChar = 'A';
        char lastCategoryChar;
        bool categoryObjCleared;
        bool readOnly;

        /// <summary>
        /// Obtient ou définit la catégorie de profil à afficher .
        /// </summary>
        [Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [Description("Catégorie de profil.")]
        [DefaultValue(Profile_Category.A)]
        [Bindable(false)]
        public Profile_Category Category
        {
            get { return category; }
            set
            {
                if (category != value)
                {
                    category = value;
                    categoryChar = (char) category;
                    protectCategoryStatus();
                    OnProfileCategoryChanged();
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la catégorie de profil à afficher .
        /// </summary>
        [Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [Description("Catégorie de profil (Char).")]
        [DefaultValue('A')]
        [Bindable(false)]
        public Char CategoryChar
        {
            get { return categoryChar; }
            set
            {
                // Only upper-case letters and digits are accepted; any other character is ignored
                // silently, leaving the current category and raising no event.
                if (Char.IsLetter(value) && Char.IsUpper(value) || Char.IsDigit(value))
                {
                    if (categoryChar != value)
                    {
                        categoryChar = value;
                        // The cast relies on each Profile_Category value being equal to its
                        // character code, so 'B' maps to Profile_Category.B.
                        category = (Profile_Category)categoryChar;
                        protectCategoryStatus();
                        OnProfileCategoryChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la catégorie de profil à afficher .
        /// </summary>
        [Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [Description("Catégorie de profil (Object)(Bindable).")]
        [DefaultValue('A')]
        [Bindable(true)]
        public Object CategoryObj
        {
            get { return categoryChar; }
            set
            {
                if (value != null && value.ToString().Length > 0)
                {
                    // When the bound value matches the current character, lastCategoryChar is
                    // synced so the check below sees no change and raises no event.
                    if (this.categoryChar == value.ToString()[0])
                        this.lastCategoryChar = this.categoryChar;
                    char previousChar = this.categoryChar;
                    CategoryChar = value.ToString()[0];
                    // After a clear, lastCategoryChar is set to '0' so the comparison below treats
                    // the next bound value as a change, unless that value is '0'.
                    if (categoryObjCleared)
                        this.lastCategoryChar = '0';
                    this.categoryObjCleared = false;
                    // The CategoryChar setter already raised the event when the character changed.
                    if (this.categoryChar != previousChar)
                        this.lastCategoryChar = this.categoryChar;
                }
                else
                {
                    // A null or empty bound value resets the selection to A without raising
                    // CategorySelected; categoryObjCleared suppresses the event below.
                    category = Profile_Category.A;
                    categoryChar = 'A';
                    UnCheckTabStop(profileButtonA);
                    categoryObjCleared = true;
                }
                // The event is raised only when the character differs from the last one seen
                // through this property and the value was not just cleared.
                if (categoryChar != this.lastCategoryChar)
                {
                    this.lastCategoryChar = categoryChar;
                    if (!categoryObjCleared)
                    {
                        OnProfileCategoryChanged();
                    }
                }
            }
        }

        /// <summary>
        ///     Initialisation d'une nouvelle instance de la classe ProfileCatPicker.
        /// </summary>
        public ProfileCatPicker()
        {
            InitializeComponent();

            hooksButtonEvent();
            // categoryButton must point at the checked button before any UnCheckTabStop call, so
            // the previous selection gets unchecked.
            categoryButton = profileButtonA;
            profileButtonA.Checked = true;
            // The designer turns TabStop off on every button; only the selected button gets it, so
            // tabbing into the grid lands on the current category.
            profileButtonA.TabStop = true;
        }

        #region Private Functions

        /// <summary>
        ///     Abonne les boutons de profil à l'évènement Click.
        /// </summary>
        void hooksButtonEvent()
        {
            // Only direct children of groupPanel1 are hooked; a button placed anywhere else would
            // never raise Click here.
            foreach (Control c in groupPanel1.Controls)
            {
                ProfileButton pb = c as ProfileButton;
                if (pb != null)
                {
                    pb.Click += pb_Click;
                }
            }
        }

        void clearHooksButtonEvent()
        {
            foreach (Control c in groupPanel1.Controls)
            {
                ProfileButton pb = c as ProfileButton;
                if (pb != null)
                {
                    pb.Click -= pb_Click;
                }
            }
        }

        /// <summary>
        /// Sélectionne le bouton correspondant à la catégorie courante.
        /// </summary>
        void protectCategoryStatus()
        {
            // If no button carries the category, the previous button stays checked even though
            // category has changed.
            foreach (var c in groupPanel1.Controls)
            {
                ProfileButton pb = c as ProfileButton;
                if (pb != null)
                {
                    if (pb.ProfileCategory == category)
                    {
                        UnCheckTabStop(pb);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a single checked button: the previous one loses Checked and TabStop before the new
        /// one gets both.
        /// </summary>
        private void UnCheckTabStop(ProfileButton aProfileButton)
        {
            if (categoryButton != null)
            {
                categoryButton.Checked = false;
                categoryButton.TabStop = false;
            }
            categoryButton = aProfileButton;
            categoryButton.Checked = true;
            categoryButton.TabStop = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Read-only mode blocks only user clicks; the Category, CategoryChar and CategoryObj
        /// setters still change the selection.
        /// </summary>
        void pb_Click(object sender, EventArgs e)
        {
            // Ne fait pas l'évènement si la lecture seulement.
            if (readOnly)
                return;
            // recherche de la catégorie de profile.
            var p = sender as ProfileButton;

            UnCheckTabStop(p);
            category = p.ProfileCategory;
            categoryChar = (Char)category;

            // An empty property name tells binding clients that every property may have changed.
            OnPropertyChanged("");
            OnProfileCategoryChanged();
        }

        /// <summary>
        /// Libère les ressources non managées utilisées par SpUserControl et ses composants blibles éventuels
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimé; false pour supprimer seulement les ressources non managées.</param>
        protected override void Dispose(bool disposing)
        {
            // Buttons are unhooked before the base disposes the child controls.
            clearHooksButtonEvent();
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cette méthode vien déclencher l'événement provoquant le changement de la catégorie de profil
        /// </summary>
        private void OnProfileCategoryChanged()
        {
            // The event carries both the enum value and its character, so handlers do not need to
            // convert.
            if (CategorySelected != null)
                CategorySelected(this, new CategorySelectedEventArg(category, categoryChar));
        }

        /// <summary>
        /// Cette méthode vien déclencher l'événement provoquant le changement de la valeur d'une propriété
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Définit si la sélection est en lecture seule.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            // Affects only pb_Click; the buttons remain enabled and visible.
            this.readOnly = value;
        }

        [Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [Description("Indique le changement de la catégorie de profil sélectionnée.")]
        public event CategorySelectedEventHandler CategorySelected;

        [Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
