/*
 * Wraps a resource row as a resource item and links the two both ways: the item's Tag holds the
 * row's RSC_ID, and the row's Tag holds the item. Dependency property changes on the item are
 * forwarded as PropertyChanged events under the property's name. ResetBinding rebuilds the
 * displayed content from the row's name fields, and Dispose only drops the item's reference to the
 * row.
 */
using System;
using System.ComponentModel;
using NormeLin.Plm.WorkResource.Resource;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class ResourceRowResourceItem : DlhSoft.Windows.Data.ResourceItem, INotifyPropertyChanged, IDisposable
    {
        Resource_Row resourceRow;
        public Resource_Row ResourceRow { get { return this.resourceRow; } }

        public event PropertyChangedEventHandler PropertyChanged;

        public ResourceRowResourceItem(Resource_Row resourceRow)
        {
            this.resourceRow = resourceRow;
            this.Tag = this.resourceRow.RSC_ID;
            // Lets code that holds only the row find its item again.
            this.ResourceRow.Tag = this;
        }

        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Uses the dependency property's registered name, so listeners see the same names they
            // bind to.
            this.OnPropertyChanged(e.Property.Name);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                ///http://msdn.microsoft.com/en-us/library/ms743695.aspx
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual void ResetBinding()
        {
            // With RSC_NAM "Crane" and RSC_NAM_ORIG "Lift", Content becomes "Crane [Lift]". When
            // the original is empty or equals the name, Content shows the name alone.
            if (this.resourceRow.RSC_NAM.ToString() != this.resourceRow.RSC_NAM_ORIG.ToString() && this.resourceRow.RSC_NAM_ORIG.ToString() != string.Empty)
            {
                this.Content = string.Format("{0} [{1}]", this.resourceRow.RSC_NAM, this.resourceRow.RSC_NAM_ORIG);
            }
            else
                this.Content = this.resourceRow.RSC_NAM;
        }

        public virtual void Dispose()
        {
            // After this, ResetBinding and ResourceRow see a null row, but the row's Tag still
            // refers to this item.
            this.resourceRow = null;
        }
    }
}
