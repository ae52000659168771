/*
 * Converts one record layout, rec_point, between a public managed struct and the inherited
 * positional read and write helpers, placing each field at the byte offset Marshal.OffsetOf
 * reports for it. OpenFile points the base table at the file 2point4.dat inside a given folder.
 * Each successful find or move (by key 0, by key 1, first, last, next, previous) unpacks the
 * record into m_Enregistrement through xCRecToEnreg. Insert and update go the other way: the
 * caller fills m_Enregistrement, then InsertRec or UpdateRec packs it with xCEnregToRec before
 * handing over to the base. m_Enregistrement is the state these calls share, so it only reflects
 * the file after a successful positioning call, and it must be set before an insert or update.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Table wrapper for the point records. It adds no storage of its own beyond the cached struct
    /// type and the public record copy, and leaves file access to BaseTable.
    /// </summary>
    public class Point : BaseTable
    {
        /// <summary>
        /// Cached type of rec_point. It feeds Marshal.SizeOf in the constructor and every
        /// Marshal.OffsetOf lookup in both conversion methods, so reading and writing always share
        /// one layout.
        /// </summary>
        Type cp;

        /// <summary>
        /// Public copy of the current record. It is assigned only when a find or move succeeds, so
        /// after a failed call it still holds the previous record, or the default struct if no call
        /// has succeeded yet.
        /// </summary>
        public Rec.rec_point m_Enregistrement;
        /// <summary>
        /// Stores the marshaled size of rec_point in the inherited m_Enregistrement_Size. The
        /// record length therefore follows the struct's layout, and any change to rec_point's
        /// fields or marshaling attributes changes it.
        /// </summary>
        public Point()
            : base()
        {



            cp = typeof(Jalvavel.Btrieve.Data.Rec.rec_point);
            m_Enregistrement_Size = Marshal.SizeOf(cp);

        }
        /// <summary>
        /// Builds the full file name from a folder and opens it through the base class, returning
        /// the base result unchanged.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            string PathComplet = "";
            // Trim runs before the backslash test, so a folder given with trailing spaces, such as
            // "C:\data\ ", still counts as ending in a backslash. A null argument throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            // Either branch gives the same name for equivalent input: "C:\data" and "C:\data\"
            // both become "C:\data\2point4.dat". An empty string becomes "\2point4.dat".
            if (PathWithoutFileName.EndsWith("\\"))
            {
                //Le dernier caractère est bien un antislash 
                PathComplet = PathWithoutFileName + "2point4.dat";
            }
            else //Le dernier caractère n'est pas un antislash
            {
                //On rajoute en fin de chaîne de caractère un antislash
                PathComplet = PathWithoutFileName + "\\2point4.dat";
            }
            // Only the composed path reaches the base, so any success or failure reported comes
            // from BaseTable.OpenFile.
            return base.OpenFile(PathComplet);
        }
        /// <summary>
        /// Unpacks the current record into a new rec_point field by field. Each field's position
        /// comes from looking up its name in rec_point, so renaming a field in the struct without
        /// changing the string here makes Marshal.OffsetOf throw an ArgumentException at run time.
        /// </summary>
        rec_point xCRecToEnreg()
        {
            rec_point Enreg = new rec_point();
            // OffsetOf returns an IntPtr holding the byte offset within the marshaled struct. It
            // is narrowed to int because the read helpers take int positions.
            System.IntPtr Ptr = Marshal.OffsetOf(cp, "dat");
            // The first two fields are read as integers. They are the same two names that
            // cle_point_0 uses as its search key.
            Enreg.dat = ReadToInt((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "tim");
            Enreg.tim = ReadToInt((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "com");
            // The 16 passed here is the only source of this string's length, while its position
            // comes from OffsetOf. It has to agree with the width rec_point reserves for com, and
            // the same holds for dwg, ass and pce below.
            Enreg.com = ReadToString((int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "dwg");
            Enreg.dwg = ReadToString((int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "ass");
            Enreg.ass = ReadToString((int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "pce");
            Enreg.pce = ReadToString((int)Ptr, 16);
            // Four x/y pairs of doubles follow, v1 to v4. Each one is read independently at its
            // own offset, so the order of these calls does not matter.
            Ptr = Marshal.OffsetOf(cp, "v1x");
            Enreg.v1x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v1y");
            Enreg.v1y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v2x");
            Enreg.v2x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v2y");
            Enreg.v2y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v3x");
            Enreg.v3x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v3y");
            Enreg.v3y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v4x");
            Enreg.v4x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v4y");
            Enreg.v4y = ReadToDouble((int)Ptr);
            // Nine groups of x, y, z and r doubles, cp1 to cp9, follow. That makes 36 reads, each
            // at its own named offset.
            Ptr = Marshal.OffsetOf(cp, "cp1x");
            Enreg.cp1x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1y");
            Enreg.cp1y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1z");
            Enreg.cp1z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1r");
            Enreg.cp1r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2x");
            Enreg.cp2x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2y");
            Enreg.cp2y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2z");
            Enreg.cp2z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2r");
            Enreg.cp2r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3x");
            Enreg.cp3x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3y");
            Enreg.cp3y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3z");
            Enreg.cp3z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3r");
            Enreg.cp3r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4x");
            Enreg.cp4x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4y");
            Enreg.cp4y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4z");
            Enreg.cp4z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4r");
            Enreg.cp4r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5x");
            Enreg.cp5x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5y");
            Enreg.cp5y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5z");
            Enreg.cp5z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5r");
            Enreg.cp5r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6x");
            Enreg.cp6x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6y");
            Enreg.cp6y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6z");
            Enreg.cp6z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6r");
            Enreg.cp6r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7x");
            Enreg.cp7x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7y");
            Enreg.cp7y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7z");
            Enreg.cp7z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7r");
            Enreg.cp7r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8x");
            Enreg.cp8x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8y");
            Enreg.cp8y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8z");
            Enreg.cp8z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8r");
            Enreg.cp8r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9x");
            Enreg.cp9x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9y");
            Enreg.cp9y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9z");
            Enreg.cp9z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9r");
            Enreg.cp9r = ReadToDouble((int)Ptr);
            // A second run of nine x, y, z, r groups, sp1 to sp9, is read the same way.
            Ptr = Marshal.OffsetOf(cp, "sp1x");
            Enreg.sp1x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1y");
            Enreg.sp1y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1z");
            Enreg.sp1z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1r");
            Enreg.sp1r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2x");
            Enreg.sp2x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2y");
            Enreg.sp2y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2z");
            Enreg.sp2z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2r");
            Enreg.sp2r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3x");
            Enreg.sp3x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3y");
            Enreg.sp3y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3z");
            Enreg.sp3z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3r");
            Enreg.sp3r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4x");
            Enreg.sp4x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4y");
            Enreg.sp4y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4z");
            Enreg.sp4z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4r");
            Enreg.sp4r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5x");
            Enreg.sp5x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5y");
            Enreg.sp5y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5z");
            Enreg.sp5z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5r");
            Enreg.sp5r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6x");
            Enreg.sp6x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6y");
            Enreg.sp6y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6z");
            Enreg.sp6z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6r");
            Enreg.sp6r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7x");
            Enreg.sp7x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7y");
            Enreg.sp7y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7z");
            Enreg.sp7z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7r");
            Enreg.sp7r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8x");
            Enreg.sp8x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8y");
            Enreg.sp8y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8z");
            Enreg.sp8z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8r");
            Enreg.sp8r = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9x");
            Enreg.sp9x = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9y");
            Enreg.sp9y = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9z");
            Enreg.sp9z = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9r");
            Enreg.sp9r = ReadToDouble((int)Ptr);
            // Seven single doubles follow: ox, oy, oz, oa, lb, ri and rf.
            Ptr = Marshal.OffsetOf(cp, "ox");
            Enreg.ox = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oy");
            Enreg.oy = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oz");
            Enreg.oz = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oa");
            Enreg.oa = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "lb");
            Enreg.lb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "ri");
            Enreg.ri = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "rf");
            Enreg.rf = ReadToDouble((int)Ptr);
            // The zb values for sp1 to sp9 are separate fields placed after ox to rf, not inside
            // the sp groups, so their offsets lie past rf.
            Ptr = Marshal.OffsetOf(cp, "sp1zb");
            Enreg.sp1zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2zb");
            Enreg.sp2zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3zb");
            Enreg.sp3zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4zb");
            Enreg.sp4zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5zb");
            Enreg.sp5zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6zb");
            Enreg.sp6zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7zb");
            Enreg.sp7zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8zb");
            Enreg.sp8zb = ReadToDouble((int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9zb");
            Enreg.sp9zb = ReadToDouble((int)Ptr);
            // The filler is read as a 32-character string, so it travels through the struct and is
            // written back unchanged by xCEnregToRec.
            Ptr = Marshal.OffsetOf(cp, "filler");
            Enreg.filler = ReadToString((int)Ptr, 32);
            // A new struct is built on every call, so the caller gets a value that later moves do
            // not change.
            return Enreg;
        }




        /// <summary>
        /// Mirror of xCRecToEnreg that writes each field of Enreg back at its rec_point offset with
        /// the same widths. A field added to rec_point must be handled in both methods, or it will
        /// be read but never written, or the reverse.
        /// </summary>
        void xCEnregToRec(rec_point Enreg)
        {

            // The date value goes through a local before being written. The effect is the same as
            // passing Enreg.dat directly.
            int dtemp = Enreg.dat;
            System.IntPtr Ptr = Marshal.OffsetOf(cp, "dat");
            WriteFromInt(dtemp, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "tim");
            WriteFromInt(Enreg.tim, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "com");
            // The widths 16 here and 32 for the filler must match those used when reading, or a
            // record read and then updated would shift or cut these strings.
            WriteFromString(Enreg.com, (int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "dwg");
            WriteFromString(Enreg.dwg, (int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "ass");
            WriteFromString(Enreg.ass, (int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "pce");
            WriteFromString(Enreg.pce, (int)Ptr, 16);
            Ptr = Marshal.OffsetOf(cp, "v1x");
            WriteFromDouble(Enreg.v1x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v1y");
            WriteFromDouble(Enreg.v1y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v2x");
            WriteFromDouble(Enreg.v2x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v2y");
            WriteFromDouble(Enreg.v2y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v3x");
            WriteFromDouble(Enreg.v3x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v3y");
            WriteFromDouble(Enreg.v3y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v4x");
            WriteFromDouble(Enreg.v4x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "v4y");
            WriteFromDouble(Enreg.v4y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1x");
            WriteFromDouble(Enreg.cp1x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1y");
            WriteFromDouble(Enreg.cp1y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1z");
            WriteFromDouble(Enreg.cp1z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp1r");
            WriteFromDouble(Enreg.cp1r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2x");
            WriteFromDouble(Enreg.cp2x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2y");
            WriteFromDouble(Enreg.cp2y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2z");
            WriteFromDouble(Enreg.cp2z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp2r");
            WriteFromDouble(Enreg.cp2r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3x");
            WriteFromDouble(Enreg.cp3x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3y");
            WriteFromDouble(Enreg.cp3y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3z");
            WriteFromDouble(Enreg.cp3z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp3r");
            WriteFromDouble(Enreg.cp3r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4x");
            WriteFromDouble(Enreg.cp4x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4y");
            WriteFromDouble(Enreg.cp4y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4z");
            WriteFromDouble(Enreg.cp4z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp4r");
            WriteFromDouble(Enreg.cp4r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5x");
            WriteFromDouble(Enreg.cp5x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5y");
            WriteFromDouble(Enreg.cp5y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5z");
            WriteFromDouble(Enreg.cp5z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp5r");
            WriteFromDouble(Enreg.cp5r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6x");
            WriteFromDouble(Enreg.cp6x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6y");
            WriteFromDouble(Enreg.cp6y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6z");
            WriteFromDouble(Enreg.cp6z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp6r");
            WriteFromDouble(Enreg.cp6r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7x");
            WriteFromDouble(Enreg.cp7x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7y");
            WriteFromDouble(Enreg.cp7y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7z");
            WriteFromDouble(Enreg.cp7z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp7r");
            WriteFromDouble(Enreg.cp7r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8x");
            WriteFromDouble(Enreg.cp8x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8y");
            WriteFromDouble(Enreg.cp8y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8z");
            WriteFromDouble(Enreg.cp8z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp8r");
            WriteFromDouble(Enreg.cp8r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9x");
            WriteFromDouble(Enreg.cp9x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9y");
            WriteFromDouble(Enreg.cp9y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9z");
            WriteFromDouble(Enreg.cp9z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "cp9r");
            WriteFromDouble(Enreg.cp9r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1x");
            WriteFromDouble(Enreg.sp1x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1y");
            WriteFromDouble(Enreg.sp1y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1z");
            WriteFromDouble(Enreg.sp1z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1r");
            WriteFromDouble(Enreg.sp1r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2x");
            WriteFromDouble(Enreg.sp2x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2y");
            WriteFromDouble(Enreg.sp2y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2z");
            WriteFromDouble(Enreg.sp2z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2r");
            WriteFromDouble(Enreg.sp2r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3x");
            WriteFromDouble(Enreg.sp3x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3y");
            WriteFromDouble(Enreg.sp3y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3z");
            WriteFromDouble(Enreg.sp3z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3r");
            WriteFromDouble(Enreg.sp3r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4x");
            WriteFromDouble(Enreg.sp4x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4y");
            WriteFromDouble(Enreg.sp4y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4z");
            WriteFromDouble(Enreg.sp4z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4r");
            WriteFromDouble(Enreg.sp4r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5x");
            WriteFromDouble(Enreg.sp5x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5y");
            WriteFromDouble(Enreg.sp5y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5z");
            WriteFromDouble(Enreg.sp5z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5r");
            WriteFromDouble(Enreg.sp5r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6x");
            WriteFromDouble(Enreg.sp6x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6y");
            WriteFromDouble(Enreg.sp6y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6z");
            WriteFromDouble(Enreg.sp6z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6r");
            WriteFromDouble(Enreg.sp6r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7x");
            WriteFromDouble(Enreg.sp7x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7y");
            WriteFromDouble(Enreg.sp7y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7z");
            WriteFromDouble(Enreg.sp7z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7r");
            WriteFromDouble(Enreg.sp7r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8x");
            WriteFromDouble(Enreg.sp8x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8y");
            WriteFromDouble(Enreg.sp8y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8z");
            WriteFromDouble(Enreg.sp8z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8r");
            WriteFromDouble(Enreg.sp8r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9x");
            WriteFromDouble(Enreg.sp9x, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9y");
            WriteFromDouble(Enreg.sp9y, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9z");
            WriteFromDouble(Enreg.sp9z, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9r");
            WriteFromDouble(Enreg.sp9r, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "ox");
            WriteFromDouble(Enreg.ox, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oy");
            WriteFromDouble(Enreg.oy, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oz");
            WriteFromDouble(Enreg.oz, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "oa");
            WriteFromDouble(Enreg.oa, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "lb");
            WriteFromDouble(Enreg.lb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "ri");
            WriteFromDouble(Enreg.ri, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "rf");
            WriteFromDouble(Enreg.rf, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp1zb");
            WriteFromDouble(Enreg.sp1zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp2zb");
            WriteFromDouble(Enreg.sp2zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp3zb");
            WriteFromDouble(Enreg.sp3zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp4zb");
            WriteFromDouble(Enreg.sp4zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp5zb");
            WriteFromDouble(Enreg.sp5zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp6zb");
            WriteFromDouble(Enreg.sp6zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp7zb");
            WriteFromDouble(Enreg.sp7zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp8zb");
            WriteFromDouble(Enreg.sp8zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "sp9zb");
            WriteFromDouble(Enreg.sp9zb, (int)Ptr);
            Ptr = Marshal.OffsetOf(cp, "filler");
            // The filler is written last with the same 32 width used when it is read.
            WriteFromString(Enreg.filler, (int)Ptr, 32);
        }

        /// <summary>
        /// Looks up a record by key 0, built from the dat and tim integers. The key buffer is sized
        /// by the marshaled size of cle_point_0, not rec_point, and offsets come from the key type
        /// T, so the key's layout is independent of the record's.
        /// </summary>
        public bool FindRec(cle_point_0 structure)
        {
            bool Existe;
            byte[] tab=new byte [0];
            Type T=structure.GetType ();
            // The new array starts zeroed, so any bytes of cle_point_0 that the two writes below
            // do not cover reach the search as zeros.
            tab = new byte[Marshal.SizeOf (T)];
            // Each key field is copied into the byte array at its offset in cle_point_0 through
            // the ref overload of AddToTabByte.
            IntPtr Ptr = Marshal.OffsetOf(T, "dat");           AddToTabByte (ref tab , (int)structure.dat  ,(int)Ptr) ;
            Ptr = Marshal.OffsetOf(T, "tim");           AddToTabByte(ref tab, (int)structure.tim, (int)Ptr);
            // Calls the base overload that takes raw key bytes; this method only prepares the key
            // and refreshes the record.
            Existe = FindRec(tab);
            if (Existe == true)
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                // On success the record has already been unpacked into m_Enregistrement. On
                // failure it is left as it was and false is returned.
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Search on key 1, made of the four 16-byte identifiers.
        /// </summary>
        public bool FindRec(cle_point_1 structure)
        {
            // Same scheme as the key 0 search, but with the four string fields of cle_point_1. How
            // many bytes each string fills is decided by AddToTabByte.
            bool Existe;
            byte[] tab=new byte [0];
            Type T=structure.GetType ();
            tab = new byte[Marshal.SizeOf (T)];
            // Since every position is looked up by name in cle_point_1, the order of these four
            // writes does not affect the buffer. Only the struct's layout decides where each
            // string lands.
            IntPtr Ptr = Marshal.OffsetOf(T, "com");           AddToTabByte (ref tab , (string)structure.com  ,(int)Ptr) ;
            Ptr = Marshal.OffsetOf(T, "dwg");           AddToTabByte(ref tab, (string)structure.dwg, (int)Ptr);
            Ptr = Marshal.OffsetOf(T, "ass");           AddToTabByte(ref tab, (string)structure.ass, (int)Ptr);
            Ptr = Marshal.OffsetOf(T, "pce");           AddToTabByte(ref tab, (string)structure.pce, (int)Ptr);
            // The result of the base search decides whether m_Enregistrement is refreshed, exactly
            // as in the key 0 overload.
            Existe = FindRec(tab);
            if (Existe == true)
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                return true;
            }
            else
                return false;
        }





        /// <summary>
        /// The four move overrides share one pattern. They delegate the positioning to the base and
        /// unpack the new current record only when it reports success, so a failed move, such as
        /// going past the last record, leaves m_Enregistrement on the old value.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (true == base.MoveToFirstRec())
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Same pattern as MoveToFirstRec, positioned on the last record.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (true == base.MoveToLastRec())
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Same pattern, stepping forward. A false return leaves m_Enregistrement on the record
        /// that was current before the call.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (true == base.MoveToNextRec())
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Same pattern, stepping backward, with the same behaviour on failure.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (true == base.MoveToPreviousRec())
            {
                //Creation de l'eregistrement publique
                m_Enregistrement = xCRecToEnreg();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Writes whatever m_Enregistrement holds, including fields left over from the last read.
        /// The caller must set every field it cares about before calling.
        /// </summary>
        public override bool InsertRec()
        {
            //Enregistrement dans le buffer du Fichier
            xCEnregToRec(m_Enregistrement);

            // The packing has to happen before the base insert, so the base works from the bytes
            // just written. m_Enregistrement is not re-read afterwards.
            return base.InsertRec();
        }
        /// <summary>
        /// Packs every field that xCEnregToRec writes, not just changed ones. An update after a
        /// read therefore rewrites the whole record from m_Enregistrement.
        /// </summary>
        public override bool UpdateRec()
        {
            xCEnregToRec(m_Enregistrement);
            // The base result is returned as is, whether the update succeeded or failed.
            return base.UpdateRec();
        }
    }
}
