/*
 * Reads and writes records of the SUIVIFAB.BTR file through BaseTable, converting between the raw
 * record bytes held by the base class and the rec_suivifab struct. Each successful find or move
 * first lets the base class fetch the bytes, then decodes them field by field into
 * m_Enregistrement. InsertRec and UpdateRec go the other way: they encode m_Enregistrement into
 * the buffer and then call the base class, so callers fill that field before calling them. Every
 * byte position comes from Marshal.OffsetOf on the struct or key type, so the struct layouts fix
 * the byte layout used here.
 */
using System;

namespace Jalvavel.Btrieve.Data
{
public class SuiviFab : BaseTable
    {
        /// <summary>
        /// Struct type used for every size and offset lookup; each field name passed to OffsetOf
        /// with it must match a field of rec_suivifab exactly, or OffsetOf throws ArgumentException
        /// at run time.
        /// </summary>
        private Type dp = typeof(Jalvavel.Btrieve.Data.Rec.rec_suivifab);
        /// <summary>
        /// Current record: replaced after each successful find or move, left as it was when one
        /// fails, and read by InsertRec and UpdateRec as the data to store.
        /// </summary>
        public Jalvavel.Btrieve.Data.Rec.rec_suivifab m_Enregistrement;

        public SuiviFab()
        {
 // The inherited record size is the marshaled size of the struct, so any change to the struct's
 // fields or their declared sizes changes the record length as well.
 m_Enregistrement_Size 
                = System.Runtime.InteropServices.
                Marshal.SizeOf(dp);

        }
        /// <summary>
        /// Builds the full file name from a directory and opens it through the base class. For
        /// example, "C:\data" and "C:\data\" both become "C:\data\SUIVIFAB.BTR"; an empty string
        /// becomes "\SUIVIFAB.BTR", and a null argument throws at Trim.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming comes before the separator test, so a trailing space does not stop a
            // trailing backslash from being found.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string vFileName = "";
 // Only a backslash counts as a separator here; a path ending in "/" still gets a backslash added
 // before the file name.
 if (PathWithoutFileName.EndsWith(
                        "" +
                        "\u005c"
                    ))
            {
                vFileName = PathWithoutFileName 
                    + "SUIVIFAB.BTR";
            }
            else
            {
                vFileName = PathWithoutFileName 
                    + "" +
                    "\u005c"
                        + "SUIVIFAB.BTR";
            }
            return(base.OpenFile(vFileName));          
        }
        /// <summary>
        /// Builds a new struct from the bytes of the current record. Every field is located by its
        /// own offset, so the order of the reads has no effect; the helpers get only an offset and
        /// a length, so the bytes they read come from state held in BaseTable.
        /// </summary>
        private Jalvavel.Btrieve.Data.Rec.rec_suivifab 
            ConvertBytesTorec_suivifab()
        {
            Jalvavel.Btrieve.Data.Rec.rec_suivifab m_ReturnEnregistrement 
                = new Jalvavel.Btrieve.Data.Rec.rec_suivifab();
            System.IntPtr vStart;
            
 vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qrea");
            m_ReturnEnregistrement.qrea = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvusi");
            m_ReturnEnregistrement.penvusi = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvass");
            m_ReturnEnregistrement.qenvass = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvexp");
            m_ReturnEnregistrement.penvexp = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qtot");
            m_ReturnEnregistrement.qtot = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp, "penv");
            m_ReturnEnregistrement.penv = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qass");
            m_ReturnEnregistrement.qass = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pexp");
            m_ReturnEnregistrement.pexp = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qusi");
            m_ReturnEnregistrement.qusi = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pass");
            m_ReturnEnregistrement.pass = ReadToDouble(
                vStart.ToInt32());
            // Text fields are read with a fixed byte count: 16 for fas, job, dwg, mef and com, and
            // 28 for filler.
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"fas");
            m_ReturnEnregistrement.fas = ReadToString(
                vStart.ToInt32(),16);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"job");
            m_ReturnEnregistrement.job = ReadToString(
                vStart.ToInt32(),16);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qexp");
            m_ReturnEnregistrement.qexp = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"filler");
            m_ReturnEnregistrement.filler = ReadToString(
                vStart.ToInt32(),28);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"dwg");
            m_ReturnEnregistrement.dwg = ReadToString(
                vStart.ToInt32(),16);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"ptot");
            m_ReturnEnregistrement.ptot = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvexp");
            m_ReturnEnregistrement.qenvexp = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pusi");
            m_ReturnEnregistrement.pusi = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenv");
            m_ReturnEnregistrement.qenv = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"prea");
            m_ReturnEnregistrement.prea = ReadToDouble(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"mef");
            m_ReturnEnregistrement.mef = ReadToString(
                vStart.ToInt32(),16);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"com");
            m_ReturnEnregistrement.com = ReadToString(
                vStart.ToInt32(),16);
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvusi");
            m_ReturnEnregistrement.qenvusi = ReadToInt(
                vStart.ToInt32());
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvass");
            m_ReturnEnregistrement.penvass = ReadToDouble(
                vStart.ToInt32());
 return(m_ReturnEnregistrement);            
              
        }
        /// <summary>
        /// Writes every field of rec into the record bytes at its struct offset, with the same 16
        /// and 28 byte counts used when reading. The write order differs from the read order, which
        /// is harmless because each write is placed by offset. Nothing is returned; the encoded
        /// bytes stay in the base class state for the insert or update that follows.
        /// </summary>
        private void ConvertSuiviFabToBytes(Jalvavel.Btrieve.Data.Rec.rec_suivifab 
            rec)
        {
            string vString;
            System.IntPtr vStart;            
            
            vString = rec.mef;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"mef");
            WriteFromString(vString, vStart.ToInt32(),16);

            // vDecimal carries double values and vInteger carries int values; both are reused
            // field after field.
            double vDecimal; 
            int vInteger; 
            vDecimal = rec.prea;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"prea");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vInteger = rec.qusi;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qusi");
            WriteFromInt(vInteger, vStart.ToInt32());
            vInteger = rec.qexp;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qexp");
            WriteFromInt(vInteger, vStart.ToInt32());
            vString = rec.dwg;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"dwg");
            WriteFromString(vString, vStart.ToInt32(),16);
            vInteger = rec.qtot;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qtot");
            WriteFromInt(vInteger, vStart.ToInt32());
            vDecimal = rec.penvass;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvass");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vInteger = rec.qenvass;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvass");
            WriteFromInt(vInteger, vStart.ToInt32());
            vDecimal = rec.penvusi;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvusi");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vDecimal = rec.ptot;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"ptot");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vDecimal = rec.pusi;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pusi");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vDecimal = rec.pass;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pass");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vInteger = rec.qenv;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenv");
            WriteFromInt(vInteger, vStart.ToInt32());
            vString = rec.com;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"com");
            WriteFromString(vString, vStart.ToInt32(),16);
            vInteger = rec.qenvexp;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvexp");
            WriteFromInt(vInteger, vStart.ToInt32());
            vInteger = rec.qass;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qass");
            WriteFromInt(vInteger, vStart.ToInt32());
            vString = rec.fas;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"fas");
            WriteFromString(vString, vStart.ToInt32(),16);
            vDecimal = rec.penv;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penv");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vString = rec.job;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"job");
            WriteFromString(vString, vStart.ToInt32(),16);
            vString = rec.filler;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"filler");
            WriteFromString(vString, vStart.ToInt32(),28);
            vInteger = rec.qenvusi;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qenvusi");
            WriteFromInt(vInteger, vStart.ToInt32());
            vDecimal = rec.penvexp;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"penvexp");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vDecimal = rec.pexp;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"pexp");
            WriteFromDouble(vDecimal, vStart.ToInt32());
            vInteger = rec.qrea;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                dp,"qrea");
            WriteFromInt(vInteger, vStart.ToInt32());
            return;


        }
        /// <summary>
        /// Looks up a record by key: the key struct's five string parts are packed into a byte
        /// array sized to that struct, which is then passed to the byte[] overload of FindRec. Key
        /// bytes that no string fills stay zero, because a new array starts zeroed.
        /// </summary>
        public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_suivifab_0 structure)
        {
            byte[] rec;
            string vString;
            IntPtr vStart; 
            // Offsets here come from the key struct, not from dp, because the key has its own
            // layout, separate from the record's.
            var vStructType = structure.GetType();
            rec = new byte[System.Runtime.
                InteropServices.Marshal.SizeOf(vStructType)];

            vString = structure.job;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                    vStructType,"job");
            // AddToTabByte gets no length, so how many bytes each key part takes is decided there;
            // the offset only fixes where each part starts.
            AddToTabByte(ref rec, vString, vStart.ToInt32());
            vString = structure.fas;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                    vStructType,"fas");
            AddToTabByte(ref rec, vString, vStart.ToInt32());
            vString = structure.dwg;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                   vStructType,"dwg");
            AddToTabByte(ref rec, vString, vStart.ToInt32());
            vString = structure.mef;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                       vStructType, "mef");
            AddToTabByte(ref rec, vString, vStart.ToInt32());
            vString = structure.com;
            vStart = System.Runtime.InteropServices.Marshal.OffsetOf(
                       vStructType, "com");
            AddToTabByte(ref rec, vString, vStart.ToInt32());

            // Only a successful lookup decodes the record; when the lookup fails, m_Enregistrement
            // keeps its earlier contents and false is returned.
            if(FindRec(rec))
            { 
                m_Enregistrement = ConvertBytesTorec_suivifab();
                return(true);
            }
 return(false);
            
            
        }
        
        /// <summary>
        /// The four move methods share one pattern: the base class moves and loads the bytes, and
        /// only when it reports success is m_Enregistrement rebuilt from them.
        /// </summary>
        public override bool MoveToFirstRec()
        {
 if (base.MoveToFirstRec() == false)
                return(false);
            m_Enregistrement = ConvertBytesTorec_suivifab();
            return(true);            
        }
                
        /// <summary>
        /// Same pattern as MoveToFirstRec, for the last record.
        /// </summary>
        public override bool MoveToLastRec()
        {
 if (base.MoveToLastRec() == false)
                return(false);
            m_Enregistrement = ConvertBytesTorec_suivifab();
            return(true);
        }
        /// <summary>
        /// A false result, for example at the end of the file, returns before decoding, so
        /// m_Enregistrement still holds the record that was current before the call.
        /// </summary>
        public override bool MoveToNextRec()
        {
 
            if (base.MoveToNextRec() == false)
                return(false);
            m_Enregistrement = ConvertBytesTorec_suivifab();
            return(true);

        }
        /// <summary>
        /// Same pattern, moving backward; a failed move leaves m_Enregistrement as it was.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
 if (base.MoveToPreviousRec() == false)
                return(false);
            m_Enregistrement = ConvertBytesTorec_suivifab();
            return(true);       
        }
        
        /// <summary>
        /// Encoding must come before the base call, because the base class stores the bytes as they
        /// stand at that moment. Every field is written, so fields the caller never set go in with
        /// their default values.
        /// </summary>
        public override bool InsertRec()
        {
 ConvertSuiviFabToBytes(m_Enregistrement);
            return(base.InsertRec());
        }
        /// <summary>
        /// The whole struct is encoded again, not only changed fields, so the stored record ends up
        /// with exactly what m_Enregistrement holds when this is called.
        /// </summary>
        public override bool UpdateRec()
        {
 ConvertSuiviFabToBytes(m_Enregistrement);
            return(base.UpdateRec());
        }

    }







}
