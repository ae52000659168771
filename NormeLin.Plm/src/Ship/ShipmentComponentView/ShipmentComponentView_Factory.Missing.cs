using System;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    // Codes of another version (production statuses, quotation index, phase codes, line types, article
    // groups) that ShipmentComponentView_Factory writes into the SQL of its part lists by mould order.
    // Their values did not come with the commit: each throws NotSupportedException when reached.

    internal static class Status
    {
        public static int EncoursProd
        {
            get { throw new NotSupportedException("Status.EncoursProd: its body did not come with the commit"); }
        }

        public static int EncoursCommercial
        {
            get { throw new NotSupportedException("Status.EncoursCommercial: its body did not come with the commit"); }
        }
    }

    internal static class clsCOME
    {
        internal static class Cod_Sale_Indice
        {
            public static int C_Devis_Reference
            {
                get { throw new NotSupportedException("clsCOME.Cod_Sale_Indice.C_Devis_Reference: its body did not come with the commit"); }
            }
        }
    }

    internal static class clsPLC
    {
        internal static class Codes
        {
            public static int UsineInterne
            {
                get { throw new NotSupportedException("clsPLC.Codes.UsineInterne: its body did not come with the commit"); }
            }
        }
    }

    internal static class LineType
    {
        public static int LotAssembly
        {
            get { throw new NotSupportedException("LineType.LotAssembly: its body did not come with the commit"); }
        }
    }

    internal static class ArticleGroup
    {
        public static int Secondaries
        {
            get { throw new NotSupportedException("ArticleGroup.Secondaries: its body did not come with the commit"); }
        }
    }
}
