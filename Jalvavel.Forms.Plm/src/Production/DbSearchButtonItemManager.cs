/*
 * Extends DotNetBar ButtonItem controls with drop-down lists built from data: the designer
 * attaches a settings object to each button, and at run time each button's children are rebuilt
 * from a DataTable that an event handler supplies. The manager keeps one settings object per
 * button in a dictionary, created on first access through GetProperties. Load or LoadButton clears
 * a button's sub-items, raises DataRequired with that button and its settings, then turns every
 * returned row into a child item tagged with its id. Clicking such a child raises ElementClic with
 * the parent button and that id. A type converter shows the settings as a one-line summary in the
 * property grid.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// Gestionnaire
    /// </summary>
    [ProvideProperty("Properties", typeof(DevComponents.DotNetBar.ButtonItem))]
    public class DbSearchButtonItemManager : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider
    {
        #region Delegates

        public delegate void DataRequiredEventHandler(object sender, DataRequiredEventArgs e);
        public delegate void ElementClicEventHandler(object sender, ElementClicEventArgs e);

        #endregion

        #region Properties

        /// <summary>
        /// Handlers must set e.DataTable before returning; if it stays null the button is left with
        /// no children.
        /// </summary>
        [Browsable(true), Description("Permet de demander les données à afficher.")]
        public event DataRequiredEventHandler DataRequired;

        /// <summary>
        /// Raised only for child items whose id is greater than zero.
        /// </summary>
        [Browsable(true), Description("Indique le clic sur un élément.")]
        public event ElementClicEventHandler ElementClic;

        #endregion

        #region Attributes

        /// <summary>
        /// The only record of which buttons are managed: GetProperties fills it and Load walks it.
        /// </summary>
        private Dictionary<DevComponents.DotNetBar.ButtonItem, DbSearchButtonItemExtenderProperties> buttonHashTable = new Dictionary<DevComponents.DotNetBar.ButtonItem, DbSearchButtonItemExtenderProperties>();

        #endregion

        #region Constructors

        /// <summary>
        /// With a null container the component is simply not added to any container.
        /// </summary>
        public DbSearchButtonItemManager() : this(null) { }

        public DbSearchButtonItemManager(IContainer components)
        {
            if (components != null) components.Add(this);
        }

        #endregion

        #region IExtenderProvider

        /// <summary>
        /// The first call for a button creates empty settings and registers it, so any button
        /// queried here joins the set that Load rebuilds. A null button makes the Dictionary throw
        /// ArgumentNullException.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Paramètres pour le dockage automatique")]
        public DbSearchButtonItemExtenderProperties GetProperties(DevComponents.DotNetBar.ButtonItem buttonItem)
        {
            DbSearchButtonItemExtenderProperties btnObj = null;
            if (buttonHashTable.ContainsKey(buttonItem))
                btnObj = buttonHashTable[buttonItem];
            else
            {
                btnObj = new DbSearchButtonItemExtenderProperties();
                buttonHashTable.Add(buttonItem, btnObj);
            }
            return btnObj;
        }

        /// <summary>
        /// Only ButtonItem instances receive the Properties extender property.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            if (extendee is DevComponents.DotNetBar.ButtonItem)
                return true;
            return false;
        }

        /// <summary>
        /// Rebuilds every registered button in dictionary order. A DataRequired handler that calls
        /// GetProperties for an unregistered button would change the dictionary during this loop
        /// and make it throw InvalidOperationException.
        /// </summary>
        public void Load()
        {
            foreach (var kvp in this.buttonHashTable)
                LoadButton(kvp.Key);
        }

        public void LoadButton(DevComponents.DotNetBar.ButtonItem buttonItem)
        {
            if (buttonHashTable.ContainsKey(buttonItem))
            {
                if (buttonItem != null)
                {
                    // Clearing first stops a second load from appending duplicates. It runs even
                    // when the checks below stop the rebuild, so a button with an empty ChampId
                    // ends up with no children.
                    buttonItem.SubItems.Clear();
                    var btn = buttonHashTable[buttonItem];
                    if (btn != null)
                    {
                        // Both column names are needed to read each row; if either is empty,
                        // DataRequired is not raised.
                        if (!string.IsNullOrEmpty(btn.ChampId))
                        {
                            if (!string.IsNullOrEmpty(btn.ChampName))
                            {
                                var data = new DataRequiredEventArgs(buttonItem, btn);
                                OnDataRequired(data);
                                if (data.DataTable != null)
                                {
                                    foreach (DataRow row in data.DataTable.Rows)
                                    {
                                        // The DataRow indexer throws ArgumentException when the
                                        // table lacks the named column; 0 is passed as the
                                        // extension's fallback argument.
                                        int id = row[btn.ChampId].ToInt32(0);
                                        // With NameFormat "Réf. {0}" and a name of "  Vis M6 ",
                                        // the item text becomes "Réf. Vis M6". A format that uses
                                        // an index above {0} makes string.Format throw
                                        // FormatException.
                                        string end = row[btn.ChampName].ToString().Trim();
                                        DevComponents.DotNetBar.ButtonItem buttonNew = new DevComponents.DotNetBar.ButtonItem();
                                        // Rows with equal ids produce children that share the same
                                        // Name.
                                        buttonNew.Name = id.ToString();
                                        buttonNew.Click += ButtonNew_Click;
                                        // The click handler reads the id back from Tag.
                                        buttonNew.Tag = id;
                                        if (!string.IsNullOrEmpty(btn.NameFormat))
                                            buttonNew.Text = string.Format(btn.NameFormat, end);
                                        else
                                            buttonNew.Text = end;
                                        buttonItem.SubItems.Add(buttonNew);

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles clicks on the generated child items and forwards them only when the item sits
        /// under a ButtonItem parent.
        /// </summary>
        private void ButtonNew_Click(object sender, EventArgs e)
        {
            int id = -1;
            var b = sender as DevComponents.DotNetBar.ButtonItem;
            if (b != null)
            {
                // The parent is what subscribers receive, so they can tell which list was clicked.
                var pb = b.Parent as DevComponents.DotNetBar.ButtonItem;
                if (pb != null)
                {
                    id = b.Tag.ToInt32(-1);
                    // Ids of 0 or below are dropped. For example, a row whose id column gave 0
                    // produces an item that raises nothing when clicked.
                    if (id > 0)
                        OnElementClic(pb, id);
                }
            }
        }

        protected virtual void OnElementClic(DevComponents.DotNetBar.ButtonItem button, int id)
        {
            // The sender passed on is the manager, not the clicked child.
            this.ElementClic?.Invoke(this, new ElementClicEventArgs(button, id));
        }

        protected virtual void OnDataRequired(DataRequiredEventArgs e)
        {
            this.DataRequired?.Invoke(this, e);
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Clears the map whatever the value of disposing, so a later Load finds no buttons.
            buttonHashTable.Clear();
            base.Dispose(disposing);
        }

        #endregion
    }

    #region DbSearchButtonItemExtenderProperties

    /// <summary>
    /// The settings object is edited in the designer and handed to DataRequired handlers.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(SpDockingExtenderPropertiesConverter))]
    public class DbSearchButtonItemExtenderProperties
    {
        /// <summary>
        /// Empty defaults match DefaultValue(""), so the designer does not serialize unchanged
        /// values.
        /// </summary>
        private string tableName = "";
        private string champId = "";
        private string champName = "";
        private string nameFormat = "";

        /// <summary>
        /// The manager never reads TableName; it reaches handlers through
        /// DataRequiredEventArgs.Proprties and appears in the converter summary.
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")
            , Description("Nom de la table.")]
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")
            , Description("Nom du champ \"ID\" de la table.")]
        public string ChampId
        {
            get { return champId; }
            set { champId = value; }
        }

        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")
            , Description("Nom du champ \"Nom\" de la table.")]
        public string ChampName
        {
            get { return champName; }
            set { champName = value; }
        }

        /// <summary>
        /// A composite format string in which {0} is the trimmed name value.
        /// </summary>
        [Browsable(true), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue("")
            , Description("Permet de formater le text affiché.")]
        public string NameFormat
        {
            get { return nameFormat; }
            set { nameFormat = value; }
        }
    }

    public class SpDockingExtenderPropertiesConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Produces a summary such as "Table: Articles, Id: ID, Nom: Libelle", or "" for null. A
        /// value of another type throws InvalidCastException, and any other destination type goes
        /// to the base class.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                {
                    DbSearchButtonItemExtenderProperties dockingExtenderProps = (DbSearchButtonItemExtenderProperties)value;
                    return string.Format("Table: {0}, Id: {1}, Nom: {2}", dockingExtenderProps.TableName,
                        dockingExtenderProps.ChampId, dockingExtenderProps.ChampName);
                }
                return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    #endregion

    #region DataRequiredEventArgs

    /// <summary>
    /// Carries the button being filled and its settings to the handler, and the handler's table
    /// back to LoadButton.
    /// </summary>
    public class DataRequiredEventArgs : EventArgs
    {

        #region Attributs

        private DevComponents.DotNetBar.ButtonItem buttonItem = null;
        private DbSearchButtonItemExtenderProperties proprties = null;
        /// <summary>
        /// Starts null; only a handler sets it.
        /// </summary>
        private System.Data.DataTable datatable = null;

        #endregion

        #region Properties

        public DevComponents.DotNetBar.ButtonItem ButtonItem
        {
            get { return buttonItem; }
        }

        public DbSearchButtonItemExtenderProperties Proprties
        {
            get { return proprties; }
        }

        public System.Data.DataTable DataTable
        {
            get { return datatable; }
            set { datatable = value; }
        }

        #endregion

        #region Constructors

        public DataRequiredEventArgs(DevComponents.DotNetBar.ButtonItem buttonItem, DbSearchButtonItemExtenderProperties proprties)
        {
            this.buttonItem = buttonItem;
            this.proprties = proprties;
        }

        #endregion

    }

    #endregion

    #region ElementClicEventArgs

    /// <summary>
    /// Carries the parent button and the clicked child's id to ElementClic subscribers; both are
    /// fixed at construction.
    /// </summary>
    public class ElementClicEventArgs : EventArgs
    {
        private DevComponents.DotNetBar.ButtonItem buttonItem = null;
        /// <summary>
        /// The constructor always overwrites this, and the manager passes only ids greater than
        /// zero.
        /// </summary>
        private int id = -1;
        public DevComponents.DotNetBar.ButtonItem ButtonItem
        {
            get { return buttonItem; }
        }

        public int Id
        {
            get { return id; }
        }
        public ElementClicEventArgs(DevComponents.DotNetBar.ButtonItem buttonItem, int id)
        {
            this.buttonItem = buttonItem;
            this.id = id;
        }
    }

    #endregion
}
