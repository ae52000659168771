/*
 * Gives typed access to MISEENFA.DAT records through the rec_miseenfab structure, converting
 * between it and the inherited record buffer by field offsets taken from Marshal.OffsetOf.
 * OpenFile resolves the file inside a folder whose name ends in "-spin". The navigation overrides
 * and FindRec decode the buffer into m_Enregistrement only after the base call succeeds. InsertRec
 * and UpdateRec encode m_Enregistrement before handing over to the base. The reader and the writer
 * cover the same 22 fields with the same string widths, but under different case numbers.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// The constructor must run first, since it fixes recType and the record size used by every
    /// conversion and lookup below.
    /// </summary>
    public class MisEnFab: BaseTable
    {
        /// <summary>
        /// Record struct type whose layout gives the offsets for the reader and the writer; FindRec
        /// declares its own local of the same name for the key layout.
        /// </summary>
        private Type recType;
        /// <summary>
        /// Typed copy of the current record. Successful moves and lookups overwrite it, and
        /// InsertRec and UpdateRec encode it; any failed call leaves it unchanged.
        /// </summary>
        public Rec.rec_miseenfab m_Enregistrement;
        public MisEnFab()
        {
            recType = typeof(Rec.rec_miseenfab);
            // Record length is the marshaled size of rec_miseenfab, so any change to that struct's
            // fields changes the length used for each record.
            m_Enregistrement_Size = Marshal.SizeOf(recType);
        }

        public override bool OpenFile(String PathWithoutFileName)        {

            // The path must not be null, because Trim is called on it before the suffix test.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string strFileName = "";
            // Example: "D:\prod" gives "D:\prod-spin\MISEENFA.DAT", and "D:\prod-spin" gives the
            // same path, so either the base folder or its "-spin" folder may be passed. The
            // one-argument EndsWith compares with the current culture and is case-sensitive, so
            // "-SPIN" does not match.
            if (PathWithoutFileName.EndsWith(@"-spin")) { strFileName = PathWithoutFileName + @"\MISEENFA.DAT"; } else { strFileName = PathWithoutFileName + @"-spin\MISEENFA.DAT"; }
            return base.OpenFile(strFileName);

        }

        /// <summary>
        /// Decodes the buffer into a new rec_miseenfab, covering 22 fields: strings at fixed
        /// widths, ints through ReadToInt and doubles through ReadToDouble, each at its struct
        /// offset.
        /// </summary>
        private Rec.rec_miseenfab ConvertTable_To_rec_miseenfab()
        {
            Rec.rec_miseenfab rec = new Rec.rec_miseenfab();
            // Cases run in ascending CaseVar order, not in the order they are listed. rmq is read
            // first (0) and filler last (35); values with no case, such as 21 and 36, do nothing.
            for (int CaseVar = 0; CaseVar <= 36; CaseVar++)
            {
                switch (CaseVar)
                {


                    // Listed first but run at pass 20, between nam (19) and env (22).
                    case 20:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("pce"));
                            rec.pce = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 0:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("rmq"));
                            // rmq is read at 32 characters, the same width the writer uses in its
                            // case 31.
                            rec.rmq = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }

                    case 1:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("tps"));
                            // tps is a double, so it must be read with ReadToDouble; using
                            // ReadToInt on this offset would take only part of its bytes.
                            rec.tps = ReadToDouble(Offset.ToInt32());
                            break;
                        }

                    case 2:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("timc"));
                            // timc is an int; the writer stores it at its pass 11.
                            rec.timc = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 3:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("prx"));
                            // prx is a double, written back at the writer's pass 16.
                            rec.prx = ReadToDouble(Offset.ToInt32());
                            break;
                        }

                    case 4:
                        {
                            
                            break;
                        }

                    case 5:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("cts"));
                            rec.cts = ReadToDouble(Offset.ToInt32());
                            break;
                        }

                    case 6:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("tim"));
                            rec.tim = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 7:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("des"));
                            // des, typ, exp and bar are all 32-character strings in both
                            // directions.
                            rec.des = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }

                    case 8:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datd"));
                            // datd, datf, datl and datc are read as ints, in the order datd, datf,
                            // datl, datc by case number.
                            rec.datd = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 9:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datf"));
                            rec.datf = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 10:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("typ"));
                            rec.typ = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }

                    case 11:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("fin"));
                            rec.fin = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 12:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("exp"));
                            rec.exp = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }

                    case 13:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datl"));
                            rec.datl = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 14:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datc"));
                            rec.datc = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 35:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("filler"));
                            // filler is the widest string at 148 characters and is read at pass
                            // 35, the last active pass.
                            rec.filler = ReadToString(Offset.ToInt32(), 148);
                            break;
                        }

                    case 16:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("srf"));
                            rec.srf = ReadToDouble(Offset.ToInt32());
                            break;
                        }

                    case 17:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("pds"));
                            rec.pds = ReadToDouble(Offset.ToInt32());
                            break;
                        }

                    case 18:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("bar"));
                            rec.bar = ReadToString(Offset.ToInt32(), 32);
                            break;
                        }

                    case 19:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("nam"));
                            // nam is read at 16 characters, half the width of the other names, and
                            // matches the writer's case 23.
                            rec.nam = ReadToString(Offset.ToInt32(), 16);
                            break;
                        }

                    case 22:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("env"));
                            // env is run at pass 22, after pce at 20; pass 21 has no case in this
                            // method.
                            rec.env = ReadToInt(Offset.ToInt32());
                            break;
                        }

                    case 15:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("flg"));
                            // flg is an int in this record, unlike Menu's byte flag; it is listed
                            // last but run at pass 15.
                            rec.flg = ReadToInt(Offset.ToInt32());
                            break;
                        }
                }
            }
            return rec;
        }

        /// <summary>
        /// Encodes rec into the buffer for the same 22 fields and widths the reader handles. Its
        /// case numbers differ from the reader's, so a field that is added or resized needs
        /// matching edits in both methods.
        /// </summary>
        private void ConvertTable_To_rec_miseenfab(Rec.rec_miseenfab rec)
        {
            // The ascending loop writes timc first (11), then datl, tps, datc, prx, fin, bar, exp,
            // datf, datd, typ, nam, env, pce, srf, filler, tim, flg, pds, rmq and des, and cts
            // last (33).
            for (int CaseVar = 0; CaseVar <= 36; CaseVar++)
            {
                switch (CaseVar)
                {
                    

                    case 23:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("nam"));
                            string bValeur = rec.nam;
                            // Width 16 matches the reader's width for nam.
                            WriteFromString(bValeur, Offset.ToInt32(), 16);
                            break;
                        }

                    case 22:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("typ"));
                            string sValeur = rec.typ;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }

                    case 15:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datc"));
                            int iValeur = rec.datc;
                            // Date-like ints datc, datf, datd and datl are written as plain ints
                            // with WriteFromInt.
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 25:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("pce"));
                            int iValeur = rec.pce;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 20:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datf"));
                            int iValeur = rec.datf;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 2:
                        {

                            break;
                        }

                    case 14:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("tps"));
                            double dValeur = rec.tps;
                            // Doubles tps, prx, cts, srf and pds go through WriteFromDouble at
                            // their struct offsets.
                            WriteFromDouble(dValeur, Offset.ToInt32());
                            break;
                        }

                    case 28:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("tim"));
                            int iValeur = rec.tim;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 11:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("timc"));
                            int iValeur = rec.timc;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 31:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("rmq"));
                            string sValeur = rec.rmq;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }

                    case 16:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("prx"));
                            double dValeur = rec.prx;
                            WriteFromDouble(dValeur, Offset.ToInt32());
                            break;
                        }

                    case 29:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("flg"));
                            int iValeur = rec.flg;
                            // flg is written as an int, matching the reader's ReadToInt for this
                            // field.
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 21:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datd"));
                            int iValeur = rec.datd;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 19:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("exp"));
                            string sValeur = rec.exp;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }

                    case 24:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("env"));
                            int iValeur = rec.env;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 18:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("bar"));
                            string sValeur = rec.bar;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }

                    case 17:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("fin"));
                            int iValeur = rec.fin;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 13:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("datl"));
                            int iValeur = rec.datl;
                            WriteFromInt(iValeur, Offset.ToInt32());
                            break;
                        }

                    case 27:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("filler"));
                            string sValeur = rec.filler;
                            // The width 148 must stay equal to the reader's width for filler.
                            WriteFromString(sValeur, Offset.ToInt32(), 148);
                            break;
                        }

                    case 33:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("cts"));
                            double dValeur = rec.cts;
                            WriteFromDouble(dValeur, Offset.ToInt32());
                            break;
                        }

                    case 26:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("srf"));
                            double dValeur = rec.srf;
                            WriteFromDouble(dValeur, Offset.ToInt32());
                            break;
                        }

                    case 30:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("pds"));
                            double dValeur = rec.pds;
                            WriteFromDouble(dValeur, Offset.ToInt32());
                            break;
                        }

                    case 32:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("des"));
                            string sValeur = rec.des;
                            WriteFromString(sValeur, Offset.ToInt32(), 32);
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// Looks up a record by the nam field of a cle_miseenfab_0 key. It builds a zero-filled
        /// byte array the size of the key structure, places nam at its offset within that
        /// structure, and searches with the array through the byte-array FindRec overload. On
        /// success the found record is decoded into m_Enregistrement; otherwise false is returned
        /// and m_Enregistrement is untouched.
        /// </summary>
        public bool FindRec(Cle.cle_miseenfab_0 structure)
        {
            byte[] Cle = null;
            // This local shadows the recType field, so the offsets below come from the key
            // structure's layout and not from rec_miseenfab's.
            Type recType = structure.GetType();

            // Pass 13 allocates the array before pass 15 writes nam into it, and the ascending
            // loop guarantees that order. Swapping the two case numbers would hand a null array to
            // AddToTabByte.
            for (int CaseVar = 0; CaseVar <= 15; CaseVar++)
            {
                switch (CaseVar)
                {
                    case 13:
                        {
                            // The array length equals the marshaled size of the key structure, and
                            // new arrays start zeroed, so every byte outside nam stays zero.
                            Cle = new byte[Marshal.SizeOf(recType)];
                            break;
                        }

                    case 15:
                        {
                            IntPtr Offset = Marshal.OffsetOf(recType, ("nam"));
                            string strValeur = structure.nam;
                            // Cle is passed by ref, so AddToTabByte works on the same array that
                            // is later used for the search.
                            AddToTabByte(ref Cle, strValeur, Offset.ToInt32());
                            break;
                        }
                }
            }
            // Only a true result from the byte-array overload leads to decoding the buffer.
            if (FindRec(Cle) == true)
            {
                {
                    m_Enregistrement = ConvertTable_To_rec_miseenfab();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same pattern as the other moves: the base positions the file first, and the buffer is
        /// decoded only on success.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_miseenfab();
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure, false is returned and m_Enregistrement keeps the previous record.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_miseenfab();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decodes after each successful step, so m_Enregistrement follows the file position during
        /// a scan.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_miseenfab();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors MoveToNextRec in the opposite direction, with the same decode-on-success rule.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = ConvertTable_To_rec_miseenfab();
                return true;
            }
            return false;
        }

        public override bool InsertRec()
        {
            // Encodes m_Enregistrement before the base insert, so the buffer holds its current
            // values at that point.
            ConvertTable_To_rec_miseenfab(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            // Uses the same encode-then-call order as InsertRec, before the base update.
            ConvertTable_To_rec_miseenfab(m_Enregistrement);
            return base.UpdateRec();
        }


    }
}
