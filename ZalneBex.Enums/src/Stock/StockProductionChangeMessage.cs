/*
 * Declares the stock production change messages. The members up to DeletedNesting take the values
 * 0 to 4, and the explicit values run on from 5 to 15, each used once.
 */
namespace ZalneBex.Enums.Stock
{
    public enum StockProductionChangeMessage
    {
        None,

        PriceEnquiryLink,

        Deleted,

        Changed,

        DeletedNesting,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        PriceEnquiryCreated = 5,
        NestingLocked = 6,
        NestingNotLocked = 7,
        NestingNotCreated = 8,
        NoProductionChange = 9,
        DeleteProductionExistsInDetail = 10,
        CreateNewProductionExistsInDetail = 11,
        CreateNewProductionNotInDetail = 12,
        UrgentNesting = 13,
        Nesting = 14,
        Urgent = 15
    }
}
