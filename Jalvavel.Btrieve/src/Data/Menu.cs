/*
 * Maps the fixed-layout rec_menu structure onto the inherited record buffer, so callers work with
 * the typed m_Enregistrement field instead of raw bytes. OpenFile builds the MENU.DAT path and
 * hands it to the base. Each navigation override lets the base move and, only on success, decodes
 * the buffer into m_Enregistrement. InsertRec and UpdateRec do the reverse, encoding
 * m_Enregistrement into the buffer before calling the base. Every byte position comes from
 * Marshal.OffsetOf on rec_menu, so the struct's declared layout decides where each field sits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// The constructor must run before any read or write, because it sets recType and the record
    /// size that every conversion below depends on.
    /// </summary>
    public class Menu: BaseTable
    {
        /// <summary>
        /// Struct type whose marshaled layout supplies every field offset used by both conversion
        /// methods.
        /// </summary>
        private System.Type recType;
        /// <summary>
        /// Typed copy of the current record. Each successful move refreshes it, and InsertRec and
        /// UpdateRec read it; after a failed move it still holds the previous record.
        /// </summary>
        public Rec.rec_menu m_Enregistrement;
        public Menu()
        {
            recType = typeof(Rec.rec_menu);
            // The record length in bytes is the marshaled size of rec_menu, so adding or resizing
            // a struct field changes the length used for every record.
            m_Enregistrement_Size = Marshal.SizeOf(recType);
        }

        public override bool OpenFile(String PathWithoutFileName)
        {
            // The path must not be null, since Trim is called on it; trimming first lets a
            // trailing space still match the suffix test. Example: "C:\data" gives
            // "C:\data\MENU.DAT", while "C:\data-sp_w" gives "C:\data-sp_w-spin\MENU.DAT".
            PathWithoutFileName = PathWithoutFileName.Trim();
            //On ajoute le caractere \ a la fin si besoin
            string strFileName = ""; if (PathWithoutFileName.EndsWith(@"-sp_w")) { strFileName = PathWithoutFileName + @"-spin\" + @"MENU.DAT"; } else { strFileName = PathWithoutFileName + @"\MENU.DAT"; }
            return base.OpenFile(strFileName);
        }

        /// <summary>
        /// Decodes the current buffer into a new rec_menu. The loop runs the cases in ascending
        /// CaseVar order, not in the order they are listed: lab (32 characters), then flg, then
        /// Filler (62 characters), then id. Passes 4 and 5 match no case.
        /// </summary>
        private Rec.rec_menu ConvertTable_To_rec_menu()
        {
            Rec.rec_menu rec = new Rec.rec_menu();
            for (int casevar = 0; casevar <= 5; casevar++)
            {
                switch (casevar)
                {
                    case 3:
                        {
                            // OffsetOf takes the field name as a string, so renaming the struct
                            // field without changing this text makes it throw ArgumentException.
                            IntPtr Offset = Marshal.OffsetOf(recType, "id");
                            rec.id = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 2:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "Filler");
                            // The width 62 must stay equal to the one the writer uses for Filler,
                            // so a decoded value is encoded at the same width.
                            rec.Filler = ReadToString(Offset.ToInt32(), 62);
                            break;
                        }

                    case 1:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "flg");
                            // flg is a single byte here, read and written with the byte helpers.
                            rec.flg = ReadToByte(Offset.ToInt32());
                            break;
                        }

                    case 0:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "lab");
                            rec.lab = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }
                }
            }
            return rec;
        }

        /// <summary>
        /// This overload does the reverse of the reader. It encodes rec's id, flg, lab (32) and
        /// Filler (62) into the buffer at the same offsets the reader uses, running in ascending
        /// order with passes 4 and 6 matching no case.
        /// </summary>
        private void ConvertTable_To_rec_menu(Rec.rec_menu rec)
        {
            for (int casevar = 1; casevar <= 6; casevar++)
            {
                switch (casevar)
                {
                    case 2:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "flg");
                            byte bValeur = rec.flg;
                            WriteFromByte(bValeur, Offset.ToInt32());
                            break;
                        }

                    case 5:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "Filler");
                            string sValeur = rec.Filler;
                            WriteFromString(sValeur, Offset.ToInt32(), 62);
                            break;
                        }

                    case 1:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "id");
                            int iValeur = rec.id;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 3:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, "lab");
                            string sValeur = rec.lab;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Every move override follows one pattern. The base positions the file, and only when it
        /// reports success is the buffer decoded into m_Enregistrement; otherwise false is returned
        /// and m_Enregistrement is left as it was.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_menu();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_menu();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_menu();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_menu();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Encodes m_Enregistrement into the buffer before the base insert, so the bytes at that
        /// point carry the current field values.
        /// </summary>
        public override bool InsertRec()
        {
            ConvertTable_To_rec_menu(m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// Uses the same encode-then-call order as InsertRec, applied before the base update.
        /// </summary>
        public override bool UpdateRec()
        {
            ConvertTable_To_rec_menu(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
