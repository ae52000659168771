namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    /// <summary>
    /// Plain holder for the profile values copied into the template; each property maps to one PRF_
    /// column of the profile row.
    /// </summary>
    public class XlsProfileInfo
    {
        // Наименование профиля
        private string _wame;
        /// <summary>
        /// Written to the sheet as text, together with Category.
        /// </summary>
        public string Name { get { return _wame; } set { _wame = value; } }

        // Категория профиля
        private string _category;
        public string Category { get { return _category; } set { _category = value; } }

        // Высота
        private double _h;
        public double H { get { return _h; } set { _h = value; } }

        // Полка
        private double _b;
        public double B { get { return _b; } set { _b = value; } }

        // Толщина полки
        private double _c;
        public double C { get { return _c; } set { _c = value; } }

        // Толщина менишка
        private double _a;
        public double A { get { return _a; } set { _a = value; } }

        // Расстояние до центра тяжести по Х
        private double _e;
        public double E { get { return _e; } set { _e = value; } }

        // Радиус сопряжения менишка с полкой
        private double _r;
        public double R { get { return _r; } set { _r = value; } }

        // расчетная внутренняя высота
        private double _h1;
        public double H1 { get { return _h1; } set { _h1 = value; } }

        // расчетная внутренняя ширина полки уголка
        private double _b1;
        public double B1 { get { return _b1; } set { _b1 = value; } }

        // расчетная толщина полки
        private double _c1;
        public double C1 { get { return _c1; } set { _c1 = value; } }

        // расчетная толщина стенки
        private double _a1;
        public double A1 { get { return _a1; } set { _a1 = value; } }

        // Расстояние до центра тяжёсти по X
        private double _e1;
        public double E1 { get { return _e1; } set { _e1 = value; } }

        // Радиус сопряжения стенки и полки
        private double _r1;
        public double R1 { get { return _r1; } set { _r1 = value; } }

        // Радиус полки
        private double _r2;
        public double R2 { get { return _r2; } set { _r2 = value; } }

        // Длина внутренней стороны стенки
        private double _ex;
        public double EX { get { return _ex; } set { _ex = value; } }

        // Длина внутренней полки
        private double _ey;
        public double EY { get { return _ey; } set { _ey = value; } }

        // Размер клюва внешней стороны швеллера
        private double _tr;
        public double TR { get { return _tr; } set { _tr = value; } }

        // Размер клюва внутренней стороны швеллера
        private double _tr1;
        public double TR1 { get { return _tr1; } set { _tr1 = value; } }

        // Периметр профиля снаружи
        private double _prc;
        public double PRC { get { return _prc; } set { _prc = value; } }

        // Периметр профиля внутри
        private double _prc1;
        public double PRC1 { get { return _prc1; } set { _prc1 = value; } }

        // Погонный вес профиля
        private double _pds;
        /// <summary>
        /// Goes into the PartProfileLinearWeight range.
        /// </summary>
        public double PDS { get { return _pds; } set { _pds = value; } }

        // Площадь покраски профиля
        private double _srf;
        /// <summary>
        /// Goes into the PartProfileLinearArea range; the surface-area and linear-area names refer
        /// to the same value.
        /// </summary>
        public double SRF { get { return _srf; } set { _srf = value; } }

        // Площадь среза профиля
        private double _sec;
        /// <summary>
        /// Goes into the PartProfileSection range.
        /// </summary>
        public double SEC { get { return _sec; } set { _sec = value; } }
    }
}
