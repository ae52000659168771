/*
 * Holds serializable nibbling settings: a conversion switch, a roughness value and a list of
 * nibbling tools. It implements INotifyPropertyChanged so bound views can follow changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Nibbling
{
    [Serializable]
    public class NibblingOptions : INotifyPropertyChanged
    {
        private bool activateConversion;
        private double roughness;
        private List<NibblingTool> tools;
        public bool ActivateConversion
        {
            get { return activateConversion; }
            set
            {
                activateConversion = value;
                OnPropertyChanged(nameof(ActivateConversion));
            }
        }
        public double Roughness
        {
            get { return roughness; }
            set
            {
                roughness = value;
            }
        }
        public List<NibblingTool> Tools
        {
            get { return tools; }
            set
            {
                tools = value;
            }
        }

        /// <summary>
        /// Defaults are conversion off, roughness 0.5 and an empty tool list, so callers can add
        /// tools without first checking for null.
        /// </summary>
        public NibblingOptions()
        {
            activateConversion = false;
            roughness = 0.5;
            tools = new List<NibblingTool>();
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name and does nothing when no handler is
        /// subscribed. When called from a property without an argument, CallerMemberName fills in
        /// that property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
