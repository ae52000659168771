/*
 * Handler signature taking a sender and UnableToRenewLockedLicenseEventArg.
 */
namespace VelviLor;

public delegate void UnableToRenewLockedLicenseEventHandler(object obj, UnableToRenewLockedLicenseEventArg a);
