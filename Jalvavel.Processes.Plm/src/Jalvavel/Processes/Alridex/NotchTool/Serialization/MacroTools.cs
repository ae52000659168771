/*
 * Describes one macro in the XML configuration: a Name attribute and the Guid identifiers of its
 * tools, each written as a ToolNumber element. Both setters raise PropertyChanged only when the
 * value changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

/// <summary>
/// ALRIDEX NotchTool
/// </summary>
namespace Jalvavel.Processes.Alridex.NotchTool.Serialization
{
    [Serializable()]
    [DebuggerDisplay("[{this.Name}]")]
    public class MacroTools : INotifyPropertyChanged
    {
        private string name;
        private Guid[] tools;

        [XmlAttribute()]
        public string Name
        {
            get => this.name;
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged();
                }
            }
        }

        [XmlElement("ToolNumber")]
        public Guid[] Tools
        {
            get => this.tools;
            set
            {
                // Arrays are compared by reference, so editing the elements of the current array
                // raises no notification; only assigning a different array does.
                if (this.tools != value)
                {
                    this.tools = value;
                    this.OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
