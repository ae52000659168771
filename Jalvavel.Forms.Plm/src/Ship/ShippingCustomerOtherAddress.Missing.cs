namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the hidden-string lookup that the production-capacity screen's designer reads its
    /// week grid's accessible name and description through (gvz). It decodes nothing: it hands the id on to the
    /// ResourceStrings runtime linked into this project, whose encrypted resource is not in the commit.
    /// </summary>
    internal static class ShippingCustomerOtherAddress
    {
        internal static string gvz(int id) => ResourceStrings.Get(id);
    }
}
