/*
 * Describes one WS record with fifteen scalar values and four lists: three lists of feedback
 * objects and a WORKSTATIONS list of further WS instances. Because WORKSTATIONS holds the same
 * type, instances can nest into a tree of any depth. A recursive walk over that tree reaches a
 * leaf wherever a WORKSTATIONS list is null or empty. All properties are plain field wrappers, so
 * every list starts as null until a caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Az.Model
{
    public class WS
    {
        private int _TEN_ID;
        private int _PLM_WS_ID;
        private int _PLM_CPY_ID;
        private string _PLM_WS_NAM;
        private int _PLM_WS_TYP;
        /// <summary>
        /// The nullable fields from here on let null stand apart from 0 or false, and reading
        /// .Value without first checking HasValue throws InvalidOperationException.
        /// </summary>
        private int? _PLM_WS_PID;
        private byte? _PLM_WS_BRAND;
        private byte? _PLM_WS_TYP_CNC;
        /// <summary>
        /// This is held as a plain string, and nothing here parses it or checks its format.
        /// </summary>
        private string _PLM_WS_IP_ADDRESS;
        private string _PLM_WS_WINCN_VER;
        private string _PLM_WS_PEGASO_VER;
        private string _PLM_WS_CN_SERIAL;
        private int? _PLM_WS_CN_TANG;
        /// <summary>
        /// A bool? has three states (true, false and null), so a test such as == true treats null
        /// the same as false.
        /// </summary>
        private bool? _PLM_WS_HANDLING;
        private DateTime? _PLM_WS_FF_DAT_FIN;

        private List<FEEDBACK_ALR_CSL> _FEEDBACK_ALR_CSL;
        private List<FEEDBACK_FBK_CSL> _FEEDBACK_FBK_CSL;
        private List<FEEDBACK_RTM_CSL> _FEEDBACK_RTM_CSL;
        /// <summary>
        /// Each item in WORKSTATIONS is a full WS object with its own TEN_ID and PLM_CPY_ID, and
        /// nothing here requires those to match the parent's values.
        /// </summary>
        private List<WS> _WORKSTATIONS;

        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }
        public int PLM_WS_ID
        {
            get { return _PLM_WS_ID; }
            set { _PLM_WS_ID = value; }
        }
        public int PLM_CPY_ID
        {
            get { return _PLM_CPY_ID; }
            set { _PLM_CPY_ID = value; }
        }
        public string PLM_WS_NAM
        {
            get { return _PLM_WS_NAM; }
            set { _PLM_WS_NAM = value; }
        }
        public int PLM_WS_TYP
        {
            get { return _PLM_WS_TYP; }
            set { _PLM_WS_TYP = value; }
        }
        public int? PLM_WS_PID
        {
            get { return _PLM_WS_PID; }
            set { _PLM_WS_PID = value; }
        }
        public byte? PLM_WS_BRAND
        {
            get { return _PLM_WS_BRAND; }
            set { _PLM_WS_BRAND = value; }
        }
        public byte? PLM_WS_TYP_CNC
        {
            get { return _PLM_WS_TYP_CNC; }
            set { _PLM_WS_TYP_CNC = value; }
        }
        public string PLM_WS_IP_ADDRESS
        {
            get { return _PLM_WS_IP_ADDRESS; }
            set { _PLM_WS_IP_ADDRESS = value; }
        }
        public string PLM_WS_WINCN_VER
        {
            get { return _PLM_WS_WINCN_VER; }
            set { _PLM_WS_WINCN_VER = value; }
        }
        public string PLM_WS_PEGASO_VER
        {
            get { return _PLM_WS_PEGASO_VER; }
            set { _PLM_WS_PEGASO_VER = value; }
        }
        public string PLM_WS_CN_SERIAL
        {
            get { return _PLM_WS_CN_SERIAL; }
            set { _PLM_WS_CN_SERIAL = value; }
        }
        public int? PLM_WS_CN_TANG
        {
            get { return _PLM_WS_CN_TANG; }
            set { _PLM_WS_CN_TANG = value; }
        }
        public bool? PLM_WS_HANDLING
        {
            get { return _PLM_WS_HANDLING; }
            set { _PLM_WS_HANDLING = value; }
        }
        public DateTime? PLM_WS_FF_DAT_FIN
        {
            get { return _PLM_WS_FF_DAT_FIN; }
            set { _PLM_WS_FF_DAT_FIN = value; }
        }
        public List<FEEDBACK_ALR_CSL> FEEDBACK_ALR_CSL
        {
            get { return _FEEDBACK_ALR_CSL; }
            set { _FEEDBACK_ALR_CSL = value; }
        }
        public List<FEEDBACK_FBK_CSL> FEEDBACK_FBK_CSL
        {
            get { return _FEEDBACK_FBK_CSL; }
            set { _FEEDBACK_FBK_CSL = value; }
        }
        public List<FEEDBACK_RTM_CSL> FEEDBACK_RTM_CSL
        {
            get { return _FEEDBACK_RTM_CSL; }
            set { _FEEDBACK_RTM_CSL = value; }
        }
        /// <summary>
        /// The getter returns the stored list itself, so adding to or removing from it changes this
        /// WS directly.
        /// </summary>
        public List<WS> WORKSTATIONS
        {
            get { return _WORKSTATIONS; }
            set { _WORKSTATIONS = value; }
        }
    }
    
}
