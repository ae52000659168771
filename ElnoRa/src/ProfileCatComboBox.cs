/*
 * Picks between ProfileTypeCollection.GetAll and GetAllWithNullValue according to
 * ShowNullSelection, and reuses the base combo box's loading and selection logic. Changing the
 * flag rebuilds the items from the newly chosen collection.
 */
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    public class ProfileCatComboBox : BaseProfileCatComboBox
    {
        /// <summary>
        /// Starts false, so the load done by the base constructor always uses GetAll. A true value
        /// takes effect only through the setter's reload.
        /// </summary>
        bool showNullSelection;

        [Category("Contoso-Works")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Indique si l'élément Null est affiché.")]
        public bool ShowNullSelection
        {
            get
            {
                return this.showNullSelection;
            }
            set
            {
                // Reloads only on a real change. Because Load clears the items, a reload drops the
                // current selection, which must then be set again through PrfCat.
                if (this.showNullSelection != value)
                {
                    this.showNullSelection = value;
                    this.Load();
                }
            }
        }

        protected override ProfileTypeCollection ProfileTypeCollection
        {
            get
            {
                if (this.ShowNullSelection)
                    return ProfileTypeCollection.GetAllWithNullValue();
                else
                    return ProfileTypeCollection.GetAll();
            }
        }
    }
}
