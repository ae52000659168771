using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL text pieces Part_Factory.GetPartForPartView builds its part-view query from.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class CertificateConstants
    {
        public static string CERTT0014_CERTIFICATE
        {
            get { throw new NotSupportedException("CertificateConstants.CERTT0014_CERTIFICATE: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT1
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT1: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT2b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT2b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT4
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT4: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT6
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT6: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT11b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT11b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT12b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT12b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT13
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT13: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT14d
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT14d: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT15
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT15: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT16c
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT16c: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT17d
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT17d: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT18b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT18b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT19e
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT19e: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT22b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT22b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT27
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT27: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT31
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT31: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT34
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT34: its body did not come with the commit"); }
        }

        public static string COERCIVE_CERTIFICATE
        {
            get { throw new NotSupportedException("CertificateConstants.COERCIVE_CERTIFICATE: its body did not come with the commit"); }
        }

        public static string COERCIVE_NUMERATION
        {
            get { throw new NotSupportedException("CertificateConstants.COERCIVE_NUMERATION: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT20b
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT20b: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT21
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT21: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT39
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT39: its body did not come with the commit"); }
        }

        public static string REQ_SQLSELECT40
        {
            get { throw new NotSupportedException("CertificateConstants.REQ_SQLSELECT40: its body did not come with the commit"); }
        }
    }
}
