// Missing piece of another version: the name under which Jalvavel.Forms.Base's address-type screen (112 FormAddressTypeManager)
// locks its records. No part holds the edition-type factory it stands in, and nothing shows the text: chosen, the name itself.
namespace NormeLin.Base.Edition_Type
{
    public static class Edition_Type_Table_Factory
    {
        public static class AdvComputer
        {
            public const string AdvComputer_Edition_types = "AdvComputer_Edition_types";
        }
    }
}
