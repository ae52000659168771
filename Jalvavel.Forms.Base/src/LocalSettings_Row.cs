/*
 * Holds one named setting (order, name, description, category, type text and value) as a
 * SOLVEVAN_PropertyRow, with a list of child rows. Only Val raises PropertyChanged, so bound views
 * see value changes but not changes to other properties. Interface members that these rows do not
 * use return fixed values. Rows can be created only inside this assembly, through the internal
 * constructors.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base.Collections;
using NormeLin;

namespace Jalvavel.Forms.Base
{
    public class LocalSettings_Row : INotifyPropertyChanged, SOLVEVAN_PropertyRow<LocalSettings_Row>
    {
        private int ord;

        private string nam;

        private string des;

        private string cmt;

        private string cat;

        private NormeLin.ParamEnum paramEnum;

        private string typ;

        private object val;

        private bool enabled;

        private object linkedNode;
        private int minValue;
        private int maxValue;
        private SortableBindingList<LocalSettings_Row> subParameter;
        private object dim;

        public SortableBindingList<LocalSettings_Row> SubParameter { get => subParameter; set => subParameter = value; }

        public int Ord { get => ord; set => ord = value; }
        public string Nam { get => nam; set => nam = value; }
        public string Des { get => des; set => des = value; }
        public string Cmt { get => cmt; set => cmt = value; }
        public string Cat { get => cat; set => cat = value; }
        public object Dim { get => dim; set => dim = value; }
        public string Typ { get => typ; set => typ = value; }

        /// <summary>
        /// Setting Val raises PropertyChanged named "Val" on every assignment, even when the new
        /// value equals the old one.
        /// </summary>
        public object Val
        {
            get
            {
                return val;
            }
            set
            {
                val = value;

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Val"));
            }
        }

        /// <summary>
        /// The table, field and request members return null and CpyId returns -1, so these rows
        /// carry no table or request data.
        /// </summary>
        public string Tbl => null;
        public string Chp => null;
        public string ChpAff => null;
        public ParamEnum ParamEnum { get => paramEnum; set => paramEnum = value; }

        public string ValidationRequest => null;

        public string TableRequest => null;

        public int CpyId => -1;

        public bool Enabled { get => enabled; set => enabled = value; }

        public object LinkedNode { get => linkedNode; set => linkedNode = value; }

        public bool IsLocalValue => false;

        public double MinValue => minValue;

        public double MaxValue => maxValue;

        public bool AllowNegatif => false;

        public bool AutoSelectProfileAuto => false;


        public bool Visible => true;

        public bool Trad => true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns the val field rather than Val, so building a row raises no PropertyChanged. Cmt
        /// starts as a copy of the description, and SubParameter starts as an empty list.
        /// </summary>
        internal LocalSettings_Row(int order, string name, string description, string category, string type, object value, bool enabled)
        {
            Ord = order;
            Nam = name;
            Des = description;
            Cmt = description;
            Cat = category;
            Typ = type;
            val = value;
            Enabled = enabled;
            SubParameter = new SortableBindingList<LocalSettings_Row>();
        }

        /// <summary>
        /// With mesure false, Dim becomes a boxed 0. With mesure true, Dim stays null as the other
        /// constructor leaves it, so a call ending in (…, true) gives Dim == null.
        /// </summary>
        internal LocalSettings_Row(int order, string name, string description, string category, string type, object value, bool enabled, bool mesure) 
            : this( order,  name,  description,  category,  type,  value,  enabled)
        {

            if(!mesure)
            {
                Dim = 0;
            }
        }




    }
}
