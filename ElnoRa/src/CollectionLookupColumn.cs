/*
 * Maps a key stored in each grid cell to a display value taken from a separate collection. The
 * collection sits behind a BindingSource; LookupPropertyName names the key property on its items
 * and DisplayPropertyName names the property whose value is shown. Setting DataSource or either
 * name re-resolves the cached property infos, and the cells call LookupValue while they format.
 * Lookup uses the binding list's own search where the list supports it, and otherwise scans the
 * items comparing string forms.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ElnoRa
{
    public class CollectionLookupColumn : DataGridViewColumn
    {
        /// <summary>
        /// Created once in the constructor and owned by the column; it wraps whatever DataSource is
        /// assigned so the column can search and index it.
        /// </summary>
        private readonly BindingSource bindingSource;

        private string lookupPropertyName;
        private string displayPropertyName;

        /// <summary>
        /// Cached reflection handles for the key and display properties, read only by the
        /// sequential search; they stay null until an item is available to resolve them from.
        /// </summary>
        private PropertyInfo lookupPropertyInfo;
        private PropertyInfo displayPropertyInfo;

        public object DataSource
        {
            get
            {
                return bindingSource.DataSource;
            }
            set
            {
                bindingSource.DataSource = value;
                // Every setter calls UpdatePropertyInfos, so the three values can be set in any
                // order; the cache fills only once all three are present and the source has a
                // current item.
                UpdatePropertyInfos();
            }
        }

        public string LookupPropertyName
        {
            get
            {
                return lookupPropertyName;
            }
            set
            {
                lookupPropertyName = value;
                UpdatePropertyInfos();
            }
        }

        public string DisplayPropertyName
        {
            get
            {
                return displayPropertyName;
            }
            set
            {
                displayPropertyName = value;
                UpdatePropertyInfos();
            }
        }

        public CollectionLookupColumn()
        {
            this.bindingSource = new BindingSource();
            this.CellTemplate = new CollectionLookupCell();
            this.SortMode = DataGridViewColumnSortMode.Automatic;
            // Cells show looked-up text rather than the stored key, so the column does not allow
            // editing; Automatic sort mode lets a header click sort the column.
            this.ReadOnly = true;
        }

        /// <summary>
        /// Gets or sets the <see cref="DataGridViewCell"/> that is used as a template
        /// when creating new cells.
        /// </summary>
        /// <exception cref="InvalidCastException">The cell template must inherit from <see cref="CollectionLookupCell"/> </exception>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // The check passes only when the given type is CollectionLookupCell
                // or a subclass of it.
                if ((value != null) && !typeof(CollectionLookupCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be a CollectionLookupCell Cell");
                }

                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Returns true and sets found to the display text of the first item whose key matches
        /// value. It returns false with found empty on a null value, on no match, or on a missing
        /// display property in the native path.
        /// </summary>
        public bool LookupValue(object value, out string found)
        {
            found = String.Empty;

            if (value == null)
            {
                return false;
            }

            // native search if supported
            if (this.bindingSource.SupportsSearching)
            {
                // Find returns -1 when no item's key equals value, which leaves found empty.
                int index = this.bindingSource.Find(this.lookupPropertyName, value);

                if (index >= 0)
                {
                    object item = this.bindingSource[index];
                    // This path looks up the display property on the matched item each time
                    // instead of using the cache.
                    PropertyInfo pi = item.GetType().GetProperty(this.displayPropertyName);

                    if (pi != null)
                    {
                        found = Convert.ToString(pi.GetValue(item, null));
                        return true;
                    }
                }
            }
            else
            {
                // sequential search
                if ((this.lookupPropertyInfo == null) && (this.bindingSource.Count > 0) && (this.bindingSource[0] != null))
                {
                    Type itemType = this.bindingSource[0].GetType();
                    this.lookupPropertyInfo = itemType.GetProperty(this.lookupPropertyName);
                    this.displayPropertyInfo = itemType.GetProperty(this.displayPropertyName);
                }

                // For value 5 and items with keys 3 and 5 whose display values are "Red" and
                // "Blue", the second item matches and found becomes "Blue"; if keys repeat, the
                // first match wins.
                for (int i = 0; i < this.bindingSource.Count; i++)
                {
                    // Fallback path that compares string forms, so a stored int 5 matches an item
                    // key "5". It relies on the cached property infos, and a null key on an item
                    // throws.
                    if (this.lookupPropertyInfo.GetValue(this.bindingSource[i], null).ToString() == value.ToString())
                  {
                        object foundValue = this.displayPropertyInfo.GetValue(this.bindingSource[i], null);
                        found = Convert.ToString(foundValue);
                        return true;
                    }
                }
            }

            return false;
        }

        // cache the lookup and display property infos to speed up 
        // formatting
        private void UpdatePropertyInfos()
        {
            // All four conditions must hold; otherwise the previously cached infos are kept
            // unchanged.
            if ((this.bindingSource.DataSource != null)
                && (this.bindingSource.Current != null)
                && !String.IsNullOrWhiteSpace(this.lookupPropertyName)
                && !String.IsNullOrWhiteSpace(this.displayPropertyName))
            {
                // GetProperty returns null when the type has no public property of that name.
                this.lookupPropertyInfo = this.bindingSource.Current.GetType().GetProperty(this.lookupPropertyName);
                this.displayPropertyInfo = this.bindingSource.Current.GetType().GetProperty(this.displayPropertyName);
            }
        }
    }
}
