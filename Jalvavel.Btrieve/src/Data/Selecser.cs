/*
 * Converts records of the selecser.BTR file between BaseTable's raw byte form and the rec_selecser
 * struct held in m_Enregistrement. The constructor stores the struct type and its marshalled size.
 * Every read or write then finds each field's byte position with Marshal.OffsetOf on that type, so
 * the struct's layout is the one description of the record. Moves and key searches call BaseTable
 * first and decode into m_Enregistrement only when it reports success. InsertRec and UpdateRec
 * encode m_Enregistrement before handing over to BaseTable, so callers fill or edit it before
 * writing and read it only after a call returned true.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Each public operation pairs a BaseTable call with either get_record after it or AddStructure
    /// before it. The two private methods visit the same fields with the same byte counts, so
    /// reading and rewriting a record go through one layout.
    /// </summary>
    public class SelecSer:BaseTable
    {        
        /// <summary>
        /// Record struct type whose field offsets drive get_record and AddStructure. The FindRec
        /// overloads declare a local of the same name holding the key type instead, so inside them
        /// every offset refers to the key struct.
        /// </summary>
        Type dc;

        /// <summary>
        /// Current record. Every successful move or search overwrites it, a failed one leaves it
        /// untouched, and InsertRec and UpdateRec read it as it stands, so it holds whatever was
        /// last loaded or assigned.
        /// </summary>
        public rec_selecser m_Enregistrement;

        public SelecSer ()
        {
            // Kept for the offset lookups, since OffsetOf needs the type together with the field
            // name on every call.
            this.dc = typeof (rec_selecser);
            // m_Enregistrement_Size is a base field set from the marshalled size of rec_selecser,
            // padding included. Adding, removing or resizing a struct field changes this value.
            this.m_Enregistrement_Size =System.Runtime.InteropServices.Marshal.SizeOf ( this.dc);
        }


        public override  bool OpenFile ( string PathWithoutFileName)
        {
            // Trimming first lets the trailing-separator test see a backslash that was followed by
            // spaces: "D:\base\ " becomes "D:\base\" and then "D:\base\selecser.BTR". A null path
            // throws here, before any file work.
            PathWithoutFileName =PathWithoutFileName.Trim();
            string st = "";
            // Only a backslash is tested. "D:\base" gains one and gives "D:\base\selecser.BTR",
            // while a path ending in a forward slash gets a backslash appended after it. An empty
            // path yields "\selecser.BTR".
            if ( PathWithoutFileName.EndsWith (@"\" ) )
            {
                st = PathWithoutFileName  + "selecser.BTR";
            }
            else
            {
                st = PathWithoutFileName  + @"\selecser.BTR";
            }
            // The result is whatever the base open reports; this override adds only the file name.
            return base.OpenFile(st);
        }


        /// <summary>
        /// Builds a fresh rec_selecser through the ReadTo helpers inherited from BaseTable. Each
        /// string is read with an explicit byte count and each number from its offset alone.
        /// Callers invoke it only after a base call returned true, so it decodes the record that
        /// call just located.
        /// </summary>
        private rec_selecser get_record()
        {
            rec_selecser item = new rec_selecser();
            IntPtr  offset;

            // OffsetOf takes the field name as a string. Renaming a rec_selecser field without
            // changing this literal still compiles, but it throws ArgumentException when a record
            // is read. The matching literal in AddStructure must change with it.
            offset= Marshal.OffsetOf  ( this.dc ,"src");
            // The 16 is the byte count read for src. It equals the count AddStructure writes, and
            // both must agree with the size the struct gives that field.
            item.src= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"fas");
            item.fas= this.ReadToString (offset.ToInt32 (), 16);

            // The three fields cmt1 to cmt3 take 32 bytes each, twice the 16 used for most short
            // strings above.
            offset= Marshal.OffsetOf  ( this.dc ,"cmt1");
            item.cmt1= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cmt2");
            item.cmt2= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cmt3");
            item.cmt3= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"app");
            item.app= this.ReadToString (offset.ToInt32 (), 16);
            // datc, timc, datm and timm are read as plain integers and handed over unconverted.
            offset= Marshal.OffsetOf  ( this.dc ,"datc");
            item.datc= this.ReadToInt (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"timc");
            item.timc= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"datm");
            item.datm= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"timm");
            item.timm= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"mod");
            item.mod= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"fic");
            item.fic= this.ReadToString (offset.ToInt32 (), 12);

            offset= Marshal.OffsetOf  ( this.dc ,"fmt");
            item.fmt= this.ReadToString (offset.ToInt32 (), 12);
            offset= Marshal.OffsetOf  ( this.dc ,"ech");
            // ReadToDouble and ReadToInt take only an offset, so the number of bytes they consume
            // is set inside the helper and not by this call.
            item.ech= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dqty");
            item.dqty= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dx1");
            item.dx1= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dx2");
            item.dx2= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"niv");
            item.niv= this.ReadToDouble (offset.ToInt32 ());

            // dwg, ass, pce and cnc are also parts of the cle_selecser_0 key. Their offsets here
            // belong to rec_selecser and are unrelated to their offsets in the key struct.
            offset= Marshal.OffsetOf  ( this.dc ,"dwg");
            item.dwg= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"ass");
            item.ass= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"pce");
            item.pce= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"cnc");
            item.cnc= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"aqty");
            item.aqty= this.ReadToInt (offset.ToInt32 ());

            // job, com and mef are key parts as well; mef appears in both key structs.
            offset= Marshal.OffsetOf  ( this.dc ,"job");
            item.job= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"com");
            item.com= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"mef");
            item.mef= this.ReadToString (offset.ToInt32 (), 16);

            // pqty is followed by fourteen doubles, wgh through chf, with the cut1 to cut4 group
            // in the middle.
            offset= Marshal.OffsetOf  ( this.dc ,"pqty");
            item.pqty= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"wgh");
            item.wgh= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"sup");
            item.sup= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pry");
            item.pry= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"tps");
            item.tps= this.ReadToDouble (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"per");
            item.per= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"gru");
            item.gru= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pop");
            item.pop= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut1");
            item.cut1= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut2");
            item.cut2= this.ReadToDouble (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"cut3");
            item.cut3= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut4");
            item.cut4= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"mar");
            item.mar= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pli");
            item.pli= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"chf");
            item.chf= this.ReadToDouble (offset.ToInt32 ());

            // rev and the five rev-prefixed fields after it each take 8 bytes, the shortest
            // strings in the record apart from fic and fmt at 12.
            offset= Marshal.OffsetOf  ( this.dc ,"rev");
            item.rev= this.ReadToString (offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revdwg");
            item.revdwg= this.ReadToString (offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revass");
            item.revass= this.ReadToString (offset.ToInt32 (), 8);

            offset= Marshal.OffsetOf  ( this.dc ,"revjob");
            item.revjob= this.ReadToString (offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revcom");
            item.revcom= this.ReadToString (offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revfas");
            item.revfas= this.ReadToString (offset.ToInt32 (), 8);

            // Read order follows the struct's field listing but has no effect on the result, since
            // each value is found by offset and not by position in the sequence.
            offset= Marshal.OffsetOf  ( this.dc ,"typ");
            item.typ= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pext");
            item.pext= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pint");
            item.pint= this.ReadToDouble (offset.ToInt32 ());
            // dia0 to dia9, qte0 to qte9 and dniv0 to dniv9 are ten-member runs read one by one.
            // Extending a run means adding the struct field plus a line here and a line in
            // AddStructure.
            offset= Marshal.OffsetOf  ( this.dc ,"dia0");
            item.dia0= this.ReadToDouble (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dia1");
            item.dia1= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia2");
            item.dia2= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia3");
            item.dia3= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia4");
            item.dia4= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia5");
            item.dia5= this.ReadToDouble (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dia6");
            item.dia6= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia7");
            item.dia7= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia8");
            item.dia8= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia9");
            item.dia9= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte0");
            item.qte0= this.ReadToInt (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"qte1");
            item.qte1= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte2");
            item.qte2= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte3");
            item.qte3= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte4");
            item.qte4= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte5");
            item.qte5= this.ReadToInt (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"qte6");
            item.qte6= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte7");
            item.qte7= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte8");
            item.qte8= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte9");
            item.qte9= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv0");
            item.dniv0= this.ReadToInt (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dniv1");
            item.dniv1= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv2");
            item.dniv2= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv3");
            item.dniv3= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv4");
            item.dniv4= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv5");
            item.dniv5= this.ReadToInt (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dniv6");
            item.dniv6= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv7");
            item.dniv7= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv8");
            item.dniv8= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv9");
            item.dniv9= this.ReadToInt (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"ord");
            item.ord= this.ReadToInt (offset.ToInt32 ());

            // uni is the only field read as a single byte.
            offset= Marshal.OffsetOf  ( this.dc ,"uni");
            item.uni= this.ReadToByte (offset.ToInt32 ());
            // From here to the end, strings and doubles alternate irregularly, so check each
            // line's helper and byte count against the struct individually.
            offset= Marshal.OffsetOf  ( this.dc ,"lcnc");
            item.lcnc= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"lusi");
            item.lusi= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cncp");
            item.cncp= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"cncn");
            item.cncn= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"qusi");
            item.qusi= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"usip");
            item.usip= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"dmef");
            item.dmef= this.ReadToString (offset.ToInt32 (), 32);

            offset= Marshal.OffsetOf  ( this.dc ,"cin");
            item.cin= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"usi");
            item.usi= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"prf");
            // prf is read with 31 bytes, unlike the 16 and 32 used for its neighbours.
            // AddStructure writes the same 31, so the two counts must change together.
            item.prf= this.ReadToString (offset.ToInt32 (), 31);
            offset= Marshal.OffsetOf  ( this.dc ,"lon");
            item.lon= this.ReadToDouble (offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"lar");
            item.lar= this.ReadToDouble (offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"fab");
            item.fab= this.ReadToString (offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"grp");
            item.grp= this.ReadToString (offset.ToInt32 (), 16);

            offset= Marshal.OffsetOf  ( this.dc ,"des");
            item.des= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"pnt");
            item.pnt= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"trt");
            item.trt= this.ReadToString (offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"mat");
            item.mat= this.ReadToString (offset.ToInt32 (), 32);

            // thk is the last field read. The caller assigns the returned struct to
            // m_Enregistrement as a whole, so a struct field with no read line here comes back as
            // its type's default.
            offset= Marshal.OffsetOf  ( this.dc ,"thk");
            item.thk= this.ReadToDouble (offset.ToInt32 ());

            return item;
        }

        /// <summary>
        /// Writes every field of item at the offsets and byte counts get_record uses, through the
        /// WriteFrom helpers inherited from BaseTable. Writing to the file is left to the base
        /// InsertRec or UpdateRec that follows.
        /// </summary>
        private void AddStructure(rec_selecser item)
        {
            IntPtr  offset;

            // Field order here mirrors get_record line for line, so comparing the two methods
            // exposes a missing or mismatched field. The order itself does not change where any
            // value lands.
            offset= Marshal.OffsetOf  ( this.dc ,"src");
            this.WriteFromString (item.src, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"fas");
            this.WriteFromString (item.fas, offset.ToInt32 (), 16);

            offset= Marshal.OffsetOf  ( this.dc ,"cmt1");
            this.WriteFromString (item.cmt1, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cmt2");
            this.WriteFromString (item.cmt2, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cmt3");
            this.WriteFromString (item.cmt3, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"app");
            this.WriteFromString (item.app, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"datc");
            // Integer fields are passed through as they are in item, with no default or range
            // check applied.
            this.WriteFromInt (item.datc, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"timc");
            this.WriteFromInt (item.timc, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"datm");
            this.WriteFromInt (item.datm, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"timm");
            this.WriteFromInt (item.timm, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"mod");
            this.WriteFromString (item.mod, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"fic");
            this.WriteFromString (item.fic, offset.ToInt32 (), 12);

            offset= Marshal.OffsetOf  ( this.dc ,"fmt");
            this.WriteFromString (item.fmt, offset.ToInt32 (), 12);
            offset= Marshal.OffsetOf  ( this.dc ,"ech");
            this.WriteFromDouble (item.ech, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dqty");
            this.WriteFromInt (item.dqty, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dx1");
            this.WriteFromDouble (item.dx1, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dx2");
            this.WriteFromDouble (item.dx2, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"niv");
            this.WriteFromDouble (item.niv, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dwg");
            this.WriteFromString (item.dwg, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"ass");
            this.WriteFromString (item.ass, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"pce");
            this.WriteFromString (item.pce, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"cnc");
            this.WriteFromString (item.cnc, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"aqty");
            this.WriteFromInt (item.aqty, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"job");
            this.WriteFromString (item.job, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"com");
            this.WriteFromString (item.com, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"mef");
            this.WriteFromString (item.mef, offset.ToInt32 (), 16);

            offset= Marshal.OffsetOf  ( this.dc ,"pqty");
            this.WriteFromInt (item.pqty, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"wgh");
            this.WriteFromDouble (item.wgh, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"sup");
            this.WriteFromDouble (item.sup, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pry");
            this.WriteFromDouble (item.pry, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"tps");
            this.WriteFromDouble (item.tps, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"per");
            this.WriteFromDouble (item.per, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"gru");
            this.WriteFromDouble (item.gru, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pop");
            this.WriteFromDouble (item.pop, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut1");
            this.WriteFromDouble (item.cut1, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut2");
            this.WriteFromDouble (item.cut2, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"cut3");
            this.WriteFromDouble (item.cut3, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"cut4");
            this.WriteFromDouble (item.cut4, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"mar");
            this.WriteFromDouble (item.mar, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pli");
            this.WriteFromDouble (item.pli, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"chf");
            this.WriteFromDouble (item.chf, offset.ToInt32 ());

            // The 8-byte fields follow the same run as in get_record.
            offset= Marshal.OffsetOf  ( this.dc ,"rev");
            this.WriteFromString (item.rev, offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revdwg");
            this.WriteFromString (item.revdwg, offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revass");
            this.WriteFromString (item.revass, offset.ToInt32 (), 8);

            offset= Marshal.OffsetOf  ( this.dc ,"revjob");
            this.WriteFromString (item.revjob, offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revcom");
            this.WriteFromString (item.revcom, offset.ToInt32 (), 8);
            offset= Marshal.OffsetOf  ( this.dc ,"revfas");
            this.WriteFromString (item.revfas, offset.ToInt32 (), 8);

            offset= Marshal.OffsetOf  ( this.dc ,"typ");
            this.WriteFromInt (item.typ, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pext");
            this.WriteFromDouble (item.pext, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"pint");
            this.WriteFromDouble (item.pint, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia0");
            this.WriteFromDouble (item.dia0, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dia1");
            this.WriteFromDouble (item.dia1, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia2");
            this.WriteFromDouble (item.dia2, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia3");
            this.WriteFromDouble (item.dia3, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia4");
            this.WriteFromDouble (item.dia4, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia5");
            this.WriteFromDouble (item.dia5, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dia6");
            this.WriteFromDouble (item.dia6, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia7");
            this.WriteFromDouble (item.dia7, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia8");
            this.WriteFromDouble (item.dia8, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dia9");
            this.WriteFromDouble (item.dia9, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte0");
            this.WriteFromInt (item.qte0, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"qte1");
            this.WriteFromInt (item.qte1, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte2");
            this.WriteFromInt (item.qte2, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte3");
            this.WriteFromInt (item.qte3, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte4");
            this.WriteFromInt (item.qte4, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte5");
            this.WriteFromInt (item.qte5, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"qte6");
            this.WriteFromInt (item.qte6, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte7");
            this.WriteFromInt (item.qte7, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte8");
            this.WriteFromInt (item.qte8, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"qte9");
            this.WriteFromInt (item.qte9, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv0");
            this.WriteFromInt (item.dniv0, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dniv1");
            this.WriteFromInt (item.dniv1, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv2");
            this.WriteFromInt (item.dniv2, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv3");
            this.WriteFromInt (item.dniv3, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv4");
            this.WriteFromInt (item.dniv4, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv5");
            this.WriteFromInt (item.dniv5, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"dniv6");
            this.WriteFromInt (item.dniv6, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv7");
            this.WriteFromInt (item.dniv7, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv8");
            this.WriteFromInt (item.dniv8, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"dniv9");
            this.WriteFromInt (item.dniv9, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"ord");
            this.WriteFromInt (item.ord, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"uni");
            // uni goes out through WriteFromByte, keeping its single-byte slot.
            this.WriteFromByte (item.uni, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"lcnc");
            this.WriteFromString (item.lcnc, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"lusi");
            this.WriteFromString (item.lusi, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"cncp");
            this.WriteFromString (item.cncp, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"cncn");
            this.WriteFromString (item.cncn, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"qusi");
            this.WriteFromDouble (item.qusi, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"usip");
            this.WriteFromString (item.usip, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"dmef");
            this.WriteFromString (item.dmef, offset.ToInt32 (), 32);

            offset= Marshal.OffsetOf  ( this.dc ,"cin");
            this.WriteFromDouble (item.cin, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"usi");
            this.WriteFromDouble (item.usi, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"prf");
            // The 31-byte count here matches the read of prf in get_record.
            this.WriteFromString (item.prf, offset.ToInt32 (), 31);
            offset= Marshal.OffsetOf  ( this.dc ,"lon");
            this.WriteFromDouble (item.lon, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( this.dc ,"lar");
            this.WriteFromDouble (item.lar, offset.ToInt32 ());

            offset= Marshal.OffsetOf  ( this.dc ,"fab");
            this.WriteFromString (item.fab, offset.ToInt32 (), 16);
            offset= Marshal.OffsetOf  ( this.dc ,"grp");
            this.WriteFromString (item.grp, offset.ToInt32 (), 16);

            offset= Marshal.OffsetOf  ( this.dc ,"des");
            this.WriteFromString (item.des, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"pnt");
            this.WriteFromString (item.pnt, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"trt");
            this.WriteFromString (item.trt, offset.ToInt32 (), 32);
            offset= Marshal.OffsetOf  ( this.dc ,"mat");
            this.WriteFromString (item.mat, offset.ToInt32 (), 32);

            offset= Marshal.OffsetOf  ( this.dc ,"thk");
            // thk closes the run. A field added to rec_selecser also needs a matching write here,
            // or this method never sets its slot.
            this.WriteFromDouble (item.thk, offset.ToInt32 ());
        }


        /// <summary>
        /// Looks up a record by the first key, which is built from nine parts copied out of the key
        /// struct. On a match it decodes the found record into m_Enregistrement and returns true;
        /// otherwise m_Enregistrement keeps its earlier value.
        /// </summary>
        public   Boolean FindRec (cle_selecser_0 structure )
        {
            byte[] tbc=null;
            Type dc = structure.GetType ();
            IntPtr  offset;

            // The key buffer is sized from the marshalled key struct and starts all zero, so any
            // byte that no part covers stays zero.
            tbc=new byte[(int)Marshal.SizeOf ( dc)];

            // Offsets come from cle_selecser_0, not rec_selecser, so each part lands where the key
            // struct places it. The alphabetical order of these calls does not matter.
            offset= Marshal.OffsetOf  ( dc ,"ass");
            // AddToTabByte is static and takes tbc by ref, so it can replace the array as well as
            // fill it.
            BaseTable.AddToTabByte (ref tbc   ,structure.ass, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"cnc");
            BaseTable.AddToTabByte (ref tbc   ,structure.cnc, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"com");
            BaseTable.AddToTabByte (ref tbc   ,structure.com, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"dwg");
            BaseTable.AddToTabByte (ref tbc   ,structure.dwg, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"fas");
            BaseTable.AddToTabByte (ref tbc   ,structure.fas, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"job");
            BaseTable.AddToTabByte (ref tbc   ,structure.job, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"mef");
            BaseTable.AddToTabByte (ref tbc   ,structure.mef, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"pce");
            BaseTable.AddToTabByte (ref tbc   ,structure.pce, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"src");
            BaseTable.AddToTabByte (ref tbc   ,structure.src, offset.ToInt32 ());

            // This calls the byte-array overload from BaseTable; the typed overloads here only
            // build its argument.
            if (this.FindRec (tbc)) 
            {
                // Decoding happens only on success, so after a false result m_Enregistrement is
                // not the match and must not be read as one.
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Follows the same flow as the first-key lookup, using a two-part key built from fab and
        /// mef of cle_selecser_1.
        /// </summary>
        public   Boolean FindRec (cle_selecser_1  structure )
        {
            byte[] tbc=null;
            Type dc=structure.GetType();
            IntPtr  offset;

            // The buffer length comes from cle_selecser_1 alone, independent of the first key's
            // size.
            tbc=new byte[(int)Marshal.SizeOf ( dc)];

            offset= Marshal.OffsetOf  ( dc ,"fab");
            BaseTable.AddToTabByte (ref tbc   ,structure.fab, offset.ToInt32 ());
            offset= Marshal.OffsetOf  ( dc ,"mef");
            BaseTable.AddToTabByte (ref tbc   ,structure.mef, offset.ToInt32 ());

            if (this.FindRec (tbc)) 
            {
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Positions on the first record through the base call and loads it into m_Enregistrement.
        /// When the base call fails, this returns false and leaves m_Enregistrement as it was.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Loads the last record on success and keeps the previous one on failure.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// A forward scan calls MoveToFirstRec, then MoveToNextRec until it returns false. Each
        /// true result leaves the newly reached record in m_Enregistrement.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Mirrors MoveToNextRec for scanning backwards from MoveToLastRec.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                this.m_Enregistrement=this.get_record  ();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Encoding must come before the base insert so that the base call sees the current field
        /// values of m_Enregistrement.
        /// </summary>
        public override bool InsertRec ()
        {
            this.AddStructure ( this.m_Enregistrement );
            return base.InsertRec ();
        }

        /// <summary>
        /// Same order for updates. Fields left untouched since the last load are encoded back with
        /// the values get_record gave them.
        /// </summary>
        public override bool UpdateRec ()
        {
            this.AddStructure ( this.m_Enregistrement );
            return base.UpdateRec ();
        }



    }
}
