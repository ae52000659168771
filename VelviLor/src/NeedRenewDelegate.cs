/*
 * Callback taking a key server name and retries left, returning a bool.
 */
namespace VelviLor;

public delegate bool NeedRenewDelegate(string keyServerName, int retryLeft);
