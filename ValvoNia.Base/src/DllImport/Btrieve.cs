using System.Runtime.InteropServices;

namespace ValvoNia.Base.DllImport
{
    public static class Btrieve
    {
        /// <summary>
        /// Record-level access to a file: it must be opened before any Move call, and CloseFile
        /// releases it.
        /// </summary>
        public interface IBaseTable
        {
            int State { get; }

            /// <summary>
            /// The path given to the last OpenFile call.
            /// </summary>
            string FullFilePath { get; }

            bool CloseFile();

            bool DeleteRec();

            bool InsertRec();

            bool MoveToFirstRec();

            bool MoveToLastRec();

            bool MoveToNextRec();

            bool MoveToPreviousRec();

            bool OpenFile(string fullFilePath);
        }

        /// <summary>
        /// The Btrieve status codes that IBaseTable.State holds after a call (0 for success, 4 for a key value not found),
        /// as 136's feedback import compares them.
        /// </summary>
        public static class BdlOfsRetVal
        {
            public const int BDL_OFS_OK = 0;
            public const int BDL_OFS_KEY_NOT_FOUND = 4;
        }

        public interface IRemonte : IBaseTable
        {
            rec_remonte RecRemonte { get; }

            /// <summary>
            /// Opens the feedback file under the given directory, after which RecRemonte holds the
            /// current record.
            /// </summary>
            bool OpenRemonteFile(string parentDirectoryPath);
        }

        /// <summary>
        /// Pack = 1 leaves no padding, so the fields sit in the same order and at the same byte
        /// offsets as the record on disk. With the sizes declared here the record comes to 768
        /// bytes. Reordering fields or changing any SizeConst moves every field that follows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        [System.Serializable]
        public struct rec_remonte
        {
            public int dat; // date de creation 
            public int tim; // heure de creation 
            /// <summary>
            /// ByValTStr keeps one of the SizeConst bytes for the terminating null, so this field
            /// holds at most 20 characters. The same rule applies to every fixed string below.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string ope; // prefixe operation 
            public byte typ; // type de remonte 
            /// <summary>
            /// rmt1 to rmt12 follow each other here, but rmt13 to rmt20 sit further down the
            /// record; the numbering does not match the position in the record.
            /// </summary>
            public double rmt1; // 1ere donnees de remontees
            public double rmt2; // 2eme donnees de remontees
            public double rmt3; // 3eme donnees de remontees
            public double rmt4; // 4eme donnees de remontees
            public double rmt5; // 5eme donnees de remontees
            public double rmt6; // 6eme donnees de remontees
            public double rmt7; // 7eme donnees de remontees
            public double rmt8; // 8eme donnees de remontees
            public double rmt9; // 9eme donnees de remontees
            public double rmt10; // 10eme donnees de remontees
            public double rmt11; // 11eme donnees de remontees
            public double rmt12; // 12eme donnees de remontees
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string com; // numero de commande 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string dwg; // reference du dessin 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string rp; // reference de la piece 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string rs; // reference de la poste 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string prf; // nom du profil 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string mat; // type de matiere 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string trt; // type du traitement
            public byte cat; // categorie affecte 
            public double len; // longueur
            public double wdt; // largeur
            public double thk; // epaisseur
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cnc; // associe 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string mef; // mise en fabrication 
            public int per; /* identification operateur */
            public int pun; /* identification du poinconneur */
            public int mar; /* identification de la marque */
            public int cut; /* identification de la coupe */
            public int gru; /* identification du groupement */
            public int pli; /* identification du pliage */
            public int chf; /* identification du chanfrein */
            public double chu; /* volume du chanfrein */
            public int nbp; /* identification du percage */
            public int bon; /* de remonte */
            public double pds; /* poids */
            public double srf; /* surface */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string grp; /* groupe de piece */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string des; /* description */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string cbr; /* code barre */
            public byte sbr; /* statut du code barre */
            public int datd; /* date de debut de traitement */
            public int timd; /* heure de debut de traitement */
            public double np0; /* nombre de pieces total */
            public double hgt; /* hauteur */
            public int qi; /* qualite incorrect */
            public int np; /* nombre de pieces restantes */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string nt; /* note */
            public double cust; /* quantite utile restante */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string nest; // bon de debit associe
            public double rmt13; // 13eme donnees de remontees
            public double rmt14; // 14eme donnees de remontees
            public double rmt15; // 15eme donnees de remontees
            public double rmt16; // 16eme donnees de remontees
            public double rmt17; // 17eme donnees de remontees
            public double rmt18; // 18eme donnees de remontees
            public double rmt19; // 19eme donnees de remontees
            public double rmt20; // 20eme donnees de remontees
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cl; // code classe
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string fo; // code Format
            public int type_g; // type de groupe
            public double tot_man; /* Total temps de chargement et dechargement (operateur)*/
            /// <summary>
            /// Pads the record to its fixed total; shrink it by exactly the bytes of any field
            /// added before it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 91)]
            public string filler;
        }
    }
}
