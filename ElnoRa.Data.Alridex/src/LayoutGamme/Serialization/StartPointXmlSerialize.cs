/*
 * Holds a start point's id, parent id and coordinates for XML storage while exposing DPI-adjusted
 * coordinates to callers. The x and y fields stay in raw units: X and Y convert through the shared
 * DpiManager on every read and write, while XSerialized and YSerialized expose the raw fields as
 * the X and Y elements. BeginEdit, CancelEdit and EndEdit keep a snapshot taken with CopyTo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.LayoutGamme.Serialization
{
    [Serializable]
    public class StartPointXmlSerialize : INotifyPropertyChanged, IEditableObject
    {
        [XmlIgnore]
        private static readonly DpiManager dpiManager = DpiManager.GetDefault();

        [XmlIgnore]
        private int id;
        [XmlIgnore]
        private int x;
        [XmlIgnore]
        private int y;

        [XmlIgnore]
        private bool isBeginEdit;
        [XmlIgnore]
        private StartPointXmlSerialize backup;
        [XmlIgnore]
        private int parentId;


        /// <summary>
        /// The parameterless constructor gives the point an Id of -1.
        /// </summary>
        public StartPointXmlSerialize() : this(-1)
        {

        }

        public StartPointXmlSerialize(int id)
        {
            this.id = id;

            // initialize properties
            x = -1;
            y = -1;
        }
        public int Id
        {
            get => id;
            set
            {
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        [XmlIgnore]
        public int X
        {
            get => dpiManager.GetX(x);
            set
            {
                // The value is converted to raw units before the comparison, so an input that maps
                // to the current raw value raises no event.
                var xi = dpiManager.SetX(value);

                if (x != xi)
                {
                    x = xi;
                    OnPropertyChanged(nameof(X));
                }
            }
        }

        [XmlIgnore]
        public int Y
        {
            get => dpiManager.GetY(y);
            set
            {
                var yi = dpiManager.SetY(value);

                if (y != yi)
                {
                    y = yi;
                    OnPropertyChanged(nameof(Y));
                }
            }
        }


        /// <summary>
        /// The raw field goes to XML unconverted, and this setter raises no change notification.
        /// </summary>
        [XmlElement("X")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public int XSerialized
        {
            get => x;
            set
            {
                x = value;
            }
        }

        [XmlElement("Y")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public int YSerialized
        {
            get => y;
            set
            {
                y = value;
            }
        }

        public int ParentId
        {
            get => parentId;
            set
            {
                if (parentId != value)
                {
                    parentId = value;
                    OnPropertyChanged(nameof(ParentId));
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Values pass through the DPI-converting properties, and Id is not copied; the target
        /// raises PropertyChanged for each value that changes.
        /// </summary>
        public void CopyTo(StartPointXmlSerialize startPointXmlSerialize)
        {
            startPointXmlSerialize.X = this.X;
            startPointXmlSerialize.Y = this.Y;
            startPointXmlSerialize.ParentId = this.ParentId;
        }

        public void BeginEdit()
        {
            // A repeated BeginEdit keeps the first snapshot, so CancelEdit restores the state from
            // the first call.
            if (isBeginEdit)
            {
                return;
            }

            backup = new StartPointXmlSerialize();
            this.CopyTo(backup);
            isBeginEdit = true;
        }

        public void CancelEdit()
        {
            if (isBeginEdit)
            {
                // Restoring through CopyTo raises change events on this object for each value that
                // differs.
                backup.CopyTo(this);
                backup = null;
                isBeginEdit = false;
            }
        }

        public void EndEdit()
        {
            if (isBeginEdit)
            {
                backup = null;
                isBeginEdit = false;
            }
        }
    }
}
