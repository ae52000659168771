/*
 * Wraps a BindingList of lead-in options and turns both list edits and item property edits into
 * PropertyChanged notifications on the wrapper. The LeadIns setter moves handlers from the old
 * list and items to the new ones, and ListChanged subscribes each added item. Item edits raise
 * "LeadIn"; list edits and list replacement raise "LeadIns".
 */
using System.ComponentModel;

namespace ValvoNia.Cad.Robot
{
    public class LeadcutLeadInOptionsBindingList : INotifyPropertyChanged
    {
        private BindingList<LeadcutLeadInOptions> leadIns;
        public BindingList<LeadcutLeadInOptions> LeadIns
        {
            get
            {
                return this.leadIns;
            }
            set
            {
                // Detaching from the old list and its items first keeps a replaced list from still
                // raising notifications through this wrapper.
                if (this.leadIns != null)
                {
                    this.leadIns.ListChanged -= this.LeadIns_ListChanged;
                    foreach (var leadIn in this.leadIns)
                    {
                        leadIn.PropertyChanged -= this.LeadIn_PropertyChanged;
                    }
                }
                this.leadIns = value;
                if (this.leadIns != null)
                {
                    foreach (var leadIn in this.leadIns)
                    {
                        // Removing before adding leaves at most one subscription per item, so one
                        // item edit raises one "LeadIn".
                        leadIn.PropertyChanged -= this.LeadIn_PropertyChanged;
                        leadIn.PropertyChanged += this.LeadIn_PropertyChanged;
                    }
                    this.leadIns.ListChanged += this.LeadIns_ListChanged;
                }
                this.OnPropertyChanged("LeadIns");
            }
        }

        public LeadcutLeadInOptionsBindingList()
        {
            this.leadIns = new BindingList<LeadcutLeadInOptions>();
            this.leadIns.ListChanged += this.LeadIns_ListChanged;
        }

        private void LeadIn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var leadIn = (LeadcutLeadInOptions)sender;
            // ItemDeleted reports only an index, so a removed item cannot be detached when it is
            // removed; instead it is detached here on its next change and raises nothing.
            if (this.leadIns == null || !this.leadIns.Contains(leadIn))
            {
                leadIn.PropertyChanged -= this.LeadIn_PropertyChanged;
                return;
            }
            this.OnPropertyChanged("LeadIn");
        }

        private void LeadIns_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions need a new handler, but every kind of list change, including deletes
            // and resets, still raises "LeadIns".
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var leadIn = this.leadIns[e.NewIndex];
                leadIn.PropertyChanged -= this.LeadIn_PropertyChanged;
                leadIn.PropertyChanged += this.LeadIn_PropertyChanged;
            }
            this.OnPropertyChanged("LeadIns");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }

}
