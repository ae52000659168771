/*
 * Wraps one data row as ILinkData in two layers: raw object properties that read and write through
 * the base Row indexer, and typed properties that convert those values with fallbacks. FullName
 * joins the DLL text and its order and caches the result in tv. Its setter splits such text back
 * into the two values, and NotifyPropertyChanged clears the cache on certain names.
 * GetLicenceFeature and CheckAssembly both key on the DLL text and order, GetLicenceFeature adding
 * the link type, to find a licence feature or an implementing type. SetIniOptions stores an INI
 * section as XML text in LNK_OPT.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin.Base.Properties;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Data;
using System.Linq;
using System.Xml;
using static ValvoNia.Base.Log;

namespace NormeLin.Base.Link
{
    public class Link_Row : Row, ILinkData
    {
        /// <summary>
        /// Cached FullName text. Null or whitespace means it must be rebuilt from LNK_DLL and
        /// LNK_DLL_ORD, and NotifyPropertyChanged resets it to null.
        /// </summary>
        string
            tv;
        /// <summary>
        /// The getter checks for both null and DBNull and returns 0 for either. The setter ignores
        /// negative values and leaves the stored code page as it was, so -1 is dropped while 0 is
        /// written.
        /// </summary>
        public int LNK_CODE_PAGEInt
        {
            get
            {
                return this[ed.azm(199891)] != null
                    && this[ed.azm(199891)] != DBNull.Value
                    ? Convert.ToInt32(this[ed.azm(199891)])
                    : 0;
            }
            set
            {
                if (value >= 0)
                    LNK_CODE_PAGE = value;
            }
        }

        public int Id
        {
            get
            {
                return LNK_ID.ToInt32(0);
            }
        }

        public string Name
        {
            get
            {
                return LNK_NAM.ToStringValue();
            }
        }
        /// <summary>
        /// Converts LNK_TYP to LinkType, passing LinkType.None as the fallback; SetDefaultValue
        /// stores the same None value.
        /// </summary>
        public LinkType LinkType
        {
            get
            {
                return LNK_TYP.ToEnumType(LinkType.None);
            }
        }
        public string DllName
        {
            get
            {
                return LNK_DLL.ToStringValue();
            }
        }
        /// <summary>
        /// Passes -1 rather than 0 to its conversion, the same value GetLicenceFeature and ToString
        /// use; ToString shows an order only when it is 0 or more.
        /// </summary>
        public int DllOrder
        {
            get
            {
                return LNK_DLL_ORD.ToInt32(-1) ;
            }
        }
        public bool IsAutomatic
        {
            get
            {
                return LNK_AUTO.ToBoolean(false);
            }
        }
        public string LinkDirectory
        {
            get
            {
                return LNK_DIR.ToStringValue();
            }
        }
        /// <summary>
        /// Plain pass-through to LNK_OPT, which SetIniOptions fills with XML text.
        /// </summary>
        public object Options
        {
            get
            {
                return LNK_OPT;
            }
            set
            {
                LNK_OPT = value;
            }
        }
        public int CpyId
        {
            get
            {
                return CPY_ID.ToInt32(0);
            }
        }
        public int UserId
        {
            get
            {
                return USR_ID.ToInt32(0);
            }
        }

        /// <summary>
        /// Does nothing when the row has no owning table; otherwise FactorySave runs on that table
        /// rather than on this row alone, with bAcceptChanges passed through.
        /// </summary>
        public void SaveTable(bool bAcceptChanges)
        {
            if (Table != null)
            {
                base.Table.FactorySave(bAcceptChanges);
            }
        }

        /// <summary>
        /// The raw properties from here on return and take untyped values, so a read may yield
        /// DBNull. The typed properties above wrap these with conversions. LNK_ID has no setter.
        /// </summary>
        public object LNK_ID
        {
            get { return this[ed.azm(199901)]; }
        }
        public object CPY_ID
        {
            get { return this[ed.azm(199844)]; }
            set { this[ed.azm(199868)] = value; }
        }
        public object LNK_TYP
        {
            get { return this[ed.azm(199815)]; }
            set { this[ed.azm(199823)] = value; }
        }
        public object PRC_ID
        {
            get { return this[ed.azm(199831)]; }
            set { this[ed.azm(199276)] = value; }
        }
        public object LNK_NAM
        {
            get { return this[ed.azm(199203)]; }
            set { this[ed.azm(199211)] = value; }
        }
        public object USR_ID
        {
            get { return this[ed.azm(199219)]; }
            set { this[ed.azm(199226)] = value; }
        }
        public object LNK_DLL
        {
            get { return this[ed.azm(199229)]; }
            set { this[ed.azm(199511)] = value; }
        }
        public object LNK_DLL_ORD
        {
            get { return this[ed.azm(199519)]; }
            set { this[ed.azm(199467)] = value; }
        }
        public object LNK_DIR
        {
            get { return this[ed.azm(199479)]; }
            set { this[ed.azm(199435)] = value; }
        }
        public object LNK_AUTO
        {
            get { return this[ed.azm(199455)]; }
            set { this[ed.azm(198884)] = value; }
        }
        public object LNK_GRP
        {
            get { return this[ed.azm(198893)]; }
            set { this[ed.azm(198901)] = value; }
        }
        public object LNK_VENT
        {
            get { return this[ed.azm(198909)]; }
            set { this[ed.azm(198858)] = value; }
        }
        public object LNK_DRILL
        {
            get { return this[ed.azm(198867)]; }
            set { this[ed.azm(198873)] = value; }
        }
        public object LNK_SDRILL
        {
            get { return this[ed.azm(198823)]; }
            set { this[ed.azm(198834)] = value; }
        }
        public object LNK_COMP
        {
            get { return this[ed.azm(201552)]; }
            set { this[ed.azm(201561)] = value; }
        }
        public object LNK_COMP_AUTO
        {
            get { return this[ed.azm(201527)]; }
            set { this[ed.azm(200931)] = value; }
        }
        /// <summary>
        /// Integer view of LNK_COMP; the setter stores the int back through LNK_COMP.
        /// </summary>
        public int LNK_COMP_INT
        {
            get { return LNK_COMP.ToInt32(); }
            set { LNK_COMP = value; }
        }
        /// <summary>
        /// True unless the compare column converts to ProjectCompareMode.None.
        /// </summary>
        public bool LNK_COMP_ENABLED
        {
            get { return LNK_COMP.ToEnumType(ProjectCompareMode.None) != ProjectCompareMode.None; }
        }
        public object LNK_OPT
        {
            get { return this[ed.azm(200949)]; }
            set { this[ed.azm(200957)] = value; }
        }
        public object LNK_CODE_PAGE
        {
            get { return this[ed.azm(200901)]; }
            set { this[ed.azm(200919)] = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this goes through the base Row's GetPropertyValue and
        /// SetPropertyValue instead of the indexer, with the value passed before the key.
        /// </summary>
        public object LNK_PRJ
        {
            get { return GetPropertyValue(ed.azm(200865)); }
            set { SetPropertyValue(value, ed.azm(200873)); }
        }
        public object CPY_NAM
        {
            get { return this[ed.azm(200881)]; }
        }

        /// <summary>
        /// Built lazily from LNK_DLL, plus a separator and the order when LNK_DLL_ORD holds a
        /// value. For example, DLL text A with order 3 gives A, the separator, then 3, while A with
        /// no order gives just A.
        /// </summary>
        public string FullName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tv))
                {
                    tv = LNK_DLL.ToStringValue();
                    // A null or DBNull order adds nothing, so the cache then holds the bare DLL
                    // text.
                    if (!LNK_DLL_ORD.IsNullOrDbNull())
                        tv += ed.azm(200889) + LNK_DLL_ORD.ToInt32().ToString();
                }
                return tv;
            }

            // Assigning a value equal to the cached one does nothing. Otherwise the text is split
            // at the first separator found: the part before it goes to LNK_DLL, and the rest,
            // converted to an int, goes to LNK_DLL_ORD.
            set
            {
                if (tv != value)
                {
                    tv = value;
                    string
                        dll = tv;
                    // Stays null when the text carries no order, so a previous order is
                    // overwritten rather than kept.
                    int? ord = null;
                    if (!string.IsNullOrWhiteSpace(tv))
                    {
                        int i = tv.IndexOf(ed.azm(200895));
                        // The test is i > 0 rather than i >= 0. IndexOf gives -1 when the
                        // separator is absent, and a separator at index 0 would leave an empty DLL
                        // name; in both cases the whole text becomes LNK_DLL.
                        if (i > 0)
                        {
                            dll = tv.Substring(0, i);
                            ord = tv.Substring(i + 1).ToInt32();
                        }
                    }
                    LNK_DLL = dll;
                    LNK_DLL_ORD = ord;
                }
            }
        }

        public Link_Row(DataRow dtRow) : base(dtRow) { }
        public Link_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Fills a new row with neutral modes: no link type, not automatic, no comparison.
        /// </summary>
        public override void SetDefaultValue()
        {
            LNK_TYP = (int)LinkType.None;
            LNK_AUTO = false;
            LNK_GRP = true;
            LNK_VENT = 0;
            LNK_DLL = "";
            LNK_DIR = "";
            LNK_PRJ = (int)LinkCopyMode.None;
            LNK_COMP = (int)ProjectCompareMode.None;
            LNK_SDRILL = (int)SheetDrillMode.None;
            // The drill mode is the one value here that does not start at None, false or empty; it
            // starts at AddPartsDrill.
            LNK_DRILL = (int)PieceDrillMode.AddPartsDrill;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the LNK_DLL text with one fixed value.
        /// </summary>
        public bool IsTelsazoExport()
        {
            return LNK_DLL.ToString() == ed.azm(200800);
        }

        /// <summary>
        /// Returns the first entry in Features.AllFeatures that has a Dll entry matching this row's
        /// link type, DLL file name and interface order, all three at once. When nothing matches it
        /// returns Features.NoFeature, so callers never receive null. A row without an order is
        /// looked up with -1, so it matches only Dll entries whose ItfOrd is -1.
        /// </summary>
        public Feature GetLicenceFeature()
        {
            Feature
                f;
            int
                t = LNK_TYP.ToInt32(0),
                ord = LNK_DLL_ORD.ToInt32(-1);
            string
                dll = LNK_DLL.ToString();
            // The first filter keeps Any from running on a null Dll list.
            f = Features.AllFeatures
                .Where(feature => feature.Dll != null && feature.Dll.Count > 0)
                .Where(feature => feature.Dll.Any(d => d.ImpExpType == t && d.FileName == dll && d.ItfOrd == ord)).FirstOrDefault();
            return f != null
                ? f
                : Features.NoFeature;
        }

        /// <summary>
        /// Joins two formatted parts: the id, then the name, the DLL text and an order part, which
        /// is empty when the order is below 0. Trim removes whitespace left at either end, for
        /// example when that order part is empty.
        /// </summary>
        public override string ToString()
        {
            string
                s = "";
            int
                ord = LNK_DLL_ORD.ToInt32(-1);
            s +=
                string.Format(ed.azm(200825), LNK_ID.ToStringValue())
               + string.Format(ed.azm(200741), LNK_NAM.ToString(), LNK_DLL.ToString(), ord >= 0 ? string.Format(ed.azm(201198), ord) : "")
                ;
            return s.Trim();
        }

        /// <summary>
        /// True when the DLL in the interface folder has at least one type implementing
        /// interfaceType, and either no order is set or one of those types has a link identifier
        /// equal to the order. Only a null interfaceType throws; any other exception is logged and
        /// gives false.
        /// </summary>
        public bool CheckAssembly(Type interfaceType)
        {
            if (interfaceType == null)
                throw new ArgumentNullException(ed.azm(201203));
            try
            {
                // The path is the interface folder with a trailing slash ensured, followed by the
                // DLL text.
                string
                    currentDll = StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + LNK_DLL.ToString();
                Type[]
                    types;
                Type
                    type = null;
                int
                    i;
                Log.WriteLog(LogEventType.Debug, string.Format(ed.azm(201163), currentDll), "", "");
                Log.WriteLog(LogEventType.Debug, string.Format(ed.azm(201070), interfaceType.FullName), "", "");

                types = AssemblyHelper.GetTypesInAssemblyImplementInterfaceType(currentDll, interfaceType);
                if (types == null || types.Length == 0)
                    Log.WriteLog(LogEventType.Debug, ed.azm(206579), "", "");
                else
                {
                    Log.WriteLog(LogEventType.Debug, string.Format(ed.azm(203114), types.Length), "", "");
                    // With no order set, any implementing type is accepted.
                    if (LNK_DLL_ORD.IsNullOrDbNull())
                    {
                        Log.WriteLog(LogEventType.Debug, ed.azm(203085), "", "");
                        return true;
                    }
                    Log.WriteLog(LogEventType.Debug, ed.azm(203055), "", "");
                    // The first type whose identifier from LinkAttributesHelper.GetLinkIdt equals
                    // the order wins. For example, order 2 with types whose identifiers are 1 and
                    // 2 returns true at the second type.
                    for (i = 0; i < types.Length; i++)
                    {
                        type = types[i];
                        if (LNK_DLL_ORD.ToInt32(0) == LinkAttributesHelper.GetLinkIdt(type))
                        {
                            Log.WriteLog(LogEventType.Debug, ed.azm(203026), "", "");
                            return true;
                        }
                    }
                }
                // Reached when no type implements the interface, or when none matches the order.
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Exception, string.Format(ed.azm(206550), LNK_DLL.ToString(), ex.Message), "", "");
                return false;
            }
        }

        /// <summary>
        /// Both arguments are checked first, and an empty name counts as missing. The section is
        /// copied into a new INI file under newSectionName and converted to XML through
        /// IniXmlManager. The XML text then replaces whatever LNK_OPT held before.
        /// </summary>
        public void SetIniOptions(IniSection section, string newSectionName)
        {
            // Vérifications
            if (section == null)
                throw new ArgumentNullException(ed.azm(206755));
            if (string.IsNullOrEmpty(newSectionName))
                throw new ArgumentNullException(ed.azm(206721));

            // Extrait la section de la section dans un fichier spécifique à la configuration
            IniFile
                iniFile = section.ExtractInNewFile(newSectionName);

            // Converti la section en XmlDocument
            XmlDocument
                configXml = XmlHelper.GetXmlDocument(null);
            IniXmlManager.SaveIn(iniFile, configXml);

            // Stocke la Xml dans un format texte et l'assigne dans la ligne
            LNK_OPT = XmlHelper.SetXmlDocument(configXml);
        }

        /// <summary>
        /// The base notification is raised first. One name then raises two further notifications,
        /// and either of two other names resets tv.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            if(sProp == ed.azm(206736))
            {
                NotifyPropertyChanged(ed.azm(206745));
                NotifyPropertyChanged(ed.azm(206698));
            }
            // Resetting tv forces FullName to be rebuilt from the row on its next read.
            if (sProp == ed.azm(206715) ||
                sProp == ed.azm(206060))
                tv = null;
        }
        /// <summary>
        /// An explicit interface implementation, so this State is reachable only through an
        /// ILinkData reference; it returns the base Row state.
        /// </summary>
        DataRowState ILinkData.State
        {
            get
            {
                return base.State;
            }
        }
    }
}
