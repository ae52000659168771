using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.TimeCalculation.Xls;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsAssemblyInfo
    {
        private String fName;
        private int fPartDescriptionQuantity = 0;
        private double fWeight = 0;
        private double fArea = 0;
        private double fWeightNet = 0;
        private int fPartQuantity = 0;
        private String fMasterPartName;
        private double fMasterPartScribing = 0;
        private double fMasterPartScribingProbing = 0;
        private List<XlsPartAssemblyInfo> fPartInfoList;
        private XlsProfileInfo fMasterPartProfile;
        private bool fHaveMasterPart = true;

        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        public int PartDescriptionQuantity
        {
            get { return fPartDescriptionQuantity; }
            set { fPartDescriptionQuantity = value; }
        }

        public double Weight
        {
            get { return fWeight; }
            set { fWeight = value; }
        }

        public double Area
        {
            get { return fArea; }
            set { fArea = value; }
        }

        public double WeightNet
        {
            get { return fWeightNet; }
            set { fWeightNet = value; }
        }

        public int PartQuantity
        {
            get { return fPartQuantity; }
            set { fPartQuantity = value; }
        }

        public string MasterPartName
        {
            get
            {
                if (fHaveMasterPart)
                    return fMasterPartName;
                else
                    return null;
            }
            set
            {
                if (fHaveMasterPart)
                    fMasterPartName = value;
                else
                    throw new InvalidOperationException("Master part is selected but master part is not exist.");
            }
        }

        public double MasterPartScribing
        {
            get { return fMasterPartScribing; }
            set { fMasterPartScribing = value; }
        }

        public double MasterPartScribingProbing
        {
            get { return fMasterPartScribingProbing; }
            set { fMasterPartScribingProbing = value; }
        }

        public List<XlsPartAssemblyInfo> PartInfoList
        {
            get { return fPartInfoList; }
        }

        public XlsProfileInfo MasterPartProfile
        {
            get
            {
                if (fHaveMasterPart)
                    return fMasterPartProfile;
                else
                    return null;
            }
        }

        public bool HaveMasterPart
        {
            get
            {
                return fHaveMasterPart;
            }

            set
            {
                fHaveMasterPart = value;
            }
        }

        public XlsAssemblyInfo()
        {
            fPartInfoList = new List<XlsPartAssemblyInfo>();
            fMasterPartProfile = new XlsProfileInfo();
        }
    }
}
