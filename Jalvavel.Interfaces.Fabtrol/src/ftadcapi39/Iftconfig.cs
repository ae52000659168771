/*
 * Declares the COM config interface with its own Guid, embedded as an interop type. Each DispId
 * fixes the dispatch id a call binds to, and the ids differ from the ftadcapi38 interface of the
 * same name. Both share the members, the default member and the signatures, so only the binding
 * differs.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ftadcapi39
{
    [ComImport]
    [Guid("4BC1FF30-535C-4B54-92AA-BD1A019D749D")]
    [TypeIdentifier]
    [DefaultMember("oSystemPreferences")]
    public interface Iftconfig
    {
        /// <summary>
        /// The default member at DispId 0 is marshalled as an IDispatch object.
        /// </summary>
        [DispId(0)]
        object oSystemPreferences
        {
            [DispId(0)]
            [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool SetFabTrolLocation([In, MarshalAs(UnmanagedType.BStr)] string lcFabTrolLocation);

        /// <summary>
        /// Ids from here on are one above ftadcapi38: 0x20, 0x23, 0x24 and 0x26 there correspond to
        /// 0x1f, 0x22, 0x23 and 0x25 here.
        /// </summary>
        [DispId(0x20)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool GetSystemIsLoggedIn();

        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x23)]
        int GetSystemLoginErrorCode();
        [DispId(0x24)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSystemLoginErrorDescription();

        [DispId(0x26)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool Login([In, MarshalAs(UnmanagedType.BStr)] string lcUserName, [In, MarshalAs(UnmanagedType.BStr)] string lcPassword);

        /// <summary>
        /// Logout is 40 (0x28) here against 0x27 in ftadcapi38, one higher again.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool Logout();
    }
}
