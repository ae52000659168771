/*
 * Serializes one machine's date, name and counters as a single XML Group through an XmlTextWriter
 * supplied by the caller. The caller sets the public fields first, and AddFeedback only reads
 * them. It opens Group, writes one child element per value in a fixed order, then closes Group.
 * The writer's current position decides where the Group lands, for example as a child of an
 * element the caller already opened. Nothing here flushes or closes the writer; that stays with
 * whoever created it.
 */
using System;
using System.Xml;
using System.Globalization;
namespace Jalvavel.GardaVan
{
    /// <summary>
    /// Holds one machine's run-time counters for one date; AddFeedback writes them as one Group
    /// element.
    /// </summary>
    class RTM
    {
        public DateTime date;
        public string cnc;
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
        public double rcm1;
        public double rcm2;
        public double rcm3;
        public double rcm4;
        public double rcm5;
        public void AddFeedback(XmlTextWriter writer)
        {
            // Only the final WriteEndElement closes this element. Every child below is opened and
            // closed in a pair, so an added or removed unmatched call would shift where all later
            // elements, and the next Group, are written.
            writer.WriteStartElement("Group");
            {
                // Date and @Day receive identical text from the same format string.
                writer.WriteStartElement("Date");
                {
                    // The "s" format adds a literal Z, as in Feedback, with no conversion to UTC.
                    writer.WriteString(string.Format("{0:s}Z", this.date));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Day");
                {
                    writer.WriteString(string.Format("{0:s}Z", this.date));
                }
                writer.WriteEndElement();
                // The cnc field holds the machine name. The "@Cnc" element further down holds
                // rtm14, not this field.
                writer.WriteStartElement("@MacName");
                {
                    writer.WriteString(this.cnc);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm1");
                {
                    // All counters are doubles formatted with InvariantCulture, so 12.5 is always
                    // written as "12.5", as in Feedback.
                    writer.WriteString(this.rtm1.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // The suffix does not match the field. This element holds rtm2, and @Rtm_2 below
                // holds rtm4.
                writer.WriteStartElement("@Rtm_1");
                {
                    writer.WriteString(this.rtm2.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // First of eight elements named @Rtm, holding rtm3. Because they share a name,
                // only their position inside Group tells them apart, so the order of these blocks
                // is part of the output format.
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm3.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm_2");
                {
                    writer.WriteString(this.rtm4.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@No");
                {
                    writer.WriteString(this.rtm5.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@NsmChgT");
                {
                    writer.WriteString(this.rtm6.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // Despite its name, @Rcm holds rtm7, not one of the rcm fields written at the end.
                writer.WriteStartElement("@Rcm");
                {
                    writer.WriteString(this.rtm7.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm8.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@BrkCD");
                {
                    writer.WriteString(this.rtm9.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm10.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm2");
                {
                    writer.WriteString(this.rtm11.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // @Rtm2 holds rtm11 and @Rtm3 holds rtm12. The digits in these names are not field
                // numbers.
                writer.WriteStartElement("@Rtm3");
                {
                    writer.WriteString(this.rtm12.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // @Rtm_End holds rtm13. Seventeen more rtm values and the five rcm values still
                // follow it.
                writer.WriteStartElement("@Rtm_End");
                {
                    writer.WriteString(this.rtm13.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Cnc");
                {
                    writer.WriteString(this.rtm14.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // @Rtm15 is written twice: here with rtm15 and again after @ProgressCnt with
                // rtm25.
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
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm18.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm19.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm20.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm21");
                {
                    writer.WriteString(this.rtm21.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // @FastRtm, @ProgressRtm and @ProgressCnt hold rtm22, rtm23 and rtm24 in that
                // order.
                writer.WriteStartElement("@FastRtm");
                {
                    writer.WriteString(this.rtm22.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@ProgressRtm");
                {
                    writer.WriteString(this.rtm23.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@ProgressCnt");
                {
                    writer.WriteString(this.rtm24.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // Second @Rtm15, holding rtm25; a reader that takes the first match by name gets
                // rtm15 instead.
                writer.WriteStartElement("@Rtm15");
                {
                    writer.WriteString(this.rtm25.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm26.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // @Cnt holds rtm27, between the @Rtm for rtm26 and @Rtm28.
                writer.WriteStartElement("@Cnt");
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
                writer.WriteStartElement("@Rtm");
                {
                    writer.WriteString(this.rtm30.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                // Rcm values are written in field order, but under the names Rcm2, Rcm4, Rcm1,
                // Rcm14 and Rcm2, with no link between name and field.
                writer.WriteStartElement("@Rcm2");
                {
                    writer.WriteString(this.rcm1.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm4");
                {
                    writer.WriteString(this.rcm2.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm1");
                {
                    writer.WriteString(this.rcm3.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm14");
                {
                    writer.WriteString(this.rcm4.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
                writer.WriteStartElement("@Rcm2");
                {
                    writer.WriteString(this.rcm5.ToString(CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
            // Closes Group. When every pair above is balanced, this leaves the writer at the depth
            // it had before the call, ready for another Group or the caller's own end tag.
            writer.WriteEndElement();
        }
    }
}
