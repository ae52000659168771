/*
 * Maps records of a file named Revision.bt onto a rec_revision value held in m_Enregistrement.
 * Each successful positioning call (first, last, next, previous or key search) reloads that value
 * from the base class's record buffer through LectureEnreg. InsertRec and UpdateRec go the other
 * way: EcritureEnreg copies m_Enregistrement into the buffer before the base operation runs. Field
 * offsets come from the marshalled layout of rec_revision, so reader and writer follow that
 * struct's declaration.
 */
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalvavel.Btrieve.Data
{
    public class Revision : BaseTable
    {
        /// <summary>
        /// Holds the current record. It is filled after each successful move or search and is the
        /// source written on insert and update. A failed move leaves it unchanged.
        /// </summary>
        public rec_revision m_Enregistrement;
        /// <summary>
        /// The cached record type used for every Marshal.OffsetOf lookup in the reader and the
        /// writer.
        /// </summary>
        private Type type_enregistrement;

        public Revision()
        {
            type_enregistrement = typeof(rec_revision);
            // Sets the inherited record size to the marshalled size of rec_revision, so that
            // struct's layout fixes the buffer length.
            m_Enregistrement_Size = Marshal.SizeOf(type_enregistrement);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // For example, " C:\data " is trimmed to "C:\data" and then gets a separator, giving
            // "C:\data\Revision.bt" on Windows. "C:\data\" is only joined to the name.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string pathWithFilename = "";
            // A path separator is added before the file name when the folder argument does not
            // already end with one.
            if (PathWithoutFileName.EndsWith("/") || PathWithoutFileName.EndsWith("\\"))
                pathWithFilename = PathWithoutFileName + "Revision.bt";
            else
                pathWithFilename = PathWithoutFileName + System.IO.Path.DirectorySeparatorChar + "Revision.bt";


            return base.OpenFile(pathWithFilename);
        }

        /// <summary>
        /// Builds a fresh rec_revision by reading each field from the buffer at its marshalled
        /// offset. The string widths 8, 16, 24, 32 and 16 are passed explicitly and mirror those in
        /// EcritureEnreg.
        /// </summary>
        private rec_revision LectureEnreg()
        {
            Type type_enregistrement = this.type_enregistrement;

            rec_revision enregistrement = new rec_revision();
            IntPtr OffsetOf;

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "num");
            enregistrement.num = this.ReadToString(OffsetOf.ToInt32(), 8);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cle");
            enregistrement.cle = this.ReadToString(OffsetOf.ToInt32(), 16);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "dat");
            enregistrement.dat = this.ReadToInt(OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "filler");
            enregistrement.filler = this.ReadToString(OffsetOf.ToInt32(), 24);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "srf");
            enregistrement.srf = this.ReadToDouble(OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "pds");
            enregistrement.pds = this.ReadToDouble(OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cmt");
            enregistrement.cmt = this.ReadToString(OffsetOf.ToInt32(), 32);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cod");
            enregistrement.cod = this.ReadToInt(OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "com");
            enregistrement.com = this.ReadToString(OffsetOf.ToInt32(), 16);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "tim");
            enregistrement.tim = this.ReadToInt(OffsetOf.ToInt32());


            return enregistrement;
        }

        /// <summary>
        /// Does the inverse of LectureEnreg, using the same fields, offsets and widths. Changing a
        /// width in one method without the other would make a written record read back differently.
        /// </summary>
        private void EcritureEnreg(rec_revision enregistrement)
        {
            Type type_enregistrement = this.type_enregistrement;
            IntPtr OffsetOf;

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "num");
            this.WriteFromString(enregistrement.num, OffsetOf.ToInt32(), 8);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cle");
            this.WriteFromString(enregistrement.cle, OffsetOf.ToInt32(), 16);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "dat");
            this.WriteFromInt(enregistrement.dat, OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "filler");
            this.WriteFromString(enregistrement.filler, OffsetOf.ToInt32(), 24);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "srf");
            this.WriteFromDouble(enregistrement.srf, OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "pds");
            WriteFromDouble(enregistrement.pds, OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cmt");
            this.WriteFromString(enregistrement.cmt, OffsetOf.ToInt32(), 32);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "cod");
            this.WriteFromInt(enregistrement.cod, OffsetOf.ToInt32());

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "com");
            this.WriteFromString(enregistrement.com, OffsetOf.ToInt32(), 16);

            OffsetOf = Marshal.OffsetOf(type_enregistrement, "tim");
            this.WriteFromInt(enregistrement.tim, OffsetOf.ToInt32());


        }


        /// <summary>
        /// Builds the key bytes from a cle_revision_0. Each field is placed at its offset within
        /// the key struct, not within the record, and the array is sized to that struct. Placement
        /// depends on the offsets, not on the order of the calls. On a match, the found record is
        /// loaded into m_Enregistrement.
        /// </summary>
        public bool FindRec(cle_revision_0 structure)
        {
            Type type = structure.GetType();
            byte[] Enregistrement_Key = new byte[Marshal.SizeOf(type)];
            IntPtr PtrClass;

            PtrClass = Marshal.OffsetOf(type, "cle");
            AddToTabByte(ref Enregistrement_Key, structure.cle, PtrClass.ToInt32());
            PtrClass = Marshal.OffsetOf(type, "tim");
            AddToTabByte(ref Enregistrement_Key, structure.tim, PtrClass.ToInt32());
            PtrClass = Marshal.OffsetOf(type, "dat");
            AddToTabByte(ref Enregistrement_Key, structure.dat, PtrClass.ToInt32());
            PtrClass = Marshal.OffsetOf(type, "cod");
            AddToTabByte(ref Enregistrement_Key, structure.cod, PtrClass.ToInt32());
            PtrClass = Marshal.OffsetOf(type, "com");
            AddToTabByte(ref Enregistrement_Key, structure.com, PtrClass.ToInt32());

            if (base.FindRec(Enregistrement_Key))
            {
                m_Enregistrement = LectureEnreg();
                return true;
            }
            return false;
        }


        public override bool MoveToFirstRec()
        {
            // The four move methods share this pattern. The current record is reloaded only when
            // the base move succeeds. Otherwise false is returned and m_Enregistrement keeps its
            // earlier content.
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = LectureEnreg();
                return true;
            }
            return false;
        }


        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = LectureEnreg();
                return true;
            }
            return false;
        }


        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = LectureEnreg();
                return true;
            }
            return false;
        }


        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = LectureEnreg();
                return true;
            }
            return false;
        }


        public override bool InsertRec()
        {
            // Copies the current field values into the buffer first, so the base insert works on
            // m_Enregistrement rather than on the last record read.
            EcritureEnreg(this.m_Enregistrement);

            return base.InsertRec();
        }


        public override bool UpdateRec()
        {
            // Uses the same order as InsertRec: the buffer is refreshed from m_Enregistrement
            // before the base update.
            EcritureEnreg(this.m_Enregistrement);

            return base.UpdateRec();
        }

    }
    
}
