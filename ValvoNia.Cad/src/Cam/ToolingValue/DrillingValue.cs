using System;
using Math = System.Math;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.ToolingValue
{
    /// <summary>
    /// A hole as the drilling rules and the import options describe it: its type, diameter and the
    /// values V0 to V4 of a CamHole, with the HD flag and the sloped angles. CadDrilling marks a hole
    /// taken from the CAD file; HandleGeometry tells that the sizes are part of the value, so
    /// UpdateCamBloc writes them (otherwise only the type is written). The delete choice of the
    /// drilling type list (DrillingType.DeleteValue) is kept as the type's number.
    /// </summary>
    public class DrillingValue : INotifyPropertyChanged, IComparable
    {
        private UnitConverter _unitConverter;
        private bool m_CadDrilling;
        private bool m_HandleGeometry;
        private CamHoleType m_DrillingType = CamHoleType.P_NORMAL;
        private double m_Diameter;
        private double m_V0;
        private double m_V1;
        private double m_V2;
        private double m_V3;
        private double m_V4;
        private bool m_IsHdHole;
        private double m_SlopedAngle;
        private double m_SlopedAngleStart;

        public event PropertyChangedEventHandler PropertyChanged;

        public DrillingValue() : this(false, Unite.Metrique)
        {
        }

        public DrillingValue(bool cadDrilling, bool handleGeometry) : this(cadDrilling, Unite.Metrique)
        {
            m_HandleGeometry = handleGeometry;
        }

        public DrillingValue(bool cadDrilling, Unite unit)
        {
            _unitConverter = new UnitConverter();
            _unitConverter.SP_Nb_Decimale = 1;
            _unitConverter.SP_Unite = unit;
            m_CadDrilling = cadDrilling;
        }

        /// <summary>
        /// The sizes are written in the order of the CamHole values: entraxeX is V0, entraxeY V1,
        /// deep V2, opDiameter V3 and opDeep V4.
        /// </summary>
        public DrillingValue(bool cadDrilling,
            Unite unit,
            CamHoleType drillingType,
            double diameter = 0,
            double entraxeX = 0,
            double entraxeY = 0,
            double deep = 0,
            double opDiameter = 0,
            double opDeep = 0,
            bool isHdHole = false,
            double slopedAngle = 0,
            double slopedAngleStart = 0)
            : this(cadDrilling, unit)
        {
            m_HandleGeometry = true;
            m_DrillingType = drillingType;
            m_Diameter = diameter;
            m_V0 = entraxeX;
            m_V1 = entraxeY;
            m_V2 = deep;
            m_V3 = opDiameter;
            m_V4 = opDeep;
            m_IsHdHole = isHdHole;
            m_SlopedAngle = slopedAngle;
            m_SlopedAngleStart = slopedAngleStart;
        }

        public Unite Unit
        {
            get => _unitConverter.SP_Unite;
            set
            {
                if (_unitConverter.SP_Unite == value) return;
                _unitConverter.SP_Unite = value;
                OnPropertyChanged(nameof(Unit));
            }
        }

        public bool CadDrilling
        {
            get => m_CadDrilling;
            set { if (m_CadDrilling == value) return; m_CadDrilling = value; OnPropertyChanged(nameof(CadDrilling)); }
        }

        public bool HandleGeometry
        {
            get => m_HandleGeometry;
            set { if (m_HandleGeometry == value) return; m_HandleGeometry = value; OnPropertyChanged(nameof(HandleGeometry)); }
        }

        public CamHoleType DrillingType
        {
            get => m_DrillingType;
            set
            {
                if (m_DrillingType == value) return;
                m_DrillingType = value;
                OnPropertyChanged(nameof(DrillingType));
                OnPropertyChanged(nameof(DrillingTypeInt));
            }
        }

        /// <summary>
        /// The number shown in the drilling type list; the delete choice has no CamHoleType name.
        /// </summary>
        public int DrillingTypeInt
        {
            get => (int)m_DrillingType;
            set => DrillingType = (CamHoleType)value;
        }

        public bool IsDeleteValue => DrillingTypeInt == ValvoNia.Base.TradCombos.DrillingType.DeleteValue;

        public double Diameter
        {
            get => m_Diameter;
            set { if (m_Diameter == value) return; m_Diameter = value; OnPropertyChanged(nameof(Diameter)); }
        }

        public double V0
        {
            get => m_V0;
            set { if (m_V0 == value) return; m_V0 = value; OnPropertyChanged(nameof(V0)); }
        }

        public double V1
        {
            get => m_V1;
            set { if (m_V1 == value) return; m_V1 = value; OnPropertyChanged(nameof(V1)); }
        }

        public double V2
        {
            get => m_V2;
            set { if (m_V2 == value) return; m_V2 = value; OnPropertyChanged(nameof(V2)); }
        }

        public double V3
        {
            get => m_V3;
            set { if (m_V3 == value) return; m_V3 = value; OnPropertyChanged(nameof(V3)); }
        }

        public double V4
        {
            get => m_V4;
            set { if (m_V4 == value) return; m_V4 = value; OnPropertyChanged(nameof(V4)); }
        }

        public bool IsHdHole
        {
            get => m_IsHdHole;
            set { if (m_IsHdHole == value) return; m_IsHdHole = value; OnPropertyChanged(nameof(IsHdHole)); }
        }

        public double SlopedAngle
        {
            get => m_SlopedAngle;
            set { if (m_SlopedAngle == value) return; m_SlopedAngle = value; OnPropertyChanged(nameof(SlopedAngle)); }
        }

        public double SlopedAngleStart
        {
            get => m_SlopedAngleStart;
            set { if (m_SlopedAngleStart == value) return; m_SlopedAngleStart = value; OnPropertyChanged(nameof(SlopedAngleStart)); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A delete value, or a named hole type (not NULL) with no negative size.
        /// </summary>
        public bool IsDrillingCorrect()
        {
            if (IsDeleteValue)
                return true;
            if (m_DrillingType == CamHoleType.NULL || !Enum.IsDefined(typeof(CamHoleType), m_DrillingType))
                return false;
            return m_Diameter >= 0 && m_V0 >= 0 && m_V1 >= 0 && m_V2 >= 0 && m_V3 >= 0 && m_V4 >= 0;
        }

        /// <summary>
        /// Writes the value into a CAM hole block: the type always, the sizes, HD flag and sloped
        /// angles when HandleGeometry is set. Returns whether the block changed; a delete value or
        /// a null block writes nothing.
        /// </summary>
        public bool UpdateCamBloc(CamHole camHole)
        {
            if (camHole == null || IsDeleteValue)
                return false;

            bool changed = false;
            if (camHole.Type != m_DrillingType)
            {
                camHole.Type = m_DrillingType;
                changed = true;
            }
            if (!m_HandleGeometry)
                return changed;

            int trueHole = m_IsHdHole ? 1 : 0;
            if (camHole.Dia != m_Diameter || camHole.V0 != m_V0 || camHole.V1 != m_V1 || camHole.V2 != m_V2 ||
                camHole.V3 != m_V3 || camHole.V4 != m_V4 || camHole.TrueHole != trueHole ||
                camHole.SlopedAngle != m_SlopedAngle || camHole.SlopedAngleStart != m_SlopedAngleStart)
            {
                camHole.Dia = m_Diameter;
                camHole.V0 = m_V0;
                camHole.V1 = m_V1;
                camHole.V2 = m_V2;
                camHole.V3 = m_V3;
                camHole.V4 = m_V4;
                camHole.TrueHole = trueHole;
                camHole.SlopedAngle = m_SlopedAngle;
                camHole.SlopedAngleStart = m_SlopedAngleStart;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// The type, then each nonzero size with the unit label of the value's unit. With trad the
        /// type name is translated.
        /// </summary>
        public string GetStringValue(bool trad = false)
        {
            UnitConverter unitConverter = new UnitConverter();
            unitConverter.SP_Type = MeasurementType.Distance;
            unitConverter.SP_Unite = Unit;
            string type = IsDeleteValue
                ? nameof(ValvoNia.Base.TradCombos.DrillingTypeValue.Delete)
                : m_DrillingType.ToString();
            if (trad)
                type = IsDeleteValue
                    ? Traduction.GetTradEnumKeyWord(ValvoNia.Base.TradCombos.DrillingTypeValue.Delete)
                    : Traduction.GetTradEnumKeyWord(m_DrillingType);
            string message = type;
            if (IsDeleteValue)
                return message;
            if (m_Diameter != 0)
                message += string.Format(" Ø{0}{1}", unitConverter.SetVal(m_Diameter), unitConverter.sLibUnit());
            double[] values = { m_V0, m_V1, m_V2, m_V3, m_V4 };
            for (int i = 0; i < values.Length; i++)
                if (values[i] != 0)
                    message += string.Format(" V{0}={1}{2}", i, unitConverter.SetVal(values[i]), unitConverter.sLibUnit());
            if (m_IsHdHole)
                message += " HD";
            if (m_SlopedAngle != 0)
                message += string.Format(" {0}°/{1}°", m_SlopedAngle, m_SlopedAngleStart);
            return message;
        }

        public override string ToString()
        {
            return GetStringValue(true);
        }

        /// <summary>
        /// The hash uses only the type, so values Equals treats as equal share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return DrillingTypeInt;
        }

        /// <summary>
        /// Sizes and angles are compared with a tolerance of 0.0001; type and HD flag must match.
        /// Unit, CadDrilling and HandleGeometry are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            DrillingValue val = obj as DrillingValue;
            if (val == null)
                return false;
            return val.DrillingType == DrillingType &&
                val.IsHdHole == IsHdHole &&
                Math.Abs(val.Diameter - Diameter) < 0.0001 &&
                Math.Abs(val.V0 - V0) < 0.0001 &&
                Math.Abs(val.V1 - V1) < 0.0001 &&
                Math.Abs(val.V2 - V2) < 0.0001 &&
                Math.Abs(val.V3 - V3) < 0.0001 &&
                Math.Abs(val.V4 - V4) < 0.0001 &&
                Math.Abs(val.SlopedAngle - SlopedAngle) < 0.0001 &&
                Math.Abs(val.SlopedAngleStart - SlopedAngleStart) < 0.0001;
        }

        public void CopyFrom(DrillingValue drillingValue)
        {
            Unit = drillingValue.Unit;
            CadDrilling = drillingValue.CadDrilling;
            HandleGeometry = drillingValue.HandleGeometry;
            DrillingType = drillingValue.DrillingType;
            Diameter = drillingValue.Diameter;
            V0 = drillingValue.V0;
            V1 = drillingValue.V1;
            V2 = drillingValue.V2;
            V3 = drillingValue.V3;
            V4 = drillingValue.V4;
            IsHdHole = drillingValue.IsHdHole;
            SlopedAngle = drillingValue.SlopedAngle;
            SlopedAngleStart = drillingValue.SlopedAngleStart;
        }

        public DrillingValue Copy()
        {
            DrillingValue drillingValue = new DrillingValue();
            drillingValue.CopyFrom(this);
            return drillingValue;
        }

        /// <summary>
        /// Anything that is not a DrillingValue, null included, sorts before this instance.
        /// </summary>
        public int CompareTo(object obj)
        {
            DrillingValue val = obj as DrillingValue;
            if (val != null)
            {
                if (this > val) return 1;
                if (this < val) return -1;
                return 0;
            }
            return -1;
        }

        #region Operators
        public static bool operator ==(DrillingValue val1, DrillingValue val2)
        {
            if ((object)val1 == null && (object)val2 == null)
                return true;
            if ((object)val1 == null || (object)val2 == null)
                return false;
            return val1.Equals(val2);
        }

        public static bool operator !=(DrillingValue val1, DrillingValue val2)
        {
            return !(val1 == val2);
        }

        /// <summary>
        /// Ordered by type, then diameter, V0 to V4, HD flag and the sloped angles, compared
        /// exactly.
        /// </summary>
        public static bool operator <(DrillingValue val1, DrillingValue val2)
        {
            if (val1.DrillingType != val2.DrillingType)
                return val1.DrillingType < val2.DrillingType;
            if (val1.Diameter != val2.Diameter)
                return val1.Diameter < val2.Diameter;
            if (val1.V0 != val2.V0)
                return val1.V0 < val2.V0;
            if (val1.V1 != val2.V1)
                return val1.V1 < val2.V1;
            if (val1.V2 != val2.V2)
                return val1.V2 < val2.V2;
            if (val1.V3 != val2.V3)
                return val1.V3 < val2.V3;
            if (val1.V4 != val2.V4)
                return val1.V4 < val2.V4;
            if (val1.IsHdHole != val2.IsHdHole)
                return !val1.IsHdHole;
            if (val1.SlopedAngle != val2.SlopedAngle)
                return val1.SlopedAngle < val2.SlopedAngle;
            if (val1.SlopedAngleStart != val2.SlopedAngleStart)
                return val1.SlopedAngleStart < val2.SlopedAngleStart;
            return false;
        }

        public static bool operator >(DrillingValue val1, DrillingValue val2)
        {
            if (val1 < val2)
                return false;
            if (val2 < val1)
                return true;
            return false;
        }
        #endregion
    }
}
