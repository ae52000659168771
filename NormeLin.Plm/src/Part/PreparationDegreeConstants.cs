using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL text pieces Part_Factory.GetPartForPartView builds its part-view query from.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class PreparationDegreeConstants
    {
        public static string PRETT0017_STATUT
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.PRETT0017_STATUT: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT1
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT1: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT2d
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT2d: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT4
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT4: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT6
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT6: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT20
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT20: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT21a
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT21a: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT22
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT22: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT23
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT23: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT33
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT33: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT19d
        {
            get { throw new NotSupportedException("PreparationDegreeConstants.REQ_SQLSELECT19d: its body did not come with the commit"); }
        }
    }
}
