/*
 * Abstract base that keeps a set of column descriptions keyed by PropertyName. Subclasses register
 * columns with Add and reach them through GetColumnInfo and SetColumnInfo. Any change on a
 * registered column is raised again as this object's PropertyChanged. The argument is the column's
 * PropertyName, so listeners learn which column changed, not which of its properties did.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace ElnoRa
{
    [Serializable]
    [XmlRoot(Namespace = "ElnoRa")]
    public abstract class ExcelImportColumnsInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Keyed by PropertyName. A column built with the parameterless constructor has a null
        /// name, which Dictionary rejects with ArgumentNullException.
        /// </summary>
        private Dictionary<string, ExcelImportColumnInfo> dic;

        public ExcelImportColumnsInfo()
        {
            this.dic = new Dictionary<string, ExcelImportColumnInfo>();
        }

        public ExcelImportColumnInfo[] GetList()
        {
            // Returns a new array in the dictionary's enumeration order, so later Adds do not
            // alter it.
            return this.dic.Values.ToArray();
        }

        protected bool Add(ExcelImportColumnInfo excelImportColumnInfo)
        {
            if (excelImportColumnInfo == null)
            {
                throw new ArgumentNullException("excelImportColumnInfo");
            }

            // On a duplicate name the first entry is kept, the new one is not subscribed, and
            // false is returned.
            if (!this.dic.ContainsKey(excelImportColumnInfo.PropertyName))
            {
                this.dic.Add(excelImportColumnInfo.PropertyName, excelImportColumnInfo);
                excelImportColumnInfo.PropertyChanged += excelImportColumnInfoChanged;

                return true;
            }

            return false;
        }

        private void excelImportColumnInfoChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var excelImportColumnInfo = sender as ExcelImportColumnInfo;
            this.OnPropertyChanged(excelImportColumnInfo.PropertyName);
        }

        protected ExcelImportColumnInfo GetColumnInfo(string propertyName)
        {
            // The Dictionary indexer throws KeyNotFoundException for a name that was never added.
            return this.dic[propertyName];
        }

        protected void SetColumnInfo(string propertyName, ExcelImportColumnInfo value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Copies values into the registered instance instead of replacing it. This keeps the
            // event subscription and the fixed name, text and mandatory flag. value.ImportColumn
            // goes through the getter, so a mandatory named value always copies true.
            var existColumnInfo = this.dic[propertyName];
            existColumnInfo.ImportColumn = value.ImportColumn;
            existColumnInfo.ColumnIndex = value.ColumnIndex;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
