/*
 * Wraps Win32 spooler and memory calls for printers. It turns spooler status bits into German
 * messages, reads a printer's level-2 info, shows the driver's document-properties dialog for a
 * WPF print queue, and moves raw DEVMODE bytes out of and back into a WinForms PrinterSettings. On
 * the normal path, each native routine opens or allocates what it needs and releases it before
 * returning. GetDevmode and SetDevmode form a pair: bytes read from one settings object can be
 * kept and later written back through SetDevmode. OpenPrinterProperties works only through
 * PrintTicket conversion and stores the result on the queue's user ticket.
 */
using System;
using System.Drawing.Printing;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa.Printing
{
    public static class PrinterHelper
    {
        /// <summary>
        /// These are DocumentProperties mode bits. DM_PROMPT shows the driver dialog, DM_OUT_BUFFER
        /// has it write the resulting DEVMODE to the output buffer, and DM_IN_BUFFER merges the
        /// input DEVMODE first.
        /// </summary>
        private const int DM_PROMPT = 4;
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_BUFFER = 8;

        /// <summary>
        /// GetPrinterInfo passes this zero-initialised to OpenPrinter, so no datatype, no DEVMODE
        /// and no access mask are requested.
        /// </summary>
        public struct PRINTER_DEFAULTS
        {
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public int DesiredAccess;
        }

        /// <summary>
        /// These are the bit values of PRINTER_INFO_2.Status. Several can be set at once, which is
        /// why GetPrinterStatusMsg tests each bit on its own.
        /// </summary>
        [Flags]
        private enum PRINTER_STATUS : uint
        {
            PS_PAUSED = 0x00000001,
            PS_ERROR = 0x00000002,
            PS_PENDING_DELETION = 0x00000004,
            PS_PAPER_JAM = 0x00000008,
            PS_PAPER_OUT = 0x00000010,
            PS_MANUAL_FEED = 0x00000020,
            PS_PAPER_PROBLEM = 0x00000040,
            PS_OFFLINE = 0x00000080,
            PS_IO_ACTIVE = 0x00000100,
            PS_BUSY = 0x00000200,
            PS_PRINTING = 0x00000400,
            PS_OUTPUT_BIN_FULL = 0x00000800,
            PS_NOT_AVAILABLE = 0x00001000,
            PS_WAITING = 0x00002000,
            PS_PROCESSING = 0x00004000,
            PS_INITIALIZING = 0x00008000,
            PS_WARMING_UP = 0x00010000,
            PS_TONER_LOW = 0x00020000,
            PS_NO_TONER = 0x00040000,
            PS_PAGE_PUNT = 0x00080000,
            PS_USER_INTERVENTION = 0x00100000,
            PS_OUT_OF_MEMORY = 0x00200000,
            PS_DOOR_OPEN = 0x00400000,
            PS_SERVER_UNKNOWN = 0x00800000,
            PS_POWER_SAVE = 0x01000000,
        }

        /// <summary>
        /// Managed mirror of the native level-2 record; field order and types must match it
        /// exactly, because GetPrinterInfo marshals the raw buffer straight into this layout.
        /// </summary>
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct PRINTER_INFO_2
        {
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pServerName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pPrinterName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pShareName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pPortName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pDriverName;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pComment;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pLocation;
            public IntPtr pDevMode;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pSepFile;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pPrintProcessor;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pDatatype;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public UInt32 Attributes;
            public UInt32 Priority;
            public UInt32 DefaultPriority;
            public UInt32 StartTime;
            public UInt32 UntilTime;
            public UInt32 Status;
            public UInt32 cJobs;
            public UInt32 AveragePPM;
        }

        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool GetPrinter ( IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int cbBuf, out int pcbNeeded );

        [System.Runtime.InteropServices.DllImport("winspool.drv", SetLastError = true)]
        static extern int ClosePrinter(IntPtr hPrinter);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool GlobalFree(IntPtr hMem);

        /// <summary>
        /// Bound to the wide-character entry point, so the device name is marshalled as UTF-16. It
        /// is called first with fMode 0 to learn the DEVMODE size, then with mode bits to fill a
        /// buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// Builds one string by appending a fixed German sentence, each ending in a space, for
        /// every PRINTER_STATUS bit set in status, in bit order. Example: 0x18 (paper jam plus
        /// paper out) yields "Papierstau. Kein Papier. ". Bits outside the enum are ignored, so a
        /// non-zero status with only such bits returns an empty string.
        /// </summary>
        public static string GetPrinterStatusMsg(uint status)
        {
            string ret = string.Empty;

            // Zero means no flag is set, so the ready message is returned without checking any
            // bit.
            if (status == 0)
                return "Drucker bereit. ";

            if((status & (uint)PRINTER_STATUS.PS_PAUSED) != 0)
                ret += "Drucker Angehalten. ";
            if ((status & (uint)PRINTER_STATUS.PS_ERROR) != 0)
                ret += "Drucker Fehler. ";
            if ((status & (uint)PRINTER_STATUS.PS_PENDING_DELETION) != 0)
                ret += "Drucker Schreibverzug. ";
            if ((status & (uint)PRINTER_STATUS.PS_PAPER_JAM) != 0)
                ret += "Papierstau. ";
            if ((status & (uint)PRINTER_STATUS.PS_PAPER_OUT) != 0)
                ret += "Kein Papier. ";
            if ((status & (uint)PRINTER_STATUS.PS_MANUAL_FEED) != 0)
                ret += "Manuelle Papieraufnahme. ";
            if ((status & (uint)PRINTER_STATUS.PS_PAPER_PROBLEM) != 0)
                ret += "Papierproblem. ";
            if ((status & (uint)PRINTER_STATUS.PS_OFFLINE) != 0)
                ret += "Offline. ";
            if ((status & (uint)PRINTER_STATUS.PS_IO_ACTIVE) != 0)
                ret += "Eingabe/Ausgabe Aktiviert. ";
            if ((status & (uint)PRINTER_STATUS.PS_BUSY) != 0)
                ret += "Besetzt. ";
            if ((status & (uint)PRINTER_STATUS.PS_PRINTING) != 0)
                ret += "Druckvorgang läuft. ";
            if ((status & (uint)PRINTER_STATUS.PS_OUTPUT_BIN_FULL) != 0)
                ret += "Auffangbehälter ist Voll. ";
            if ((status & (uint)PRINTER_STATUS.PS_NOT_AVAILABLE) != 0)
                ret += "Drucker nicht ansprechbar. ";
            if ((status & (uint)PRINTER_STATUS.PS_WAITING) != 0)
                ret += "Drucker wartet. ";
            if ((status & (uint)PRINTER_STATUS.PS_PROCESSING) != 0)
                ret += "Druckvorgang wird bearbeitet. ";
            if ((status & (uint)PRINTER_STATUS.PS_INITIALIZING) != 0)
                ret += "Drucker initialisiert sich. ";
            if ((status & (uint)PRINTER_STATUS.PS_WARMING_UP) != 0)
                ret += "Drucker wärmt sich auf. ";
            if ((status & (uint)PRINTER_STATUS.PS_TONER_LOW) != 0)
                ret += "Toner wird knapp. ";
            if ((status & (uint)PRINTER_STATUS.PS_NO_TONER) != 0)
                ret += "Kein Toner vorhanden. ";
            if ((status & (uint)PRINTER_STATUS.PS_PAGE_PUNT) != 0)
                ret += "Vollständige Seite nicht gedruckt werden. ";
            if ((status & (uint)PRINTER_STATUS.PS_USER_INTERVENTION) != 0)
                ret += "Drucker benötigt Eingriff des Benutzers. ";
            if ((status & (uint)PRINTER_STATUS.PS_OUT_OF_MEMORY) != 0)
                ret += "Kein Speicher verfügbar. ";
            if ((status & (uint)PRINTER_STATUS.PS_DOOR_OPEN) != 0)
                ret += "Drucker offen. ";
            if ((status & (uint)PRINTER_STATUS.PS_SERVER_UNKNOWN) != 0)
                ret += "Druckerdaten nicht gültig. ";
            if ((status & (uint)PRINTER_STATUS.PS_POWER_SAVE) != 0)
                ret += "Drucker im Energiesparmodus. ";
            return ret;
        }

        /// <summary>
        /// Opens the printer, asks GetPrinter for the level-2 size with a null buffer, allocates
        /// that many bytes, fetches again and marshals the result into PRINTER_INFO_2. Returns null
        /// when the size query reports nothing or the second call fails.
        /// </summary>
        public static PRINTER_INFO_2? GetPrinterInfo(string printerName)
        {
            IntPtr hPrinter;
            PRINTER_DEFAULTS defaults = new PRINTER_DEFAULTS();

            OpenPrinter(printerName, out hPrinter, ref defaults);
            int bytesNeeded;
            // With a zero-length buffer the call only reports the required size in bytesNeeded.
            GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out bytesNeeded);
            if (bytesNeeded <= 0)
            {
                ClosePrinter(hPrinter);
                return null;
            }

            // The buffer must stay allocated until PtrToStructure has read it, so it is freed only
            // after marshalling.
            IntPtr ptr = Marshal.AllocHGlobal(bytesNeeded);
            PRINTER_INFO_2? pkInfo2 = null;
            if (GetPrinter(hPrinter, 2, ptr, bytesNeeded, out bytesNeeded))
            {
                pkInfo2 = (PRINTER_INFO_2)Marshal.PtrToStructure(ptr, typeof(PRINTER_INFO_2));
            }
            Marshal.FreeHGlobal(ptr);
            ClosePrinter(hPrinter);
            return pkInfo2;
        }

        /// <summary>
        /// Converts the queue's user PrintTicket to a DEVMODE and shows the driver's
        /// document-properties dialog seeded with it. On OK it converts the edited DEVMODE back and
        /// stores it as the queue's UserPrintTicket. Only a native result of 1 returns OK; cancel
        /// or any error returns Cancel and leaves the ticket unchanged.
        /// </summary>
        public static DialogResult OpenPrinterProperties(IntPtr parentHandle, PrintQueue printQueue)
        {
            PrintTicket devMode = printQueue.UserPrintTicket;
            PrintTicketConverter ptc = new System.Printing.Interop.PrintTicketConverter(printQueue.FullName, PrintTicketConverter.MaxPrintSchemaVersion);

            // The DEVMODE byte array is pinned so its address can be handed to native code without
            // the GC moving it. The handle is released in finally.
            var ptrDevMode = System.Runtime.InteropServices.GCHandle.Alloc(ptc.ConvertPrintTicketToDevMode(devMode, BaseDevModeType.UserDefault), System.Runtime.InteropServices.GCHandleType.Pinned);
            var hDevMode = IntPtr.Zero;
            var result = 0;
            try
            {
                var gchandle = ptrDevMode.AddrOfPinnedObject();

                // With fMode 0 the call returns the number of bytes the output DEVMODE needs,
                // which sizes hDevMode.
                var sizeNeeded = DocumentProperties(parentHandle, IntPtr.Zero, printQueue.Name, IntPtr.Zero, gchandle, 0);

                hDevMode = Marshal.AllocHGlobal(sizeNeeded);

                // Merges the input DEVMODE, shows the dialog with parentHandle as owner, and
                // writes the user's choice into hDevMode.
                result = DocumentProperties(parentHandle, IntPtr.Zero, printQueue.Name, hDevMode, gchandle, DM_IN_BUFFER | DM_OUT_BUFFER | DM_PROMPT);

                // 1 is the OK result. The native buffer is copied into a managed array because the
                // converter takes bytes.
                if (result == 1)
                {
                    var buffer = new byte[sizeNeeded];
                    Marshal.Copy(hDevMode, buffer, 0, sizeNeeded);
                    var devModeData = ptc.ConvertDevModeToPrintTicket(buffer);
                    printQueue.UserPrintTicket = devModeData;
                }
            }
            finally
            {
                ptrDevMode.Free();
                // hDevMode is still IntPtr.Zero if the allocation never ran, and freeing a zero
                // pointer does nothing.
                Marshal.FreeHGlobal(hDevMode);
            }
            if (result == 1)
                return DialogResult.OK;
            else 
                return DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the driver's current DEVMODE for printerSettings into a managed array. Its length
        /// comes from a DocumentProperties size query, not from the global block's size. The result
        /// is meant to be handed back to SetDevmode.
        /// </summary>
        public static byte[] GetDevmode( IntPtr hwnd, PrinterSettings printerSettings)
        {
            int size = 0;
            byte[] DevModeArray = null;
            IntPtr hDevModeOld = (IntPtr) 0;
            IntPtr pDevMode = (IntPtr)0;

            try
            {
                // The global memory handle from GetHdevmode is this method's to free. GlobalLock
                // turns it into the pointer that the native call and the byte reads need.
                hDevModeOld = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
                pDevMode = GlobalLock(hDevModeOld);

                size = DocumentProperties(hwnd,
                  (IntPtr)0,
                  printerSettings.PrinterName,
                  (IntPtr)0,
                  pDevMode,
                  0);

                // A size of zero or less means the driver rejected the query. This exception is
                // caught below and replaced by the generic one.
                if (size <= 0)
                    throw new Exception("DocumentProperties Failed 1");

                DevModeArray = new byte[size];

                // Byte-by-byte copy of exactly size bytes from the locked block.
                for (int i = 0; i < size; i++)
                {
                    DevModeArray[i] = Marshal.ReadByte(pDevMode, i);
                }
                GlobalUnlock(hDevModeOld); //Undo the Lock Unmanged Code
                GlobalFree(hDevModeOld);
                // Zeroing the handle keeps the catch block from unlocking and freeing it a second
                // time.
                hDevModeOld = System.IntPtr.Zero;
            }

            catch (Exception)
            {
                // Only failures after the handle was obtained are rethrown, as a new generic
                // exception. If GetHdevmode itself threw, the exception is swallowed and null is
                // returned.
                if (hDevModeOld != (System.IntPtr)0)
                {
                    GlobalUnlock(hDevModeOld);
                    GlobalFree(hDevModeOld);
                    hDevModeOld = System.IntPtr.Zero;
                    throw new Exception("DocumentProperties Failed 0");
                }
            }
            return DevModeArray;
        }

        /// <summary>
        /// Writes DevModeArray over the DEVMODE block from printerSettings and applies it to both
        /// the settings and their default page settings. Precondition: the array, normally from
        /// GetDevmode for the same printer, must fit in the block GetHdevmode returns, as every
        /// byte is written at its own offset. A null array fails inside the loop and is rethrown as
        /// the generic exception.
        /// </summary>
        public static void SetDevmode (PrinterSettings printerSettings, byte[] DevModeArray )
        {
            IntPtr hDevModeOld = (IntPtr) 0;
            IntPtr pDevMode = (IntPtr)0;

            try
            {
                hDevModeOld = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
                pDevMode = GlobalLock(hDevModeOld); //Lock it to get back a pointer
                
                //Write the updated settings back to the driver.  
                for (int i = 0; i < DevModeArray.Length; i++)
                {
                    //Now Write The Settings to The DevMode object
                    Marshal.WriteByte(pDevMode, i, DevModeArray[i]);
                }
                // The block is unlocked before it is applied, and freed only after both
                // SetHdevmode calls have used it.
                GlobalUnlock(hDevModeOld); //Undo the Lock Unmanged Code
                printerSettings.SetHdevmode(hDevModeOld);  //Set The Printer Settings
                printerSettings.DefaultPageSettings.SetHdevmode(hDevModeOld);  //Set the Default PrinterDriver Settings
                GlobalFree(hDevModeOld);

            }
            catch (Exception)
            {
                // As in GetDevmode, failures after the handle exists are rethrown as a generic
                // exception, while a failure in GetHdevmode itself is swallowed.
                if (hDevModeOld != (System.IntPtr)0)
                {
                    GlobalUnlock(hDevModeOld);
                    GlobalFree(hDevModeOld);
                    hDevModeOld = System.IntPtr.Zero;
                    throw new Exception("DocumentProperties Failed 0");
                }
            }
            return;
        }

    }
}
