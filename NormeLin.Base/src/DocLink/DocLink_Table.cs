/*
 * Holds DocLink_Row records as a table and can keep them in step with one source object. When a
 * mapped property of that object changes, SourceRowPropertyChanged copies the new value into the
 * mapped property of every row by reflection. SourceDestColumnsNames supplies the map from source
 * to destination names, and ClearSourceRowPropertyChangedEvent detaches that handler from
 * SourceRow. SetDescription defines the table's name, id column, key and columns, and saving goes
 * through DocLink_Factory.
 */
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Properties;
using ValvoNia.Base.Extensions;
using System.ComponentModel;
using System.Reflection;
using System.Data;

namespace NormeLin.Base.DocLink
{
    public partial class DocLink_Table : Table<DocLink_Row>
    {
        /// <summary>
        /// Maps a source property name to a DocLink_Row property name; while it is null, every
        /// change notification is ignored.
        /// </summary>
        private Dictionary<string, string> sourceDestColumnsNames = null;
        public Dictionary<string, string> SourceDestColumnsNames { get => sourceDestColumnsNames; set => sourceDestColumnsNames = value; }

        private INotifyPropertyChanged sourceRow = null;
        public INotifyPropertyChanged SourceRow { get => sourceRow; set => sourceRow = value; }

        private string strSourceTableName = string.Empty;
        public string SourceTableName { get => strSourceTableName; set => strSourceTableName = value; }

        private int intColKey1 = -1;
        public int ColKey1 { get => intColKey1; set => intColKey1 = value; }

        private int intColKey2 = -1;
        public int ColKey2 { get => intColKey2; set => intColKey2 = value; }

        private int intColKey3 = -1;
        public int ColKey3 { get => intColKey3; set => intColKey3 = value; }

        private int intColKey4 = -1;
        public int ColKey4 { get => intColKey4; set => intColKey4 = value; }

        private int intColKey5 = -1;
        public int ColKey5 { get => intColKey5; set => intColKey5 = value; }

        public DocLink_Table(SP_DataTable dt) : base(dt) { }

        public DocLink_Table() : base() { }
        
        public HashSet<int> GetDocNumList()
        {
            // Each row's DOC_NUM is converted with ToInt32(0), and the set keeps a number only
            // once even if several rows share it.
            return new HashSet<int>(this.Select(dlr => dlr.DOC_NUM.ToInt32(0)));
        }

        protected override void SetDescription()
        {
            nomTable = Resources.ToString_237;

            sChampId = Resources.ToString_1900;
            CreateColumn(new string[] { Resources.ToString_1869, Resources.ToString_2329, Resources.ToString_2342, Resources.ToString_2164, Resources.ToString_2188,
                                        Resources.ToString_2244, Resources.ToString_2244_1, Resources.ToString_2244_2,Resources.ToString_2240 });
            CreateKey(Resources.ToString_1900);
            CreateStandardColumn(new string[] { Resources.ToString_2221, Resources.ToString_2663, Resources.ToString_2668, Resources.ToString_2676 });

        }

        protected override void GoFactorySave()
        {
            DocLink_Factory.Save(this);
        }

        internal void SourceRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names that are not in the map return without touching any row.
            if (SourceDestColumnsNames != null && SourceDestColumnsNames.ContainsKey(e.PropertyName))
            {
                string strDestPropName = SourceDestColumnsNames[e.PropertyName];
                // Both property lookups are used without a null check, so every mapped name must
                // exist as a public property on the sender and on DocLink_Row. For example, with
                // the map {"A": "B"}, changing A to 5 sets B to 5 on all rows.
                object valueSource = sender.GetType().GetProperty(e.PropertyName).GetValue(sender as INotifyPropertyChanged);
                PropertyInfo destProp = typeof(DocLink_Row).GetProperty(strDestPropName);
                foreach (DocLink_Row dlr in this)
                    destProp.SetValue(dlr, valueSource);
            }
        }


        public void ClearSourceRowPropertyChangedEvent()
        {
            // Only removes the handler; SourceRow itself keeps its reference.
            if (SourceRow != null)
                SourceRow.PropertyChanged -= SourceRowPropertyChanged;
        }
    }
}
