/*
 * Import settings that add a unit, a BLM flag and notch tool options to the base link import
 * options, and raise PropertyChanged when a setter changes a value. Each setter compares with the
 * current value first, so assigning the same value raises nothing.
 */
using System;
using ElnoRa.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.NotchTransform;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvavel.Interfaces.Ralnenex.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
    {
        /// <summary>
        /// The default unit is read from ValvoNia.Base.Param.Unite once, when the instance is
        /// created, and not on each read.
        /// </summary>
        private Unite unit = ValvoNia.Base.Param.Unite;
        private NotchTransformOptions notchTransformOptions;
        private bool isBlm;


        public override bool CanDeleteImportedFiles => false;

        public bool IsBlm
        {
            get => isBlm;
            set
            {
                if (isBlm != value)
                {
                    isBlm = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Declared with new, so it hides any base Unit, and access through a
        /// LinkImportFilesOptions reference does not reach this property.
        /// </summary>
        public new Unite Unit
        {
            get => unit;
            set
            {
                if (unit != value)
                {
                    unit = value;
                    OnPropertyChanged();
                }
            }
        }
        public NotchTransformOptions NotchTransformOptions
        {
            get => notchTransformOptions;
            set
            {
                if (notchTransformOptions != value)
                {
                    notchTransformOptions = value;
                    OnPropertyChanged();
                }
            }
        }

        public ImportOptions()
        {
            notchTransformOptions = new NotchTransformOptions()
            {
                ToolLength = 44.45,
                ToolWidth = 101.60
            };
            // IsBlm is already false at this point, so this assignment raises no event.
            IsBlm = false;
        }

        public new event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a change to IsBlm reports
        /// "IsBlm".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
