using System;
using System.Linq;
using Jalvavel.Forms.Data;
using NormeLin;

namespace Jalvavel.Forms.Plm.Sequencing
{
    /// <summary>
    /// Description des tâches sélectionnées dans la grille des OF dans Sequencing
    /// </summary>
    internal class GridSelectionDescription
    {
        internal WorkstationTimesCollection WorkstationTimes { get; private set; } = new WorkstationTimesCollection();

        /// <summary>
        /// WorkstationTimes starts as an empty collection, so without items the summary is empty.
        /// </summary>
        internal string SelectionSummary => 
            (this.WorkstationTimes!=null) 
            ? this.WorkstationTimes.ToString() 
            : "";
    }

    /// <summary>
    /// Décompte des temps machine unitaires ou cumulés par machine.
    /// S'il y a plusieurs machines, les Workload peuvent comporter un même OF, mais il faut pouvoir compter les temps en détail par machine.
    /// </summary>
    internal class WorkstationTimes
    {
        /// <summary>
        /// Id de la machine
        /// </summary>
        internal int WsId { get; set; }
        /// <summary>
        /// Nom de la machine
        /// </summary>
        internal string WsName { get; set; }
        /// <summary>
        /// Somme des temps machine unitaires involontaires, volontaires
        /// </summary>
        internal double  WsSumUnitTimes { get; set; }

        /// <summary>
        /// Somme des temps machine totaux involontaires, volontaires
        /// </summary>
        internal double  WsSumTimes { get; set; }

        /// <summary>
        /// Renvoie le texte à afficher sur la ligne "Information" de la grille des informations
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Both sums are read as seconds, since they pass through TimeSpan.FromSeconds; a value
            // of 90 is formatted as a 90-second span.
            return (this.WsName +
                     " : (Uni=" + ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(this.WsSumUnitTimes), true, false, false, null, false)
                     + ",Cum=" + ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(this.WsSumTimes), true, false, false, null, false)+")");
        }
    }


    /// <summary>
    /// Keyed by WsId, so each workstation appears at most once; adding a second item with the same
    /// WsId throws ArgumentException, so times for a shared OF must be added to the existing entry.
    /// </summary>
    internal class WorkstationTimesCollection : System.Collections.ObjectModel.KeyedCollection<int, WorkstationTimes>
    {
        protected override int GetKeyForItem(WorkstationTimes item)
        {
            return item.WsId;
        }

        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            string sep = string.Empty;

            // Items keep insertion order, so workstations are listed in the order they were added.
            foreach (var item in this.Items)
            {
                // The separator is empty on the first pass and ";" afterwards, so it goes only
                // between entries; an empty collection gives an empty string.
                s.Append(sep);
                s.Append(item.ToString());
                sep = ";";
            }
            return s.ToString();
        }
    }
}
