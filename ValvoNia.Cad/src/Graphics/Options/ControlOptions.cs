/*
 * Holds display settings for a control (menu, tabs, debug info, async work and a list of named
 * viewport settings), and each property setter raises PropertyChanged. The class attaches a
 * handler to its list's AddingNew event and to the PropertyChanged event of the entries it adds or
 * receives, so changes inside a viewport entry arrive as this object's own notifications. The
 * ViewportOptions setter, the indexer and the copy constructor keep these subscriptions in step
 * when lists or entries are swapped.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Graphics.Options
{
    [Serializable]
    [DebuggerDisplay("Name={this.controlName}, ViewportOptions={this.viewportOptions.Count}")]
    public class ControlOptions : INotifyPropertyChanged, ICloneable
    {
        private string controlName;
        private bool showMenu;
        private bool showTabs;
        private bool showDebugInfos;
        private ViewportOptionList viewportOptions;
        private bool workAsync;

        public string ControlName
        {
            get { return this.controlName; }
            set
            {
                this.controlName = value;
                this.OnPropertyChanged(jm.fwd(8337));
            }
        }

        public bool ShowMenu
        {
            get { return this.showMenu; }
            set
            {
                this.showMenu = value;
                this.OnPropertyChanged(jm.fwd(8371));
            }
        }

        public bool ShowTabs
        {
            get { return this.showTabs; }
            set
            {
                this.showTabs = value;
                this.OnPropertyChanged(jm.fwd(8415));
            }
        }

        public bool ShowDebugInfos
        {
            get { return this.showDebugInfos; }
            set
            {
                this.showDebugInfos = value;
                this.OnPropertyChanged(jm.fwd(8417));
            }
        }


        public ViewportOptionList ViewportOptions
        {
            get { return this.viewportOptions; }
            // Handlers are taken off the old list and its items before the swap so they stop
            // forwarding through this object, then attached to the new list and each item it
            // already holds; null is accepted on either side.
            set
            {
                if (this.viewportOptions != null)
                {
                    this.viewportOptions.AddingNew -= this.OnViewportOptionsAddingNew;
                    foreach (var item in this.viewportOptions)
                    {
                        item.PropertyChanged -= this.OnViewportOptionPropertiesChanged;
                    }
                }
                this.viewportOptions = value;
                if (this.viewportOptions != null)
                {
                    this.viewportOptions.AddingNew += this.OnViewportOptionsAddingNew;
                    foreach (var item in this.viewportOptions)
                    {
                        item.PropertyChanged += this.OnViewportOptionPropertiesChanged;
                    }
                }
                this.OnPropertyChanged(jm.fwd(8432));
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so an object read back by XmlSerializer keeps the
        /// constructor default of true.
        /// </summary>
        [XmlIgnore]
        public Boolean WorkAsync { get => workAsync; 
            set
            {
                workAsync = value;
                this.OnPropertyChanged(jm.fwd(8280));
            }
        }

        /// <summary>
        /// The new list is empty, so only its AddingNew event needs a handler; entries added later
        /// through its Add are hooked as they arrive.
        /// </summary>
        public ControlOptions()
        {
            this.controlName = jm.fwd(11769);
            this.showMenu = false;
            this.showDebugInfos = false;
            this.showTabs = true;

            this.workAsync = true;
            this.viewportOptions = new ViewportOptionList();
            this.viewportOptions.AddingNew += this.OnViewportOptionsAddingNew;

        }

        public ControlOptions(string controlName)
            : this()
        {
            this.controlName = controlName;
        }

        /// <summary>
        /// Does not chain to the default constructor; CopyFrom copies the flags, and each source
        /// entry is cloned and added through Add, so AddingNew attaches the change handler to every
        /// clone.
        /// </summary>
        public ControlOptions(ControlOptions clone)
        {
            this.CopyFrom(clone);
            this.controlName = clone.ControlName;
            this.viewportOptions = new ViewportOptionList();
            this.viewportOptions.AddingNew += this.OnViewportOptionsAddingNew;
            foreach (var options in clone.ViewportOptions)
            {
                this.viewportOptions.Add(options.Clone() as ViewportOptions);
            }
        }

        #region properties

        [XmlIgnore]
        public ViewportOptions this[string key]
        {
            get
            {
                // Returns the first entry whose Name equals key, or null when the list is null or
                // nothing matches.
                return this.viewportOptions?.Where(v => v.Name == key)
                    .FirstOrDefault();
            }
            set
            {
                // Assigning through the property setter gives the new list its AddingNew handler.
                if (this.viewportOptions == null)
                {
                    this.ViewportOptions = new ViewportOptionList();
                }
                var v = this.viewportOptions?.Where(c => c.Name == key)
                    .FirstOrDefault();
                if (v == null)
                {
                    this.viewportOptions.Add(value);
                    return;
                }
                // Only the first entry with this name is replaced; the old one is unhooked so it
                // stops forwarding, and a null value leaves the slot empty with no handler.
                var index = this.viewportOptions.IndexOf(v);
                v.PropertyChanged -= this.OnViewportOptionPropertiesChanged;
                this.viewportOptions[index] = value;
                if (value != null)
                    value.PropertyChanged += this.OnViewportOptionPropertiesChanged;
            }
        }

        #endregion

        public Boolean Contains(String name)
        {
            // True when at least one entry has this name, so duplicate names also count.
            return viewportOptions.Where(v => v.Name == name).Count() > 0;
        }

        /// <summary>
        /// Writes the four flags straight to the fields, so no PropertyChanged is raised; the name
        /// and viewport list are left as they are.
        /// </summary>
        public void CopyFrom(ControlOptions clone)
        {
            this.showMenu = clone.ShowMenu;
            this.showDebugInfos = clone.ShowDebugInfos;
            this.showTabs = clone.ShowTabs;
            this.workAsync = clone.WorkAsync;
        }

        #region events

        /// <summary>
        /// ViewportOptionList.Add raises AddingNew with the item before storing it, so each entry
        /// is hooked as it joins the list.
        /// </summary>
        void OnViewportOptionsAddingNew(object sender, AddingNewEventArgs e)
        {
            (e.NewObject as ViewportOptions).PropertyChanged += this.OnViewportOptionPropertiesChanged;
        }

        /// <summary>
        /// A viewport change is re-raised with this object as sender but carrying the viewport's
        /// own property name.
        /// </summary>
        void OnViewportOptionPropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        #endregion

        public object Clone()
        {
            return new ControlOptions(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling member's name; nothing is raised
        /// when there are no subscribers.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
