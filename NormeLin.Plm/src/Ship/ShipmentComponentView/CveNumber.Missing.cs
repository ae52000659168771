using System;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    /// <summary>
    /// SQL pieces (extra select columns, the common filter, the file types of a production order) of
    /// another version that ShipmentComponentView_Factory splices into its queries. Their text did not
    /// come with the commit: each throws NotSupportedException when reached.
    /// </summary>
    internal static class CveNumber
    {
        public static string CommonWhereClause
        {
            get { throw new NotSupportedException("CveNumber.CommonWhereClause: its body did not come with the commit"); }
        }

        public static string FichierTypeMef
        {
            get { throw new NotSupportedException("CveNumber.FichierTypeMef: its body did not come with the commit"); }
        }

        public static string FichierTypePlat
        {
            get { throw new NotSupportedException("CveNumber.FichierTypePlat: its body did not come with the commit"); }
        }

        public static string FichierTypeProf
        {
            get { throw new NotSupportedException("CveNumber.FichierTypeProf: its body did not come with the commit"); }
        }

        public static string UseCveCliApoOff
        {
            get { throw new NotSupportedException("CveNumber.UseCveCliApoOff: its body did not come with the commit"); }
        }

        public static string UseCveDNumeroOF
        {
            get { throw new NotSupportedException("CveNumber.UseCveDNumeroOF: its body did not come with the commit"); }
        }

        public static string UseCveMess
        {
            get { throw new NotSupportedException("CveNumber.UseCveMess: its body did not come with the commit"); }
        }

        public static string UseCveTmpNameColumnMess
        {
            get { throw new NotSupportedException("CveNumber.UseCveTmpNameColumnMess: its body did not come with the commit"); }
        }
    }
}
