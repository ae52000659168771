using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;

namespace NormeLin.Plm.PartTool
{
    /// <summary>
    /// The machining library as GenereUsiRs (another version's piece) reads it under the name Usinage: the rows of
    /// ValvoNia.Base.Usinage.lib_soususi (one per master machining, ValvoNia.Base.Enums.Usinage 1 to 11) and the
    /// sub-operation columns of each row. Values follow the masters and sub-kinds of ValvoNia.Base.Enums.Usinage
    /// where their names match; the others are chosen (marked), each inside its row's length.
    /// </summary>
    internal static class PartTool_Usinage
    {
        public static SousUsinage[][] lib_soususi => ValvoNia.Base.Usinage.lib_soususi;

        public enum Sous_Usinage
        {
            Sciage = 1,                 // Coupe
            Percage = 2,
            Mortaisage = 3,             // Grugeage: its columns are the PartCopingType values
            Marquage = 4,
            Pliage = 5,
            Angle = 6,                  // Chanfrein (chosen)
            Contournage = 7,            // Contour
            Etiquetage = 8,             // chosen
            Scribage = 9,               // Scribing
            Chanfrein_Conducteur = 10,  // Fraisage: the chamfers of milling and toolpaths (chosen)
        }

        public enum Sciage { Dehalage_Horizontal = 1, Dehalage_Vertical = 2, Macro = 4 } // Macro is Coupe_Macro; the Dehalage columns are chosen
        public enum Percage { Curseur_Macro = 12 } // chosen: the last column (Percage_Special)
        public enum Mortaisage { Mortaise = 0, Cadre = 1, Macro = 2, Notch = 3, Lntm = 4, Chemin_De_Serpent = 5 } // Macro and Notch as PartCopingType; the others chosen
        public enum Pliage { Pli = 0 }
        public enum Angle { Angle = 0 }
        public enum Contournage { Droite_Panel = 1, Droite_Bead = 2, Arc_Panel = 3, Arc_Bead = 4 } // outline is exterior, inline interior; straight, then rounded
        public enum Etiquetage { Etiquetage_Bloc = 0 }
        public enum Scribage { Scribage = 0 }
        public enum Chanfrein_Conducteur { Les_Deux = 0, Gauche = 1, Droite = 2 } // chosen
    }

    /// <summary>The first index of CCam.Break.cut as GenereUsiRs reads it (another version's enum that no part holds; values chosen).</summary>
    internal enum MacroDirection { Horizontal = 0, Vertical = 1 }

    public static partial class PartTool_Factory
    {
        /// <summary>Counts one hole under the drilling column whose library code is the hole's type.</summary>
        static void Quantify(CamHoleType type, ref int[,] aQty)
        {
            SousUsinage[] row = PartTool_Usinage.lib_soususi[(int)PartTool_Usinage.Sous_Usinage.Percage];
            for (int j = 0; j < row.Length; j++)
                if (row[j].Code == (int)type)
                    aQty[(int)PartTool_Usinage.Sous_Usinage.Percage, j]++;
        }

        /// <summary>Counts one mark under the marking column of its process (the column GenereUsiRs compares with the process).</summary>
        static void Quantify(MarkProcess process, ref int[,] aQty)
        {
            aQty[(int)PartTool_Usinage.Sous_Usinage.Marquage, (int)process]++;
        }
    }
}
