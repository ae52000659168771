/*
 * Serializable record that ties an entry PLM_WS_ID to tenant TEN_ID and company PLM_CPY_ID. It
 * carries a name, type, address, version and serial strings, and several optional values. It holds
 * three child lists of FEEDBACK_ALR_CSL, FEEDBACK_FBK_CSL and FEEDBACK_RTM_CSL items. Its
 * WORKSTATIONS list holds further WS objects, so instances nest into a tree of any depth. All
 * members are DataMember properties over private fields in the FeedbackCloud namespace, and every
 * list is null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
    [DataContract(Namespace = "FeedbackCloud")]
    [Serializable]
    public class WS : ISummarizable
    {
        private int _TEN_ID;
        private int _PLM_WS_ID;
        private int _PLM_CPY_ID;
        private string _PLM_WS_NAM;
        private int _PLM_WS_TYP;
        /// <summary>
        /// The nullable fields use null for "not set", so a stored 0 or false is a real value
        /// distinct from an unset one.
        /// </summary>
        private int? _PLM_WS_PID;
        private byte? _PLM_WS_BRAND;
        private byte? _PLM_WS_TYP_CNC;
        /// <summary>
        /// Kept as free text; nothing here parses or checks the address format.
        /// </summary>
        private string _PLM_WS_IP_ADDRESS;
        private string _PLM_WS_WINCN_VER;
        private string _PLM_WS_PEGASO_VER;
        private string _PLM_WS_CN_SERIAL;
        private int? _PLM_WS_CN_TANG;
        /// <summary>
        /// bool? has three states: true, false, and null when not set.
        /// </summary>
        private bool? _PLM_WS_HANDLING;
        // Classes
        private List<FEEDBACK_ALR_CSL> _ALR_CSL;
        private List<FEEDBACK_FBK_CSL> _FBK_CSL;
        private List<FEEDBACK_RTM_CSL> _RTM_CSL;
        /// <summary>
        /// Each element is another WS with its own child lists, so the structure is recursive.
        /// </summary>
        private List<WS> _WORKSTATIONS;

        [DataMember]
        public int TEN_ID
        {
            get { return _TEN_ID; }
            set { _TEN_ID = value; }
        }

        [DataMember]
        public int PLM_WS_ID
        {
            get { return _PLM_WS_ID; }
            set { _PLM_WS_ID = value; }
        }

        [DataMember]
        public int PLM_CPY_ID
        {
            get { return _PLM_CPY_ID; }
            set { _PLM_CPY_ID = value; }
        }

        [DataMember]
        public string PLM_WS_NAM
        {
            get { return _PLM_WS_NAM; }
            set { _PLM_WS_NAM = value; }
        }

        [DataMember]
        public int PLM_WS_TYP
        {
            get { return _PLM_WS_TYP; }
            set { _PLM_WS_TYP = value; }
        }

        [DataMember]
        public int? PLM_WS_PID
        {
            get { return _PLM_WS_PID; }
            set { _PLM_WS_PID = value; }
        }

        [DataMember]
        public byte? PLM_WS_BRAND
        {
            get { return _PLM_WS_BRAND; }
            set { _PLM_WS_BRAND = value; }
        }

        [DataMember]
        public byte? PLM_WS_TYP_CNC
        {
            get { return _PLM_WS_TYP_CNC; }
            set { _PLM_WS_TYP_CNC = value; }
        }

        [DataMember]
        public string PLM_WS_IP_ADDRESS
        {
            get { return _PLM_WS_IP_ADDRESS; }
            set { _PLM_WS_IP_ADDRESS = value; }
        }

        [DataMember]
        public string PLM_WS_WINCN_VER
        {
            get { return _PLM_WS_WINCN_VER; }
            set { _PLM_WS_WINCN_VER = value; }
        }

        [DataMember]
        public string PLM_WS_PEGASO_VER
        {
            get { return _PLM_WS_PEGASO_VER; }
            set { _PLM_WS_PEGASO_VER = value; }
        }

        [DataMember]
        public string PLM_WS_CN_SERIAL
        {
            get { return _PLM_WS_CN_SERIAL; }
            set { _PLM_WS_CN_SERIAL = value; }
        }

        [DataMember]
        public int? PLM_WS_CN_TANG
        {
            get { return _PLM_WS_CN_TANG; }
            set { _PLM_WS_CN_TANG = value; }
        }

        [DataMember]
        public bool? PLM_WS_HANDLING
        {
            get { return _PLM_WS_HANDLING; }
            set { _PLM_WS_HANDLING = value; }
        }

        // Get or set the list of child alarms CSL
        [DataMember]
        public List<FEEDBACK_ALR_CSL> FEEDBACK_ALR_CSL
        {
            get { return _ALR_CSL; }
            set { _ALR_CSL = value; }
        }

        // Get or set the list of child feedbacks CSL
        [DataMember]
        public List<FEEDBACK_FBK_CSL> FEEDBACK_FBK_CSL
        {
            get { return _FBK_CSL; }
            set { _FBK_CSL = value; }
        }

        // Get or set the list of child real times CSL
        [DataMember]
        public List<FEEDBACK_RTM_CSL> FEEDBACK_RTM_CSL
        {
            get { return _RTM_CSL; }
            set { _RTM_CSL = value; }
        }

        [DataMember]
        public List<WS> WORKSTATIONS
        {
            // The data contract does not set IsReference, so serialization follows this list
            // recursively. A WS reachable from its own WORKSTATIONS list makes serialization fail,
            // so the tree must have no cycles.
            get { return _WORKSTATIONS; }
            set { _WORKSTATIONS = value; }
        }
    }
}
