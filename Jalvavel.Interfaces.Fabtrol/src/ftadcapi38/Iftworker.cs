/*
 * Declares the COM worker interface as an embedded interop type. The Guid and TypeIdentifier
 * attributes identify the COM type, and each DispId fixes the dispatch id a call binds to, so none
 * may change. Members split into setters that store one input each, ProdTrack actions that take no
 * arguments and return an int, and getters that return a BSTR for an id. Because the actions take
 * nothing, their inputs must come from setters called earlier. CreateAssociation is the default
 * member at DispId 0.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ftadcapi38
{
    [ComImport]
    [DefaultMember("CreateAssociation")]
    [TypeIdentifier]
    [Guid("505C484F-2E90-46F7-A35C-C893031D53FD")]
    public interface Iftworker
    {
        /// <summary>
        /// Takes its configuration as an untyped object marshalled as IDispatch, so the compiler
        /// accepts any object and the COM side alone decides whether it fits. The bool result
        /// reports the outcome.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        bool CreateAssociation([In, MarshalAs(UnmanagedType.IDispatch)] object loConfig);


        /// <summary>
        /// Returns bool, unlike the void ClearAssociation of IFtWorker.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        bool ClearAssociation();

        /// <summary>
        /// Takes no arguments and returns nothing, so a call yields no confirmation.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamResetAll();

        /// <summary>
        /// Every setter except SetParamDeviceName returns void, so a setter call gives no success
        /// or error result of its own.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamValidate([In] bool Value);
        /// <summary>
        /// The only setter with a result: a VARIANT, marshalled as Struct and returned as object.
        /// IFtWorker declares this member void, so it has no place for that result.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        object SetParamDeviceName([In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// DispIds run with gaps, such as 10 followed by 0xc and then 13. Each must stay as
        /// declared and not be renumbered into a sequence.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamProjectID([In] int Value);

        [DispId(0xc)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamAssemblyID([In] int Value);
        [DispId(13)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamAssemblyMark([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(14)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamAssemblyInstanceID([In] int Value);

        [DispId(0x10)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamPartInstanceID([In] int Value);

        [DispId(0x11)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamSequenceID([In] int Value);
        [DispId(0x12)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamSequenceName([In, MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(0x13)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamLotID([In] int Value);
        [DispId(20)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamLotName([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(30)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamWorkAreaID([In] int Value);

        /// <summary>
        /// DateTime crosses COM with default marshalling, as an OLE Automation DATE value.
        /// </summary>
        [DispId(0x20)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamActionDate([In] DateTime Value);

        [DispId(0x21)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamEmployeeID([In] int Value);
        /// <summary>
        /// Takes a plain int count. ProdTrack actions take none, so the quantity must be set here
        /// before the action that uses it.
        /// </summary>
        [DispId(0x23)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        void SetParamQuantityComplete([In] int Value);

        /// <summary>
        /// Turns an int code into text, and the ProdTrack actions return int codes of the same
        /// type.
        /// </summary>
        [DispId(0x74)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string LookupErrorDescription([In] int Value);
        /// <summary>
        /// Getters take a single id, or nothing for the GetAll queries, and return a BSTR string.
        /// Any structure in that text is left to callers.
        /// </summary>
        [DispId(0xbc)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAssembliesForProject([In] int nProjectID);
        [DispId(0xbd)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAssemblyForID([In] int nAssemblyID);
        [DispId(0xbf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAssemblyInstancesForAssembly([In] int nAssemblyID);
        [DispId(0xc4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAssemblyInstanceForID([In] int nAssemblyInstanceID);

        /// <summary>
        /// GetDrawingForID is the only query that takes a drawing id.
        /// </summary>
        [DispId(0xca)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetDrawingForID([In] int nDrawingID);

        [DispId(0xcb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAllEmployees();

        [DispId(0xcc)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetEmployeeForID([In] int nEmployeeID);
        [DispId(210)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetLotsForProject([In] int nProjectID);
        [DispId(0xd3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetLotsForSequence([In] int nSequenceID);

        [DispId(0xd5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAllPartsForProject([In] int nProjectID);
        [DispId(0xd7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetPartsForAssembly([In] int nAssemblyID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xd8)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetMainPartForAssembly([In] int nAssemblyID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xde)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetPartInstancesForPart([In] int nPartID);
        [DispId(0xe2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAllProjects();
        [DispId(0xf4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetSequencesForProject([In] int nProjectID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xf5)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetSequencesForAssembly([In] int nAssemblyID);
        [DispId(0xff)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        string GetAllWorkAreas();

        /// <summary>
        /// Each UnComplete action's DispId is its Complete counterpart's plus 10. Examples: 0x105
        /// (261) to 0x10F (271), 0x107 (263) to 0x111 (273), 0x108 (264) to 0x112 (274), and 270 to
        /// 280.
        /// </summary>
        [DispId(0x105)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackCompleteAssembly();

        [DispId(0x107)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackCompleteAssemblySequenceLot();
        [DispId(0x108)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackCompleteAssemblyInstance();
        /// <summary>
        /// Decimal 270 is 0x10E, which places it between 0x108 and 0x10F.
        /// </summary>
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        [DispId(270)]
        int ProdTrackCompletePartInstance();
        [DispId(0x10f)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackUnCompleteAssembly();
        [DispId(0x111)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackUnCompleteAssemblySequenceLot();
        [DispId(0x112)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackUnCompleteAssemblyInstance();

        /// <summary>
        /// Decimal 280 is 0x118, the highest DispId in the interface.
        /// </summary>
        [DispId(280)]
        [MethodImpl(MethodCodeType = MethodCodeType.Runtime)]
        int ProdTrackUnCompletePartInstance();
    }
}
