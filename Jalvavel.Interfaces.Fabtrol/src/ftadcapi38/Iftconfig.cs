/*
 * Declares the COM config interface as an embedded interop type. The Guid and TypeIdentifier
 * attributes identify the COM type, and each DispId fixes the dispatch id a call binds to. The
 * ftadcapi39 interface of the same name uses a different Guid and different ids, so the two are
 * not interchangeable.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ftadcapi38
{
    [ComImport]
    [Guid("BBA6D302-1540-4252-AFA7-09AE1FB0568A")]
    [TypeIdentifier]
    [DefaultMember("oSystemPreferences")]
    public interface Iftconfig
    {
        /// <summary>
        /// The default member is oSystemPreferences at DispId 0, marshalled as an IDispatch object.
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
        /// Ids from here on are one lower than in ftadcapi39, for example 0x1f here against 0x20
        /// there. The one exception is Logout, at 0x27 here against 40 (0x28) there.
        /// </summary>
        [DispId(0x1f)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool GetSystemIsLoggedIn();
        [DispId(0x22)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int GetSystemLoginErrorCode();
        [DispId(0x23)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSystemLoginErrorDescription();

        [DispId(0x25)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool Login([In, MarshalAs(UnmanagedType.BStr)] string lcUserName, [In, MarshalAs(UnmanagedType.BStr)] string lcPassword);
        [DispId(0x27)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool Logout();
    }
}
