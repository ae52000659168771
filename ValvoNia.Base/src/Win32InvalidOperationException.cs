/*
 * An exception that DynamicWin32Dll throws when a function lookup runs without a loaded library or
 * with an empty name.
 */
namespace ValvoNia.Base
{
    using System;

    [Serializable]
    public class Win32InvalidOperationException :
	Exception
    {
        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        public Win32InvalidOperationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        public Win32InvalidOperationException()
            : base()
        {
        }
    }
}
