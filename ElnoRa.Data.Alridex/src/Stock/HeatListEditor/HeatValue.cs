/*
 * Holds one heat's Number and CheckNumber as strings and raises PropertyChanged whenever either
 * one changes.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor {
  [DebuggerDisplay("Number={this.Number}")]
  public class HeatValue : INotifyPropertyChanged {
    string number, checkNumber;
    public string Number {
      get => number;
      set {
        // Setting a property to its current value raises no event. CallerMemberName supplies the
        // property name as the event's name.
        if (number != value) {
          number = value;
          OnPropertyChanged();
        }
      }
    }
    public string CheckNumber {
      get => checkNumber;
      set {
        if (checkNumber != value) {
          checkNumber = value;
          OnPropertyChanged();
        }
      }
    }
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
