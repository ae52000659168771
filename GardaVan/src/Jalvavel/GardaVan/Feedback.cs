/*
 * Holds one flat set of values in public fields (dates, strings, doubles and ints) and writes them
 * as a single Record element through AddFeedback. Callers fill the fields first and then pass in
 * an XmlTextWriter. The method writes most values as the text of their own child element, in a
 * fixed order coded by hand, with no attributes. The doubles it writes use the invariant culture,
 * most ints use the current culture's default format, and dates use the sortable pattern with a
 * trailing Z. Nothing is read back or validated, and opening, flushing and closing the writer are
 * left to the caller.
 */
using System;
using System.Xml;
using System.Globalization;
namespace Jalvavel.GardaVan
{
    class Feedback
    {        
        public DateTime date;
        public DateTime start;
        /// <summary>
        /// String fields stay null until the caller sets them. ope, com, dwg, ass, pce, prf and mat
        /// go through string.Format, which turns null into an empty string. typ has ToString called
        /// on it. The other strings reach WriteString unchanged.
        /// </summary>
        public string ope;
        public string typ;
        public string cnc;
        public string mef;
        public string com;
        public string dwg;
        public string ass;
        public string pce;
        public string prf;
        public string prf_cat;
        public string mat;
        public string trt;
        public string cat;
        /// <summary>
        /// Double fields default to 0, which every double written by AddFeedback renders as "0",
        /// because all of them go through the invariant culture.
        /// </summary>
        public double len;
        public double wdt;
        public double thk;
        public double pds;
        public double srf;
        /// <summary>
        /// rtm1 to rtm30 are written in three separate runs: 1 to 12 near the start, 13 to 20 after
        /// Nest, and 21 to 30 after Pl. Element order in the output follows the order of the calls,
        /// not the numbering.
        /// </summary>
        public double rtm1;
        public double rtm2;
        public double rtm3;
        public double rtm4;
        public double rtm5;
        public double rtm6;
        public double rtm7;
        public double rtm8;
        public double rtm9;
        public double rtm10;
        public double rtm11;
        public double rtm12;
        public double rtm13;
        public double rtm14;
        public double rtm15;
        public double rtm16;
        public double rtm17;
        public double rtm18;
        public double rtm19;
        public double rtm20;
        public double rtm21;
        public double rtm22;
        public double rtm23;
        public double rtm24;
        public double rtm25;
        public double rtm26;
        public double rtm27;
        public double rtm28;
        public double rtm29;
        public double rtm30;
        /// <summary>
        /// rcm1 to rcm5 are written last, as the final children of Record, in numeric order.
        /// </summary>
        public double rcm1;
        public double rcm2;
        public double rcm3;
        public double rcm4;
        public double rcm5;        
        /// <summary>
        /// Most int fields are written with the parameterless ToString, which uses the current
        /// culture. For zero and positive values that is plain digits, e.g. 42 gives "42", so only
        /// negative numbers could come out differently between cultures.
        /// </summary>
        public int per;
        public int pun;
        public int mar;
        public int cut;
        public int gru;
        public int pli;
        public int chf;
        public double chu;
        public int nbp;
        public int bon;
        public int idt;
        public double np0;
        public double hgt;
        /// <summary>
        /// qi, np, type_g, cnw and pl are ints written with plain ToString, like per and the ones
        /// around it.
        /// </summary>
        public int qi;
        public int np;
        public string nt;
        /// <summary>
        /// cust is a double and is written with the invariant culture, unlike the int fields listed
        /// next to it.
        /// </summary>
        public double cust;
        public string nest;
        public string cl;
        public string fo;
        public int type_g;
        public double tot_man;
        /// <summary>
        /// tot_man and ecr are doubles, written with ToString(CultureInfo.InvariantCulture) inside
        /// the block that follows Type_g.
        /// </summary>
        public double ecr;
        public int cnw;
        public int pl;
        public string grp;
        public string des;
        public string cbr;        
        /// <summary>
        /// Writes one Record start tag, then each child as a start tag, its text and an end tag,
        /// then closes Record. XmlTextWriter only writes forward, so the order of calls here is
        /// exactly the order of elements in the output. Moving a block moves its element. The
        /// method neither flushes nor closes the writer.
        /// </summary>
        public void AddFeedback(XmlTextWriter writer)
        {
            // The bare braces do nothing at run time; they only mirror the XML nesting. Each
            // WriteStartElement must stay paired with the WriteEndElement after its block, or
            // every later child would be nested inside the wrong parent.
            writer.WriteStartElement("Record"); 
            {
                writer.WriteStartElement("Date");
                {
                    // The "s" specifier always uses the invariant sortable pattern. A time of
                    // 14:05:09 therefore shows as T14:05:09 after the date part, then the appended
                    // Z. Fractional seconds are dropped.
                    writer.WriteString(string.Format("{0:s}Z", this.date));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Date");
                {
                    // Same field and same format as the Date element just above, so the two
                    // elements always carry identical text.
                    writer.WriteString(string.Format("{0:s}Z", this.date));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Ope");
                {
                    // string.Format with a single "{0}" returns the field's own text, or an empty
                    // string when the field is null. WriteString therefore never receives null for
                    // Ope.
                    writer.WriteString(string.Format("{0}", this.ope));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Typ");
                {
                    // ToString on a string returns that same string. When typ is null it throws
                    // NullReferenceException, which stops the method with Record and @Typ still
                    // open on the writer, so typ must be set before the call.
                    writer.WriteString(this.typ.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm1");
                {
                    // The double is formatted with InvariantCulture, so 12.5 is always written as
                    // "12.5", the same as the Len, Wdt and similar children below.
                    writer.WriteString(this.rtm1.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm2");
                {
                    // Rtm2 to Rtm12 follow the same pattern as Rtm1: each is one element holding
                    // the invariant-culture text of its double.
                    writer.WriteString(this.rtm2.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm3");
                {
                    writer.WriteString(this.rtm3.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm4");
                {
                    writer.WriteString(this.rtm4.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm5");
                {
                    writer.WriteString(this.rtm5.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm6");
                {
                    writer.WriteString(this.rtm6.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm7");
                {
                    writer.WriteString(this.rtm7.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm8");
                {
                    writer.WriteString(this.rtm8.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm9");
                {
                    writer.WriteString(this.rtm9.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm10");
                {
                    writer.WriteString(this.rtm10.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm11");
                {
                    writer.WriteString(this.rtm11.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm12");
                {
                    writer.WriteString(this.rtm12.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Com");
                {
                    // Com, Dwg, Ass, Pce, Prf and Mat all use the same null-to-empty string.Format
                    // wrapper as Ope.
                    writer.WriteString(string.Format("{0}", this.com));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Dwg");
                {
                    writer.WriteString(string.Format("{0}", this.dwg));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Ass");
                {
                    writer.WriteString(string.Format("{0}", this.ass));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Pce");
                {
                    writer.WriteString(string.Format("{0}", this.pce));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Prf");
                {
                    writer.WriteString(string.Format("{0}", this.prf));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Mat");
                {
                    writer.WriteString(string.Format("{0}", this.mat));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Trt");
                {    
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Prf_cat");
                {
                    // prf_cat is passed straight to WriteString without the string.Format wrapper
                    // used for the strings above, so a null here is handed to the writer as it is.
                    writer.WriteString(this.prf_cat);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Len");
                {
                    // string.Format with InvariantCulture gives the same text as
                    // ToString(CultureInfo.InvariantCulture). A len of 1250.75 becomes "1250.75",
                    // with a period and no group separator.
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.len));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Wdt");
                {
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.wdt));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Thk");
                {
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.thk));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cnc");
                {
                    // cnc and mef, like the later grp, des, cbr, nt, nest, cl and fo, are written
                    // as raw strings with no wrapper.
                    writer.WriteString(this.cnc);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Mef");
                {
                    writer.WriteString(this.mef);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Per");
                {
                    // per, pun and mar are ints, so ToString gives plain digits for non-negative
                    // values, e.g. 7 gives "7".
                    writer.WriteString(this.per.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Pun");
                {
                    writer.WriteString(this.pun.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Mar");
                {
                    writer.WriteString(this.mar.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cut");
                {
                    // cut is an int but goes through the invariant-culture Format. For a value
                    // such as 3 the result is "3", the same as cut.ToString() would give.
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.cut));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Gru");
                {
                    writer.WriteString(this.gru.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Pli");
                {
                    writer.WriteString(this.pli.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Chf");
                {
                    writer.WriteString(this.chf.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Chu");
                {
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Bon");
                {
                    // bon is an int written with the current culture's default format, like per.
                    writer.WriteString(this.bon.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Pds");
                {
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.chu));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Srf");
                {
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.pds));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Srf");
                {
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.srf));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Grp");
                {
                    // grp, des and cbr are raw strings written in declaration order.
                    writer.WriteString(this.grp);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Des");
                {
                    writer.WriteString(this.des);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cbr");
                {
                    writer.WriteString(this.cbr);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Idt");
                {
                    writer.WriteString("@Idt");
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Start");
                {
                    // start uses the same "s" pattern plus Z as date, so both time values share
                    // one text layout.
                    writer.WriteString(string.Format("{0:s}Z", this.start));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@DtStart");
                {
                    // Same field and same format as @Start just above, so the two elements always
                    // hold identical text.
                    writer.WriteString(string.Format("{0:s}Z", this.start));
                }
                writer.WriteEndElement();                
                // np0 is a double written with InvariantCulture, like Hgt.
                writer.WriteStartElement("@Np0");
                {
                    writer.WriteString(this.np0.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Hgt");
                {
                    // hgt uses string.Format with InvariantCulture, which gives the same digits as
                    // the ToString(CultureInfo.InvariantCulture) used for Np0.
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.hgt));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Qi");
                {
                    // qi and np are ints, formatted by the current culture in the same way as per.
                    writer.WriteString(this.qi.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Np");
                {
                    writer.WriteString(this.np.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Nt");
                {
                    // nt is written exactly as stored, with no wrapper.
                    writer.WriteString(this.nt);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cust");
                {
                    // cust is a double, so a value of 99.9 is written as "99.9" with the invariant
                    // culture, regardless of the machine's settings.
                    writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0}", this.cust));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Nest");
                {
                    // nest is written as stored, with no wrapper. The second run of rtm elements
                    // starts after it.
                    writer.WriteString(this.nest);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm13");
                {
                    // Start of the second rtm run, 13 to 20. It uses the same invariant formatting
                    // as the first run, but sits after Nest instead of next to Rtm12.
                    writer.WriteString(this.rtm13.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm14");
                {
                    writer.WriteString(this.rtm14.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm15");
                {
                    writer.WriteString(this.rtm15.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm16");
                {
                    writer.WriteString(this.rtm16.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm17");
                {
                    writer.WriteString(this.rtm17.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm18");
                {
                    writer.WriteString(this.rtm18.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm19");
                {
                    writer.WriteString(this.rtm19.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm20");
                {
                    writer.WriteString(this.rtm20.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();                
                writer.WriteStartElement("@Cl");
                {
                    // cl and fo are raw strings, passed to WriteString as they are stored.
                    writer.WriteString(this.cl);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Fo");
                {
                    writer.WriteString(this.fo);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Type_g");
                {
                    // type_g is an int written with the current culture's default format.
                    writer.WriteString(this.type_g.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Tot_man");
                {
                    // tot_man and ecr are doubles formatted with the invariant culture, so 0.5
                    // becomes "0.5" and not a comma form.
                    writer.WriteString(this.tot_man.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Ecr");
                {
                    writer.WriteString(this.ecr.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cnw");
                {
                    // cnw and pl are ints written with the parameterless ToString, like the other
                    // ints.
                    writer.WriteString(this.cnw.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Pl");
                {
                    writer.WriteString(this.pl.ToString());
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm21");
                {
                    // Start of the third rtm run, 21 to 30. It follows Pl and ends just before the
                    // rcm values.
                    writer.WriteString(this.rtm21.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm22");
                {
                    writer.WriteString(this.rtm22.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm23");
                {
                    writer.WriteString(this.rtm23.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm24");
                {
                    writer.WriteString(this.rtm24.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm25");
                {
                    writer.WriteString(this.rtm25.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm26");
                {
                    writer.WriteString(this.rtm26.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm27");
                {
                    writer.WriteString(this.rtm27.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm28");
                {
                    writer.WriteString(this.rtm28.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm29");
                {
                    writer.WriteString(this.rtm29.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm30");
                {
                    writer.WriteString(this.rtm30.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm1");
                {
                    // The rcm values use the same invariant-culture ToString as the rtm values, so
                    // 2.25 is written as "2.25".
                    writer.WriteString(this.rcm1.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm2");
                {
                    writer.WriteString(this.rcm2.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm3");
                {
                    writer.WriteString(this.rcm3.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm4");
                {
                    writer.WriteString(this.rcm4.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm5");
                {
                    writer.WriteString(this.rcm5.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();                
            }
            // Closes Record. The writer is left just after this element, ready for another record
            // or for the caller to close whatever encloses it.
            writer.WriteEndElement();
        }        
    }
}
