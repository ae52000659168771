using System;

namespace NormeLin.Plm.SubAssembly
{
    /// <summary>
    /// Names of the stored procedures SubAssembly_Factory loads and updates product relations with.
    /// The names did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class GammaStoredProcedures
    {
        public static string ProductRelation_GetByPceId
        {
            get { throw new NotSupportedException("GammaStoredProcedures.ProductRelation_GetByPceId: its body did not come with the commit"); }
        }

        public static string ProductRelation_UpdatePceId
        {
            get { throw new NotSupportedException("GammaStoredProcedures.ProductRelation_UpdatePceId: its body did not come with the commit"); }
        }

        public static string ProductRelation_GetByPreId
        {
            get { throw new NotSupportedException("GammaStoredProcedures.ProductRelation_GetByPreId: its body did not come with the commit"); }
        }

        public static string ProductRelation_UpdatePreId
        {
            get { throw new NotSupportedException("GammaStoredProcedures.ProductRelation_UpdatePreId: its body did not come with the commit"); }
        }

        public static string ProductRelation_GetAll
        {
            get { throw new NotSupportedException("GammaStoredProcedures.ProductRelation_GetAll: its body did not come with the commit"); }
        }
    }
}
