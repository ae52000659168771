/*
 * Wraps an options object in a user control whose controls, bound through a binding source, read
 * and write that object's properties. Assigning DimensioningOptionsValue points the binding source
 * at the new object and moves the PropertyChanged subscription to it. Any change on the wrapped
 * object is raised again as a change of both DimensioningOptionsValue and
 * DimensioningOptionsBindable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using ValvoNia.UI;

namespace ElnoRa.Graphics.Dimensioning;

[DefaultBindingProperty("DimensioningOptionsBindable")]
public partial class DimensioningOptions : SpUserControl, INotifyPropertyChanged
{
    private ElnoRa.Graphics.Options.DimensioningOptions dimensioningOptions;
    /// <summary>
    /// Gets or sets the DimensioningOptionsValue value.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    public ElnoRa.Graphics.Options.DimensioningOptions DimensioningOptionsValue
    {
        get => dimensioningOptions;
        set
        {
            // Assigning the same instance again returns here, so the handler is never subscribed
            // twice and no notification fires.
            if (ReferenceEquals(dimensioningOptions, value))
                return;
            // Detaching the old object keeps its later edits from raising notifications through
            // this control.
            if (dimensioningOptions != null)
                dimensioningOptions.PropertyChanged -= DimensioningOptions_PropertyChanged;
            dimensioningOptions = value;
            OnDimensioningOptionsValueChanged();
            if (dimensioningOptions != null)
                dimensioningOptions.PropertyChanged += DimensioningOptions_PropertyChanged;
            OnPropertyChanged(nameof(DimensioningOptionsValue));
            OnPropertyChanged("DimensioningOptionsBindable");
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;


    public DimensioningOptions()
    => InitializeComponent();
    /// <summary>
    /// Any single property edit is reported as a change of the whole value, so bindings to this
    /// control refresh.
    /// </summary>
    private void DimensioningOptions_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(DimensioningOptionsValue));
        OnPropertyChanged("DimensioningOptionsBindable");
    }
    private void OnDimensioningOptionsValueChanged()
    => bsDimensioningOptions.DataSource = dimensioningOptions;
    protected virtual void OnPropertyChanged(string propertyName)
    => PropertyChanged?.Invoke(this, new(propertyName));

    private void panelEx1_Click(object? sender, EventArgs e)
    {
    }
}
