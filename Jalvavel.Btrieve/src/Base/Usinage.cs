/*
 * Maps each record of the file INF_PIECE.DAT onto the rec_usinage struct, leaving file access and
 * positioning to BaseTable. OpenFile builds the full path from a directory and hands it to the
 * base class. Each successful positioning call (either FindRec key overload, or first, last, next
 * or previous) decodes the current record's bytes into m_Enregistrement field by field. InsertRec
 * and UpdateRec encode m_Enregistrement back to bytes before delegating, so callers must set that
 * field first. Every byte position comes from Marshal.OffsetOf, so the struct layout must match
 * the file's record layout.
 */
using System;
using System.Runtime.InteropServices;

using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    public class Usinage : BaseTable
    {
		/// <summary>
		/// Holds the record decoded by the last successful find or move, and the values that
		/// InsertRec and UpdateRec write; a failed find or move leaves it unchanged.
		/// </summary>
		public rec_usinage m_Enregistrement;
        private Type m_StructType;

        #region Constructeur
        public Usinage() 
        {
			m_StructType = typeof(rec_usinage);
			// Uses the marshalled size, padding included, so the struct layout decides how many
			// bytes make up one record.
			m_Enregistrement_Size = Marshal.SizeOf(m_StructType);
        }
        #endregion
        #region OpenFile
        public override bool OpenFile(string PathWithoutFileName)
        {
			// Trimming first keeps trailing spaces from defeating the EndsWith check; a null
			// argument would throw here.
			PathWithoutFileName = PathWithoutFileName.Trim();
			string MyPathWithFileName = "";
			// With '/' as separator, both "data/" and "data" become "data/INF_PIECE.DAT", so the
			// separator is never doubled or missing.
			if(PathWithoutFileName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				MyPathWithFileName = PathWithoutFileName + "INF_PIECE.DAT";
			}
			else
			{
				MyPathWithFileName = PathWithoutFileName + System.IO.Path.DirectorySeparatorChar + "INF_PIECE.DAT";
			}
            return base.OpenFile(MyPathWithFileName);
        }
        #endregion
        #region Lecture structure
        /// <summary>
        /// Each field is read at its marshalled offset; the string lengths 28, 16 and 31 are passed
        /// by hand and must match the struct's declared sizes.
        /// </summary>
        private rec_usinage ConstructStructFromTabByte()
        {
            Type MyType = typeof(rec_usinage);
            IntPtr MyPt;
            rec_usinage MyResult = new rec_usinage();

					MyPt = Marshal.OffsetOf(MyType, "prx");
					MyResult.prx = ReadToDouble( MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "filler");
					MyResult.filler = ReadToString(MyPt.ToInt32(), 28);
					MyPt = Marshal.OffsetOf(MyType, "nom");
					MyResult.nom = ReadToString(MyPt.ToInt32(), 16);
					MyPt = Marshal.OffsetOf(MyType, "des");
					MyResult.des = ReadToString(MyPt.ToInt32(), 31);
					MyPt = Marshal.OffsetOf(MyType, "qte");
					MyResult.qte = ReadToDouble( MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "uni");
					MyResult.uni = ReadToChar(MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "cor");
					MyResult.cor = ReadToInt( MyPt.ToInt32());

            return MyResult;
        }
        #endregion
        #region Ecriture structure
        /// <summary>
        /// Fields are written in a different order than they are read, but each goes to its own
        /// offset, so the order has no effect; all seven fields are written.
        /// </summary>
        private void ConvertStructToTabByte(rec_usinage structure)
        {
            Type MyType = this.m_StructType;
            IntPtr MyPt;

					MyPt = Marshal.OffsetOf(MyType, "nom");
					WriteFromString( structure.nom, MyPt.ToInt32(),16);
					MyPt = Marshal.OffsetOf(MyType, "filler");
					WriteFromString( structure.filler, MyPt.ToInt32(),28);
					MyPt = Marshal.OffsetOf(MyType, "qte");
					WriteFromDouble( structure.qte, MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "uni");
					WriteFromChar( structure.uni, MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "prx");
					WriteFromDouble( structure.prx, MyPt.ToInt32());
					MyPt = Marshal.OffsetOf(MyType, "des");
					WriteFromString( structure.des, MyPt.ToInt32(),31);
					MyPt = Marshal.OffsetOf(MyType, "cor");
					WriteFromInt( structure.cor, MyPt.ToInt32());

        }
        #endregion
        #region FindRec for key
        public bool FindRec(cle_usinage_0 structure)
        {
            byte[] MyTabByte = null;
            Type MyType = structure.GetType();
            IntPtr MyPt;

			// The buffer has the size of the key struct, and only nom is copied in at its offset,
			// so any other bytes stay zero.
			MyTabByte = new byte[Marshal.SizeOf(MyType)];
					MyPt = Marshal.OffsetOf(MyType, "nom");
					BaseTable.AddToTabByte(ref(MyTabByte), structure.nom, MyPt.ToInt32());

            // Delegates to the byte-array FindRec overload and decodes the found record only on
            // success.
            if (FindRec(MyTabByte) == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        public bool FindRec(cle_usinage_1 structure)
        {
            byte[] MyTabByte = null;
            Type MyType = structure.GetType();
            IntPtr MyPt;

			MyTabByte = new byte[Marshal.SizeOf(MyType)];
					// This key locates records by cor instead of nom, built the same way.
					MyPt = Marshal.OffsetOf(MyType, "cor");
					BaseTable.AddToTabByte(ref(MyTabByte), structure.cor, MyPt.ToInt32());

            if (FindRec(MyTabByte) == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        #endregion
        #region Move
        public override bool MoveToFirstRec()
        {
            // Each move decodes the record only when the base move succeeds.
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = ConstructStructFromTabByte();
                return true;
            }
            return false;
        }
        #endregion
        #region Insert & Update
        public override bool InsertRec()
        {
            // Encoding must come before the base insert, otherwise the values in m_Enregistrement
            // would not be the ones written.
            ConvertStructToTabByte(m_Enregistrement);
            return base.InsertRec();
        }
        public override bool UpdateRec()
        {
            ConvertStructToTabByte(m_Enregistrement);
            return base.UpdateRec();
        }
        #endregion
    }
}
