using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Tube
{
    /// <summary>
    /// Arguments for one run: which commands to execute, plus the materials, bars and part
    /// references they act on.
    /// </summary>
    public class SolrozoTubeCreatorRunArgs
    {
        /// <summary>
        /// Comandi da eseguire
        /// </summary>
        [Flags]
        public enum SolrozoTubeCreatorCommand
        {
            /// <summary>
            /// Comando vuoto
            /// </summary>
            None = 0,
            /// <summary>
            /// export tubi
            /// </summary>
            ExportTubes = 1,
            /// <summary>
            /// nesting
            /// </summary>
            DoNesting = 2,
            /// <summary>
            /// import tubi
            /// </summary>
            ImportTubes = 4,
            /// <summary>
            /// controllo amperaggio
            /// </summary>
            AmperageCheck = 8,
            /// <summary>
            /// export scheda operatrice laser
            /// </summary>
            ExportWorkshopSheet = 16,
            /// <summary>
            /// export tagli 3D
            /// </summary>
            Export3DCut = 32,
            /// <summary>
            /// aggiornamento riferimento nel 3D
            /// </summary>
            Update3DReference = 64,
            // Other-version command: the one 053's base nesting manager runs the tube creator with for an order's lines; a bit of its own (chosen).
            CREATE_PROGRAM_OF_ORDER = 128,
        }

        /// <summary>
        /// comandi da lanciare
        /// </summary>
        private SolrozoTubeCreatorCommand commandList;
        /// <summary>
        /// Read-only, so the command set is fixed by the constructor; values combine bitwise, e.g.
        /// ExportTubes | DoNesting = 3.
        /// </summary>
        public SolrozoTubeCreatorCommand CommandList
        {
            get
            {
                return commandList;
            }
        }

        /// <summary>
        /// Null until assigned; the constructor only sets the commands.
        /// </summary>
        private List<MaterialData> materialDataList;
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
        /// Bar identifiers kept as strings; null until assigned.
        /// </summary>
        private List<string> barGuidList;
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
        /// Integer-to-integer map; null until assigned, and its use goes with the Update3DReference
        /// command.
        /// </summary>
        private Dictionary<int,int> partReferencesToUpdate;
        public Dictionary<int,int> PartReferencesToUpdate
        {
            get 
            { 
                return partReferencesToUpdate; 
            }
            set 
            { 
                partReferencesToUpdate = value; 
            }
        }

        /// <summary>
        /// Costruttore Classe di parametri per eseguire un export/lavorazione
        /// </summary>
        public SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorCommand solrozoTubeCreatorCommand)
        {
            //setto variabili
            commandList = solrozoTubeCreatorCommand;
        }
    }
}
