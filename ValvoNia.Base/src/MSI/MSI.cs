using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.MSI
{
    /// <summary>
    /// Thin P/Invoke layer over msi.dll using the Unicode entry points.
    /// </summary>
    public static class MSI
    {
        [DllImport(
        "msi.dll",
        CharSet = CharSet.Unicode,
        EntryPoint = "MsiGetProductInfo")]
        private static extern int GetProductInfo(
            string szProduct,
            string szProperty,
            [Out] string szValue,
            ref Int32 pcchValueBuf);

        [DllImport(
        "msi.dll",
        CharSet = CharSet.Unicode,
        SetLastError = false,
        ExactSpelling = true,
        EntryPoint = "MsiEnumProductsExW",
        CallingConvention = CallingConvention.StdCall)]
        static extern uint EnumProductsEx(
            [MarshalAs(UnmanagedType.LPWStr)] string szProductCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szUserSid,
            uint dwContext,
            uint dwIndex,
            [MarshalAs(UnmanagedType.LPWStr)] string szInstalledProductCode,
            out object phInstalledProductCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szSID,
            ref uint pcchSID);

        /// <summary>
        /// Returns the product codes of every product visible in all three install contexts, for
        /// the current user.
        /// </summary>
        public static List<string> EnumerateGUIDs()
        {
            List<string> result = new List<string>();
            uint dwIndex = 0; uint pcchSID = 0;
            uint retval;
            do
            {
                // 38 characters of a braced product code plus a terminating null; a fresh buffer
                // each pass avoids reusing a string already returned in the result.
                string buffer = new string('\0', 39);
                // Context flags 4 + 2 + 1 combine machine, per-user unmanaged and per-user managed
                // installs; the null SID limits the per-user contexts to the current user, as
                // enumerating other users' installs needs administrator rights.
                retval = EnumProductsEx(null, null, /*dwContextFlags*/4 + 2 + 1, dwIndex, buffer, out _, null, ref pcchSID);
                // Any nonzero code other than no-more-items is skipped and the index still
                // advances, so one failing entry does not stop enumeration.
                if (retval == 0) result.Add(buffer.TrimEnd('\0'));
                dwIndex++;
            }
            while (retval != /*ERROR_NO_MORE_ITEMS*/259);

            return result;
        }

        public static string GetProperty(string productGUID, string PropertyName)
        {
            string val; Int32 len = 0;
            // First call with a null buffer only asks for the required length in characters,
            // excluding the terminating null.
            GetProductInfo(productGUID, PropertyName, null, ref len);
            // Length is incremented to leave room for the null terminator that the second call
            // writes; e.g. a reported 5 becomes a 6-character buffer.
            val = new string('\0', (int)++len);
            var retval = GetProductInfo(productGUID, PropertyName, val, ref len);
            // Any failure, including an unknown product or property, surfaces as MSIException
            // carrying the native return code.
            if (retval != 0)
                throw new MSIException((int)retval);

            return val.TrimEnd('\0');
        }

    }

    [Serializable]
    public class MSIException : Exception
    {
        int _lastrtn;
        public MSIException()
            : base()
        {
        }

        public MSIException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct object given the numerical return value of an MSI call.
        /// Convert into exception value.
        /// </summary>
        /// <param name="returnValue">The value returned by the MSI call</param>
        public MSIException(int returnValue)
            : this("MSI error: " + ((MsiExitCodes)returnValue).ToString())
        {
            // Keeps the raw return code alongside the message built from the MsiExitCodes name.
            _lastrtn = returnValue;
        }

        public MSIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected MSIException(
            System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }
}
