/*
 * Describes a named numeric variable with optional alternative names and a flag fixed at
 * construction. It notifies listeners only when Value actually changes. Name, Alias and SaveValue
 * have no setters, so the name stays fixed for the object's life.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NormeLin;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.CutChecking
{
    [DebuggerDisplay("{Name} = {Value}")]
    public class CutCheckingVar:INotifyPropertyChanged
    {
        private string name;
        private string[] alias;
        private double value;
        private bool saveValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get { return name; } }
        public string[] Alias { get { return alias; } }
        public double Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }
        public bool SaveValue { get { return saveValue; } }


        public CutCheckingVar(string name, bool saveValue, params string[] alias)
        {
            // IsNullOrWhiteSpace already covers null and empty, so blank names such as "  " are
            // rejected too. They get ArgumentNullException even though the name is not null.
            if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException("name");

            this.saveValue = saveValue;
            this.name = name;
            this.alias = alias;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
