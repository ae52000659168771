/*
 * Converts entry-point caller result data between the IEntryPointCallerResultData shape and its
 * DTO, in both directions, by copying the same set of properties one for one. The two methods
 * mirror each other field for field, so a property added to one should be added to the other to
 * keep a round trip lossless. Both return null for a null input instead of throwing.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class EntryPointCallerResultDataMapper
    {
        internal static EntryPointCallerResultDataDto EntryPointCallerToEntryPointCallerDto(IEntryPointCallerResultData dataInp)
        {
            EntryPointCallerResultDataDto dataOut = null;

            // FromBodyParameter and Response below use nested initializers without new, which
            // assign into the instances the DTO's constructor already holds; the DTO must create
            // them, and the input's FromBodyParameter and Response must not be null, or a
            // NullReferenceException is thrown.
            if (dataInp != null) {
                dataOut = new EntryPointCallerResultDataDto {
                    AdditionalParameter = dataInp.AdditionalParameter,
                    AuthMethod = dataInp.AuthMethod,
                    CallType = dataInp.CallType,
                    Exception = dataInp.Exception,
                    FromBodyParameter = {
                        RawData = dataInp.FromBodyParameter.RawData,
                        MediaType = dataInp.FromBodyParameter.MediaType
                    },
                    IgnoreUriInValidation = dataInp.IgnoreUriInValidation,
                    PcName = dataInp.PcName,
                    PcPort = dataInp.PcPort,
                    Pwd = dataInp.Pwd,
                    Response = {
                        RawData = dataInp.Response.RawData,
                        MediaType = dataInp.Response.MediaType
                    },
                    ResponseStatus = dataInp.ResponseStatus,
                    UrlName = dataInp.UrlName,
                    UseHttps = dataInp.UseHttps,
                    UserName = dataInp.UserName
                };
            }

            return dataOut;
        }

        internal static EntryPointCallerResultData EntryPointCallerDtoToEntryPointCaller(IEntryPointCallerResultDataDto dataInp)
        {
            EntryPointCallerResultData dataOut = null;

            // The same nested-initializer rule holds in this direction: EntryPointCallerResultData
            // must construct its own FromBodyParameter and Response, and the DTO's two objects
            // must be non-null.
            if (dataInp != null) {
                dataOut = new EntryPointCallerResultData {
                    AdditionalParameter = dataInp.AdditionalParameter,
                    AuthMethod = dataInp.AuthMethod,
                    CallType = dataInp.CallType,
                    Exception = dataInp.Exception,
                    FromBodyParameter = {
                        RawData = dataInp.FromBodyParameter.RawData,
                        MediaType = dataInp.FromBodyParameter.MediaType
                    },
                    IgnoreUriInValidation = dataInp.IgnoreUriInValidation,
                    PcName = dataInp.PcName,
                    PcPort = dataInp.PcPort,
                    Pwd = dataInp.Pwd,
                    Response = {
                        RawData = dataInp.Response.RawData,
                        MediaType = dataInp.Response.MediaType
                    },
                    ResponseStatus = dataInp.ResponseStatus,
                    UrlName = dataInp.UrlName,
                    UseHttps = dataInp.UseHttps,
                    UserName = dataInp.UserName
                };
            }

            return dataOut;

        }
    }
}
