using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// The HTTP Server API's namespace reservations (the URL ACLs netsh http shows): read, set and
    /// remove. Windows only; elsewhere the first call throws DllNotFoundException.
    /// </summary>
    public sealed class HttpApi : IDisposable
    {
        private const uint HTTP_INITIALIZE_CONFIG = 0x00000002;
        private const int HttpServiceConfigUrlAclInfo = 2;
        private const int HttpServiceConfigQueryNext = 2;
        private const int NO_ERROR = 0;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_NO_MORE_ITEMS = 259;

        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private struct HTTPAPI_VERSION
        {
            public ushort Major;
            public ushort Minor;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HTTP_SERVICE_CONFIG_URLACL_KEY
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string UrlPrefix;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HTTP_SERVICE_CONFIG_URLACL_PARAM
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string StringSecurityDescriptor;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct HTTP_SERVICE_CONFIG_URLACL_SET
        {
            public HTTP_SERVICE_CONFIG_URLACL_KEY KeyDesc;
            public HTTP_SERVICE_CONFIG_URLACL_PARAM ParamDesc;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct HTTP_SERVICE_CONFIG_URLACL_QUERY
        {
            public int QueryDesc;
            public HTTP_SERVICE_CONFIG_URLACL_KEY KeyDesc;
            public uint dwToken;
        }

        [DllImport("httpapi.dll", SetLastError = true)]
        private static extern uint HttpInitialize(HTTPAPI_VERSION version, uint flags, IntPtr reserved);

        [DllImport("httpapi.dll", SetLastError = true)]
        private static extern uint HttpTerminate(uint flags, IntPtr reserved);

        [DllImport("httpapi.dll", SetLastError = true)]
        private static extern uint HttpQueryServiceConfiguration(IntPtr serviceHandle, int configId, ref HTTP_SERVICE_CONFIG_URLACL_QUERY input, int inputLength, IntPtr output, int outputLength, out int returnLength, IntPtr overlapped);

        [DllImport("httpapi.dll", SetLastError = true)]
        private static extern uint HttpSetServiceConfiguration(IntPtr serviceHandle, int configId, ref HTTP_SERVICE_CONFIG_URLACL_SET configInformation, int configInformationLength, IntPtr overlapped);

        [DllImport("httpapi.dll", SetLastError = true)]
        private static extern uint HttpDeleteServiceConfiguration(IntPtr serviceHandle, int configId, ref HTTP_SERVICE_CONFIG_URLACL_SET configInformation, int configInformationLength, IntPtr overlapped);

        private bool initialized;

        public HttpApi()
        {
            Check(HttpInitialize(new HTTPAPI_VERSION { Major = 1, Minor = 0 }, HTTP_INITIALIZE_CONFIG, IntPtr.Zero));
            initialized = true;
        }

        /// <summary>
        /// Every reservation, by its namespace.
        /// </summary>
        public Dictionary<string, SecurityDescriptor> QueryHttpNamespaceAcls()
        {
            var result = new Dictionary<string, SecurityDescriptor>(StringComparer.OrdinalIgnoreCase);
            for (uint token = 0; ; token++)
            {
                var query = new HTTP_SERVICE_CONFIG_URLACL_QUERY { QueryDesc = HttpServiceConfigQueryNext, dwToken = token };
                int length;
                uint error = HttpQueryServiceConfiguration(IntPtr.Zero, HttpServiceConfigUrlAclInfo, ref query, Marshal.SizeOf(query), IntPtr.Zero, 0, out length, IntPtr.Zero);
                if (error == ERROR_NO_MORE_ITEMS) break;
                if (error != ERROR_INSUFFICIENT_BUFFER) Check(error);
                IntPtr buffer = Marshal.AllocHGlobal(length);
                try
                {
                    Check(HttpQueryServiceConfiguration(IntPtr.Zero, HttpServiceConfigUrlAclInfo, ref query, Marshal.SizeOf(query), buffer, length, out length, IntPtr.Zero));
                    var set = (HTTP_SERVICE_CONFIG_URLACL_SET)Marshal.PtrToStructure(buffer, typeof(HTTP_SERVICE_CONFIG_URLACL_SET));
                    result[set.KeyDesc.UrlPrefix] = SecurityDescriptor.SecurityDescriptorFromString(set.ParamDesc.StringSecurityDescriptor);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            return result;
        }

        /// <summary>
        /// Reserves the namespace with the descriptor's rights; an existing reservation must be
        /// removed first.
        /// </summary>
        public void SetHttpNamespaceAcl(string ns, SecurityDescriptor acl)
        {
            var set = new HTTP_SERVICE_CONFIG_URLACL_SET
            {
                KeyDesc = new HTTP_SERVICE_CONFIG_URLACL_KEY { UrlPrefix = ns },
                ParamDesc = new HTTP_SERVICE_CONFIG_URLACL_PARAM { StringSecurityDescriptor = acl.ToString() }
            };
            Check(HttpSetServiceConfiguration(IntPtr.Zero, HttpServiceConfigUrlAclInfo, ref set, Marshal.SizeOf(set), IntPtr.Zero));
        }

        public void RemoveHttpHamespaceAcl(string ns)
        {
            var set = new HTTP_SERVICE_CONFIG_URLACL_SET
            {
                KeyDesc = new HTTP_SERVICE_CONFIG_URLACL_KEY { UrlPrefix = ns }
            };
            Check(HttpDeleteServiceConfiguration(IntPtr.Zero, HttpServiceConfigUrlAclInfo, ref set, Marshal.SizeOf(set), IntPtr.Zero));
        }

        private static void Check(uint error)
        {
            if (error != NO_ERROR)
            {
                throw new Win32Exception((int)error);
            }
        }

        public void Dispose()
        {
            if (initialized)
            {
                initialized = false;
                HttpTerminate(HTTP_INITIALIZE_CONFIG, IntPtr.Zero);
            }
        }
    }
}
