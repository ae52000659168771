/*
 * Holds the settings for one import: unit, section, an XML block of step options, and six tool
 * values (length, width, radius, code, overlap, offset) stored in a wrapped NotchTransformOptions
 * object. The constructor creates that inner object and, through its setter, subscribes to its
 * change events. Changes to the inner tool values are re-raised as this object's own
 * PropertyChanged events, so listeners need to watch only this object. Unit and Section raise
 * their own notifications.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.NotchTransform;
using ElnoRa.Link;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.CalroRex.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions, INotchTransformOptions, INotifyPropertyChanged
    {
        public XmlDocument StepOptions { get; set; }
        /// <summary>
        /// The default is read from Param.Unite each time an instance is constructed.
        /// </summary>
        private Unite unit = Param.Unite;
        private string section = string.Empty;
        private NotchTransformOptions notchTransformOptions;


        /// <summary>
        /// Returns false whatever the base class would report.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }
        public ImportOptions() 
        {
            // Goes through the property setter rather than the field, so the handler is attached
            // from the start.
            NotchTransformOptions = new NotchTransformOptions();
        }


        public Unite Unit
        {
            get
            {
                return unit;
            }
            set
            {
                // Notifies only on a real change, so setting the same unit again raises nothing.
                if (unit != value)
                {
                    unit = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Section
        {
            get
            {
                return section;
            }
            set
            {
                if (value != section)
                {
                    section = value;
                    OnPropertyChanged();
                }
            }
        }

        
        /// <summary>
        /// The six tool properties read and write the inner object and need it to be non-null. They
        /// raise nothing themselves: listeners hear of a change only if the inner object raises
        /// PropertyChanged with the matching name. Because they are public and read/write,
        /// XmlSerializer writes these flat values, while the inner object itself is skipped.
        /// </summary>
        public double ToolLength 
        {
            get 
            {
                return notchTransformOptions.ToolLength;
            }
            set 
            {
                notchTransformOptions.ToolLength = value;
            }
        }
        public double ToolWidth
        {
            get
            {
                return notchTransformOptions.ToolWidth;
            }
            set
            {
                notchTransformOptions.ToolWidth = value;
            }
        }
        public double ToolRadius
        {
            get
            {
                return notchTransformOptions.ToolRadius;
            }
            set
            {
                notchTransformOptions.ToolRadius = value;
            }
        }
        public int ToolCode
        {
            get
            {
                return notchTransformOptions.ToolCode;
            }
            set
            {
                notchTransformOptions.ToolCode = value;
            }
        }
        public double Overlap
        {
            get
            {
                return notchTransformOptions.Overlap;
            }
            set
            {
                notchTransformOptions.Overlap = value;
            }
        }
        public double Offset
        {
            get
            {
                return notchTransformOptions.Offset;
            }
            set
            {
                notchTransformOptions.Offset = value;
            }
        }


        [XmlIgnore]
        public NotchTransformOptions NotchTransformOptions
        {
            get
            {
                return notchTransformOptions;
            }
            set
            {
                if (notchTransformOptions != value)
                {
                    // Detaching from the old instance stops its later changes from still being
                    // re-raised here.
                    if (notchTransformOptions != null)
                    {
                        notchTransformOptions.PropertyChanged -= NotchTransformOptionsPropertyChanged;
                    }
                    notchTransformOptions = value;
                    if (notchTransformOptions != null)
                    {
                        notchTransformOptions.PropertyChanged += NotchTransformOptionsPropertyChanged;
                    }
                    OnPropertyChanged();
                }
            }
        }
        private void NotchTransformOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the six mirrored names pass. For example, an inner "ToolWidth" change is raised
            // again as "ToolWidth" with this object as sender, and any other inner property is
            // ignored.
            if (e.PropertyName == "ToolLength"
                || e.PropertyName == "ToolWidth"
                || e.PropertyName == "ToolRadius"
                || e.PropertyName == "ToolCode"
                || e.PropertyName == "Overlap"
                || e.PropertyName == "Offset")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }


        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. Called from the Section setter,
        /// it raises "Section". With no subscribers, it does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
