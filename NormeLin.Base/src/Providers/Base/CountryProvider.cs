/*
 * Reads countries through Country_Factory and turns them into ICountry objects with CountryMapper,
 * and applies a batch of creates, updates and deletes described by an ICountryManager. When a
 * batch has creates or updates, one country table is either loaded or created empty, and its rows
 * are edited in memory. Any delete command is attached to the same SP_Database, so a single Save
 * writes everything. A delete-only batch skips the table and deletes through the factory directly,
 * and new ids are copied back onto the create objects after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data = NormeLin;

namespace NormeLin.Base.Providers.Base
{
    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Objects.Base;
    using Jalvavel.Logic.Objects.Providers.Base;
    using NormeLin.Base.Country;
    using Providers = NormeLin.Base.Providers;
    using Enums = ZalneBex.Enums;
    using Exceptions = Jalvavel.Logic.Objects.Exceptions;

    public class CountryProvider : Providers.ProviderBase, ICountryProvider
    {
        #region Ctors
        public CountryProvider(IDbParams dbParams) : base(dbParams) { }
        #endregion

        public List<ICountry> GetAllCountries()
        {
            return Providers.Mappers.Base.CountryMapper.ToPOCO(
                Country_Factory.GetAll(Connection));
        }

        public List<ICountry> GetCountryByIds(HashSet<int> countryIds)
        {
            return Providers.Mappers.Base.CountryMapper.ToPOCO(
                Country_Factory.GetByIds(countryIds, this.Connection));
        }

        public void ManageCountry(ICountryManager countryManager)
        {
            if (countryManager == null)
                throw new ArgumentNullException(nameof(countryManager));

            // A null list and an empty list both count as nothing to do, so a manager whose three
            // lists are all null or empty leaves the method without touching the database.
            bool hasCountriesToInsert = countryManager.CountryToCreateKeyList?.Any() == true;
            bool hasCountriesToUpdate = countryManager.CountryToUpdateKeyList?.Any() == true;
            bool hasCountriesToDelete = countryManager.CountryToDeleteList?.Any() == true;
            if (hasCountriesToInsert || hasCountriesToUpdate)
            {
                Data.Base.Country.Country_Table country_Table = null;

                var sp_Database = new Data.SP_Database() { UseListConnectionsForDbcExec = true };

                if (hasCountriesToInsert || hasCountriesToUpdate)
                {                    
                    if (hasCountriesToUpdate)
                    {
                        // When both updates and creates are present, only the rows for the update
                        // keys are loaded, and the new rows are appended to that same table; for
                        // example, updating country 5 and creating one country gives a table
                        // holding row 5 plus one new row.
                        country_Table = Country_Factory.GetByIds(
                            countryManager.CountryToUpdateKeyList.GetKeys(),
                            this.Connection);
                    }
                    else if(hasCountriesToInsert)
                    {
                        country_Table = Country_Factory.GetEmptyTable(this.Connection);
                    }
                    sp_Database.Add(country_Table);
                }

                if (hasCountriesToDelete)
                {
                    // Do not change this order. Create and update are done in memory before deleting sql rows.
                    sp_Database.dbcExecAfterLastTable.Add(
                        Country_Factory.GetDeleteByIdsCommand(
                            countryManager.CountryToDeleteList, this.Connection));
                }

                if (hasCountriesToUpdate)
                {
                    foreach (var currentCountryUpdate in countryManager.CountryToUpdateKeyList)
                    {
                        // A key with no loaded row aborts the whole batch with RowNotFound before
                        // Save runs, so none of this call's earlier updates or creates are
                        // written.
                        var countryRow = country_Table.FindPrimaryKey(currentCountryUpdate.Id);
                        if (countryRow == null)
                            throw new Exceptions.LogicException(
                                Enums.ErrorCode.RowNotFound,
                                nameof(ManageCountry),
                                        string.Format("Unexpected error while .{0}. CountryId: {1}", Enums.ErrorCode.RowNotFound, currentCountryUpdate.Id));
                        Providers.Mappers.Base.CountryMapper.ToRow(currentCountryUpdate, countryRow);
                    }
                }

                if (hasCountriesToInsert)
                {
                    foreach (var countryCreate in countryManager.CountryToCreateKeyList)
                    {
                        var countryRow = Providers.Mappers.Base.CountryMapper.ToNewRow(
                            countryCreate, 
                            country_Table);

                        country_Table.NewRow(countryRow);
                        // The id set here is read from the row before Save; the loop after Save
                        // sets it again for any model whose id is still zero or below.
                        countryCreate.Id = countryRow.CTY_ID.ToInt32(0);
                    }
                }

                // This one call writes the loaded or new table together with the delete command
                // registered above.
                sp_Database.Save();

                if (hasCountriesToInsert)
                {
                    // Only rows whose LogicObject is an ICountrySave with an id of zero or less
                    // get the row's id, so models that already hold a positive id keep it.
                    foreach (var currentCountry in country_Table)
                    {
                        var countryModel = currentCountry.LogicObject as ICountrySave;
                        if (countryModel != null && countryModel.Id <= 0)
                        {
                            countryModel.Id = currentCountry.CTY_ID.ToInt32(0);
                        }
                    }
                }
            }
            else if (hasCountriesToDelete)
            {
                // With no creates or updates there is no table to save, so the delete runs on its
                // own through the factory instead of through SP_Database.
                Country_Factory.DeleteByIds(countryManager.CountryToDeleteList, this.Connection);
            }
        }
    }
}
