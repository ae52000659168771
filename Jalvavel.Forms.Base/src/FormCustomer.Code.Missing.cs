// Missing pieces of FormCustomerManager: the name tables of another version (CBase_Name, CP_Name) that give it its lock name,
// the key columns of its address and contact dependencies, and the names of its documents' link. The key columns are the
// ones this version's rows read (Customer_Row.CLI_ID, Address_Table.TABLE_ID); the lock name is the customer table's name
// (chosen, as the product screens lock under their table's name); nothing shows the documents' link names, so they throw.
using System;

namespace Jalvavel.Forms.Base
{
    internal static class CBase_Name
    {
        public const string customer = NormeLin.Base.Customer.Customer_Table.TABLE_NAME;
        public const string customer_id = "CLI_ID";
        public const string address_id = NormeLin.Base.Address.Address_Table.TABLE_ID;

        public static string sTab_nam => throw new NotSupportedException("CBase_Name.sTab_nam: its value did not come with the commit");
    }

    internal static class CP_Name
    {
        public static string sTable_Customer => throw new NotSupportedException("CP_Name.sTable_Customer: its value did not come with the commit");

        public static string request_document_customer_id => throw new NotSupportedException("CP_Name.request_document_customer_id: its value did not come with the commit");
    }
}
