using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Tube
{
    /// <summary>
    /// Output of a run; every list and dictionary starts null and stays null unless the run assigns
    /// it.
    /// </summary>
    public class SolrozoTubeCreatorResult
    {
        //Variabili risultato Tubi
        private List<MaterialData> materialDataList;
        /// <summary>
        /// lista di MaterialData Tubi
        /// </summary>
        public List<MaterialData> MaterialDataList
        {
            get
            {
                return materialDataList;
            }
            set
            {
                materialDataList = value;
            }
        }

        /// <summary>
        /// Keyed by MaterialData, so lookups use that type's equality; each entry holds a list of
        /// (int, string) messages to show for the amperage check.
        /// </summary>
        private Dictionary<MaterialData, List<Tuple<int, string>>> materialDataAmperageCheck;
        /// <summary>
        /// Dizionario di comunicazioni da mostrare su controllo Amperaggio
        /// </summary>
        public Dictionary<MaterialData, List<Tuple<int, string>>> MaterialDataAmperageCheck
        {
            get 
            { 
                return materialDataAmperageCheck;
            }
            set 
            { 
                materialDataAmperageCheck = value; 
            }
        }

        /// <summary>
        /// Bar identifiers returned by the run, kept as strings like the request's BarGuidList.
        /// </summary>
        private List<string> barGuidList;
        /// <summary>
        /// Lista guid barre associate alla tipologia di export
        /// </summary>
        public List<string> BarGuidList
        {
            get
            {
                return barGuidList;
            }
            set
            {
                barGuidList = value;
            }
        }

        /// <summary>
        /// Costruttore Classe risultato di un export/lavorazione
        /// </summary>
        public SolrozoTubeCreatorResult()
        {
        }
    }
}
