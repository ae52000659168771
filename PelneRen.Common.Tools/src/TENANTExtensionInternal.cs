/*
 * Extension helpers for TENANT that encrypt and decrypt its TEN_CRYPT bytes through
 * AESToolsInternal and build a salted SHA-256 hash of the tenant, also offered as Base64. The hash
 * depends on the shared saltForTenant value read from the resource table.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PelneRen.Common.Model;

namespace PelneRen.Common.Tools
{
    internal static class TENANTExtensionInternal
    {
        #region Common : Crypt

        internal static string DecryptCrypt(byte[] bytes)
        {
            return AESToolsInternal.SimpleDecrypt(bytes);
        }

        internal static string DecryptCrypt(this TENANT tenant)
        {
            return DecryptCrypt(tenant.TEN_CRYPT);
        }

        internal static byte[] EncryptCrypt(string plainText)
        {
            return AESToolsInternal.SimpleEncrypt(plainText);
        }

        /// <summary>
        /// With no plainText the tenant's own name is encrypted; the tenant is changed in place and
        /// returned so calls can be chained.
        /// </summary>
        internal static TENANT EncryptCrypt(this TENANT tenant, string plainText = null)
        {
            tenant.TEN_CRYPT = EncryptCrypt(plainText ?? tenant.TEN_NAM);

            return tenant;
        }
        #endregion

        #region Common : Hash

        internal static byte[] HashWithSalt(this TENANT tenant)
        {
            // The name is trimmed, so surrounding spaces do not change the salt; a null TEN_NAM
            // throws here.
            var saltPlus = saltForTenant + tenant.TEN_NAM.Trim();
            using (var bs = new MemoryStream())
            using (var sw = new StreamWriter(bs, Encoding.UTF8))
            {
                tenant.Summarize(sw);

                sw.Write(saltPlus);

                using (HashAlgorithm hashAlgorithm = new SHA256Managed())
                    return hashAlgorithm.ComputeHash(bs.ToArray());
            }
        }


        internal static string HashWithSaltToBase64(this TENANT tenant)
        {
            return Convert.ToBase64String(tenant.HashWithSalt());
        }
        #endregion

        /// <summary>
        /// Read once, when the class is first initialized.
        /// </summary>
        internal static string saltForTenant = ResourceStringTable.GetString(21273);
    }
    
}
