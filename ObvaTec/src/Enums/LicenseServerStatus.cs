/*
 * License server status codes with implicit values. Unknown is 0, StatusOk is 1, and each later
 * member takes the next integer in declaration order.
 */
namespace ObvaTec.Enums;

/// <summary>
/// License server status codes.
/// </summary>
public enum LicenseServerStatus
{
    Unknown,

    /// <summary>
    /// StatusOk is 1, not 0, so default(LicenseServerStatus) yields Unknown rather than a success
    /// code.
    /// </summary>
    StatusOk,

    InsufMem,

    InvalidContext,

    LmNotFound,

    LmTooOld,

    BadParameters,

    LocalNetWorkError,

    CannotReadFile,

    ScopeError,

    PasswordRequired,

    CannotSetPassword,

    UpdateError,

    LocalOnly,

    BadValue,

    ReadOnly,

    ElementUndefined,

    InvalidPointer,

    NoIntegratedLm,

    ResultTooBig,

    ScopeResultsEmpty,

    InvalidVendorCode,

    UnknownVendorCode,

    EntropySourceFailed,

    InvCert,

    CertVerifyFailed,

    ConnectMissing,

    DotNetDllBroken,

    DLLLoadedInAnotherClassloader,

    IdentityCodeRequired,

    IssuedToRequired,

    MaximumNumberOfAutoRegisteredMachinesRequired,

    IdentityCodeDoesNotExist,

    IdentityCodeCreationFailed,

    IdentityNothingToUnregister
}
