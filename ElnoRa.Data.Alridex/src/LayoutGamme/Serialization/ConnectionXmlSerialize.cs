/*
 * Holds one connection's start and end connector types, its start point id and its own id, and
 * raises PropertyChanged whenever a property's value actually changes. BeginEdit, CancelEdit and
 * EndEdit add an edit transaction on top of this: BeginEdit snapshots the values into a private
 * backup object through CopyTo, CancelEdit copies them back, and EndEdit keeps the current values.
 * Calls are expected in the order BeginEdit, then CancelEdit or EndEdit, and the isBeginEdit flag
 * makes any other order a no-op.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElnoRa.Data.Alridex.LayoutGamme.Serialization
{
    [System.Serializable]
    public class ConnectionXmlSerialize : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// Connector Id
        /// </summary>
        [XmlIgnore]
        private int id;

        /// <summary>
        /// Start connector type
        /// </summary>
        [XmlIgnore]
        private ConnectorType startconnectorType;

        /// <summary>
        /// Type d'extremité de la connexion.
        /// </summary>
        [XmlIgnore]
        private ConnectorType endconnectorType;

        /// <summary>
        /// Point d'ou commence la connexion.
        /// </summary>
        [XmlIgnore]
        private int startPointId;

        /// <summary>
        /// True only between BeginEdit and the matching CancelEdit or EndEdit, so a second
        /// BeginEdit keeps the first snapshot.
        /// </summary>
        [XmlIgnore]
        private bool isBeginEdit;

        /// <summary>
        /// Snapshot taken by BeginEdit; it is null whenever no edit is open.
        /// </summary>
        [XmlIgnore]
        private ConnectionXmlSerialize backup;

        /// <summary>
        /// Obtient ou définit l'identifiant du connecteur.
        /// </summary>
        public int Id
        {
            get { return id; }
            set
            {
                // Assigning the value already held raises no event, and the same check is used by
                // every setter.
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le type de connecteur de départ.
        /// </summary>
        public ConnectorType StartconnectorType
        {
            get { return startconnectorType; }
            set
            {
                if (startconnectorType != value)
                {
                    startconnectorType = value;
                    OnPropertyChanged(nameof(StartconnectorType));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le type de connecteur de fin.
        /// </summary>
        public ConnectorType EndconnectorType
        {
            get { return endconnectorType; }
            set
            {
                if (endconnectorType != value)
                {
                    endconnectorType = value;
                    OnPropertyChanged(nameof(EndconnectorType));
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du point de départ de la connexion.
        /// </summary>
        public int StartPointId
        {
            get { return startPointId; }
            set
            {
                if (startPointId != value)
                {
                    startPointId = value;
                    OnPropertyChanged(nameof(StartPointId));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public ConnectionXmlSerialize()
        {
            id = -1;
            startconnectorType = ConnectorType.Right;
            endconnectorType = ConnectorType.Left;
        }
        /// <summary>
        /// Checks for null so that raising with no subscribers does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Writes through the target's setters, so the target raises PropertyChanged for each value
        /// that differs. Id is not copied, so CancelEdit leaves Id unchanged. A null target throws.
        /// </summary>
        public void CopyTo(ConnectionXmlSerialize connectionXmlSerialize)
        {
            connectionXmlSerialize.StartconnectorType = StartconnectorType;
            connectionXmlSerialize.EndconnectorType = EndconnectorType;
            connectionXmlSerialize.StartPointId = StartPointId;
        }
        public void BeginEdit()
        {
            // A nested BeginEdit is ignored, so CancelEdit restores the state from before the
            // first call.
            if (isBeginEdit == false)
            {
                backup = new ConnectionXmlSerialize();
                CopyTo(backup);
                isBeginEdit = true;
            }
        }
        public void CancelEdit()
        {
            if (isBeginEdit)
            {
                // Restoring through the setters notifies listeners of every value the edit had
                // changed.
                backup.CopyTo(this);
                backup = null;
                isBeginEdit = false;
            }
        }
        public void EndEdit()
        {
            if (isBeginEdit)
            {
                // The current values are kept and only the snapshot is dropped.
                backup = null;
                isBeginEdit = false;
            }
        }
    }
}
