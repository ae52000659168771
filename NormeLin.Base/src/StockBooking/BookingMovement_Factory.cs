/*
 * Loads, counts, empties and saves the BOOKING_MVT table through a connection object, and falls
 * back to ConnexionManager.Default whenever no connection is passed. The fetch methods return
 * BookingMovement_Table wrappers and pass a shared adapter by reference. Save writes through that
 * same adapter, so a table is expected to be fetched through this factory before it is saved.
 */
using System.Data.Common;
using NormeLin;

namespace NormeLin.Base.StockBooking;

public static class BookingMovement_Factory
{
    /// <summary>
    /// One adapter serves every call and every connection, so the latest GetAll, GetById or
    /// GetEmptyTable call decides which adapter Save uses.
    /// </summary>
    private static DbDataAdapter _adapter;

    public static BookingMovement_Table GetAll(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        return new BookingMovement_Table(cnxObject.GetSPAll("sp_Get_ALL_BOOKING_MVT", ref _adapter));
    }

    public static BookingMovement_Table GetById(int idStockBooking, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        return new BookingMovement_Table(cnxObject.GetSPById("sp_Get_BOOKING_MVT", "@BOM_ID", idStockBooking,
            ref _adapter));
    }

    public static BookingMovement_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        return new BookingMovement_Table(cnxObject.GetEmptyDataTable("BOOKING_MVT", ref _adapter));
    }

    public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        cnxObject.DeleteAll("BOOKING_MVT");
    }

    public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        return cnxObject.GetRowCount("BOOKING_MVT");
    }

    public static void Save(BookingMovement_Table tblStockBooking, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null) cnxObject = ConnexionManager.Default;
        cnxObject.SaveTable(_adapter, tblStockBooking);
    }
}
