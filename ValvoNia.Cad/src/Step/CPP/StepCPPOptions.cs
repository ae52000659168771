/*
 * Holds the settings for a STEP CPP import and converts them to and from an XmlDocument by way of
 * an IniFile. GetOptions builds an ini from the fields, plus the global Param rounding and default
 * unit, and IniXmlManager saves it into a new XML document. SetOptions opens an ini from XML and
 * reloads every field from it. The properties pass straight through to the fields, so an instance
 * holds whatever a caller or the last SetOptions call put there. Values are stored as strings
 * under the sections cSIMPLIFY_DECIMAL and cSTEP_CPP_4001.
 */
using System;
using System.Resources;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using Jalvavel.Graphics.Metadata;
using System.Xml;
using System.Windows.Forms;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Step.CPP
{
    public class StepCPPOptions
    {
        /// <summary>
        /// This is the only field the constructor leaves unset, so a new instance holds
        /// default(Unite), the enum's zero value, until Unit or SetOptions assigns it.
        /// </summary>
        private Unite c_Unit;
        private double c_Precision;
        private double c_Nurbs;
        private double c_Scale;
        private bool c_DrillTransform;
        private double c_DrillTransformDiam;
        private bool c_TTransform;
        private double c_TTransformB;
        private double c_TTransformC;
        private bool c_Machine4003;
        private bool c_Layer4003;
        private string c_HPrefix4003;
        private string c_TubePrefix4003;
        private StepCppImportOptionProblem c_Nomenclature;

        public Unite Unit
        {
            get
            {
                return c_Unit;
            }
            set
            {
                c_Unit = value;
            }
        }

        public double Precision
        {
            get
            {
                return c_Precision;
            }
            set
            {
                c_Precision = value;
            }
        }

        public double Scale
        {
            get
            {
                return c_Scale;
            }
            set
            {
                c_Scale = value;
            }
        }

        public double Nurbs
        {
            get
            {
                return c_Nurbs;
            }
            set
            {
                c_Nurbs = value;
            }
        }

        public bool DrillTransform
        {
            get
            {
                return c_DrillTransform;
            }
            set
            {
                c_DrillTransform = value;
            }
        }

        public double DrillTransformDiam
        {
            get
            {
                return c_DrillTransformDiam;
            }
            set
            {
                c_DrillTransformDiam = value;
            }
        }

        public bool TTransform
        {
            get
            {
                return c_TTransform;
            }
            set
            {
                c_TTransform = value;
            }
        }

        public double TTransformB
        {
            get
            {
                return c_TTransformB;
            }
            set
            {
                c_TTransformB = value;
            }
        }

        public double TTransformC
        {
            get
            {
                return c_TTransformC;
            }
            set
            {
                c_TTransformC = value;
            }
        }

        public bool Machine4003
        {
            get
            {
                return c_Machine4003;
            }
            set
            {
                c_Machine4003 = value;
            }
        }

        public bool Layer4003
        {
            get
            {
                return c_Layer4003;
            }
            set
            {
                c_Layer4003 = value;
            }
        }

        public string HPrefix4003
        {
            get
            {
                return c_HPrefix4003;
            }
            set
            {
                c_HPrefix4003 = value;
            }
        }

        public string TubePrefix4003
        {
            get
            {
                return c_TubePrefix4003;
            }
            set
            {
                c_TubePrefix4003 = value;
            }
        }

        public StepCppImportOptionProblem Nomenclature
        {
            get
            {
                return c_Nomenclature;
            }
            set
            {
                c_Nomenclature = value;
            }
        }

        /// <summary>
        /// These defaults apply only to fresh instances. SetParamIniFile uses its own fallbacks for
        /// missing keys, so loading an ini that lacks a key does not bring back the value set here.
        /// </summary>
        public StepCPPOptions()
        {
            c_Precision = 0.500;
            c_Nurbs = 0.5;
            c_TTransformB = 0;
            c_TTransformC = 0;
            c_Scale = 1;
            c_DrillTransformDiam = 0;
            c_DrillTransform = false;
            c_TTransform = false;
            c_Machine4003 = false;
            c_Layer4003 = false;
            c_HPrefix4003 = String.Empty;
            c_TubePrefix4003 = String.Empty;
            c_Nomenclature = StepCppImportOptionProblem.None;
        }

        /// <summary>
        /// Builds a new IniFile from this object's settings, all as strings. Enum values go through
        /// Convert.ToInt32 and are written as their integer value. Doubles use ToString with no
        /// format provider, so their text follows the current culture's number formatting.
        /// </summary>
        private IniFile GetParamIniFile()
        {
            IniFile ini = new IniFile();
            // The rounding and default-unit entries come from the global Param, not from this
            // instance. SetParamIniFile reads back only the current-unit key from this section.
            ini.SetString(
                SectionsAndKeys.cSIMPLIFY_DECIMAL,
                SectionsAndKeys.cSIMPLIFY_DECIMAL_SimplifyDecimal,
                String.Format("{0}", Convert.ToInt32(Param.UnitRnd))
                );
            ini.SetString(
                SectionsAndKeys.cSIMPLIFY_DECIMAL,
                SectionsAndKeys.cSIMPLIFY_DECIMAL_UniteCourante,
                String.Format("{0}", Convert.ToInt32(c_Unit))
                );
            ini.SetString(
                SectionsAndKeys.cSIMPLIFY_DECIMAL,
                SectionsAndKeys.cSIMPLIFY_DECIMAL_UniteDefaut,
                String.Format("{0}", Convert.ToInt32(Param.UniteDefaut))
                );

            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Precision, c_Precision.ToString());
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Nurbs, c_Nurbs.ToString());
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Scale, c_Scale.ToString());
            // Each boolean is written as one of the string constants cOUI or cNON rather than as a
            // number.
            ini.SetString(
                SectionsAndKeys.cSTEP_CPP_4001,
                SectionsAndKeys.cSTEP_CPP_4001_DrillTransform,
                c_DrillTransform ? SectionsAndKeys.cOUI : SectionsAndKeys.cNON);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_DrillTransformDiam, c_DrillTransformDiam.ToString());
            ini.SetString(
                SectionsAndKeys.cSTEP_CPP_4001,
                SectionsAndKeys.cSTEP_CPP_4001_TTransform,
                c_TTransform ? SectionsAndKeys.cOUI : SectionsAndKeys.cNON);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TTransformB, c_TTransformB.ToString());
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TTransformC, c_TTransformC.ToString());
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Machine4003, c_Machine4003 ? SectionsAndKeys.cOUI : SectionsAndKeys.cNON);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Layer4003, c_Layer4003 ? SectionsAndKeys.cOUI : SectionsAndKeys.cNON);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_HPrefix4003, c_HPrefix4003);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TubePrefix4003, c_TubePrefix4003);
            ini.SetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Nomenclature, String.Format("{0}", Convert.ToInt32(c_Nomenclature)));
            return ini;
        }

        /// <summary>
        /// Overwrites all fourteen fields from the given ini, each with its own fallback value.
        /// Nothing is range-checked, so the fields take whatever the ini holds.
        /// </summary>
        private void SetParamIniFile(IniFile p_iniFile)
        {
            // The integer is cast straight to Unite. A C# enum cast does not check range, so an
            // unexpected number yields an unnamed Unite value, and the fallback 0 gives the enum's
            // zero value.
            c_Unit = (Unite)p_iniFile.GetInt(SectionsAndKeys.cSIMPLIFY_DECIMAL, SectionsAndKeys.cSIMPLIFY_DECIMAL_UniteCourante, 0);
            c_Precision = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Precision, OHelper.CST_0.ToString()).ToDouble();
            c_Nurbs = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Nurbs, OHelper.CST_0.ToString()).ToDouble();
            c_Scale = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Scale, OHelper.CST_0.ToString()).ToDouble();
            // A flag is true only when GetInt returns 1 for the key; any other result, including
            // the supplied fallback 0, gives false.
            c_DrillTransform = p_iniFile.GetInt(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_DrillTransform, 0) == 1;
            c_DrillTransformDiam = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_DrillTransformDiam, OHelper.CST_0.ToString()).ToDouble();
            c_TTransform = p_iniFile.GetInt(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TTransform, 0) == 1;
            c_TTransformB = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TTransformB, OHelper.CST_0.ToString()).ToDouble();
            c_TTransformC = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TTransformC, OHelper.CST_0.ToString()).ToDouble();
            c_Machine4003 = p_iniFile.GetInt(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Machine4003, 0) == 1;
            c_Layer4003 = p_iniFile.GetInt(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Layer4003, 0) == 1;
            // A missing prefix key yields String.Empty, the same value the constructor uses.
            c_HPrefix4003 = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_HPrefix4003, String.Empty);
            c_TubePrefix4003 = p_iniFile.GetString(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_TubePrefix4003, String.Empty);
            // This is the same unchecked integer-to-enum cast as for Unit, so the fallback 0 maps
            // to the zero value of StepCppImportOptionProblem.
            c_Nomenclature = (StepCppImportOptionProblem)p_iniFile.GetInt(SectionsAndKeys.cSTEP_CPP_4001, SectionsAndKeys.cSTEP_CPP_4001_Nomenclature, 0);
        }

        /// <summary>
        /// Each call creates a new XmlDocument from a freshly built ini, so changing this object
        /// afterwards does not alter documents already returned.
        /// </summary>
        public XmlDocument GetOptions()
        {
            XmlDocument xmlDoc = XmlHelper.GetXmlDocument(null);
            IniXmlManager.SaveIn(this.GetParamIniFile(), xmlDoc);
            return xmlDoc;
        }

        /// <summary>
        /// The options document must have a layout IniXmlManager.Open can read. Every field is
        /// replaced, so a setting absent from the XML takes SetParamIniFile's fallback instead of
        /// keeping its current value.
        /// </summary>
        public void SetOptions(XmlDocument options)
        {
            SetParamIniFile(IniXmlManager.Open(options));
        }
    }   
}
