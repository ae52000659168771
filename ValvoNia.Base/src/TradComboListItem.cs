using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ValvoNia.Base
{
  /// <summary>
  /// Représente un élément pour une liste étiquetée
  /// </summary>
  [DebuggerDisplay("Index={this.Index}, Value={this.Value}, Text={this.Text}")]
  public class TradComboListItem : INotifyPropertyChanged
  {
    /// <summary>
    /// Tradename for the collection.
    /// </summary>
    public const string TradTextConstant = "TradText";
    /// <summary>
    /// Value name for the collection.
    /// </summary>
    public const string ValueConstant = "Value";

    /// <summary>
    /// -1 means the item is not held in a TradComboList collection.
    /// </summary>
    protected int index = -1;
    /// <summary>
    /// -1 is the value until one is assigned internally.
    /// </summary>
    protected int value = -1;
    /// <summary>
    /// The text
    /// </summary>
    protected string text;
    /// <summary>
    /// The translated text
    /// </summary>
    protected string tradText;
    /// <summary>
    /// The icons are the only member with a public setter.
    /// </summary>
    protected IconCollection icons;
    
    /// <summary>
    /// Pour l'interface INotifyPropertyChanged
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;


    /// <summary>
    /// Constructor
    /// </summary>
    public TradComboListItem()
    {
    }

    /// <summary>
    /// Raises PropertyChanged only when a subscriber exists. None of the setters shown here call
    /// it.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public void DoTrad()
    {
      // Overwrites any previous translation with the current text. It must be called again after
      // Text changes, or TradText will keep the old translation.
      tradText = Traduction.TradWord(text);
    }

/// <summary>
    /// The index in a <see cref="TradComboList"/> collection.
    /// </summary>
    /// <remarks>
    /// This value return -1 if the item is not in a <see cref="TradComboList"/> collection.
    /// </remarks>
    public int Index
    {
      get => index;
      internal set => index = value;
    }

    /// <summary>
    /// Valeur associée
    /// </summary>
    public int Value { get => value; protected internal set => this.value = value; }

    /// <summary>
    /// The text
    /// </summary>
    public string Text { get => text; protected internal set => text = value; }

    /// <summary>
    /// Gets the trad text
    /// </summary>
    public virtual string TradText => tradText ?? text;

    /// <summary>
    /// Assigning this raises no PropertyChanged.
    /// </summary>
    public IconCollection Icons { get => icons; set => icons = value; }
	}
}
