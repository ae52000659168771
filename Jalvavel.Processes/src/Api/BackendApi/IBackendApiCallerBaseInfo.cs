/*
 * Declares the calls a client makes to read reference lists (companies, contacts, materials,
 * profiles, storages, locations, treatments, units, users, enum values, products, countries,
 * addresses), read company parameters, handle documents and log out. It also declares
 * IFileParameter, which bundles what an upload needs. Each method stands alone in its signature.
 * GetParameters and GetParameterEnumValue fit together: the dictionary the first returns has the
 * type the second takes.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Base;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.ViewModels;
using DocLinkDto = ZalneBex.Documents.DocLinkDto;

namespace Jalvavel.Processes.Api.BackendApi
{
    /// <summary>
    /// Represents the client object we use to call the WebApi
    /// </summary>
    public interface IBackendApiCallerBaseInfo
    {
        #region Companies

        List<ICompanyDto> GetCompaniesList(int userId);
        #endregion

        #region Contacts

        List<IContactDto> GetContactsList(int supId);

        #endregion

        #region Materials

        /// <summary>
        /// Both parameters are optional: the expand mode defaults to MaterialExpandMode.None and
        /// companyId to -1, so a bare call passes -1 as the company.
        /// </summary>
        List<IMaterialDto> GetMaterialsList(MaterialExpandMode materialExpandMode = MaterialExpandMode.None, int companyId=-1);

        #endregion

        #region Profiles

        List<IProfileDto> GetProfilesList();

        #endregion

        #region Storages

        List<IStorageDto> GetStoragesList(int cpyId);

        #endregion

        #region Locations

        List<ILocationDto> GetLocationsList(int cpyId, int strId);
        List<ILocationDto> GetDefaultLocationForCompany(int cpyId);
        #endregion

        #region Treatments

        /// <summary>
        /// The defaults match GetMaterialsList: TreatmentExpandMode.None and companyId -1.
        /// </summary>
        List<ITreatmentDto> GetTreatmentsList(TreatmentExpandMode treatmentExpandMode = TreatmentExpandMode.None, int companyId = -1);
        
        #endregion

        #region Parameters

        /// <summary>
        /// Because of params, callers can list names inline, as in GetParameters(cpyId, "A", "B").
        /// The result is keyed by string, and its values are untyped objects.
        /// </summary>
        Dictionary<string, object> GetParameters(int cpyId, params string[] parameterNames);

        /// <summary>
        /// The struct and IConvertible constraint admits enum types, but it also admits other value
        /// types such as int. The caller supplies defaultValue together with the dictionary and the
        /// parameter name.
        /// </summary>
        TEnum GetParameterEnumValue<TEnum>(Dictionary<string, object> dicParams, string paramName, TEnum defaultValue)
            where TEnum : struct, IConvertible;

        #endregion

        #region Connection
        bool IsContractManagement();

        bool LogOut(string loginString);

        #endregion

        #region Documents

        IEnumerable<DocumentDto> CreateDocuments(IEnumerable<DocumentDto> documents);

        string DownloadDocument(int documentId, string targetFilePath);

        IEnumerable<DocumentDto> GetDocuments(int cpyId, List<DocLinkDto> origins);

        /// <summary>
        /// transactionToken is optional and defaults to null.
        /// </summary>
        DocumentDto UploadDocument(int documentId, IFileParameter fileToUpload, byte[] transactionToken = null);

        #endregion

        #region Units

        List<IUnitDto> GetActiveUnitsList();

        #endregion

        #region User

        List<IUserDto> GetUsers();

        #endregion

        #region Profiles

        List<IProfileDto> GetProfilesOfDefaultStockUnit();

        List<IProfileDto> GetProfilesForUnit(Unite displayUnit);

        #endregion

        #region EnumValue

        List<IEnumValueDto> GetEnumValuesByEnumIds(HashSet<int> enumIds);

        #endregion

        #region Products

        List<IProductDto> GetProductList(ProductExpandMode productExpandMode);

        #endregion

        #region Countries

        List<ICountryDto> GetCountries();

        #endregion

        #region Addresses

        IEnumerable<IAddressDto> GetAddresses(int companyId, int contractId, int projectId, int supplierId, AddressScope scope);

        #endregion
    }

    /// <summary>
    /// The file to upload, given as a content type, its content as a Stream and a file name.
    /// </summary>
    public interface IFileParameter
    {
        string ContentType { get; }
        Stream Data { get; }
        string FileName { get; }
    }
}
