/*
 * Holds the import settings: sheet and first-line indices, a CSV separator, the per-field
 * BomProperties, a sortable list of exclusion constraints and two flags. Each setter raises
 * PropertyChanged under its own name. Nested changes bubble up: a BomProperty edit reaches
 * BomProperties, which reaches Items_PropertyChanged here and is raised again as "Properties", and
 * each ListChanged on Exclusions is raised again as "Exclusions". Swapping either collection
 * through its setter moves the subscription, so only the current instance is listened to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Cad.Import.Nomenclature.Excel;

public class ExcelOptions : INotifyPropertyChanged
{
    private int sheet;
    private int firstLine;
    private BomProperties properties;
    private SortableBindingList<BomConstraint> exclusions;
    private string csvSperator;
    private bool importZeroQuantity;
    private PropertyChangedEventHandler propertyChanged;

    public int Sheet
    {
        get => sheet;
        set
        {
            sheet = value;
            OnPropertyChanged();
        }
    }

    public int FirstLine
    {
        get => firstLine;
        set
        {
            firstLine = value;
            OnPropertyChanged();
        }
    }

    public string CsvSperator
    {
        get => csvSperator;
        set
        {
            csvSperator = value;
            OnPropertyChanged();
        }
    }

    public BomProperties Properties
    {
        get => properties;
        set
        {
            // The old collection is unhooked first, so edits to a discarded BomProperties stop
            // raising Properties here. Null is accepted as the old or the new value.
            if (properties != null)
                properties.PropertyChanged -= Items_PropertyChanged;

            properties = value;
            OnPropertyChanged();

            if (properties != null)
                properties.PropertyChanged += Items_PropertyChanged;
        }
    }

    public SortableBindingList<BomConstraint> Exclusions
    {
        get => exclusions;
        set
        {
            // Same hand-over as Properties, but on ListChanged, so sorting or editing the list
            // counts as a change.
            if (exclusions != null)
                exclusions.ListChanged -= Exclusions_ListChanged;

            exclusions = value;
            OnPropertyChanged();

            if (exclusions != null)
                exclusions.ListChanged += Exclusions_ListChanged;
        }
    }

    public bool ImportZeroQuantity
    {
        get => importZeroQuantity;
        set
        {
            importZeroQuantity = value;
            OnPropertyChanged();
        }
    }

    private bool useOriginalHeaders;

    /// <summary>
    /// Whether an XML BOM keeps its own column headers: another version's option that 116's Excel BOM options screen
    /// edits (its "Entêtes Xml Originaux" box); this version's converter reads no XML BOM.
    /// </summary>
    public bool UseOriginalHeaders
    {
        get => useOriginalHeaders;
        set
        {
            useOriginalHeaders = value;
            OnPropertyChanged();
        }
    }


    public ExcelOptions()
    {
        sheet = 0;
        firstLine = 0;
        csvSperator = string.Empty;
        properties = new BomProperties();
        // Exclusions goes through its setter, which attaches the ListChanged handler. properties
        // is assigned to the field directly, so its handler is attached by hand on the last line
        // of this constructor and must stay there.
        Exclusions = new SortableBindingList<BomConstraint>();
        importZeroQuantity = true;
        properties.PropertyChanged += Items_PropertyChanged;
    }

    /// <summary>
    /// Relays a collection change as a Properties change. The property name "BomProperties" and the
    /// sender that BomProperties passed are dropped.
    /// </summary>
    private void Items_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (propertyChanged != null)
            OnPropertyChanged(nameof(Properties));
    }

    /// <summary>
    /// Every ListChanged kind, whether add, remove, reset or item change, is reported the same way.
    /// </summary>
    private void Exclusions_ListChanged(object sender, ListChangedEventArgs e)
    {
        if (propertyChanged != null)
            OnPropertyChanged(nameof(Exclusions));
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            PropertyChangedEventHandler valueWas, result;
            // The same retrying CompareExchange loop as the other two classes, so handlers added
            // from several threads are all kept.
            do
            {
                valueWas = propertyChanged;
                result = (PropertyChangedEventHandler)Delegate.Combine(valueWas, value);
            } while (Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
        }
        remove
        {
            PropertyChangedEventHandler valueWas, result;
            do
            {
                valueWas = propertyChanged;
                result = (PropertyChangedEventHandler)Delegate.Remove(valueWas, value);
            } while (Interlocked.CompareExchange(ref propertyChanged, result, valueWas) != valueWas);
        }
    }
	
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (propertyChanged != null)
            propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
