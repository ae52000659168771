using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System.Drawing;

namespace ElnoRa.NormeLinGridView.Filters
{
    /// <summary>
    /// Base for filters bound to one grid column: holds the editor item or control, tracks whether
    /// it is placed on the side bar, and raises FilterChanged.
    /// </summary>
    public abstract class BaseFilter<T> : IFilter where T : DataGridViewColumn
    {
        private DpiManager dpiManagerInstance = null;
        /// <summary>
        /// Created on first use so DPI scaling is resolved only when an editor is actually
        /// assigned.
        /// </summary>
        DpiManager dpiManager { get { if (dpiManagerInstance == null) dpiManagerInstance = DpiManager.GetDefault(); return dpiManagerInstance; } }
        BarFilter barFilter;//Propriété local

        /// <summary>
        /// Le nom du filtre (pour l'affichage) 
        /// </summary>
        public abstract string Name { get; }

        BaseItem editorItem;

        /// <summary>
        /// L'élèment du formulaire de filtre
        /// </summary>
        public BaseItem Editor
        {
            get { return editorItem; }
            // Scales the editor once on assignment; assigning the same item again would scale it a
            // second time.
            protected set
            {
                editorItem = value;
                if (editorItem != null)
                    editorItem.Size = dpiManager.Get(editorItem.Size);
                // The text box width is scaled separately because it is not covered by the item
                // size.
                if (editorItem is TextBoxItem)
                    ((TextBoxItem)editorItem).TextBoxWidth = dpiManager.GetX(((TextBoxItem)editorItem).TextBoxWidth);
            }
        }

        Control controlEditor;
        /// <summary>
        /// L'élèment de formulaire de filtre sous forme de controle.
        /// </summary>
        public Control ControlEditor
        {
            get { return controlEditor; }
            // Size is DPI-scaled at assignment, so callers pass unscaled design sizes.
            protected set
            {
                controlEditor = value;
                if (controlEditor != null)
                    controlEditor.Size = dpiManager.Get(controlEditor.Size);
            }
        }

        /// <summary>
        /// Renvoi le filtre (brut) sous forme de chaine de caractère sous le format DataView RowFilter.
        /// </summary>
        public abstract string StringFilter { get; }

        /// <summary>
        /// Récupère la valeur linéarisé du filtre pour la mettre en query string dans l'url.
        /// </summary>
        public abstract string SerializedFilterValue { get; set; }

        private string datapropertyName;

        public string DataPropertyName
        {
            get { return datapropertyName; }
            set {
                if (datapropertyName != value)
                    datapropertyName = value;
            }
        }


        private string tradName;
        /// <summary>
        /// Affiche le nom traduit.
        /// </summary>
        public string TradName
        {
            get
            {
                // The translation is computed once and cached; a later change of Name is not
                // reflected. An empty Name gives "" rather than a translation call.
                if (tradName == null)
                {
                    if (!string.IsNullOrEmpty(Name))
                        tradName = Traduction.TradWord(Name);
                    else
                        tradName = "";
                }
                return tradName;
            }
        }

        /// <summary>
        /// Defaults to the row-filter string; subclasses override when the SQL form differs.
        /// </summary>
        public virtual string SqlStringFilter
        {
            get {
                return StringFilter;
            }
        }

                /// <summary>
        /// Renvoi si le filtre (en SQL) est chargé pour l'affichage dans la barre latéral.
        /// </summary>
        bool isLoad;//Etat de chargement.
        public bool IsLoad
        {
            get { return isLoad; }
        }

        /* *
         * Constructeur.
         * */

        /// <summary>
        /// Constructeur de la class abstraite de filtre.
        /// </summary>
        /// <param name="column">La colonne sur laquelle le filtre s'applique.</param>
        public BaseFilter(T column)
        {
            // A filter always has a column; null is rejected before BuildEditors runs.
            if (column == null)
                throw new ArgumentNullException(cp.eab(40441));
            this.column = column;
            // Called from the base constructor, so overrides run before the derived constructor
            // body and before derived field initialisers that depend on it.
            BuildEditors();
        }

        /// <summary>
        /// Charge le filtre pour la création des editeurs pour la barre latérale.
        /// </summary>
        /// <param name="barFilter">Le formulaire de filtre.</param>
        public void LoadOnBar(BarFilter barFilter)
        {
            // Loading twice is a no-op; a null bar leaves the filter unloaded.
            if (!IsLoad)
            {
                if (barFilter != null)
                {
                    this.barFilter = barFilter;

                    // BuildEditors must tolerate repeated calls, since the constructor already
                    // called it.
                    BuildEditors();

                    if (controlEditor != null)
                        if (!barFilter.Controls.Contains(controlEditor))
                            barFilter.Controls.Add(controlEditor);

                    if (editorItem != null)
                        if (!barFilter.Items.Contains(editorItem))
                            barFilter.Items.Insert(barFilter.Items.Count - 2, editorItem);

                    isLoad = true;
                }

            }
        }

        /// <summary>
        /// Retire le filtre sur le formulaire.
        /// </summary>
        public void RemoveFromBar()
        {
            // Only undoes a previous LoadOnBar; the bar reference is kept so the filter can be
            // loaded again.
            if (isLoad)
            {
                if (barFilter != null)
                {
                    if (editorItem != null)
                        if (barFilter.Items.Contains(editorItem))
                            barFilter.Items.Remove(editorItem);

                    if (controlEditor != null)
                        if (barFilter.Controls.Contains(controlEditor))
                            barFilter.Controls.Remove(controlEditor);

                    isLoad = false;
                }
            }

        }

        /// <summary>
        /// Méthode virtuelle pour la création des éditeurs.
        /// </summary>
        protected virtual void BuildEditors()
        {

        }

        /// <summary>
        /// Déclenche évènement de filtrage.
        /// </summary>
        protected virtual void OnFilterChanged()
        {
            if (FilterChanged != null)
            {
                this.FilterChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Evènement de changement du filtre.
        /// </summary>
        public event EventHandler FilterChanged;

        T column;//Propriété local

        /// <summary>
        /// Propriété qui retourne la colonne sur laquelle le filtre agit.
        /// </summary>
        public T Column
        {
            get { return column; }
        }

        

        /// <summary>
        /// Kept per instance so one filter's text does not reset the others.
        /// </summary>
        protected string stringValue = "";//Variable local, sinon reset tous les filtres.
    }


}
