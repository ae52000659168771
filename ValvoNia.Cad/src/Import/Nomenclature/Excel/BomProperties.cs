/*
 * Keeps at most one BomProperty per BomField key and turns a change in any entry into a
 * PropertyChanged on the collection itself. Inserting an item whose Field is already present
 * replaces the old entry in place, and the change subscription moves to the new item. The
 * constructor adds one entry for each enum value, so a lookup by field finds an entry from the
 * start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Import.Nomenclature.Excel;

[Serializable]
public class BomProperties : KeyedCollection<BomField, BomProperty>, INotifyPropertyChanged
{
    /// <summary>
    /// Field is the key, so this[field] and Contains(field) find an entry by its BomField.
    /// </summary>
    protected override BomField GetKeyForItem(BomProperty item)
    {
        return item.Field;
    }

    protected override void InsertItem(int index, BomProperty item)
    {
        // Replace path: the index argument is ignored and Count stays the same. The old item is
        // unhooked before the swap so that later edits to it no longer reach this collection.
        if (this.Contains(item.Field))
        {
            this[item.Field].PropertyChanged -= BomProperties_PropertyChanged;
            this[this.IndexOf(this[item.Field])] = item;
            this[item.Field].PropertyChanged += BomProperties_PropertyChanged;
        }
        else
        {
            base.InsertItem(index, item);
            item.PropertyChanged += BomProperties_PropertyChanged;
        }
        // Raised on both paths, and CallerMemberName makes the property name "InsertItem".
        OnPropertyChanged();

    }
	
    /// <summary>
    /// Relays an entry's change under the name "BomProperties", dropping the entry's own sender and
    /// property name.
    /// </summary>
    private void BomProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (propertyChanged != null)
            OnPropertyChanged(nameof(ValvoNia.Cad.Import.Nomenclature.Excel.BomProperties));
    }
    public BomProperties()
    {
        // Each field starts with column and line at -1 and a constraint of empty text and -1. Add
        // runs through InsertItem, which hooks each entry, and nothing is raised yet because no
        // handler is attached.
        foreach(BomField field in Enum.GetValues(typeof(BomField)))
            this.Add(new BomProperty() { Field = field, Column = -1, Line = -1, Constraint = new BomConstraint(string.Empty, -1) });
    }

    private PropertyChangedEventHandler propertyChanged;
    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            System.ComponentModel.PropertyChangedEventHandler valueWas, result;
            // Lock-free add: if another thread changed the handler between the read and the swap,
            // CompareExchange fails and the loop retries with the new value.
            do
            {
                valueWas = propertyChanged;
                result = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(valueWas, value);
            } while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
        }
        remove
        {
            PropertyChangedEventHandler valueWas, result;
            do
            {
                valueWas = propertyChanged;
                result = (PropertyChangedEventHandler)Delegate.Remove(valueWas, value);
            } while (System.Threading.Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
        }
    }
	
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (propertyChanged != null)
            propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
