using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.BackupLight
{
    /// <summary>
    /// Liste de serveurs
    /// </summary>
    [Serializable]
    public class PlmServerParamsList : BindingList<PlmServerParams>,
        ICloneable
    {
        #region Constructors
        /// <summary>
        /// Constructeur de la classe PlmServerParamsList.
        /// </summary>
        public PlmServerParamsList()
            : base() { }
        /// <summary>
        /// Constructeur de la classe PlmServerParamsList.
        /// </summary>
        /// <param name="list">Liste des paramètres de serveur PLM.</param>
        public PlmServerParamsList(PlmServerParamsList list)
        {
            // Each element is copied through Copy, so the new list shares no PlmServerParams
            // instance with the source.
            if (list == null)
                throw new ArgumentNullException("list");

            using (IEnumerator<PlmServerParams> en = list.GetEnumerator())
            {
                while (en.MoveNext())
                    this.Add(en.Current.Copy());
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Méthode permettant d'obtenir les paramètres du serveur
        /// </summary>
        /// <param name="key">Clef du server</param>
        /// <returns>Retourne les paramètres du serveur concerné</returns>
        public PlmServerParams GetServer(string key)
        {
            // Linear search by Key using ordinal string equality; returns the first match, or null
            // if none matches or the list is empty.
            using (IEnumerator<PlmServerParams> en = this.GetEnumerator())
            {
                while (en.MoveNext())
                {
                    if (en.Current.Key == key)
                        return (en.Current);
                }
            }

            return (null);
        }
        /// <summary>
        /// Méthode permettant de copier un dossier dans un autre
        /// </summary>
        /// <param name="sourceFolder">Dossier à copier</param>
        /// <param name="destFolder">Dossier de destination</param>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            // Recursive copy: creates the destination if absent, copies every file, then descends
            // into each subfolder.
            int index;
            bool f = System.IO.Directory.Exists(destFolder);
            if (f == false)
                System.IO.Directory.CreateDirectory(destFolder);
            string[] files = System.IO.Directory.GetFiles(sourceFolder);
            for (index = 0; index < files.Length; ++index)
            {
                string str = files[index] as string;
                string name = System.IO.Path.GetFileName(str);
                string dest = System.IO.Path.Combine(destFolder, name);
                // File.Copy with overwrite replaces a file of that name already present in the
                // destination, so a second copy into the same folder succeeds.
                System.IO.File.Copy(str, dest, true);
            }
            string[] folders = System.IO.Directory.GetDirectories(sourceFolder);
            for (index = 0; index < folders.Length; ++index)
            {
                string str = folders[index] as string;
                string name = System.IO.Path.GetFileName(str);
                string dest = System.IO.Path.Combine(destFolder, name);
                // Recursion depth follows the folder depth; each subfolder keeps its name under
                // the destination.
                PlmServerParamsList.CopyFolder(str, dest);
            }
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// Méthode clonant l'objet PlmServerParamsList
        /// </summary>
        /// <returns>Retourne un clone de l'objet</returns>
        public PlmServerParamsList Copy()
        {
            return (new PlmServerParamsList(this));
        }
        /// <summary>
        /// Méthode permettant le clonage d'un objet PlmServerParamsList
        /// </summary>
        /// <returns>Retourne une copie Object de l'objet</returns>
        object ICloneable.Clone()
        {
            return (this.Copy());
        }
        #endregion
    }
}
