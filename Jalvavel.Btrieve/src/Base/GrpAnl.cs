/*
 * Maps records of the FGRPANL.dat file between a byte layout and the managed rec_grpanl structure,
 * on top of the navigation and key lookup inherited from BaseTable. Every field is located with
 * Marshal.OffsetOf, so the marshalled layouts of rec_grpanl, grp_prf and the key structures decide
 * where each byte goes. LoadFile decodes the record after each successful find or move and stores
 * it in m_Enregistrement. InsertRec and UpdateRec encode m_Enregistrement with WriteFile before
 * the base call, so callers edit that public field and then insert or update.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    public class GrpAnl : BaseTable
    {
        /// <summary>
        /// Cached so that every offset lookup in the helpers below reuses the same Type for the
        /// record layout.
        /// </summary>
        System.Type grp_anlType;
        /// <summary>
        /// Layout of one profile block; each prfN field of rec_grpanl is read and written through
        /// this single layout.
        /// </summary>
        System.Type grp_prfType;

        /// <summary>
        /// Current record, replaced only when a find or move succeeds and left unchanged when it
        /// fails; InsertRec and UpdateRec read it as their input.
        /// </summary>
        public rec_grpanl m_Enregistrement;

        public GrpAnl()
        {
            grp_anlType = typeof(rec_grpanl);
            // The record size comes from the marshalled size of rec_grpanl, so changing that
            // structure's fields or packing changes this value too.
            m_Enregistrement_Size = Marshal.SizeOf(grp_anlType);
            grp_prfType = typeof(grp_prf);
        }

        /// <summary>
		/// Ouverture du fichier Btrieve
		/// </summary>
        /// <param name="PathWithoutFileName">Chemin du répertoire contenant le fichier</param>
		/// <returns>Le fichier est il ouvert</returns>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // A null path throws on Trim; surrounding blanks are removed before the separator test
            // so a trailing space does not hide a final backslash.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string PathWithFileName = "";

            // Either way there is exactly one separator: "C:\data" and "C:\data\" both give
            // "C:\data\FGRPANL.dat", while an empty path gives "\FGRPANL.dat".
            if (PathWithoutFileName.EndsWith(@"\"))
                PathWithFileName = PathWithoutFileName + @"FGRPANL.dat";
            else
                PathWithFileName = PathWithoutFileName + @"\FGRPANL.dat";

            return base.OpenFile(PathWithFileName);
        }


        /// <summary>
        /// Reads one profile block in place from the record. Each field's position is the start of
        /// the named profile inside rec_grpanl plus that field's offset inside grp_prf. For
        /// example, if a profile began at byte 200 and h0 lay 20 bytes into grp_prf, h0 would be
        /// read at byte 220. An unknown field name makes Marshal.OffsetOf throw ArgumentException.
        /// </summary>
        private grp_prf LoadProfil(string nameProfil )
        {
            int myOffSetSource = 0;
            grp_prf rtnprf = new grp_prf();

            IntPtr myOffSetDest = Marshal.OffsetOf(grp_anlType, nameProfil);
            // on se recalle.
            myOffSetSource = myOffSetDest.ToInt32();

            // on remplie le tableau
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "cat");
            // Fields are decoded by their own offsets, not in sequence, so the order of these
            // reads does not affect the result.
            rtnprf.cat = ReadToChar(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "pre");
            // The width of 19 must match the size declared for pre in grp_prf, and WriteProfil
            // uses the same width.
            rtnprf.pre = ReadToString(myOffSetDest.ToInt32() + myOffSetSource, 19);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "h0");
            rtnprf.h0 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "h1");
            rtnprf.h1 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "b0");
            rtnprf.b0 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "b1");
            rtnprf.b1 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "a0");
            rtnprf.a0 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "a1");
            rtnprf.a1 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "e0");
            rtnprf.e0 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "e1");
            rtnprf.e1 = ReadToDouble(myOffSetDest.ToInt32() + myOffSetSource);


            return rtnprf;
        }

        /// <summary>
        /// Mirror of LoadProfil that uses the same base-plus-field offsets, so a block written here
        /// reads back through LoadProfil at the same positions.
        /// </summary>
        private void WriteProfil(grp_prf grp_prfToWrite, string nameProfil)
        {
            IntPtr myOffSetDest;
            int myOffSetSource = 0;
            // on se recalle.
            myOffSetDest = Marshal.OffsetOf(grp_anlType, nameProfil);
            myOffSetSource = myOffSetDest.ToInt32();

            myOffSetDest = Marshal.OffsetOf(grp_prfType, "cat");
            WriteFromChar(grp_prfToWrite.cat, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "pre");
            // The same width of 19 as in LoadProfil keeps the write from spilling into the next
            // field.
            WriteFromString(grp_prfToWrite.pre, myOffSetDest.ToInt32() + myOffSetSource, 19);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "h0");
            WriteFromDouble(grp_prfToWrite.h0, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "h1");
            WriteFromDouble(grp_prfToWrite.h1, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "b0");
            WriteFromDouble(grp_prfToWrite.b0, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "b1");
            WriteFromDouble(grp_prfToWrite.b1, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "a0");
            WriteFromDouble(grp_prfToWrite.a0, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "a1");
            WriteFromDouble(grp_prfToWrite.a1, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "e0");
            WriteFromDouble(grp_prfToWrite.e0, myOffSetDest.ToInt32() + myOffSetSource);
            myOffSetDest = Marshal.OffsetOf(grp_prfType, "e1");
            WriteFromDouble(grp_prfToWrite.e1, myOffSetDest.ToInt32() + myOffSetSource);

            
        }

        /// <summary>
        /// Builds a new rec_grpanl from the record bytes. The profiles are loaded in no numeric
        /// order, but each call goes by field name, so the order does not matter. All 27 profiles
        /// from prf0 to prf26 are read, the same set that WriteFile writes.
        /// </summary>
        private rec_grpanl LoadFile()
        {
            rec_grpanl Rtn = new rec_grpanl();

            IntPtr myOffSetDest = Marshal.OffsetOf(grp_anlType, "nom");
            // The string widths here (16, 36, 216, 16) must stay equal to the widths WriteFile
            // uses for the same fields.
            Rtn.nom = ReadToString(myOffSetDest.ToInt32(), 16);

            myOffSetDest = Marshal.OffsetOf(grp_anlType, "des");
            Rtn.des = ReadToString(myOffSetDest.ToInt32(), 36);
              
            Rtn.prf22 = LoadProfil("prf22");
            Rtn.prf23 = LoadProfil("prf23");
            Rtn.prf26 = LoadProfil("prf26");

            myOffSetDest = Marshal.OffsetOf(grp_anlType, "filler");
            Rtn.filler = ReadToString(myOffSetDest.ToInt32(), 216);

            Rtn.prf20 = LoadProfil("prf20");
            Rtn.prf21 = LoadProfil("prf21");
            Rtn.prf10 = LoadProfil("prf10");
            Rtn.prf11 = LoadProfil("prf11");
            Rtn.prf4 = LoadProfil("prf4");
            Rtn.prf5 = LoadProfil("prf5");
            Rtn.prf18 = LoadProfil("prf18");
            Rtn.prf19 = LoadProfil("prf19");

            Rtn.prf0 = LoadProfil("prf0");
            Rtn.prf1 = LoadProfil("prf1");
            Rtn.prf8 = LoadProfil("prf8");
            Rtn.prf9 = LoadProfil("prf9");

            myOffSetDest = Marshal.OffsetOf(grp_anlType, "fab");
            Rtn.fab = ReadToString(myOffSetDest.ToInt32(), 16);
            Rtn.prf6 = LoadProfil("prf6");
            Rtn.prf7 = LoadProfil("prf7");
            Rtn.prf24 = LoadProfil("prf24");
            Rtn.prf25 = LoadProfil("prf25");
            Rtn.prf12 = LoadProfil("prf12");
            Rtn.prf13 = LoadProfil("prf13");
            Rtn.prf14 = LoadProfil("prf14");
            Rtn.prf15 = LoadProfil("prf15");
            Rtn.prf16 = LoadProfil("prf16");
            Rtn.prf17 = LoadProfil("prf17");
            Rtn.prf2 = LoadProfil("prf2");
            Rtn.prf3 = LoadProfil("prf3");

            return Rtn;

            
        }

        /// <summary>
        /// Encodes every field of dataToWrite back into the record bytes: all 27 profiles, then
        /// fab, nom, des and filler.
        /// </summary>
        private void WriteFile(rec_grpanl dataToWrite)
        {            
            System.Type myStructure = grp_anlType;
            // Stays zero because the record fields sit at their own offsets; only profile
            // sub-fields need a base added, and WriteProfil adds it.
            int myOffSetSource = 0;

            WriteProfil(dataToWrite.prf0, "prf0");
            WriteProfil(dataToWrite.prf1, "prf1");
            WriteProfil(dataToWrite.prf2, "prf2");
            WriteProfil(dataToWrite.prf3, "prf3");
            WriteProfil(dataToWrite.prf4, "prf4");
            WriteProfil(dataToWrite.prf5, "prf5");
            WriteProfil(dataToWrite.prf6, "prf6");
            WriteProfil(dataToWrite.prf7, "prf7");
            WriteProfil(dataToWrite.prf8, "prf8");
            WriteProfil(dataToWrite.prf9, "prf9");

            WriteProfil(dataToWrite.prf10, "prf10");

            WriteProfil(dataToWrite.prf11, "prf11");
            WriteProfil(dataToWrite.prf12, "prf12");
            WriteProfil(dataToWrite.prf13, "prf13");
            WriteProfil(dataToWrite.prf14, "prf14");
            WriteProfil(dataToWrite.prf15, "prf15");
            WriteProfil(dataToWrite.prf16, "prf16");
            WriteProfil(dataToWrite.prf17, "prf17");
            WriteProfil(dataToWrite.prf18, "prf18");
            WriteProfil(dataToWrite.prf19, "prf19");
            WriteProfil(dataToWrite.prf20, "prf20");
            WriteProfil(dataToWrite.prf21, "prf21");
            WriteProfil(dataToWrite.prf22, "prf22");

            WriteProfil(dataToWrite.prf23, "prf23");
            WriteProfil(dataToWrite.prf24, "prf24");
            WriteProfil(dataToWrite.prf25, "prf25");
            WriteProfil(dataToWrite.prf26, "prf26");
            
            IntPtr myOffSetDest = Marshal.OffsetOf(myStructure, "fab");
            WriteFromString(dataToWrite.fab, myOffSetDest.ToInt32() + myOffSetSource, 16);

            myOffSetDest = Marshal.OffsetOf(myStructure, "nom");
            WriteFromString(dataToWrite.nom, myOffSetDest.ToInt32() + myOffSetSource, 16);

            myOffSetDest = Marshal.OffsetOf(myStructure, "des");
            WriteFromString(dataToWrite.des, myOffSetDest.ToInt32() + myOffSetSource, 36);

            myOffSetDest = Marshal.OffsetOf(myStructure, "filler");
            WriteFromString(dataToWrite.filler, myOffSetDest.ToInt32() + myOffSetSource, 216);

                      
        }

        /// <summary>
        /// Lookup by a key that holds only nom. The key buffer is sized to cle_grpanl_0 and starts
        /// zero-filled, so bytes not covered by nom stay zero.
        /// </summary>
        public bool FindRec(cle_grpanl_0 structure)
        {
            byte[] key;

            System.Type structType = structure.GetType();
            key = new byte[Marshal.SizeOf(structType)];

            IntPtr myOffSetDest = Marshal.OffsetOf(structType, "nom");
            AddToTabByte(ref key, structure.nom, myOffSetDest.ToInt32());

            // Calls the inherited byte-array overload; the record is decoded only on success.
            if( FindRec(key) == true )
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }

        /// <summary>
        /// Two-part key: nom and fab are each copied at their own offset in cle_grpanl_1, so the
        /// key structure's layout fixes the byte order of the key.
        /// </summary>
        public bool FindRec(cle_grpanl_1 structure)
        {
            byte[] key;
            System.Type structType = structure.GetType();
            key = new byte[Marshal.SizeOf(structType)];

            IntPtr myOffSetDest = Marshal.OffsetOf(structType, "nom");
            AddToTabByte(ref key, structure.nom, myOffSetDest.ToInt32());

            myOffSetDest = Marshal.OffsetOf(structType, "fab");
            AddToTabByte(ref key, structure.fab, myOffSetDest.ToInt32());

            if( FindRec(key) == true )
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }
        
        /// <summary>
        /// Each navigation override follows the same pattern: the base call positions the cursor,
        /// and only when it succeeds is m_Enregistrement reloaded, so after a failure it still
        /// holds the previous record.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if(base.MoveToFirstRec() == true)
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }

        public override bool MoveToLastRec()
        {
            if(base.MoveToLastRec() == true)
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }

        public override bool MoveToNextRec()
        {
            if(base.MoveToNextRec() == true)
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if(base.MoveToPreviousRec() == true)
            { 
                m_Enregistrement = LoadFile();
                return(true);
            }

            return false;
        }

        /// <summary>
        /// WriteFile must come first so the base insert works on bytes encoded from
        /// m_Enregistrement; otherwise the bytes from the last read would be inserted.
        /// </summary>
        public override bool InsertRec()
        {
            WriteFile(m_Enregistrement);
            return(base.InsertRec());
        }

        /// <summary>
        /// As in InsertRec, the encoding must come before the base call for the update to carry the
        /// edits made to m_Enregistrement.
        /// </summary>
        public override bool UpdateRec()
        {
            WriteFile(m_Enregistrement);
            return(base.UpdateRec());
        }

    }
}
