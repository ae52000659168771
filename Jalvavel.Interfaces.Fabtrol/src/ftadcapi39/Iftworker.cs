/*
 * Declares a managed view of a COM interface so that .NET code can call a native component through
 * runtime-generated interop. No member has a body: each call is forwarded to the native object,
 * and a failing HRESULT comes back as an exception rather than as a return value. The members fall
 * into four groups. There is a call that takes an IDispatch configuration object, a set of
 * SetParam setters that each take one value, lookup methods that return native BSTRs as strings,
 * and ProdTrack methods that take no arguments and return an integer.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ftadcapi39;

/// <summary>
/// The GUID is the interface ID used when a COM object is cast to this interface, so it must match
/// the native one or the cast fails. With no InterfaceType attribute the interface is treated as
/// dual, so calls bound early go through the vtable in declaration order. Reordering, inserting or
/// removing members would therefore call the wrong native slot.
/// </summary>
[Guid("2A08C08C-B92A-4858-9668-1B39056544C1")]
[ComImport]
[DefaultMember("CreateAssociation")]
public interface Iftworker
{
  /// <summary>
  /// PreserveSig is not set, so the native HRESULT is checked by the runtime and the declared bool
  /// is the out-value, marshalled as VARIANT_BOOL. The argument is passed as an IDispatch pointer,
  /// so it must be an object that COM can expose through IDispatch.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(0)]
  bool CreateAssociation(
    [MarshalAs(UnmanagedType.IDispatch), In] object loConfig);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1)]
  bool ClearAssociation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(4)]
  void SetParamResetAll();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(6)]
  void SetParamValidate([In] bool Value);

  /// <summary>
  /// Unlike the other setters, this one returns a VARIANT, which the marshaller converts to a
  /// managed object according to the variant's type.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(7)]
  [return: MarshalAs(UnmanagedType.Struct)]
  object SetParamDeviceName([MarshalAs(UnmanagedType.BStr), In] string Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(10)]
  void SetParamProjectID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(12)]
  void SetParamAssemblyID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(13)]
  void SetParamAssemblyMark(
    [MarshalAs(UnmanagedType.BStr), In] string Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(14)]
  void SetParamAssemblyInstanceID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16)]
  void SetParamPartInstanceID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(17)]
  void SetParamSequenceID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(18)]
  void SetParamSequenceName(
    [MarshalAs(UnmanagedType.BStr), In] string Value);

  [DispId(19)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SetParamLotID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(20)]
  void SetParamLotName([MarshalAs(UnmanagedType.BStr), In] string Value);

  [DispId(30)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SetParamWorkAreaID([In] int Value);

  /// <summary>
  /// A DateTime argument is marshalled by default as an OLE Automation DATE.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(32)]
  void SetParamActionDate([In] DateTime Value);

  [DispId(33)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SetParamEmployeeID([In] int Value);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(35)]
  void SetParamQuantityComplete([In] int Value);

  /// <summary>
  /// The returned BSTR is copied into a managed string by the marshaller, which also releases the
  /// native string.
  /// </summary>
  [DispId(118)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string LookupErrorDescription([In] int Value);

  /// <summary>
  /// Each lookup method passes a 32-bit ID and receives one string. How that string is laid out is
  /// decided by the native component, not by this declaration.
  /// </summary>
  [DispId(195)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  string GetAssembliesForProject([In] int nProjectID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(196)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAssemblyForID([In] int nAssemblyID);

  [DispId(198)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAssemblyInstancesForAssembly([In] int nAssemblyID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(203)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAssemblyInstanceForID([In] int nAssemblyInstanceID);

  [DispId(209)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetDrawingForID([In] int nDrawingID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(210)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAllEmployees();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(211)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetEmployeeForID([In] int nEmployeeID);

  [DispId(217)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetLotsForProject([In] int nProjectID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(218)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetLotsForSequence([In] int nSequenceID);

  [DispId(220)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAllPartsForProject([In] int nProjectID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(222)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetPartsForAssembly([In] int nAssemblyID);

  [DispId(223)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetMainPartForAssembly([In] int nAssemblyID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(229)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetPartInstancesForPart([In] int nPartID);

  [DispId(233)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAllProjects();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(251)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetSequencesForProject([In] int nProjectID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(252)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetSequencesForAssembly([In] int nAssemblyID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(262)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetAllWorkAreas();

  /// <summary>
  /// These methods take no arguments, so any input they use comes from state held inside the native
  /// object.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(268)]
  int ProdTrackCompleteAssembly();

  [DispId(270)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int ProdTrackCompleteAssemblySequenceLot();

  [DispId(271)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int ProdTrackCompleteAssemblyInstance();

  [DispId(277)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int ProdTrackCompletePartInstance();

  /// <summary>
  /// Each UnComplete method's dispatch ID is ten above its Complete counterpart. For example, 268
  /// pairs with 278 and 277 with 287. These IDs come from the native component and must not be
  /// renumbered.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(278)]
  int ProdTrackUnCompleteAssembly();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(280)]
  int ProdTrackUnCompleteAssemblySequenceLot();

  [DispId(281)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int ProdTrackUnCompleteAssemblyInstance();

  [DispId(287)]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int ProdTrackUnCompletePartInstance();
}
