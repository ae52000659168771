/*
 * Holds the settings of the ProdTallyWS service on top of BaseServiceParams, plus a remembered
 * list pairing employees with the workstation they last chose. EmpWscouples is a List of
 * EmpWscouple pairs with linear lookups by employee id, and the LastWorkstationList getter creates
 * it on first access, so callers never see null. The constructor fixes the recurrence interval,
 * the protection key and a dummy string, and Log appends that dummy string to the base log output.
 */
using System.Collections.Generic;
using ValvoNia.Base.Enums;


namespace TeldaRia.ServiceParams
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Only Inutile carries DataMember, so a DataContractSerializer leaves LastWorkstationList out;
    /// its XmlArray attributes take effect only with XmlSerializer.
    /// </summary>
    [DataContract]
    public class ProdTallyWSServiceParams : BaseServiceParams
    {
        #region var
        private string bidon = "";
        private EmpWscouples lastWorkstationList;
        #endregion //var

        #region public
        public ProdTallyWSServiceParams()
        {
            RecurrenceInterval = 5;
            ProtectionKeyServer = "q2i4JgcRF4IC8lKGZHPOm6GB3cTUBsCWINZVkzHd6O8=";
            Inutile = "Qu est ce que cette fichue string fait là ??";
        }


        /// <summary>
        /// Just an old attribute to remind how to store a simple variable
        /// </summary>
        [DataMember]
        [XmlElement("DummyStringParameter")]
        public string Inutile
        {
            get { return bidon; }
            set { bidon = value; }
        }

        /// <summary>
        /// list of last empl id and woekstation id they selected
        /// </summary>
        [XmlArray(ElementName = "LastWorkstations")]
        [XmlArrayItem(ElementName = "LastWorkstation")]
        public EmpWscouples LastWorkstationList
        {
            // Lazy creation also lets XmlSerializer fill this get-only collection by adding items
            // to the list the getter returns.
            get
            {
                if (lastWorkstationList == null)
                {
                    lastWorkstationList = new EmpWscouples();
                }

                return lastWorkstationList;
            }
        }
        
        public override void Log()
        {
            base.Log();
            ValvoNia.Base.Log.WriteLog(LogEventType.Info,
                string.Format("\t\tNetwork Id: {0}", bidon), "", "");
            return;
        }
        #endregion //public

    }

    public class EmpWscouples : List<EmpWscouple>
    {
        #region public


        public bool ContainsEmpl(int emplId)
        {
            foreach (var couple in this)
                if (couple.EmplId == emplId)
                    return true;
            return false;
        }


        /// <summary>
        /// Returns the workstation of the first couple for the employee, or -1 when the employee
        /// has no couple.
        /// </summary>
        public int CurrentEmplWs(int emplId)
        {
            int currWsId = -1;
            foreach (var couple in this)
            {
                if (couple.EmplId == emplId)
                {
                    currWsId = couple.WsId;
                    break;
                }
            }

            return currWsId;
        }

        /// <summary>
        /// Updates every couple with that employee id and adds nothing when there is none; new
        /// employees go through AddCouple.
        /// </summary>
        public void SetEmplWs(int emplId, int wsId)
        {
            foreach (var couple in this)
            {
                if (couple.EmplId == emplId)
                {
                    couple.WsId = wsId;
                }
            }
        }

        /// <summary>
        /// Duplicates are ignored rather than updated: AddCouple(7, 3) then AddCouple(7, 9) leaves
        /// workstation 3, whereas SetEmplWs(7, 9) would change it.
        /// </summary>
        public void AddCouple(int emplId, int wsId)
        {
            if (!ContainsEmpl(emplId))
                Add(new EmpWscouple(emplId, wsId));
        }
        #endregion //public
    }


    public class EmpWscouple
    {
        #region var

        private int emplId;
        private int wsId;

        #endregion //var

        #region public
        /// <summary>
        /// Employee id
        /// </summary>
        public int EmplId
        {
            get { return emplId; }
            set { emplId = value; }
        }


        public int WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
        #endregion //public

        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to create items while reading
        /// LastWorkstations.
        /// </summary>
        public EmpWscouple()
        {
            
            
        }


        public EmpWscouple(int emplId, int wsId)
        {
            EmplId = emplId;
            WsId = wsId;
        }
        
        
    }
}
