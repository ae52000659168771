/*
 * Maps the fixed-layout rec_phase record onto a Btrieve table handled by BaseTable, keeping the
 * current row in m_Enregistrement. Field positions come from Marshal.OffsetOf on rec_phase, so the
 * struct layout and the string lengths used here must agree. A successful cursor move or key
 * search decodes the inherited record buffer into m_Enregistrement, and InsertRec and UpdateRec
 * encode it back before calling the base class.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    public class Phase : BaseTable
    {
        #region "Attributs"

        /// <summary>
        /// This is the current row. It is overwritten only after a successful read, so callers edit
        /// it and then call InsertRec or UpdateRec to store it.
        /// </summary>
        public rec_phase m_Enregistrement;

        Type TypeStructure;

        #endregion


        #region "Constructeur"

        public Phase()
        {
            TypeStructure = typeof(rec_phase);
            // The marshalled size of rec_phase becomes the inherited record size, so any change to
            // the struct also changes the record length.
            m_Enregistrement_Size = Marshal.SizeOf(TypeStructure);
        }

        #endregion


        #region "Gestion du fichier"

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first lets a path with surrounding spaces still pass the folder test below.
            // A null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string NomFichier = "";
            // The name is appended directly, so the folder needs a trailing backslash:
            // "C:\App\TradUSI\" gives "C:\App\TradUSI\142PHASE.BTR", while "C:\App\TradUSI" fails
            // this case-sensitive test and gives "C:\App\TradUSIETIPHASE.BTR".
            if (PathWithoutFileName.EndsWith("\\TradUSI\\"))
            {
                NomFichier = PathWithoutFileName + "142PHASE.BTR";
            }
            else
            {
                NomFichier = PathWithoutFileName + "ETIPHASE.BTR";
            }

            return base.OpenFile(NomFichier);
        }

        #endregion


        #region "Fonction"

        /// <summary>
        /// Reads each field at its marshalled offset. The widths 16, 32, 16 and 56 must match
        /// rec_phase's layout, and ConvertToBytes must be kept in step with them.
        /// </summary>
        private rec_phase ConvertFromBytes()
        {
            rec_phase structure = new rec_phase();

            IntPtr oIntPtr;

            oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            structure.com = ReadToString(oIntPtr.ToInt32(), 16);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "cre");
            structure.cre = ReadToInt(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "des");
            structure.des = ReadToString(oIntPtr.ToInt32(), 32);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "nam");
            structure.nam = ReadToString(oIntPtr.ToInt32(), 16);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "filler");
            structure.filler = ReadToString(oIntPtr.ToInt32(), 56);

            return structure;
        }

        private void ConvertToBytes(rec_phase structure)
        {
            string comValue = structure.com;
            IntPtr oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            WriteFromString(comValue, oIntPtr.ToInt32(), 16);

            string fillerValue = structure.filler;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "filler");
            WriteFromString(fillerValue, oIntPtr.ToInt32(), 56);

            string desValue = structure.des;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "des");
            WriteFromString(desValue, oIntPtr.ToInt32(), 32);

            int creValue = structure.cre;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "cre");
            WriteFromInt(creValue, oIntPtr.ToInt32());

            string namValue = structure.nam;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "nam");
            WriteFromString(namValue, oIntPtr.ToInt32(), 16);
        }

        /// <summary>
        /// Searches by key 0. The nam and com values are placed into a zeroed buffer laid out like
        /// cle_phase_0. On success the found row replaces m_Enregistrement, and on failure it keeps
        /// its old value.
        /// </summary>
        public bool FindRec(cle_phase_0 structure)
        {
            byte[] structBytes = null;
            // This local hides the field, so the offsets below come from the key struct and not
            // from rec_phase.
            Type TypeStructure = structure.GetType();

            structBytes = new byte[Marshal.SizeOf(TypeStructure)];

            string namValue = structure.nam;
            System.IntPtr oIntPtr = Marshal.OffsetOf(TypeStructure, "nam");
            BaseTable.AddToTabByte(ref structBytes, namValue, oIntPtr.ToInt32());

            string comValue = structure.com;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            BaseTable.AddToTabByte(ref structBytes, comValue, oIntPtr.ToInt32());

            if (this.FindRec(structBytes))
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        #endregion


        #region "Override"

        /// <summary>
        /// Each move override decodes the buffer only when the base move succeeds. A failed move
        /// returns false and leaves the previous row in m_Enregistrement.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool InsertRec()
        {
            // Encoding comes first so that the base call works on the current m_Enregistrement and
            // not on the buffer left by the last read.
            ConvertToBytes(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            ConvertToBytes(m_Enregistrement);
            return base.UpdateRec();
        }

        #endregion
    }
}
