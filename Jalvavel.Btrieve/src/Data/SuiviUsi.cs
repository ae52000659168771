/*
 * Maps one fixed-layout table onto the rec_suiviusi struct and back: the constructor measures the
 * record once, OpenFile builds the file path, and every navigation or search override that
 * succeeds copies the base buffer into the public m_Enregistrement. Writes go the other way, since
 * InsertRec and UpdateRec first copy m_Enregistrement into the buffer and then call the base
 * operation. All field positions come from Marshal.OffsetOf on rec_suiviusi or on one of three key
 * structs, so those struct layouts define the byte layout used here.
 */
using System;
using System.Runtime.InteropServices;
namespace Jalvavel.Btrieve.Data
{
	public class SuiviUsi : Jalvavel.Btrieve.BaseTable
	{
		/// <summary>
		/// Cached layout type used for every Marshal.OffsetOf lookup, so reads and writes share one
		/// source of field positions.
		/// </summary>
		private Type m_EnregistrementType;

		#region "Public class members"

		/// <summary>
		/// Holds the last record that a successful search or move loaded, and is the input that
		/// InsertRec and UpdateRec write out; a failed call leaves it holding its previous values.
		/// </summary>
		public Jalvavel.Btrieve.Data.Rec.rec_suiviusi m_Enregistrement;

		#endregion

		#region "Constructor & destructor"

		public SuiviUsi() : base()
		{
			// Set before SizeOf because every later offset lookup uses this same type.
			m_EnregistrementType = typeof(Jalvavel.Btrieve.Data.Rec.rec_suiviusi);
			// The record size is taken from the marshalled struct layout, so adding or resizing a
			// field in rec_suiviusi changes the buffer length without any edit here.
			m_Enregistrement_Size = Marshal.SizeOf(m_EnregistrementType);
		}

		#endregion

		#region "Fonctions de BaseTable"

		#region "Ouverture de fichier"

		public override bool OpenFile(string PathWithoutFileName)
		{
			string Fichier;
			// Trimming first means a trailing space after a separator still counts as ending in a
			// separator.
			PathWithoutFileName = PathWithoutFileName.Trim();
			Fichier = "";
			// Adds exactly one separator, so " D:\base " and "D:\base\" both give
			// "D:\base\SUIVIUSI"; a separator typed as a forward slash is not recognised and gets
			// a backslash appended after it.
			if (PathWithoutFileName.EndsWith("\\"))
			{
				Fichier = PathWithoutFileName + "SUIVIUSI";
			}
			else
			{
				Fichier = PathWithoutFileName + "\\" + "SUIVIUSI";
			}
			return base.OpenFile(Fichier);
		}

		#endregion

		#region "Lecture de l'enregistrement en cours"

		/// <summary>
		/// Copies the current record buffer into a fresh rec_suiviusi. Every offset comes from
		/// Marshal.OffsetOf on the field names, so renaming a field in rec_suiviusi
		/// breaks this lookup at run time, not at compile time.
		/// </summary>
		private Jalvavel.Btrieve.Data.Rec.rec_suiviusi fDonneesEnregistrement()
		{
			IntPtr Offset;
			Jalvavel.Btrieve.Data.Rec.rec_suiviusi rec = default(Jalvavel.Btrieve.Data.Rec.rec_suiviusi);

			Offset = Marshal.OffsetOf(m_EnregistrementType, "filler");
			// Field widths here (64 for filler, 16 for the other strings) are fixed in code and
			// must match the sizes declared in rec_suiviusi, or neighbouring fields are read
			// across their bounds.
			rec.filler = ReadToString((int)Offset, 64);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qrs");
			rec.qrs = ReadToInt((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "com");
			rec.com = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qusi");
			rec.qusi = ReadToDouble((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "dat");
			rec.dat = ReadToInt((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "mef");
			rec.mef = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "job");
			rec.job = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "ass");
			rec.ass = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "fas");
			rec.fas = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "tim");
			rec.tim = ReadToInt((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qty");
			rec.qty = ReadToInt((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "pce");
			rec.pce = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "usi");
			rec.usi = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qrp");
			rec.qrp = ReadToInt((int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "dwg");
			rec.dwg = ReadToString((int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "typ");
			rec.typ = ReadToInt((int)Offset);
			return rec;
		}

		#endregion

		#region "Ecriture de l'enregistrement en cours"

		/// <summary>
		/// Overload that does the reverse of the reader, pushing each field of rec into the current
		/// buffer at its marshalled offset with the same fixed widths.
		/// </summary>
		private void fDonneesEnregistrement(Jalvavel.Btrieve.Data.Rec.rec_suiviusi rec)
		{
			IntPtr Offset;
			// Fields are written in a different order from the reader, which has no effect because
			// each write targets its own fixed offset; filler is written too, so whatever the
			// struct holds there replaces the buffer's bytes.
			Offset = Marshal.OffsetOf(m_EnregistrementType, "mef");
			WriteFromString(rec.mef, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "pce");
			WriteFromString(rec.pce, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qty");
			WriteFromInt(rec.qty, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "usi");
			WriteFromString(rec.usi, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qrp");
			WriteFromInt(rec.qrp, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "com");
			WriteFromString(rec.com, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "fas");
			WriteFromString(rec.fas, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "tim");
			WriteFromInt(rec.tim, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "dwg");
			WriteFromString(rec.dwg, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "typ");
			WriteFromInt(rec.typ, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qusi");
			WriteFromDouble(rec.qusi, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "job");
			WriteFromString(rec.job, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "dat");
			WriteFromInt(rec.dat, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "qrs");
			WriteFromInt(rec.qrs, (int)Offset);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "ass");
			WriteFromString(rec.ass, (int)Offset, 16);
			Offset = Marshal.OffsetOf(m_EnregistrementType, "filler");
			WriteFromString(rec.filler, (int)Offset, 64);
		}

		#endregion

		#region "Recherche - Mise à jour de m_Enregistrement"

		#region "Sur l'index 0"
		/// <summary>
		/// Builds a key for the first key layout and searches with it; the overload is picked by
		/// the key struct type passed in.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_suiviusi_0 structure)
		{
			byte[] Cle = default(byte[]);
			Type m_CleType;
			IntPtr Offset;

			m_CleType = structure.GetType();

			// The key buffer starts zeroed at the full marshalled size of the key struct, so any
			// bytes a field does not fill stay zero.
			Cle = new byte[Marshal.SizeOf(m_CleType)];

			// Each part lands at its own struct offset, so the byte order of the key follows
			// cle_suiviusi_0's declared layout, not the order of these calls.
			Offset = Marshal.OffsetOf(m_CleType, "ass");
			AddToTabByte(ref Cle, structure.ass, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "com");
			AddToTabByte(ref Cle, structure.com, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "dwg");
			AddToTabByte(ref Cle, structure.dwg, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "fas");
			AddToTabByte(ref Cle, structure.fas, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "job");
			AddToTabByte(ref Cle, structure.job, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "mef");
			AddToTabByte(ref Cle, structure.mef, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "pce");
			AddToTabByte(ref Cle, structure.pce, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "typ");
			AddToTabByte(ref Cle, structure.typ, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "usi");
			AddToTabByte(ref Cle, structure.usi, (int)Offset);

			// Only a successful search refreshes m_Enregistrement; on failure the caller sees the
			// previous record still in it.
			if (FindRec(Cle))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region "Sur l'index 1"
		/// <summary>
		/// Same build-and-search steps as the first overload, but sized and laid out by
		/// cle_suiviusi_1.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_suiviusi_1 structure)
		{
			byte[] Cle = default(byte[]);
			Type m_CleType;
			IntPtr Offset;

			m_CleType = structure.GetType();

			Cle = new byte[Marshal.SizeOf(m_CleType)];

			Offset = Marshal.OffsetOf(m_CleType, "com");
			AddToTabByte(ref Cle, structure.com, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "usi");
			AddToTabByte(ref Cle, structure.usi, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "typ");
			AddToTabByte(ref Cle, structure.typ, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "ass");
			AddToTabByte(ref Cle, structure.ass, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "job");
			AddToTabByte(ref Cle, structure.job, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "mef");
			AddToTabByte(ref Cle, structure.mef, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "dwg");
			AddToTabByte(ref Cle, structure.dwg, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "pce");
			AddToTabByte(ref Cle, structure.pce, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "fas");
			AddToTabByte(ref Cle, structure.fas, (int)Offset);

			if (FindRec(Cle))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region "Sur l'index 2"
		/// <summary>
		/// Same steps again with cle_suiviusi_2; all three overloads use the same nine field names,
		/// and only the key struct layout differs.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_suiviusi_2 structure)
		{
			byte[] Cle = default(byte[]);
			Type m_CleType;
			IntPtr Offset;

			m_CleType = structure.GetType();

			Cle = new byte[Marshal.SizeOf(m_CleType)];

			Offset = Marshal.OffsetOf(m_CleType, "typ");
			AddToTabByte(ref Cle, structure.typ, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "usi");
			AddToTabByte(ref Cle, structure.usi, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "job");
			AddToTabByte(ref Cle, structure.job, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "ass");
			AddToTabByte(ref Cle, structure.ass, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "fas");
			AddToTabByte(ref Cle, structure.fas, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "com");
			AddToTabByte(ref Cle, structure.com, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "mef");
			AddToTabByte(ref Cle, structure.mef, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "dwg");
			AddToTabByte(ref Cle, structure.dwg, (int)Offset);
			Offset = Marshal.OffsetOf(m_CleType, "pce");
			AddToTabByte(ref Cle, structure.pce, (int)Offset);

			if (FindRec(Cle))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		#endregion

		#region "Se déplacer sur le premier enregistrement"

		/// <summary>
		/// Each navigation override delegates the move to the base class and reloads
		/// m_Enregistrement only when the move reports success, for example at the end of the file
		/// MoveToNextRec returns false and the last record read stays in place.
		/// </summary>
		public override bool MoveToFirstRec()
		{
			if ((base.MoveToFirstRec()))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region "Se déplacer sur le dernier enregistrement"

		public override bool MoveToLastRec()
		{
			if ((base.MoveToLastRec()))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region "Se déplacer sur l'enregistrement suivant"

		public override bool MoveToNextRec()
		{
			if ((base.MoveToNextRec()))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region "Se déplacer sur l'enregistrement précédent"

		public override bool MoveToPreviousRec()
		{
			if ((base.MoveToPreviousRec()))
			{
				m_Enregistrement = fDonneesEnregistrement();
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region "Ajouter un enregistrement"

		/// <summary>
		/// Copies m_Enregistrement into the buffer before inserting, so fields must be set on
		/// m_Enregistrement beforehand; any change made directly to the buffer is overwritten here.
		/// </summary>
		public override bool InsertRec()
		{
			fDonneesEnregistrement(m_Enregistrement);
			return base.InsertRec();
		}

		#endregion

		#region "Mettre à jour l'enregistrement"

		/// <summary>
		/// Same copy-then-delegate order as InsertRec; the record that gets updated is whichever
		/// one the base class has as current from the last search or move.
		/// </summary>
		public override bool UpdateRec()
		{
			fDonneesEnregistrement(m_Enregistrement);
			return base.UpdateRec();
		}

		#endregion

		#endregion
	}
}
