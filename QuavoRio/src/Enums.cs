/*
 * Internal licence check states and licence outcomes, plus a public status for application
 * results.
 */
using System;

namespace QuavoRio
{
    internal enum LicenceCheckState { NeverChecked, Checked, Locked }
    internal enum LicenceStatus { Unknown, Valid, OutOfDate, RegistryError, ApplicationCodeError, Locked, ActivationCodeCancelled, ActivationCodeInvalid }
    public enum ApplicationStatus { Success, Error, Exception, Cancelled }
}
