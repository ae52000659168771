/*
 * Holds one feedback record of text identifiers, two timestamps and many numeric values, and
 * writes it out as a single fdbk XML element. It also provides a helper that finds a process's
 * parent through the native process-information query. A caller fills the public fields of Point,
 * then calls AddFeedback with an open XmlTextWriter. AddFeedback writes the child elements in a
 * fixed order and leaves the writer open, so further records can follow. ProcessHelper shares no
 * state with the record: GetParentProcess opens the given process, reads its basic information
 * block from ntdll, and returns the parent as a Process, or null when no process with the parent's
 * id can be obtained. PlmFeedbackHelper has nothing beyond an empty constructor.
 */
namespace Sp.GardaVan
{
    using System;
    using System.Diagnostics;
    using System.Xml;

    /// <summary>
    /// Provides a way to send feedback to the PLM.
    /// </summary>
    internal class PlmFeedbackHelper
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PlmFeedbackHelper()
        {
        }
    }

    /// <summary>
    /// Represents date, front and back parts to mark
    /// </summary>
    internal class Point
    {
        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime date;
        /// <summary>
        /// This value is written by AddFeedback as the start element; date is written as the end element.
        /// </summary>
        public DateTime start;

        /// <summary>
        /// Text identifiers written right after the end timestamp, each as an element named exactly
        /// after its field. XmlTextWriter.WriteString escapes markup characters such as &lt; and
        /// &amp;, so the stored strings need no escaping beforehand.
        /// </summary>
        public string com;
        public string dwg;
        public string ass;
        public string pce;

        /// <summary>
        /// Four numbered X/Y pairs, written as V1X, V1Y through V4X, V4Y directly after the pce
        /// element.
        /// </summary>
        public double V1X;
        public double V1Y;
        public double V2X;
        public double V2Y;
        public double V3X;
        public double V3Y;
        public double V4X;
        public double V4Y;

        /// <summary>
        /// Nine numbered groups, CP1 to CP9. AddFeedback writes each group as four elements in the
        /// order XT, YT, ZT, YR, the same order as these declarations.
        /// </summary>
        public double CP1_XT;
        public double CP1_YT;
        public double CP1_ZT;
        public double CP1_YR;

        public double CP2_XT;
        public double CP2_YT;
        public double CP2_ZT;
        public double CP2_YR;

        public double CP3_XT;
        public double CP3_YT;
        public double CP3_ZT;
        public double CP3_YR;

        public double CP4_XT;
        public double CP4_YT;
        public double CP4_ZT;
        public double CP4_YR;

        public double CP5_XT;
        public double CP5_YT;
        public double CP5_ZT;
        public double CP5_YR;

        public double CP6_XT;
        public double CP6_YT;
        public double CP6_ZT;
        public double CP6_YR;

        public double CP7_XT;
        public double CP7_YT;
        public double CP7_ZT;
        public double CP7_YR;

        public double CP8_XT;
        public double CP8_YT;
        public double CP8_ZT;
        public double CP8_YR;

        public double CP9_XT;
        public double CP9_YT;
        public double CP9_ZT;
        public double CP9_YR;

        /// <summary>
        /// Nine numbered SP groups. For each group, AddFeedback writes the XT, YT and ZT values and
        /// then that group's ZA value, which is declared further down with the ZB fields.
        /// </summary>
        public double SP1_XT;
        public double SP1_YT;
        public double SP1_ZT;
        public double SP1_ZR;

        public double SP2_XT;
        public double SP2_YT;
        public double SP2_ZT;
        public double SP2_ZR;
       
        public double SP3_XT;
        public double SP3_YT;
        public double SP3_ZT;
        public double SP3_ZR;

        public double SP4_XT;
        public double SP4_YT;
        public double SP4_ZT;
        public double SP4_ZR;

        public double SP5_XT;
        public double SP5_YT;
        public double SP5_ZT;
        public double SP5_ZR;

        public double SP6_XT;
        public double SP6_YT;
        public double SP6_ZT;
        public double SP6_ZR;

        public double SP7_XT;
        public double SP7_YT;
        public double SP7_ZT;
        public double SP7_ZR;

        public double SP8_XT;
        public double SP8_YT;
        public double SP8_ZT;
        public double SP8_ZR;

        public double SP9_XT;
        public double SP9_YT;
        public double SP9_ZT;
        public double SP9_ZR;
        
        /// <summary>
        /// Written as OX, OY, OZ, OA after the last SP group and before LB.
        /// </summary>
        public double OX;
        public double OY;
        public double OZ;
        public double OA;

        /// <summary>
        /// Written as LB, RI, RF, between the OA element and the first SPn_ZB element.
        /// </summary>
        public double LB;
        public double RI;
        public double RF;

        /// <summary>
        /// ZA and ZB values are declared together here but written apart. SPn_ZA closes the nth SP
        /// group in the output, while all nine SPn_ZB values follow RF as one run, from SP1_ZB to
        /// SP9_ZB.
        /// </summary>
        public double SP1_ZA;
        public double SP1_ZB;
        public double SP2_ZA;
        public double SP2_ZB;
        public double SP3_ZA;
        public double SP3_ZB;
        public double SP4_ZA;
        public double SP4_ZB;
        public double SP5_ZA;
        public double SP5_ZB;
        public double SP6_ZA;
        public double SP6_ZB;
        public double SP7_ZA;
        public double SP7_ZB;
        public double SP8_ZA;
        public double SP8_ZB;
        public double SP9_ZA;
        public double SP9_ZB;

        /// <summary>
        /// The last four child elements of each fdbk record, written after SP9_ZB.
        /// </summary>
        public double OX2;
        public double OY2;
        public double OZ2;
        public double OA2;


        /// <summary>
        /// Appends this record to writer as one fdbk element with 106 child elements in a fixed
        /// order. Reordering or renaming the calls below changes the XML layout that any reader of
        /// the output relies on. The writer must already be at a position where an element may
        /// start, such as inside a root element. The caller keeps ownership of the writer: nothing
        /// here flushes or closes it. Field values are read at call time, so later changes to the
        /// fields do not affect text already written.
        /// </summary>
        public void AddFeedback(XmlTextWriter writer)
        {
            // Opens the wrapper that the final WriteEndElement closes, and every child is written
            // between them. An exception partway through leaves fdbk, and possibly one child,
            // still open in the writer.
            writer.WriteStartElement("fdbk");
            writer.WriteStartElement("start");
            // The G format combines the current culture's short date and long time patterns, so
            // the text depends on the thread culture and carries no fractions of a second. The end
            // element below uses the same format for date.
            writer.WriteString(string.Format("{0:G}",start));
            writer.WriteEndElement();
            writer.WriteStartElement("end");
            writer.WriteString(string.Format("{0:G}", date));
            writer.WriteEndElement();

            // The four identifier strings follow the timestamps in declaration order: com, dwg,
            // ass, pce.
            writer.WriteStartElement("com");
            writer.WriteString(com);
            writer.WriteEndElement();
            writer.WriteStartElement("dwg");
            writer.WriteString(dwg);
            writer.WriteEndElement();
            writer.WriteStartElement("ass");
            writer.WriteString(ass);
            writer.WriteEndElement();
            writer.WriteStartElement("pce");
            writer.WriteString(pce);
            writer.WriteEndElement();


            // Double.ToString() with no arguments uses the current culture. For example, 1.5 is
            // written as 1.5 under an English culture but as 1,5 under a culture whose decimal
            // separator is a comma. Every numeric element below follows the same rule.
            writer.WriteStartElement("V1X");
            writer.WriteString(V1X.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("V1Y");
            writer.WriteString(V1Y.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("V2X");
            writer.WriteString(V2X.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("V2Y");
            writer.WriteString(V2Y.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("V3X");
            writer.WriteString(V3X.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("V3Y");
            writer.WriteString(V3Y.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("V4X");
            writer.WriteString(V4X.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("V4Y");
            writer.WriteString(V4Y.ToString());
            writer.WriteEndElement();

            // The CP groups run from CP1 to CP9, each written as XT, YT, ZT, YR.
            writer.WriteStartElement("CP1_XT");
            writer.WriteString(CP1_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP1_YT");
            writer.WriteString(CP1_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP1_ZT");
            writer.WriteString(CP1_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP1_YR");
            writer.WriteString(CP1_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP2_XT");
            writer.WriteString(CP2_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP2_YT");
            writer.WriteString(CP2_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP2_ZT");
            writer.WriteString(CP2_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP2_YR");
            writer.WriteString(CP2_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP3_XT");
            writer.WriteString(CP3_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP3_YT");
            writer.WriteString(CP3_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP3_ZT");
            writer.WriteString(CP3_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP3_YR");
            writer.WriteString(CP3_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP4_XT");
            writer.WriteString(CP4_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP4_YT");
            writer.WriteString(CP4_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP4_ZT");
            writer.WriteString(CP4_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP4_YR");
            writer.WriteString(CP4_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP5_XT");
            writer.WriteString(CP5_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP5_YT");
            writer.WriteString(CP5_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP5_ZT");
            writer.WriteString(CP5_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP5_YR");
            writer.WriteString(CP5_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP6_XT");
            writer.WriteString(CP6_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP6_YT");
            writer.WriteString(CP6_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP6_ZT");
            writer.WriteString(CP6_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP6_YR");
            writer.WriteString(CP6_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP7_XT");
            writer.WriteString(CP7_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP7_YT");
            writer.WriteString(CP7_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP7_ZT");
            writer.WriteString(CP7_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP7_YR");
            writer.WriteString(CP7_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP8_XT");
            writer.WriteString(CP8_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP8_YT");
            writer.WriteString(CP8_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP8_ZT");
            writer.WriteString(CP8_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP8_YR");
            writer.WriteString(CP8_YR.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("CP9_XT");
            writer.WriteString(CP9_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP9_YT");
            writer.WriteString(CP9_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP9_ZT");
            writer.WriteString(CP9_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("CP9_YR");
            writer.WriteString(CP9_YR.ToString());
            writer.WriteEndElement();
 
            // Each SP group is written as XT, YT, ZT and then ZA. Its ZB value is held back until
            // after RF.
            writer.WriteStartElement("SP1_XT");
            writer.WriteString(SP1_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP1_YT");
            writer.WriteString(SP1_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP1_ZT");
            writer.WriteString(SP1_ZT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP1_ZA");
            writer.WriteString(SP1_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP2_XT");
            writer.WriteString(SP2_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP2_YT");
            writer.WriteString(SP2_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP2_ZT");
            writer.WriteString(SP2_ZT.ToString());
            writer.WriteEndElement();            
            writer.WriteStartElement("SP2_ZA");
            writer.WriteString(SP2_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP3_XT");
            writer.WriteString(SP3_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP3_YT");
            writer.WriteString(SP3_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP3_ZT");
            writer.WriteString(SP3_ZT.ToString());
            writer.WriteEndElement();            
            
            writer.WriteStartElement("SP3_ZA");
            writer.WriteString(SP3_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP4_XT");
            writer.WriteString(SP4_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP4_YT");
            writer.WriteString(SP4_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP4_ZT");
            writer.WriteString(SP4_ZT.ToString());
            writer.WriteEndElement();            
            
            writer.WriteStartElement("SP4_ZA");
            writer.WriteString(SP4_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP5_XT");
            writer.WriteString(SP5_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP5_YT");
            writer.WriteString(SP5_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP5_ZT");
            writer.WriteString(SP5_ZT.ToString());
            writer.WriteEndElement();            
            
            writer.WriteStartElement("SP5_ZA");
            writer.WriteString(SP5_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP6_XT");
            writer.WriteString(SP6_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP6_YT");
            writer.WriteString(SP6_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP6_ZT");
            writer.WriteString(SP6_ZT.ToString());
            writer.WriteEndElement();
            
            writer.WriteStartElement("SP6_ZA");
            writer.WriteString(SP6_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP7_XT");
            writer.WriteString(SP7_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP7_YT");
            writer.WriteString(SP7_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP7_ZT");
            writer.WriteString(SP7_ZT.ToString());
            writer.WriteEndElement();
            
            writer.WriteStartElement("SP7_ZA");
            writer.WriteString(SP7_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP8_XT");
            writer.WriteString(SP8_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP8_YT");
            writer.WriteString(SP8_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP8_ZT");
            writer.WriteString(SP8_ZT.ToString());
            writer.WriteEndElement();
            
            writer.WriteStartElement("SP8_ZA");
            writer.WriteString(SP8_ZA.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP9_XT");
            writer.WriteString(SP9_XT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP9_YT");
            writer.WriteString(SP9_YT.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("SP9_ZT");
            writer.WriteString(SP9_ZT.ToString());
            writer.WriteEndElement();
            
            writer.WriteStartElement("SP9_ZA");
            writer.WriteString(SP9_ZA.ToString());
            writer.WriteEndElement();

            // The first O group follows SP9_ZA directly.
            writer.WriteStartElement("OX");
            writer.WriteString(OX.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OY");
            writer.WriteString(OY.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OZ");
            writer.WriteString(OZ.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OA");
            writer.WriteString(OA.ToString());
            writer.WriteEndElement();
            
            // LB, RI and RF sit between the two runs of SP values: the grouped XT/YT/ZT/ZA run
            // above and the ZB run below.
            writer.WriteStartElement("LB");
            writer.WriteString(LB.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("RI");
            writer.WriteString(RI.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("RF");
            writer.WriteString(RF.ToString());
            writer.WriteEndElement();


            // SP1_ZB to SP9_ZB form one contiguous run here rather than sitting inside their SP
            // groups. A reader therefore finds them by element name or by position after RF.
            writer.WriteStartElement("SP1_ZB");
            writer.WriteString(SP1_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP2_ZB");
            writer.WriteString(SP2_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP3_ZB");
            writer.WriteString(SP3_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP4_ZB");
            writer.WriteString(SP4_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP5_ZB");
            writer.WriteString(SP5_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP6_ZB");
            writer.WriteString(SP6_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP7_ZB");
            writer.WriteString(SP7_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP8_ZB");
            writer.WriteString(SP8_ZB.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("SP9_ZB");
            writer.WriteString(SP9_ZB.ToString());
            writer.WriteEndElement();

            // OX2 to OA2 are the final children of fdbk.
            writer.WriteStartElement("OX2");
            writer.WriteString(OX2.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OY2");
            writer.WriteString(OY2.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OZ2");
            writer.WriteString(OZ2.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("OA2");

            writer.WriteString(OA2.ToString());
            writer.WriteEndElement();


            // Closes fdbk, so the next AddFeedback call on the same writer produces a sibling fdbk
            // element.
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Provides access to the process parent.
    /// </summary>
    internal class ProcessHelper
    {
        /// <summary>
        /// Defines a process basic information structure.
        /// </summary>
        public struct PROCESS_BASIC_INFORMATION
        {
            /// <summary>
            /// The field order and count must match the native basic-information block, which has
            /// six pointer-sized slots. Marshal.SizeOf therefore reports 48 bytes in a 64-bit
            /// process and 24 in a 32-bit one. That size is passed to the query as the buffer
            /// length, so adding, removing or reordering fields breaks the call.
            /// </summary>
            public IntPtr Reserved1;
            public IntPtr PebBaseAddress;
            public IntPtr Reserved2_0;
            public IntPtr Reserved2_1;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }

        /// <summary>
        /// Gets the parent process given the process id.
        /// </summary>
        /// <param name="pid">The process id.</param>
        /// <returns>The parent process</returns>
        public static Process GetParentProcess(int pid)
        {
            // Throws ArgumentException when no process with pid is running. The Process object is
            // used only to obtain a native handle for the query.
            Process process = Process.GetProcessById(pid);
            PROCESS_BASIC_INFORMATION pbi = new PROCESS_BASIC_INFORMATION();
            uint returnLength;
            // Information class 0 requests the basic-information block, and the struct is filled
            // in place through ref. Reading process.Handle opens the process and can throw when
            // access to it is refused. returnLength receives the number of bytes the native call
            // wrote.
            int status = NtQueryInformationProcess(process.Handle, 0, ref pbi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(PROCESS_BASIC_INFORMATION)), out returnLength);
            // Releases the handle immediately after the query. pbi already holds the returned
            // values, so nothing below depends on the handle staying open.
            process.Dispose();
            // Zero is the success status. Any non-zero NTSTATUS, including warning values, becomes
            // an exception whose message carries the raw number.
            if (status != 0)
            {
                throw new Exception("NtQueryInformationProcess failed -- err = " + status.ToString());
            }
            // InheritedFromUniqueProcessId holds the parent's process id, and ToInt32 converts the
            // pointer-sized value to int for the Process lookup.
            int parentId = pbi.InheritedFromUniqueProcessId.ToInt32();
            // If no process with that id is running any longer, GetProcessById throws. The catch
            // turns any exception into null, so callers must handle a null result as well as the
            // exception thrown above for a failed query.
            try
            {
                return Process.GetProcessById(parentId);
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Native entry point in ntdll. The int return value is the NTSTATUS, and the struct is
        /// passed by reference so the native side writes its values directly into pbi.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ntdll.dll")]
        private static extern int NtQueryInformationProcess(IntPtr hProcess, int processInformationClass, ref PROCESS_BASIC_INFORMATION processInformation, uint processInformationLength, out uint returnLength);
    }
}
