/*
 * Holds the numbers the library shares: native return codes, where 0 means success and 1 to 35
 * name specific failures, plus buffer widths and file open modes. RMSDKRlf compares each native
 * result with 0 and throws RMSRlfException with any other code unchanged. It uses
 * VLS_RLF_INTERNAL_ERROR when the managed call fails before a code is returned. The length
 * constants set the SizeConst of the marshaled structs, so changing one changes their native
 * layout.
 */
namespace SentinelRMSRlf.Constants
{
/* Constants.h */
    public class Constants {
        /* SUCCESS */
        public const uint VLS_RLF_SUCCESS                     = 0; // (0)

        /* ERROR CODES FROM 1 TO 99*/
        public const uint VLS_RLF_INTERNAL_ERROR              = 1; // (1)
        public const uint VLS_RLF_NO_RESOURCES                = 2; // (2)
        public const uint VLS_RLF_CALLING_ERROR               = 3; // (3)
        public const uint VLS_RLF_TIMESTAMP_INVALID           = 4; // (4)
        public const uint VLS_RLF_PREF_ORDER_INVALID          = 5; // (5)
        public const uint VLS_RLF_POOLNAME_INVALID            = 6; // (6)
        public const uint VLS_RLF_FEATURE_INVALID             = 7; // (7)
        public const uint VLS_RLF_VERSION_INVALID             = 8; // (8)
        public const uint VLS_RLF_LIBRARY_ALREADY_INITIALIZED = 9; // (9)
        public const uint VLS_RLF_SEQNO_INVALID               = 10; // (10)
        public const uint VLS_RLF_FILENAME_INVALID            = 11; // (11)
        public const uint VLS_RLF_IP_INVALID                  = 12; // (12)
        public const uint VLS_RLF_SERVER_NAME_INVALID         = 13; // (13)
        public const uint VLS_RLF_CONFIG_FILE_INVALID         = 14; // (14)
        public const uint VLS_RLF_FILE_NOT_FOUND              = 15; // (15)
        public const uint VLS_RLF_LICENSE_NOT_SUPPORTED       = 16; // (16)
        public const uint VLS_RLF_PERM_READ_DENIED            = 17; // (17)
        public const uint VLS_RLF_PERM_WRITE_DENIED           = 18; // (18)
        public const uint VLS_RLF_OPERATION_NOT_PERMITTED     = 19; // (19)
        public const uint VLS_RLF_LICENSE_STRING_INVALID      = 20; // (20)
        public const uint VLS_RLF_SERVER_ALREADY_PRESENT      = 21; // (21)
        public const uint VLS_RLF_LICENSE_ALREADY_PRESENT     = 22; // (22)
        public const uint VLS_RLF_IP_ALREADY_PRESENT          = 23; // (23)
        public const uint VLS_RLF_SERVER_NOT_PRESENT          = 24; // (24)
        public const uint VLS_RLF_MAX_SERVER_LIMIT_REACHED    = 25; // (25)
        public const uint VLS_RLF_NO_SERVER_PRESENT           = 26; // (26)
        public const uint VLS_RLF_ONLY_ONE_SERVER_PRESENT     = 27; // (27)
        public const uint VLS_RLF_LIBRARY_NOT_INITIALIZED     = 28; // (28)
        public const uint VLS_RLF_FILE_ALREADY_LOADED         = 29; // (29)
        public const uint VLS_RLF_FILE_NOT_LOADED             = 30; // (30)
        public const uint VLS_RLF_FEATURE_NOT_FOUND           = 31; // (31)
        public const uint VLS_RLF_LICENSE_STRING_NOT_FOUND    = 32; // (32)
        public const uint VLS_RLF_RESOURCE_LOCK_FAILURE       = 33; // (33)
        public const uint VLS_RLF_BUFFER_TOO_SMALL            = 34; // (34)
        public const uint VLS_RLF_FILE_TAMPERED            	 = 35; // (35)

    


        public const uint VLS_MAX_LIC_STR_LEN                 = 5200; /* Max 200 Chars for UserName.*  Max 5000 chars for License string. */
        /// <summary>
        /// Sets the width of the ANSI serverName field in VLSrlfServerDetail to 512 bytes;
        /// ByValTStr keeps one byte for the terminator, so at most 511 characters survive
        /// marshaling.
        /// </summary>
        public const uint VLS_MAX_SERVER_NAME_LEN             = 512;
        /// <summary>
        /// Sets the width of the serverIP field to 64 bytes, which leaves room for 63 characters
        /// after the terminator.
        /// </summary>
        public const uint VLS_MAX_SERVER_IP_LEN               = 64;
        /// <summary>
        /// Fixes serverDetail at exactly 11 slots of 580 bytes each, so VLSrlfServerAndPrefOrder
        /// marshals as 4 + 4 + 11 × 580 = 6388 bytes.
        /// </summary>
        public const uint VLS_MAX_SERVER_NUM_IN_POOL          = 11;
    
        public const uint VLS_RLF_MAX_POOL_NAME_LEN           = 8;

        /// <summary>
        /// Used for both feature_name and version in VLSrlfFeatureInfo, each a 64-byte ANSI field
        /// holding up to 63 characters.
        /// </summary>
        public const uint VLS_RLF_MAX_FEATURE_LEN             = 64;

        /// <summary>
        /// Sets the width of szVersion in VLSrlfLibInfo to 32 bytes, terminator included.
        /// </summary>
        public const uint VLS_RLF_LIBINFO_LEN                 = 32;

        /// <summary>
        /// The open modes are uint, but VLSrlfLoadFile takes an int, so they need an explicit cast
        /// such as (int)VLS_RLF_OPEN_READ.
        /// </summary>
        public const uint VLS_RLF_OPEN_READ                   = 1;

        public const uint VLS_RLF_OPEN_WRITE                  = 2;

        public const uint VLS_RLF_OPEN_CREATE                 = 3;
        
    }
}
