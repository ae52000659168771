using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using SentinelRMSCore;
using SentinelRMSCore.Structs;
using SentinelRMSCore.RMSException;
using SentinelLicensing;
using ValvoNia.Base;

namespace VelviLor
{
  /// <summary>
  /// Implements license server connection and license reading and locking.
  /// </summary>
  public partial class RMSHelper
  {
    public static string LocalLS = "127.0.0.1";

    const UInt32 MaxBufferSize = 8208;
    private static RMSDKCore fdCore;
    private static SentinelRMSCore.Interface.LSAPI.VLSsetErrorHandlerDelegate fdErrHandler;
    // List of obtained license handles
    private static List<FeatureLicenseHandle> fdOpenFeatureHandles;

    static RMSHelper()
    {
      fdCore = null;
      fdErrHandler = null;

      if (null == fdCore)
      {
        // Initialize RMS core library.
        fdCore = new RMSDKCore();

        fdCore.VLSerrorHandle(1);

        // Initialize the License Manager API.
        fdCore.VLSinitialize();

        // Set RMS DK timeout interval to 15 seconds.
        fdCore.VLSsetTimeoutInterval(15);

        // The delegate is kept in a static field so the garbage collector cannot reclaim it while
        // the native library still holds the callback. SpErrorHandler always throws, so RMS
        // failures reach this class as RMSLicenseCoreException, which is why the methods below
        // catch that type.
        fdCore.VLSsetErrorHandler(fdErrHandler = SpErrorHandler, 0);

        // Disable httpLocal auto-activation service because it may cause unexpected side effects:
        // E.g. when only the network license is available, the service will contact the server to
        // upgrade the license.
        fdCore.VLSdisableLocalRenewal();

        // Initialize the list contained the handles of the requested features.
        fdOpenFeatureHandles = new List<FeatureLicenseHandle>();
      }
    }

    /// <summary>
    /// Discovers the license severs available in the network. This function broadcasts a message to all machines in
    /// the same subnet as the workstation running the application. All machines that are running the license server
    /// process and have valid licenses for the preferred feature respond and send their machine information back to
    /// the broadcaster.
    /// </summary>
    /// <returns>The Licensing Servers available in the network.</returns>
    /// <exception cref="Exception">Thrown when the license server discovery failed because of any RMS core error.</exception>
    internal static List<string> GetLicenseServerList()
    {
      try
      {
        StringBuilder sb = new StringBuilder(8192);
        // The size passed here matches the StringBuilder capacity. The result is
        // newline-separated, and empty lines are dropped.
        if (fdCore.VLSdiscover(null, null, 8192, sb, 0, null) == 0)
        {
          // Discovery ended successfully.
          return new List<string>(sb.ToString().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
        // Failure is returned as a one-entry list holding this text, not as an exception, so
        // callers get it as if it were a server name.
        return new List<string>(new string[] { "Discovery Failed" });
      }
      catch (SentinelRMSCore.RMSException.RMSLicenseCoreException ex)
      {
        throw new Exception(string.Format("License server discovery failed: {0}. ({1})", ex.getErrorMessage(), ex.getErrorCode()));
      }

    }

    /// <summary>
    ///  Returning technical data about licensing, including source of key, license policies and special features.
    /// </summary>
    /// <param name="lserverName">The license serve to use</param>
    /// <returns>The technical licensing data; null when no feature was found.</returns>
    internal static TechnicalLicensingInfo GetTechnicalInfo(String lserverName)
    {
      List<VLSFeatureInfo> features = GetFeatureFullDetails(lserverName, Features.Context.ID);
      if (null == features || features.Count <= 0)
        return null;

      TechnicalLicensingInfo tli = new TechnicalLicensingInfo();
      try
      {
        // The highest version wins. If any version string fails to parse, the whole value becomes
        // null.
        tli.HighestVersionAllowed = VersionTools.LeapVersionToMinor99(features.Select(f => { return new System.Version(f.version); }).Aggregate((v1, v2) => v1 > v2 ? v1 : v2));
      }
      catch
      {
        tli.HighestVersionAllowed = null;
      }
      tli.CustomerName = string.Empty;
      // all readable customer names must be the same
      foreach (VLSFeatureInfo f in features)
      {
        string cn;
        try
        {
          // vendor info is decoded as Base64 UTF-8 when possible, otherwise the raw text is used.
          cn = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(f.plain_vendor_info));
        }
        catch
        {
          cn = f.plain_vendor_info;
        }
        // An empty name means none has been taken yet. Null means the features disagree, and the
        // loop stops there.
        if (string.Empty == tli.CustomerName)
          tli.CustomerName = cn;
        else if (tli.CustomerName != cn)
        {
          tli.CustomerName = null;
          break;
        }
      }
      foreach (VLSFeatureInfo f in features)
      {
        // Any single feature whose vendor info contains "DEBUG", ignoring case, turns debug mode
        // on.
        tli.HasDebugMode |= (f.vendor_info.ToUpperInvariant().Contains("DEBUG"));
      }
      return tli;
    }


    /// <summary>
    /// Tries to lock (reserve) a feature license without reference counting.
    /// Effectively, this call subtracts 1 from the count of free licenses on the server.
    /// </summary>
    /// <param name="lserverName">Source license server name (hostname or IP). Only one license server can be used at any time by one process.</param>
    /// <param name="featureName">Name of the feature whose license is to be obtained.</param>
    /// <param name="licHandle">Output parameter, the handle of the license. Needed later when releasing the license.</param>
    /// <param name="countLeft">The remaining number of features licenses left on the server; -1 in case of error.</param>
    /// <returns>was this operation successful</returns>
    internal static bool TryLockFeatureLicenseNoRefCount(string lserverName, string featureName, out int licHandle, out int countLeft)
    {
      int tryCnt = 3, requestTryCnt = 3;
      try
      {
        int lic_handle = -1;
        licHandle = -1;
        countLeft = -1;
        while (requestTryCnt > 0)
        {
          try
          {
            if (fdCore.VLS_REQUEST(featureName, string.Empty, ref lic_handle) == 0)
            {
              licHandle = lic_handle;

              while (tryCnt > 0)
              {
                try
                {
                  // The automatic renewal timer is turned off for this handle. AutoRenew = false
                  // marks it for manual renewal through RenewFeatureLicensesNoRefCount.
                  fdCore.VLSdisableAutoTimer(lic_handle, 0);
                  FeatureLicenseHandle lh = new FeatureLicenseHandle();
                  lh.Feature = featureName;
                  lh.Handle = lic_handle;
                  lh.Server = lserverName;
                  lh.AutoRenew = false;
                  countLeft = SpGetRemainingLic(lh);
                  fdOpenFeatureHandles.Add(lh);
                  return true;
                }
                catch (RMSLicenseCoreException cex)
                {
                  uint ec = cex.getErrorCode();
                  // Error 133 is retried up to 3 times in total; any other error, or the last 133,
                  // goes to the outer catch blocks.
                  if (133 == ec && tryCnt > 1)
                    --tryCnt;
                  else
                    throw cex;
                }
              } //while
              return true;
            }
          }
          catch (RMSLicenseCoreException cex)
          {
            uint ec = cex.getErrorCode();
            // A request is retried on error 133 only while the inner loop still has all 3 tries.
            // Once a post-request step has used a retry, a later 133 propagates to the outer
            // handler.
            if (133 == ec && requestTryCnt > 1 && tryCnt == 3)
              --requestTryCnt;
            else
              throw cex;
          }
          if (requestTryCnt <= 0)
            break;
        }
        return false;
      }
      catch (RMSLicenseCoreException cex)
      {
        uint ec = cex.getErrorCode();
        switch (ec)
        {
          // These codes are reported as "no license available" (countLeft 0, handle -1) instead of
          // an exception. All other codes are wrapped in a plain Exception.
          case 1: case 2: case 3: case 4: case 5: case 6:
          case 11: case 12: case 14: case 15: case 18: case 23: case 25:
          case 37: case 62: case 63: case 77: case 82: case 133:
          case 153: case 154: case 155: case 156:
          case 0xC8001002: case 0xC8001003: case 0xC8001004: case 0xC8001005:
          case 0xC8001006: case 0xC8001007: case 0xC8001008: case 0xC8001009:
          case 0xC800100C: case 0xC800100D:
          case 0xC800100F: case 0xC8001010: case 0xC8001011: case 0xC8001012: case 0xC8001013:
            countLeft = 0;
            licHandle = -1;
            return false;
          default:
            throw new Exception(string.Format("Floating license not created: {0} ({1})",
              cex.getErrorMessage(), cex.getErrorCode()));
        }
      }
    }

    /// <summary>
    /// Releases a feature license obtained using RMSHelper.TryLockFeatureLicenseNoRefCount().
    /// </summary>
    /// <param name="featureName">Name of the feature whose license is to be released.</param>
    /// <param name="licHandle">The handle of the license as got at RMSHelper.TryLockFeatureLicenseNoRefCount</param>
    /// <returns>The remaining number of features licenses left on the server; -1 in case of error.</returns>
    internal static int ReleaseFeatureLicenseNoRefCount(string featureName, int licHandle)
    {
      // The lookup is by handle only.
      FeatureLicenseHandle fh = fdOpenFeatureHandles.Where(flh => flh.Handle == licHandle).FirstOrDefault();
      if (null == fh)
        return -1;
      try
      {
        SpReleaseAndRemoveFeatureLicenseHandle(fh);
        return SpGetRemainingLic(fh);
      }
      catch
      {
        // -2 separates a failed release from -1, which means the handle was not found in the list.
        return -2;
      }
    }

    internal static bool RenewFeatureLicensesNoRefCount(string lserverName, List<string> mes)
    {
      bool succ = true;
      // Only manually renewed handles (AutoRenew false) for this server are included. An empty set
      // counts as success.
      var lhls = fdOpenFeatureHandles.Where(flh => !flh.AutoRenew && flh.Server == lserverName).Select(flh => flh.Handle).ToArray();
      if (null == lhls || lhls.Length <= 0)
        return succ;
      int renewTryCnt = 3;
      // do the renewing
      while (renewTryCnt > 0)
      {
        int[] status = new int[lhls.Length];
        try
        {
          // status gets one entry per handle, and a nonzero entry marks that handle as not
          // renewed. A nonzero call result returns false without adding a message.
          if (fdCore.VLSbatchUpdate(lhls.Length, lhls, null, status) == 0)
          {
            for (int i = 0; i < lhls.Length; ++i)
            {
              if (0 != status[i])
              {
                mes.Add(string.Format("{0} failed to renew feature licence handle {1}. ({2})", "VLSbatchUpdate", status[i], "Connection problem?"));
                succ = false;
              }
            }
            return succ;
          }
          else
            return false;
        }
        catch (RMSLicenseCoreException cex)
        {
          uint ec = cex.getErrorCode();
          // Error 133 is retried up to 3 times. Any other error is recorded in mes and ends the
          // loop with failure.
          if (133 == ec && renewTryCnt > 1)
            --renewTryCnt;
          else
          {
            string msg = cex.getErrorMessage();
            mes.Add(string.Format("Failed to renew feature licences: {0} ({1})", msg, ec));
            renewTryCnt = 0;
            succ = false;
          }
        }
      }
      return succ;
    }


    /// <summary>
    /// Tries to lock (reserve) a feature license.
    /// </summary>
    /// <param name="lserverName">Source license server name (hostname or IP). Only one license server can be used at any time by one process.</param>
    /// <param name="featureName">Name of the feature whose license is to be obtained.</param>
    /// <param name="countLeft">The remaining number of features licenses left on the server; -1 in case of error.</param>
    /// <returns>Whether the license was obtained.</returns>
    internal static bool TryLockFeatureLicense(string lserverName, string featureName, out int countLeft)
    {
      try
      {
        // do we have an existing handle for this feature
        var helpers = fdOpenFeatureHandles.Where(lhl => lhl.Feature == featureName);
        if (helpers.Count() > 0)
        {
          FeatureLicenseHandle lh = helpers.First();

          try
          {
            // Status 41 is treated as the handle still being held, so the existing lock is shared
            // by raising its reference count instead of requesting a new license.
            if (41 == fdCore.VLSgetHandleStatus(lh.Handle))
            {
              fdCore.VLSdisableLocalRenewal();
              lh.IncRefCount(1);
              countLeft = SpGetRemainingLic(lh);
              return true;
            }
          }
          catch
          {
            // A handle whose status query throws is released and dropped, and execution falls
            // through to a fresh request.
            SpReleaseAndRemoveFeatureLicenseHandle(lh);
          }
        }
        // The contact server is set for the whole process before the request, which matches the
        // one-server-per-process rule in the parameter docs.
        fdCore.VLSsetContactServer(lserverName);

        uint fpcnt = 1;

        int license_handle = -1;

        object lic_path = null;
        fdCore.LSRequest(null, null, featureName, string.Empty, ref fpcnt, null, ref lic_path, ref license_handle); // lic_path is not used at all...

        FeatureLicenseHandle lh2 = new FeatureLicenseHandle();
        lh2.Feature = featureName;
        lh2.Handle = license_handle;
        lh2.Server = lserverName;
        // This handle keeps AutoRenew true from the constructor, so RenewFeatureLicensesNoRefCount
        // never includes it.
        fdOpenFeatureHandles.Add(lh2);
        countLeft = SpGetRemainingLic(lh2);
        return true;
      }
      catch (RMSLicenseCoreException cex)
      {
        uint ec = cex.getErrorCode();
        switch (ec)
        {
          case 1: case 2: case 3: case 4: case 5: case 6:
          case 11: case 12: case 14: case 15: case 18: case 23: case 25:
          case 37: case 62: case 63: case 77: case 82: case 133:
          case 153: case 154: case 155: case 156:
          case 0xC8001002: case 0xC8001003: case 0xC8001004: case 0xC8001005:
          case 0xC8001006: case 0xC8001007: case 0xC8001008: case 0xC8001009:
          case 0xC800100C: case 0xC800100D:
          case 0xC800100F: case 0xC8001010: case 0xC8001011: case 0xC8001012: case 0xC8001013:
          {
            // Same "not available" codes as in TryLockFeatureLicenseNoRefCount, reported as
            // countLeft 0 and false.
            countLeft = 0;
            return false;
          }
        }
        // The RMS exception type is replaced by a plain Exception carrying the message and code.
        throw new Exception(string.Format("Floating license not created: {0} ({1})", cex.getErrorMessage(), cex.getErrorCode()));
      }
    }

    /// <summary>
    /// Outputs all feature names that are currently available on a license server.
    /// </summary>
    /// <param name="lserverName">Source license server name (hostname or IP). Only one license server can be used at any time by one process.</param>
    /// <param name="foundOneFeature">Called for each feature name found.</param>
    [System.Diagnostics.DebuggerStepThrough]
    public static void GetFeatureList(string lserverName, Action<string> foundOneFeature)
    {
      if (null == foundOneFeature)
          return;
      try
      {
        fdCore.VLSsetContactServer(lserverName);

        int idx = 0;
        uint ret;

        VLSFeatureInfo info = new VLSFeatureInfo();
        info.structSz = Marshal.SizeOf<VLSFeatureInfo>(info);

        try
        {
          do
          {
            ret = fdCore.VLSgetFeatureInfoExt(null, null, null, idx, ref info);
            foundOneFeature(info.feature_name);

            ++idx;
          }
          while (0 == ret);
        }
        catch (RMSLicenseCoreException ex)
        {
          uint rec = ex.getErrorCode();
          if (rec != 10) // 10 != NO_MORE_FEATURE_INFO -- this is expected, maybe there is a better way to iterate over all features.
            throw ex;
        }
      }
      catch (RMSLicenseCoreException ex)
      {
        throw new Exception(string.Format("License server features query failed: {0} ({1})", ex.getErrorMessage(), ex.getErrorCode()));
      }
    }

    /// <summary>
    /// Retrieves full information records of all available features in the license server.
    /// </summary>
    /// <param name="lserverName">Source license server name (hostname or IP). Only one license server can be used at any time by one process.</param>
    /// <param name="featureName">Name of the feature to filter for; all features when empty.</param>
    [System.Diagnostics.DebuggerStepThrough]
    public static List<VLSFeatureInfo> GetFeatureFullDetails(string lserverName, string featureName = "")
    {
      List<VLSFeatureInfo> result = new List<VLSFeatureInfo>();
      try
      {
        fdCore.VLSsetContactServer(lserverName);

        int idx = 0;
        uint ret;

        VLSFeatureInfo info = new VLSFeatureInfo();
        info.structSz = Marshal.SizeOf<VLSFeatureInfo>(info);

        try
        {
          do
          {
            ret = fdCore.VLSgetFeatureInfoExt(null, null, null, idx, ref info);

            // filter not needed entries
            if (info.feature_name.Trim().Length > 0 && (featureName.Length <= 0 || info.feature_name.Trim() == featureName))
            {
              if (info.feature_name.Trim() == Features.TELSAZOExport.ID && info.IsUnlimited())
              {
                // fill number of licenses as these information is not available directly per feature but
                // only per licenses
                List<VLSlicenseInfo> licinfo = GetLicenceFromFeature(lserverName, info.feature_name.Trim());
                // Licenses with state <= 0 count 0, unlimited ones count 1, and others add
                // num_licenses. For example, states/counts (0,5), (1,unlimited), (1,4) give 0 + 1
                // + 4 = 5.
                info.num_licenses = licinfo.Aggregate(0, (cnt, lii) => cnt + (lii.license_state <= 0 ? 0 : lii.IsUnlimited() ? 1 : lii.num_licenses));
              }

              result.Add(info);
              // A fresh record with structSz set is prepared for the next query, so the record
              // just added is not reused as the query buffer.
              info = new VLSFeatureInfo();
              info.structSz = Marshal.SizeOf<VLSFeatureInfo>(info);
            }
            ++idx;
          } while (0 == ret);
        }
        catch (RMSLicenseCoreException ex)
        {
          uint rec = ex.getErrorCode();
          if (rec != 10) // 10 != NO_MORE_FEATURE_INFO -- this is expected, maybe there is a better way to iterate over all features.
            throw ex;
        }
        return result;
      }
      catch (RMSLicenseCoreException ex)
      {
        throw new Exception(string.Format("License server features query failed: {0} ({1})", ex.getErrorMessage(), ex.getErrorCode()));
      }
    }

    /// <summary>
    /// Retrieves license information available for a feature in a license server.
    /// </summary>
    /// <param name="lserverName">Source license server name (hostname or IP). Only one license server can be used at any time by one process.</param>
    /// <param name="featureName">The name of the feature of which info are to retrieve.</param>
    /// <returns>The list of licenses for the feature.</returns>
    internal static List<VLSlicenseInfo> GetLicenceFromFeature(string lserverName, string featureName)
    {
      List<VLSlicenseInfo> licenseInfos = new List<VLSlicenseInfo>();
      VLSlicenseInfo info = new VLSlicenseInfo();
      info.structSz = System.Runtime.InteropServices.Marshal.SizeOf(typeof(VLSlicenseInfo));
      try
      {
        fdCore.VLSsetContactServer(lserverName);

        // Get license information.
        int lsrlim = 0;
        bool loopAgain = true;
        int fp_idx = 0;
        bool continueLoop = true;
        do
        {
          // Get package info starting at the current License Server Record limit
          do
          {
            try
            {
              fdCore.VLSgetLicenseInfo(null, null, lsrlim, null, 0, fp_idx, ref info);
              if (info.feature_name == featureName)
              {
                licenseInfos.Add(info);
                info = new VLSlicenseInfo();
                info.structSz = System.Runtime.InteropServices.Marshal.SizeOf(typeof(VLSlicenseInfo));
              }
              ++fp_idx;
            }
            catch (RMSLicenseCoreException ex)
            {
              if (ex.getErrorCode() == 139 /*NO_FPLIC_IN_LSR*/)
                continueLoop = false;
              else if (ex.getErrorCode() == 10/* NO_MORE_FEATURE_INFO*/)
              {
                continueLoop = false;
                loopAgain = false;
              }
              else
                throw ex;
            }
          }
          while (continueLoop); //#loop for each license

          if (loopAgain)
          {
            fp_idx = 0;
            // When a record runs out of licenses, the search moves to the next server record and
            // restarts at license index 0. The whole loop ends only on error 10.
            lsrlim++; // move to next record
            continueLoop = true;
          }
        } while (loopAgain);
      }
      catch (RMSLicenseCoreException ex)
      {
        throw new Exception(string.Format("License server request failed: {0} ({1})", ex.getErrorMessage(), ex.getErrorCode()));
      }
      return licenseInfos;
    }

    /// <summary>
    /// Cleans up the RMSDKCore 
    /// </summary>
    internal static void Cleanup()
    {
      fdCore.VLScleanup();
    }


    /// <summary>
    /// Releasing a feature license.
    /// </summary>
    /// <param name="featureLicenseHandle">The feature license to releease</param>
    internal static void SpReleaseAndRemoveFeatureLicenseHandle(FeatureLicenseHandle featureLicenseHandle)
    {
      try
      {
        // Only a handle reporting status 41 is released. Errors are ignored, and the handle is
        // always removed from the list.
        if (41 == fdCore.VLSgetHandleStatus(featureLicenseHandle.Handle))
          fdCore.VLS_RELEASE(featureLicenseHandle.Handle);
      }
      catch
      {
        //We don't mind
      }
      fdOpenFeatureHandles.Remove(featureLicenseHandle);
    }

    /// <summary>
    /// Gets the remaining feature licenses available.
    /// </summary>
    /// <returns>The remaining number of features licenses left on the server; -1 in case of error.</returns>
    internal static int SpGetRemainingLic(FeatureLicenseHandle flh)
    {
      VLSFeatureInfo info = new VLSFeatureInfo();
      info.structSz = Marshal.SizeOf<VLSFeatureInfo>(info);
      try
      {
        if (fdCore.VLSgetFeatureInfo(flh.Feature, string.Empty, 0, ref info) == 0)
          return info.num_licenses - info.lic_from_free_pool;
        else
          return -1;
      }
      catch
      {
        return -1;
      }
    }

    /// <summary>
    /// Removes a feature license from the list if it is not valid anymore
    /// </summary>
    /// <param name="featureLicenseHandle">The license to test</param>
    /// <returns>Is it still valid</returns>
    private static bool RemoveInvalidFeatureLicense(FeatureLicenseHandle featureLicenseHandle)
    {
      try
      {
        // Returns true only for status 41. Any other status or an exception removes the handle.
        if (fdCore.VLSgetHandleStatus(featureLicenseHandle.Handle) == 41)
          return true;
      }
      catch
      {
      }
      fdOpenFeatureHandles.Remove(featureLicenseHandle);
      return false;
    }

    /// <summary>
    /// Error call callback of the license core. Throws the error as exception.
    /// </summary>
    /// <param name="ErrorNumber">The error number</param>
    /// <param name="featureName">The feature nam</param>
    /// <returns>Never returns; always throws.</returns>
    [System.Diagnostics.DebuggerStepThrough]
    internal static int SpErrorHandler(int ErrorNumber, string featureName)
    {
      int size = 1024;
      StringBuilder messageError = new StringBuilder(size);

      // The native message text is fetched into a 1024-character buffer before being thrown as an
      // exception.
      SentinelRMSCore.Interface.LSAPI.LSGetMessage(0, ErrorNumber, messageError, (uint)size);

      throw new RMSLicenseCoreException((uint)ErrorNumber, messageError.ToString());
    }

    internal class FeatureLicenseHandle
    {
      /// <summary>
      /// Starts at 1 for the lock that created the handle.
      /// </summary>
      private int fdRefCount = 1;
      private string fdFeature;
      private string fdServer;
      private int fdHandle;
      private bool fdAutoRenew;

      internal FeatureLicenseHandle()
      {
        // Defaults to automatic renewal. Only TryLockFeatureLicenseNoRefCount sets it to false.
        AutoRenew = true;
      }

      public string Feature
      {
        get { return fdFeature; }
        set { fdFeature = value; }
      }

      public string Server
      {
        get { return fdServer; }
        set { fdServer = value; }
      }

      public int Handle
      {
        get { return fdHandle; }
        set { fdHandle = value; }
      }

      public int RefCount { get { return fdRefCount; } }

      /// <summary>
      /// Auto renewal flag of the license handle.
      /// </summary>
      public bool AutoRenew
      {
        get { return fdAutoRenew; }
        set { fdAutoRenew = value; }
      }

      public void IncRefCount(int cnt = 1)
      {
        fdRefCount += cnt;
      }

      public int DecRefCount(int cnt = 1)
      {
        int RefCount = fdRefCount - cnt;
        fdRefCount = RefCount;
        // At zero or below, the server license is released and the handle removed. The remaining
        // count is still queried afterwards.
        if (fdRefCount <= 0) // remove handle
          RMSHelper.SpReleaseAndRemoveFeatureLicenseHandle(this);

        return RMSHelper.SpGetRemainingLic(this);
      }
    }


    /// <summary>
    /// Releases references to a feature license obtained by RMSHelper.TryLockFeatureLicense().
    /// </summary>
    /// <param name="featureName">Name of the feature whose license is to be released.</param>
    /// <param name="refCount">The number of references to release.</param>
    /// <returns>The remaining number of features licenses left on the server; -1 if the feature was not found.</returns>
    internal static int ReleaseFeatureLicense(string featureName, int refCount = 1)
    {
      var helpers = fdOpenFeatureHandles.Where(fh => fh.Feature == featureName);
      if (helpers.Count() > 0)
      {
        // Only the first handle for the feature is decremented.
        FeatureLicenseHandle lh = helpers.First();
        return lh.DecRefCount(refCount);
      }
      return -1;
    }

    /// <summary>
    /// Releases all feature licenses currently open.
    /// </summary>
    internal static void ReleaseEveryFeatureLicense()
    {
      while (fdOpenFeatureHandles.Count > 0)
      {
        // Each pass removes the first entry, so the loop ends even when a release throws.
        FeatureLicenseHandle lh = fdOpenFeatureHandles[0];
        try
        {
          if (41 == fdCore.VLSgetHandleStatus(lh.Handle))
            fdCore.VLS_RELEASE(lh.Handle);
        }
        catch
        {
          //We don't mind
        }
        fdOpenFeatureHandles.Remove(lh);
      }
    }

    internal static bool EnsureLicenseServerRemainsReachable(string lServerName)
    {
      return IsKeyServerReachable(lServerName);
    }
  }
}
