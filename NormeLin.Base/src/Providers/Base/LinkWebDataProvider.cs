/*
 * Creates, updates, deletes and reads Link_Web_Data records through Link_Web_Data_Factory on the
 * provider's Connection, with LinkWebDataMapper converting between ILinkWebData objects and table
 * rows. Create and update fill a missing user id from dbParams and write that change into the
 * caller's object. Update also stamps the sending user and time. Reads return mapped objects: null
 * or an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using ZalneBex.Enums.LinkWebData;
using NormeLin.Base.Providers.Mappers.Base;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Base
{
    public class LinkWebDataProvider : ProviderBase, ILinkWebDataProvider
    {
        public LinkWebDataProvider(IDbParams dbParams) : base(dbParams)
        {
        }
        
        /// <summary>
        /// Throws ArgumentNullException for null input. It maps the object onto a row created over
        /// an empty table, adds that row, saves it, and returns the table's first row as it stands
        /// after Save.
        /// </summary>
        public ILinkWebData CreateWebData(ILinkWebData linkWebData)
        {
            if (linkWebData == null)
            {
                throw new ArgumentNullException(nameof(linkWebData));
            }

            if (linkWebData.UsrId == null)
            {
                linkWebData.UsrId = dbParams.UserId;
            }
            
            var linkWebDataTable = Link_Web_Data.Link_Web_Data_Factory.GetEmptyTable(this.Connection);
            var newLinkWebDataRow = new Link_Web_Data.Link_Web_Data_Row((linkWebDataTable.GetTable()));
            
            // The row must be filled before NewRow adds it and before Save writes it, or the saved
            // record would lack the caller's values.
            LinkWebDataMapper.LinkWebDataToLinkWebDataRow(linkWebData, newLinkWebDataRow);
            linkWebDataTable.NewRow(newLinkWebDataRow);
            Link_Web_Data.Link_Web_Data_Factory.Save(linkWebDataTable, Connection);

            return LinkWebDataMapper.LinkWebDataRowToLinkWebData(linkWebDataTable.GetFirst());
        }
        
        /// <summary>
        /// Always overwrites UsrIdSend with the current user and DateSend with the local time from
        /// DateTime.Now, whatever the caller set. Only the first row loaded by Id is changed and
        /// saved.
        /// </summary>
        public ILinkWebData UpdateWebData(ILinkWebData linkWebData)
        {
            if (linkWebData == null)
            {
                throw new ArgumentNullException(nameof(linkWebData));
            }

            if (linkWebData.UsrId == null)
            {
                linkWebData.UsrId = dbParams.UserId;
            }
            
            linkWebData.UsrIdSend = dbParams.UserId;
            linkWebData.DateSend = DateTime.Now;
            
            var linkWebDataTable = Link_Web_Data.Link_Web_Data_Factory.GetById(linkWebData.Id, this.Connection);
            

            if (linkWebDataTable.Count > 0)
            {
                var currentLinkWebData = linkWebDataTable[0];

                LinkWebDataMapper.LinkWebDataToLinkWebDataRow(linkWebData, currentLinkWebData);
                
                Link_Web_Data.Link_Web_Data_Factory.Save(linkWebDataTable, Connection);
            }
            else
            {
                // No row exists for the given Id; the exception message is just the text
                // "linkWebData".
                throw new InvalidOperationException(nameof(linkWebData));
            }

            return LinkWebDataMapper.LinkWebDataRowToLinkWebData(linkWebDataTable.GetFirst());
        }

        /// <summary>
        /// Returns the factory's result unchanged.
        /// </summary>
        public int DeleteWebData(int id)
        {
            return Link_Web_Data.Link_Web_Data_Factory.DeleteById(id, this.Connection);
        }
        
        /// <summary>
        /// A null parameter returns every record. Otherwise the five filter fields are copied into
        /// the factory's filter, and an empty list, never null, comes back when nothing matches.
        /// </summary>
        public List<Logic.Objects.Base.LinkWebData> GetAllWebData(ILinkWebDataGetListParameter param = null)
        {
            if (param == null)
            {
                return LinkWebDataMapper.LinkWebDataTableToLinkWebDataList(
                    Link_Web_Data.Link_Web_Data_Factory.GetAll(this.Connection));
            }
            var dataList = Link_Web_Data.Link_Web_Data_Factory.GetByFilter(new Link_Web_Data.GetByFilterParameterClass
            {
                StartDate = param.StartDate,
                EndDate = param.EndDate,
                FluxShow = param.FluxShow,
                FluxType = param.FluxType,
                InTextFilter = param.InTextFilter
            }, this.Connection);

            List<Logic.Objects.Base.LinkWebData> finalTable = new List<Logic.Objects.Base.LinkWebData>();
            
            if (dataList.Count > 0)
            {
                foreach (var linkWebData in dataList)
                {
                    finalTable.Add(LinkWebDataMapper.LinkWebDataRowToLinkWebData(linkWebData));
                }

                return finalTable;

            }

            return finalTable;
        }

        /// <summary>
        /// Returns null when the id is not found, and the first row if several come back.
        /// </summary>
        public ILinkWebData GetWebData(int id)
        {
            var val =  Link_Web_Data.Link_Web_Data_Factory.GetById(id, this.Connection);
            if (val.Count > 0)
            {
                return LinkWebDataMapper.LinkWebDataRowToLinkWebData(val[0]);
            }

            return null;
        }

        public bool ActionHasBeenExecuted(LinkWDataAction action, int actionId)
        {
            return Link_Web_Data.Link_Web_Data_Factory.ActionHasBeenExecuted(action, actionId,
                Connection);
        }
    }
}
