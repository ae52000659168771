using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

/**
 * \namespace Jalvavel::Data::BackupLight
 * The namespace Jalvavel::Data::BackupLight covers everything connected with the PLM backup light.
 */
namespace NormeLin.BackupLight
{
    /**
     * @class PlmServerParams
     * @brief Parameters Plm client to server
     */
    /// <summary>
    /// Plm server param
    /// </summary>
    [Serializable]
    public class PlmServerParams : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned once per instance in the parameterless constructor from a new Guid; the copy
        /// constructor carries it over, so a copy keeps the same Key and GetServer finds either.
        /// </summary>
        private string key;
        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get { return key; }
            set
            {
                // Raises PropertyChanged only on a real change; setting the same string again
                // notifies nobody.
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged("Key");
                }
            }
        }
        string serverName = "";
        /// <summary>
        /// nom du srv
        /// </summary>
        public string ServerName
        {
            get { return serverName; }
            set
            {
                if (serverName != value)
                {
                    serverName = value;
                    OnPropertyChanged("ServerName");
                }
            }
        }
        string baseFolderPath = "";
        /// <summary>
        /// Nom du repertoire de base
        /// </summary>
        public string BaseFolderPath
        {
            // The stored value stays as set, but the getter returns it with a mapped drive letter
            // replaced by its network path, so reading may give a different string than was
            // written.
            get { return Pathing.GetUNCPath(baseFolderPath); }
            set
            {
                if (baseFolderPath != value)
                {
                    baseFolderPath = value;
                    OnPropertyChanged("BaseFolderPath");
                }
            }
        }
        string serverBackupPath = "";
        /// <summary>
        /// Path du serveur de sauvegarde
        /// </summary>
        public string ServerBackupPath
        {
            get { return serverBackupPath; }
            set
            {
                if (serverBackupPath != value)
                {
                    serverBackupPath = value;
                    OnPropertyChanged("ServerBackupPath");
                }
            }
        }

        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Event pour la mise a jour en cas, changement de SrvName, basePath, saveBackupPath
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscription: retry the combine until no other thread has replaced the
            // delegate between the read and the CompareExchange, so concurrent adds are never
            // lost.
            add
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    handler2 = current;
                    PropertyChangedEventHandler combined =
                    (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, combined, handler2);
                }
                while (current != handler2);
            }
            // Same retry loop as add; removing a handler that was never added leaves the list
            // unchanged.
            remove
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    handler2 = current;
                    PropertyChangedEventHandler removed =
                    (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, removed, handler2);
                }
                while (current != handler2);
            }
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public PlmServerParams()
        {
            // A fresh Guid string gives each new parameter set a distinct Key without a central
            // counter.
            this.key = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Constructeur avec clonage
        /// </summary>
        /// <param name="paremeters"></param>
        public PlmServerParams(PlmServerParams paremeters)
        {
            if (paremeters == null)
                throw new ArgumentNullException("paremeters");

            // Copies the field, not the property, so the copy raises no Key change event.
            this.key = paremeters.key;
            this.ServerName = paremeters.ServerName;
            this.ServerBackupPath = paremeters.ServerBackupPath;
            // Reads through the getter, so the copy stores the already converted network path
            // rather than the raw drive path.
            this.BaseFolderPath= paremeters.BaseFolderPath;
        }
        /// <summary>
        /// Méthode clonant l'objet PlmServerParams
        /// </summary>
        /// <returns>Retourne un clone de l'objet</returns>
        public PlmServerParams Copy()
        {
            return (new PlmServerParams(this));
        }
        /// <summary>
        /// méthode permettant le lancement d'un évènement
        /// </summary>
        /// <param name="propertyName">nom de l'évènement à lancer</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reads the field without a local copy; a handler removed on another thread between
            // the test and the call could leave it null.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #region ICloneable Members
        /// <summary>
        /// Méthode clonant l'objet PlmServerParams
        /// </summary>
        /// <returns>Retourne un clone de l'objet</returns>
        object ICloneable.Clone()
        {
            return (this.Copy());
        }
        #endregion
    }
}
