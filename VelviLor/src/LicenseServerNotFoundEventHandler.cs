/*
 * Event handler signature taking a sender and LicenseServerNotFoundEventArgs.
 */
namespace VelviLor;

public delegate void LicenseServerNotFoundEventHandler(object obj, LicenseServerNotFoundEventArgs e);
