using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Names that Part_Row (the merged-break CAM pieces) reads: the column names PCE_ID and KEYR_QTY are named after
    /// themselves; the macro names, CAM header keys and SQL pieces did not come with the commit and nothing in the tree spells
    /// them: each one throws NotSupportedException when reached.
    /// </summary>
    internal static class N
    {
        public const string KEYR_QTY = "KEYR_QTY";
        public const string PCE_ID = "PCE_ID";

        public static string DB
        {
            get { throw new NotSupportedException("N.DB: its body did not come with the commit"); }
        }

        public static string GD
        {
            get { throw new NotSupportedException("N.GD: its body did not come with the commit"); }
        }

        public static string LONGUEUR
        {
            get { throw new NotSupportedException("N.LONGUEUR: its body did not come with the commit"); }
        }

        public static string PCE_LONGUEUR
        {
            get { throw new NotSupportedException("N.PCE_LONGUEUR: its body did not come with the commit"); }
        }

        public static string REQUETE_PCE_ENTIER
        {
            get { throw new NotSupportedException("N.REQUETE_PCE_ENTIER: its body did not come with the commit"); }
        }

        public static string SELECT_PCE_LENGTH_LT
        {
            get { throw new NotSupportedException("N.SELECT_PCE_LENGTH_LT: its body did not come with the commit"); }
        }

        public static string TYPE_ANALYSE
        {
            get { throw new NotSupportedException("N.TYPE_ANALYSE: its body did not come with the commit"); }
        }

        public static string _DB
        {
            get { throw new NotSupportedException("N._DB: its body did not come with the commit"); }
        }

        public static string _GD
        {
            get { throw new NotSupportedException("N._GD: its body did not come with the commit"); }
        }

        // The part-name CAM header key that Part_Factory.GetAdditionalsInformationsForParts writes (ValvoNia.Cam.VA_CODE in another version).
        public static string VA_CODE
        {
            get { throw new NotSupportedException("N.VA_CODE: its body did not come with the commit"); }
        }
    }
}
