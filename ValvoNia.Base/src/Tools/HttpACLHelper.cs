/*
 * Makes sure an http.sys URL reservation for a port, with an optional address and path prefix,
 * lets the chosen service account listen on it. The method builds the URL, finds the account's
 * SID, reads all existing namespace ACLs through HttpApi and looks for an entry for that SID,
 * adding one if there is none. Nothing is written back unless the descriptor is new or its DACL
 * changed. The User, LocalService and NetworkService accounts are handled; any other account
 * returns without doing anything.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.ServiceProcess;
using ValvoNia.Base.Tools.ACL;
namespace ValvoNia.Base.Tools
{
    public class HttpACLHelper
    {
        public static void EnsureReservation(ServiceAccount svcAcc, int portNumber,
                                             IPAddress ipAddress=null,
                                             string urlPfx=null,
                                             bool isSSL = false)
        {
            // Only negative ports are rejected, so 0 and numbers above 65535 are passed into the
            // URL.
            if (portNumber < 0)
            {
                throw new ArgumentOutOfRangeException("port");
            }
            // The reservation is http.sys's (Windows); Mono's HttpListener needs none, and Mono cannot read the
            // account's SID (WindowsIdentity.User is not implemented there), so under Mono there is nothing to reserve.
            if (Type.GetType("Mono.Runtime") != null)
            {
                return;
            }
            bool isCreatingNewDACL = false;
            bool hasModifiedDACL = false;
            string secure = isSSL ? "https" : "http";
            string ns = null;
            // With no address the wildcard host is used, so port 8080 without SSL gives
            // "http://*:8080/", and a prefix "/api" makes it "http://*:8080/api/".
            if (ipAddress == null)
            {
                ns = string.Format(@"{1}://*:{0}", portNumber, secure);
            }
            else
            {
                ns = string.Format(@"{2}://{0}:{1}", ipAddress, portNumber, secure);
            }
            if (!string.IsNullOrWhiteSpace(urlPfx))
            {
                ns += urlPfx;
            }
            // The namespace is looked up by exact string, so the trailing slash must match the
            // form the stored reservations use.
            if (!ns.EndsWith("/"))
            {
                ns += "/";
            }
            string sid = "";
            switch (svcAcc)
            {
                case ServiceAccount.User:
                    // User means the identity the current process runs as, not a named account.
                    sid = WindowsIdentity.GetCurrent().User.ToString();
                    break;
                case ServiceAccount.LocalService:
                    sid = new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null).ToString();
                    break;
                case ServiceAccount.NetworkService:
                    sid = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null).ToString();
                    break;
                default:
                    return; //local system not handled here
            }
            using (HttpApi api = new HttpApi())
            {
                var nsDict = api.QueryHttpNamespaceAcls();
                SecurityDescriptor nsAcl = null;
                if (nsDict.ContainsKey(ns))
                {
                    nsAcl = nsDict[ns];
                }
                if (nsAcl == null)
                {
                    nsAcl = new SecurityDescriptor();
                    isCreatingNewDACL = true;
                }
                // An existing reservation can come back without a DACL, so one is created and
                // marked as changed.
                if (nsAcl.DACL == null)
                {
                    nsAcl.DACL = new ACL.AccessControlList();
                    hasModifiedDACL = true;
                }
                AccessControlEntry aceFound = null;
                // The first entry whose SID string equals the account's is used, and entries with
                // no SID are skipped.
                foreach (AccessControlEntry ace in nsAcl.DACL)
                {
                    if (ace.AccountSID == null || ace.AccountSID.SID != sid)
                    {
                        continue;
                    }
                    aceFound = ace;
                    break;
                }
                if (aceFound == null) { 
                    aceFound = new AccessControlEntry(SecurityIdentity.SecurityIdentityFromString(sid));
                    nsAcl.DACL.Add(aceFound);
                    hasModifiedDACL = true;
                }
                // An existing entry for the SID is turned into an allow entry and gains
                // GenericExecute, while any other rights it holds are kept.
                if (aceFound.AceType != AceType.AccessAllowed || 
                   !aceFound.Rights.HasFlag(AceRights.GenericExecute))
                {
                    aceFound.AceType = AceType.AccessAllowed;
                    aceFound.Rights |= AceRights.GenericExecute;
                    hasModifiedDACL = true;
                }
                if (hasModifiedDACL || isCreatingNewDACL)
                {
                    // A reservation that already exists is removed before it is set again. A new
                    // one is only set.
                    if (!isCreatingNewDACL)
                    {
                        api.RemoveHttpHamespaceAcl(ns);
                    }
                    api.SetHttpNamespaceAcl(ns, nsAcl);
                }
            }
        }
    }
}
