/*
 * Copies web-exchange records between their data rows and their logic objects, in both directions.
 * Reading builds one object per row, or a list for a table; writing copies an object's values back
 * onto an existing row. LNK_ID is handled differently in each direction: a link id of zero or
 * below is written as a database null.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link_Web_Data;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class LinkWebDataMapper
    {
        #region Public methods

        #region Data Row -> Logic Object

        /// <summary>
        /// mapper '<see cref="NormeLin.Base.Link_Web_Data.Link_Web_Data_Row"/>' > '<see cref="Jalvavel.Logic.Objects.Base.LinkWebData"/>'
        /// </summary>
        internal static LinkWebData LinkWebDataRowToLinkWebData(Link_Web_Data_Row linkRow)
        {
            // Stays null when no row is given.
            LinkWebData linkWebData = null;
            if (linkRow != null)
            {
                linkWebData = MapperHelper.GetLogicObjectReference<LinkWebData>(linkRow);
                linkWebData.Id = linkRow.LWD_ID.ToInt32(0);
                linkWebData.LnkId = linkRow.LNK_ID.ToInt32(0);
                linkWebData.Action = linkRow.Fld_LWD_ACTION;
                linkWebData.Type = linkRow.Fld_LWD_TYPE;
                linkWebData.ActionId = linkRow.LWD_ID_ACTION.ToInt32(0);
                linkWebData.ResponseStatus = linkRow.LWD_RESPONSE_STATUS.ToInt32(0);
                linkWebData.Response = linkRow.LWD_RESPONSE.ToString();
                linkWebData.ActionDate = linkRow.LWD_ACT_DATE.ToDateTime(true);
                linkWebData.Send = linkRow.LWD_SEND.ToString();
                linkWebData.UrlData = linkRow.LWD_URL_DATA.ToString();
                // The stored status is read as an Int32 and narrowed to Int16; on the way back it
                // is written through ToByte.
                linkWebData.Status = (System.Int16)linkRow.LWD_STATUS.ToInt32(0);
                linkWebData.UsrId = linkRow.LWD_USR.ToInt32Nullable();
                linkWebData.UsrIdSend = linkRow.LWD_USR_SEND.ToInt32Nullable();
                linkWebData.DateSend = linkRow.LWD_DATE_SEND.ToDateTimeNullable();
                linkWebData.ReadOnly = linkRow.LWD_READONLY.ToBoolean(false);

            }
            return linkWebData;
        }

        /// <summary>
        /// As with the link mapper, a null or empty table yields null rather than an empty list.
        /// </summary>
        internal static List<LinkWebData> LinkWebDataTableToLinkWebDataList(Link_Web_Data_Table dataTable)
        {
            List<LinkWebData> result = null;
            if (dataTable != null)
            {
                if (dataTable.Count > 0)
                {
                    var list = new List<LinkWebData>();
                    result = list;
                    foreach (Link_Web_Data_Row row in dataTable)
                    {
                        list.Add(LinkWebDataRowToLinkWebData(row));
                    }
                }
            }
            return result;
        }

        #endregion

        #region Logic Object -> Data Row

        /// <summary>
        /// Does nothing if either argument is null; the row must already exist, since this method
        /// only fills it in. LWD_ID is not assigned, so the row keeps its own key.
        /// </summary>
        internal static void LinkWebDataToLinkWebDataRow(ILinkWebData inpData, Link_Web_Data_Row linkRow)
        {
            if (inpData != null)
            {
                if (linkRow != null)
                {
                    // The object is attached to the row as its LogicObject before the columns are
                    // copied.
                    linkRow.LogicObject = inpData;
                    // A link id of zero or below is stored as a database null, so an object with
                    // no link saves NULL rather than the number 0.
                    if (inpData.LnkId <= 0)
                    {
                        linkRow.LNK_ID = System.DBNull.Value;
                    }
                    else
                    {
                        linkRow.LNK_ID = inpData.LnkId;
                    }
                    linkRow.Fld_LWD_ACTION = inpData.Action;
                    linkRow.LWD_ID_ACTION = inpData.ActionId;
                    linkRow.LWD_RESPONSE_STATUS = inpData.ResponseStatus;
                    linkRow.LWD_ACT_DATE = inpData.ActionDate;
                    linkRow.LWD_SEND = inpData.Send;
                    linkRow.LWD_URL_DATA = inpData.UrlData;
                    linkRow.Fld_LWD_TYPE = inpData.Type;
                    linkRow.LWD_RESPONSE = inpData.Response;
                    linkRow.LWD_STATUS = inpData.Status.ToByte();
                    linkRow.LWD_USR = inpData.UsrId.ToIdValue();
                    linkRow.LWD_USR_SEND = inpData.UsrIdSend.ToIdValue();
                    linkRow.LWD_DATE_SEND = inpData.DateSend.ToDateTimeNullable();
                    linkRow.LWD_READONLY = inpData.ReadOnly;

                }
            }
        }
        #endregion //Logic Object -> Data Row

        #endregion
    }
}
