/*
 * Wraps one Btrieve table whose records have the layout of rec_cyclepce, moving data between that
 * struct and the byte positions the base table works with. Each field's position comes from
 * Marshal.OffsetOf on a struct type, so reads and writes follow the struct's marshalled layout.
 * Navigation and the five key-based FindRec overloads call the base operation and decode the
 * current record into m_Enregistrement only when it succeeds. InsertRec and UpdateRec go the other
 * way and encode m_Enregistrement before the base call. Callers therefore fill m_Enregistrement
 * before inserting or updating, and read it after a successful move or find.
 */
using Jalvavel.Btrieve.Data;
using System;

namespace Jalvavel.Btrieve.Data
{

public	class CyclePce : BaseTable
{

/// <summary>
/// The record struct type is cached once so every SizeOf and OffsetOf call in this class works from
/// the same layout.
/// </summary>
private System.Type m_RecordType;

/// <summary>
/// Holds the current record. It is replaced after each successful find or move, left as it was when
/// the base call fails, and written out by InsertRec and UpdateRec.
/// </summary>
public Jalvavel.Btrieve.Data.Rec.rec_cyclepce m_Enregistrement;

public CyclePce()
{
m_RecordType=typeof(Jalvavel.Btrieve.Data.Rec.rec_cyclepce);
// The base class is given the marshalled byte size of the record struct, so adding, removing or
// resizing struct fields changes this value.
m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(m_RecordType);
}

public  override  bool OpenFile( string PathWithoutFileName)
{
// Trimming comes first so trailing spaces cannot change the result of the ending test below; a
// null path throws NullReferenceException here.
PathWithoutFileName = PathWithoutFileName.Trim();
string FullPath="";
// The ending test chooses which of two suffixes is appended, so the caller passes only the
// directory part and never the file name.
if (PathWithoutFileName.EndsWith(d.hz(34677)))
{

FullPath = PathWithoutFileName+d.hz(37119);

}

else
{

FullPath = PathWithoutFileName+d.hz(37098);

}
// The result is whatever the base open reports for the built path.
bool bool_result=base.OpenFile(FullPath);
return  bool_result;
}

/// <summary>
/// Builds a new struct field by field instead of marshalling it whole, reading each value at the
/// position OffsetOf returns through the base read helpers. The string widths passed here must
/// agree with the struct's declared field sizes.
/// </summary>
private Jalvavel.Btrieve.Data.Rec.rec_cyclepce ReadRecord()
{
Jalvavel.Btrieve.Data.Rec.rec_cyclepce RetourEnregistrement=new Jalvavel.Btrieve.Data.Rec.rec_cyclepce();
System.IntPtr Position=new IntPtr();

// The second OffsetOf argument must name a field of the struct; OffsetOf throws ArgumentException
// when no field has that name.
Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37016));
RetourEnregistrement.qte= ReadToInt(Position.ToInt32());

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(36992));
RetourEnregistrement.tps= ReadToDouble(Position.ToInt32());

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(36996));
RetourEnregistrement.cnc2= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37003));
RetourEnregistrement.mef= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37007));
RetourEnregistrement.grp= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37043));
RetourEnregistrement.com= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37047));
RetourEnregistrement.cnc= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37051));
// filler is the only string read with a width of 32; every other string field uses 16.
RetourEnregistrement.filler= ReadToString(Position.ToInt32(),32);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37024));
RetourEnregistrement.usi= ReadToString(Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37028));
RetourEnregistrement.pce= ReadToString(Position.ToInt32(),16);

return RetourEnregistrement;
}

/// <summary>
/// Encodes ten fields, each exactly once, through the base write helpers at the positions OffsetOf
/// returns. The order differs from ReadRecord's, but each write is independent, so the order does
/// not affect the result.
/// </summary>
private void WriteRecord(Jalvavel.Btrieve.Data.Rec.rec_cyclepce Enregistrement)
{
System.IntPtr Position;
Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37741));
WriteFromString(Enregistrement.mef,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37653));
WriteFromDouble(Enregistrement.tps,Position.ToInt32());

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37657));
WriteFromString(Enregistrement.pce,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37661));
WriteFromString(Enregistrement.com,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37633));
WriteFromString(Enregistrement.usi,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37637));
WriteFromString(Enregistrement.cnc,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37641));
WriteFromString(Enregistrement.filler,Position.ToInt32(),32);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37646));
WriteFromInt(Enregistrement.qte,Position.ToInt32());

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37682));
WriteFromString(Enregistrement.cnc2,Position.ToInt32(),16);

Position= System.Runtime.InteropServices.Marshal.OffsetOf(m_RecordType, d.hz(37689));
WriteFromString(Enregistrement.grp,Position.ToInt32(),16);
}

/// <summary>
/// Looks up a record by key 0. The six key fields cnc, grp, usi, mef, com and pce are copied into a
/// buffer sized to cle_cyclepce_0 at their marshalled offsets, and the base FindRec(byte[])
/// searches with it.
/// </summary>
public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_cyclepce_0 structure)
{
byte[] bux=new byte[0];
System.Type Type_structure=structure.GetType();
System.IntPtr offset;
// The buffer is sized from the key struct, not from the record struct, and a new byte array starts
// out all zero.
bux=new byte[System.Runtime.InteropServices.Marshal.SizeOf(Type_structure)];

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37693));
BaseTable.AddToTabByte(ref bux,structure.cnc, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37665));
BaseTable.AddToTabByte(ref bux,structure.grp, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37669));
BaseTable.AddToTabByte(ref bux,structure.usi, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37673));
BaseTable.AddToTabByte(ref bux,structure.mef, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37677));
BaseTable.AddToTabByte(ref bux,structure.com, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37841));
BaseTable.AddToTabByte(ref bux,structure.pce, offset.ToInt32());

// On success the found record is decoded into m_Enregistrement; on failure nothing is read and
// false is returned.
if(FindRec(bux))
	{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Same scheme for key 1, copying six fields in this order: com, usi, grp, mef, cnc and pce.
/// </summary>
public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_cyclepce_1 structure)
{
byte[] bux=new byte[0];
System.Type Type_structure=structure.GetType();
System.IntPtr offset;
bux=new byte[System.Runtime.InteropServices.Marshal.SizeOf(Type_structure)];

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37830));
BaseTable.AddToTabByte(ref bux,structure.com, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37859));
BaseTable.AddToTabByte(ref bux,structure.usi, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37863));
BaseTable.AddToTabByte(ref bux,structure.grp, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37867));
BaseTable.AddToTabByte(ref bux,structure.mef, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37871));
BaseTable.AddToTabByte(ref bux,structure.cnc, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37779));
BaseTable.AddToTabByte(ref bux,structure.pce, offset.ToInt32());

if(FindRec(bux))
	{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Same scheme for key 2, copying five fields: grp, mef, pce, com and usi.
/// </summary>
public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_cyclepce_2 structure)
{
byte[] bux=new byte[0];
System.Type Type_structure=structure.GetType();
System.IntPtr offset;
bux=new byte[System.Runtime.InteropServices.Marshal.SizeOf(Type_structure)];

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(37767));
BaseTable.AddToTabByte(ref bux,structure.grp, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40258));
BaseTable.AddToTabByte(ref bux,structure.mef, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40262));
BaseTable.AddToTabByte(ref bux,structure.pce, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40266));
BaseTable.AddToTabByte(ref bux,structure.com, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40114));
BaseTable.AddToTabByte(ref bux,structure.usi, offset.ToInt32());

if(FindRec(bux))
	{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Same scheme for key 3, copying three fields: mef, com and pce.
/// </summary>
public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_cyclepce_3 structure)
{
byte[] bux=new byte[0];
System.Type Type_structure=structure.GetType();
System.IntPtr offset;
bux=new byte[System.Runtime.InteropServices.Marshal.SizeOf(Type_structure)];

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40098));
BaseTable.AddToTabByte(ref bux,structure.mef, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40110));
BaseTable.AddToTabByte(ref bux,structure.com, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40919));
BaseTable.AddToTabByte(ref bux,structure.pce, offset.ToInt32());

if(FindRec(bux))
	{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Same scheme for key 4, copying only cnc and mef, so the buffer is sized to this smaller key
/// struct.
/// </summary>
public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_cyclepce_4 structure)
{
byte[] bux=new byte[0];
System.Type Type_structure=structure.GetType();
System.IntPtr offset;
bux=new byte[System.Runtime.InteropServices.Marshal.SizeOf(Type_structure)];

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40537));
BaseTable.AddToTabByte(ref bux,structure.cnc, offset.ToInt32());

offset= System.Runtime.InteropServices.Marshal.OffsetOf(Type_structure, d.hz(40565));
BaseTable.AddToTabByte(ref bux,structure.mef, offset.ToInt32());

if(FindRec(bux))
	{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Decodes the record only when the base move succeeds, so after a failed move m_Enregistrement
/// still holds the previous record.
/// </summary>
public  override  bool MoveToFirstRec()
{
if (base.MoveToFirstRec())
{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

public  override  bool MoveToLastRec()
{
if(base.MoveToLastRec())
{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// Follows the same rule: a false return leaves m_Enregistrement unchanged.
/// </summary>
public  override  bool MoveToNextRec()
{
if(base.MoveToNextRec())
{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

public  override  bool MoveToPreviousRec()
{
if(base.MoveToPreviousRec())
{
m_Enregistrement=ReadRecord();
return(true);
}
return(false);
}

/// <summary>
/// The struct is encoded before the base insert is called, so the base call runs after every field
/// of m_Enregistrement has been written.
/// </summary>
public  override  bool InsertRec()
{
WriteRecord(m_Enregistrement);
return(base.InsertRec());
}

/// <summary>
/// Uses the same encode-then-call order as InsertRec, and WriteRecord writes all ten fields, not
/// only those that changed.
/// </summary>
public  override  bool UpdateRec()
{
WriteRecord(m_Enregistrement);
return(base.UpdateRec());
}
}
}
