/*
 * Loads order approval rows into OrderApproval_Table instances, counts and deletes them, and
 * writes tables back. Every method uses ConnexionManager.Default when no connection is passed.
 * Loading methods keep their data adapter in the shared static m_da, and Save writes through
 * whatever adapter is there. A table should therefore be saved before another load replaces that
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.OrderApproval;

public static class OrderApproval_Factory
{
    /// <summary>
    /// One adapter serves the whole class. GetAll, GetByOrderId, GetEmptyTable and
    /// GetLastOrderApproval each overwrite it, while DeleteAll and NbEnregistrement leave it alone.
    /// </summary>
    private static DbDataAdapter m_da;

    public static OrderApproval_Table GetAll(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }

        return new OrderApproval_Table(cnxObject.GetSPAll(ed.azm(389701), ref m_da));
    }

    public static OrderApproval_Table GetByOrderId(int orderId, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }

        string strSPName = ed.azm(389724);
        DbCommand cmd = cnxObject.GetCommand(strSPName);
        SP_DataTable dtMatchesDetails = null;
        cnxObject.AddIntParameter(cmd, ed.azm(389969), orderId);
        // The table comes back through the ref argument, which starts as null. The returned
        // adapter becomes the one that Save will use.
        m_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtMatchesDetails);
        return new OrderApproval_Table(dtMatchesDetails);
    }

    public static OrderApproval_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }
        // An empty table still sets m_da, so rows added to it can later be written with Save.
        return new OrderApproval_Table(cnxObject.GetEmptyDataTable(ed.azm(328162), ref m_da));
    }

    public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }

        cnxObject.DeleteAll(ed.azm(328181));
    }

    public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }

        return cnxObject.GetRowCount(ed.azm(328132));
    }

    public static void Save(OrderApproval_Table tblOrderApproval, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }
        cnxObject.SaveTable(m_da, tblOrderApproval);
    }



    public static OrderApproval_Table GetLastOrderApproval(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }

        string strSPName = ed.azm(328151);
        DbCommand cmd = cnxObject.GetCommand(strSPName);
        // Only ConnectionMsSqlBase offers the id-list parameter. Any other connection type fails
        // with ArgumentOutOfRangeException before the query runs.
        var cnx = cnxObject as ConnectionMsSqlBase;
        if (cnx is null) throw new ArgumentOutOfRangeException(ed.azm(331334));
        // The ids are copied into a new set before they are passed. A null orderIds throws
        // ArgumentNullException here, and an empty set is not rejected, unlike in
        // DeleteByOrderIds.
        cnx.AddIdListParameter(cmd, new HashSet<int>(orderIds), ed.azm(331389));

        SP_DataTable dtMatchesDetails = null;
        m_da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtMatchesDetails);
        return new OrderApproval_Table(dtMatchesDetails);
    }

    public static int DeleteByOrderIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
    {
        if (cnxObject == null)
        {
            cnxObject = ConnexionManager.Default;
        }
        // Null or empty input is rejected before the connection type is checked, so an empty set
        // fails even on a connection that is not MS SQL.
        if(orderIds is null || !orderIds.Any()) throw new ArgumentOutOfRangeException(ed.azm(331622));
        var cnx = cnxObject as ConnectionMsSqlBase;
        if (cnx is null) throw new ArgumentOutOfRangeException(ed.azm(331672));
        return cnx.DeleteByIds(ed.azm(331773), ed.azm(331665), orderIds.ToArray());   
    }
}
