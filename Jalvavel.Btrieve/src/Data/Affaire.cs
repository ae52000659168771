/*
 * Maps the AFFAIRE.MKD record file onto a Rec.rec_affaire value, moving data between the base
 * table's byte buffer and the fields of m_Enregistrement. Field positions come from
 * Marshal.OffsetOf on the record type, so the byte layout is whatever that type's marshalling
 * layout declares, and the string widths passed here must agree with it. Key searches and
 * navigation call the base operation and rebuild m_Enregistrement from the buffer only when it
 * returns true. Inserts and updates go the other way, serializing m_Enregistrement into the buffer
 * before the base call. Callers therefore open the file first, then read or set m_Enregistrement
 * around each call.
 */
using System;
using Jalvavel.Btrieve.Data.Cle;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data 
{
	public class Affaire : BaseTable
	{
		#region Variable
        /// <summary>
        /// Record type whose marshalled layout supplies every field offset and the record size; set
        /// once in the constructor and read by both conversion methods.
        /// </summary>
        private Type  m_TypeStructure = null;
		/// <summary>
		/// Current record: overwritten by a successful find or move, and used as the source by
		/// InsertRec and UpdateRec. A failed find or move leaves its previous contents in place.
		/// </summary>
		public Rec.rec_affaire  m_Enregistrement = new Rec.rec_affaire();
		#endregion

        #region Methode
        /// <summary>
        /// The base field m_Enregistrement_Size gets the marshalled size of rec_affaire rather than
        /// a fixed count, so it follows any change to that type's layout.
        /// </summary>
        public Affaire()
        {
        	//set the type to the structure rec_affaire
            m_TypeStructure = typeof(Rec.rec_affaire);

            //set the size of the structure in the base class
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeStructure);
        }
       
        /// <summary>
        /// Builds the full file name from a directory path and hands it to the base open. For
        /// example, C:\data and C:\data\ both become C:\data\AFFAIRE.MKD.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first lets the separator check see the real last character. A null argument
            // throws here, and an empty or blank path yields \AFFAIRE.MKD.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string PathWithFileName = "";
			
            //check if the path already ends with a separator
            if (PathWithoutFileName.EndsWith("\\") == true)
            	PathWithFileName = PathWithoutFileName + "AFFAIRE.MKD";
            else
            	PathWithFileName = PathWithoutFileName + "\\AFFAIRE.MKD";

            // Returns whatever the base open reports; nothing in this method checks that the file
            // exists.
            return base.OpenFile(PathWithFileName);
        }

        /// <summary>
        /// Read the buffer byte to the structure
        /// </summary>
        /// <returns></returns>
        private Rec.rec_affaire ReadBufferByteToStructure()
        {
            // Each field is located by name with Marshal.OffsetOf, which throws ArgumentException
            // if rec_affaire has no field of that name, so renaming a field there requires
            // changing the string here too.
            Type   tyA =  m_TypeStructure ; 
            IntPtr offset;
            // A fresh record is filled and returned, so any field not read below keeps its default
            // value rather than a value from the previous m_Enregistrement.
            Rec.rec_affaire aff_1 =new Rec.rec_affaire();

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "cla");
            // The width argument is the number of characters taken from the buffer at that offset,
            // 16 for cla. Each width must match the size rec_affaire declares for the field, or
            // the read covers bytes of a neighbouring field.
            aff_1.cla = ReadToString(offset.ToInt32(), 16);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rp_deb");
            // Every read uses its own field's offset, so the order of these steps does not matter
            // and need not follow the order in the write method.
            aff_1.rp_deb = ReadToChar(offset.ToInt32());
            
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "typ");
            aff_1.typ = ReadToString(offset.ToInt32(), 16);
            
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "pre"  );
            aff_1.pre = ReadToString(offset.ToInt32(), 16);
            
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "fin");
            aff_1.fin = ReadToLong(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "trt");
            aff_1.trt = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_deb1");
            aff_1.rs_deb1 = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_fin1");
            aff_1.rs_fin1 = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "trtb");
            aff_1.trtb = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "fam");
            aff_1.fam = ReadToString(offset.ToInt32(), 16);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "cli");
            aff_1.cli = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "cre");
            aff_1.cre = ReadToLong(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rp_seq");
            aff_1.rp_seq = ReadToLong(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rp_flg");
            aff_1.rp_flg = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "nam");
            aff_1.nam = ReadToString(offset.ToInt32(), 16);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "des");
            aff_1.des = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "obj");
            aff_1.obj = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "uni");
            aff_1.uni = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "flg");
            aff_1.flg = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "tps");
            aff_1.tps = ReadToInt(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "usi");
            aff_1.usi = ReadToInt(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_flg");
            aff_1.rs_flg = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "res");
            aff_1.res = ReadToString(offset.ToInt32(), 32);

			offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "mat");
            aff_1.mat = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "pnt");
            aff_1.pnt = ReadToString(offset.ToInt32(), 32);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "fbk");
            aff_1.fbk = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "filler");
            // At 105 characters the filler is the widest text field; it is read here and written
            // back by the write method, so its bytes carry through a read followed by an update.
            aff_1.filler = ReadToString(offset.ToInt32(), 105);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_sep");
            aff_1.rs_sep = ReadToString(offset.ToInt32(), 4);

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_seq");
            aff_1.rs_seq = ReadToLong(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "tim");
            // tim is read with ReadToDouble, the only floating-point read in this method.
            aff_1.tim = ReadToDouble(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "pds");
            aff_1.pds = ReadToInt(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "prx");
            aff_1.prx = ReadToInt(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "srf");
            aff_1.srf = ReadToInt(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_deb2");
            aff_1.rs_deb2 = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rs_fin2");
            aff_1.rs_fin2 = ReadToChar(offset.ToInt32());

            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rp_fin");
            aff_1.rp_fin = ReadToChar(offset.ToInt32());
            
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(tyA, "rp_sep");
            aff_1.rp_sep = ReadToString(offset.ToInt32(), 4);
 

            // The caller assigns the result to m_Enregistrement; this method itself changes no
            // field of the class.
            return aff_1;
        }


        /// <summary>
        /// Write the structure to the buffer byte
        /// </summary>
        /// <param name="structure"></param>
        private void WriteStructureToBufferByte(Rec.rec_affaire structure)
        {
            // Every field is written at the offset Marshal.OffsetOf gives for it. The order
            // differs from the read method and is irrelevant, because each call targets its own
            // field's offset.
            Type   tyA =    m_TypeStructure;
            IntPtr offset;
 
            offset = Marshal.OffsetOf(tyA, "nam");
            // String widths repeat those of the read method, for example 16 for nam and 32 for
            // des. A change on one side must be made on the other too, or a record written and
            // then read back would not match.
            WriteFromString((string)structure.nam, offset.ToInt32(), 16);

            offset = Marshal.OffsetOf(tyA, "des");
            WriteFromString((string)structure.des, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "obj");
            WriteFromString((string)structure.obj, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "cla");
            WriteFromString((string)structure.cla, offset.ToInt32(), 16);

            offset = Marshal.OffsetOf(tyA, "fam");
            WriteFromString((string)structure.fam, offset.ToInt32(), 16);

            offset = Marshal.OffsetOf(tyA, "pnt");
            WriteFromString((string)structure.pnt, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "pre");
            WriteFromString((string)structure.pre, offset.ToInt32(), 16);

            offset = Marshal.OffsetOf(tyA, "trt");
            WriteFromString((string)structure.trt, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "trtb");
            WriteFromString((string)structure.trtb, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "res");
            WriteFromString((string)structure.res, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "mat");
            WriteFromString((string)structure.mat, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "cli");
            WriteFromString((string)structure.cli, offset.ToInt32(), 32);

            offset = Marshal.OffsetOf(tyA, "typ");
            WriteFromString((string)structure.typ, offset.ToInt32(), 16);

            offset = Marshal.OffsetOf(tyA, "filler");
            WriteFromString((string)structure.filler, offset.ToInt32(), 105);

            offset = Marshal.OffsetOf(tyA, "uni");
            // Single-character fields are cast to byte, so one byte is written for each, and a
            // char above 255 keeps only its low eight bits.
            WriteFromByte((byte)structure.uni, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rp_deb");
            WriteFromByte((byte)structure.rp_deb, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rp_fin");
            WriteFromByte((byte)structure.rp_fin, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rp_sep");
            WriteFromString((string)structure.rp_sep, offset.ToInt32(), 4);

            offset = Marshal.OffsetOf(tyA, "rs_sep");
            WriteFromString((string)structure.rs_sep, offset.ToInt32(), 4);

            offset = Marshal.OffsetOf(tyA, "fin");
            WriteFromInt((int)structure.fin, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "cre");
            WriteFromInt((int)structure.cre, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "pds");
            WriteFromInt((int)structure.pds, offset.ToInt32());
           
            offset = Marshal.OffsetOf(tyA, "prx");
            WriteFromInt((int)structure.prx, offset.ToInt32());
           
            offset = Marshal.OffsetOf(tyA, "srf");
            WriteFromInt((int)structure.srf, offset.ToInt32());
           
            offset = Marshal.OffsetOf(tyA, "tps");
            WriteFromInt((int)structure.tps, offset.ToInt32());
           
			offset = Marshal.OffsetOf(tyA, "usi");
		    WriteFromInt((int)structure.usi, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rp_seq");
            WriteFromInt((int)structure.rp_seq, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_seq");
            WriteFromInt((int)structure.rs_seq, offset.ToInt32());



            offset = Marshal.OffsetOf(tyA, "rp_flg");
            WriteFromByte((byte)structure.rp_flg, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "fbk");
            WriteFromByte((byte)structure.fbk, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "flg");
            WriteFromByte((byte)structure.flg, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_flg");
            WriteFromByte((byte)structure.rs_flg, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_deb1");
            WriteFromByte((byte)structure.rs_deb1, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_fin1");
            WriteFromByte((byte)structure.rs_fin1, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_deb2");
            WriteFromByte((byte)structure.rs_deb2, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "rs_fin2");
            WriteFromByte((byte)structure.rs_fin2, offset.ToInt32());

            offset = Marshal.OffsetOf(tyA, "tim");
            // tim goes through WriteFromDouble, matching ReadToDouble on the read side.
            WriteFromDouble((double)structure.tim, offset.ToInt32());
        }



        /// <summary>
        /// Searches by the key type cle_affaire_0, filling only its nam field. The key buffer is
        /// sized to the key type's marshalled size, and since new byte arrays start zeroed, every
        /// byte outside nam is zero.
        /// </summary>
        public bool FindRec(Cle.cle_affaire_0 structure)
        {
            byte[] buffer = null;
            Type   ty =    structure.GetType();

            //initialize the buffer
            buffer = new byte[Marshal.SizeOf(ty)];

            IntPtr offset;
            offset = Marshal.OffsetOf(ty, "nam");
            // AddToTabByte takes the buffer by ref and places nam at its offset within the key
            // type, not within the record type.
            AddToTabByte(ref buffer, (string)structure.nam, offset.ToInt32());

            // Calls the base FindRec overload that takes raw bytes. On success m_Enregistrement is
            // rebuilt from the buffer; on failure it is left as it was and false is returned.
            if (FindRec(buffer) == true)
                m_Enregistrement = ReadBufferByteToStructure();
            else
                return false;
			
            return true;
		}

        
        /// <summary>
        /// Each navigation override follows one pattern: run the base move, and decode the buffer
        /// into m_Enregistrement only when that move returns true. After a false return,
        /// m_Enregistrement still holds the last record reached.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = ReadBufferByteToStructure();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = ReadBufferByteToStructure();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = ReadBufferByteToStructure();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = ReadBufferByteToStructure();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set m_Enregistrement before calling: it is serialized into the buffer first, then the
        /// base insert runs and its result is returned unchanged.
        /// </summary>
        public override bool InsertRec()
        {
            WriteStructureToBufferByte(m_Enregistrement);

            return base.InsertRec();
       }

        /// <summary>
        /// Same order as InsertRec. When the record was loaded by a find or move, fields the caller
        /// left alone are written back with the values that were read, so only the fields the
        /// caller changed differ.
        /// </summary>
        public override bool UpdateRec()
        {
            WriteStructureToBufferByte(m_Enregistrement);
   

            return base.UpdateRec();
        }
        #endregion
    }
}
