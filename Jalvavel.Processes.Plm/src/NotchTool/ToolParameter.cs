/*
 * A private nested value holder that only Tool creates: it keeps a fixed name and a double, and
 * raises two events when the value really changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.NotchTool
{
   partial class Tool
   {
      private class ToolParameter : IToolParameter, INotifyPropertyChanged
      {
         private string name;
         private double value;

         /// <summary>
         /// The Tool property name passed at creation, which Tool reuses as the PropertyChanged
         /// name.
         /// </summary>
         public string Name
         {
            get
            {
               return this.name;
            }
         }

         public double Value
         {
            get
            {
               return this.value;
            }
            set
            {
               // Assigning an equal value raises neither event, so Tool emits no PropertyChanged
               // for it.
               if (this.value != value)
               {
                  this.value = value;
                  // ValueChanged goes first, so the owning Tool's PropertyChanged for the mapped
                  // property fires before this object's own PropertyChanged for "Value".
                  this.OnValueChanged();
                  this.OnPropertyChanged("Value");
               }
            }
         }

         public event PropertyChangedEventHandler PropertyChanged;
         public event EventHandler ValueChanged;

         public ToolParameter(string name)
         {
            this.name = name;
         }

         protected virtual void OnValueChanged()
         {
            if (this.ValueChanged != null)
            {
               this.ValueChanged(this, new EventArgs());
            }
         }

         protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
         {
            if (this.PropertyChanged != null)
            {
               this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
         }
      }
   }
}
