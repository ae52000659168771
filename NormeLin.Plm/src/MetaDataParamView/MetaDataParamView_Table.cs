/*
 * Presents the project's configured parameters as a sortable, bindable list of rows, merged with
 * values stored in an item's metadata. The constructor reads the parameter definitions from the
 * project settings, then takes the stored property values from the first metadata row whose MDT_X
 * is not empty. A stored value with a matching name is applied to its row, and a parameter with no
 * stored value has its current values registered instead. Rows whose parent is defined later are
 * held back and linked in a second pass. When a row's nesting value changes, the whole property
 * set is serialized again into the metadata row coded MetaData_Factory.ColumnName, which is
 * created if it is absent.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.MetaDataParamView.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Policy;
using static ZalneBex.Plm.ConstField;

namespace NormeLin.Plm.MetaDataParamView
{
    using Properties = NormeLin.Plm.MetaDataParamView.Model.Properties;
    /// <summary>MetaDataParamView_Table to return view for UI</summary>
    public class MetaDataParamView_Table : SortableBindingList<MetaDataParamView_Row>
    {
        #region Members

        /// <summary>Original Datatable</summary>
        MetaData_Table _metaDataTable;
        /// <summary>
        /// Parameter definitions deserialized from the project settings; when they are null the
        /// view stays empty.
        /// </summary>
        internal AdditionalInfos additionalInfos;
        /// <summary>
        /// In-memory copy of every stored property; on each change it is written back as a whole,
        /// not per row. It stays null when additionalInfos is null.
        /// </summary>
        Properties metaDataProperties;
        /// <summary>
        /// Table, column and item identify the item's metadata; they are needed only to create the
        /// metadata row that holds the properties.
        /// </summary>
        string _tableName;
        string _columnName;
        int _itemId;

        #endregion

        #region Properties

        public MetaData_Table MetaDataTable
        {
            get { return _metaDataTable; }
        }

        #endregion

        #region Private

        /// <summary>Build object</summary>
        internal MetaDataParamView_Table(MetaData_Table metaDataTable, string tableName, string columnName, int itemId)
        {

            _metaDataTable = metaDataTable;

            _tableName = tableName;
            _columnName = columnName;
            _itemId = itemId;


            // If deserialization yields null, the constructor stops here, leaving the list empty
            // and metaDataProperties unset.
            additionalInfos = Serializer.Deserialize<AdditionalInfos>(Param.ProjectInfos);

            if (additionalInfos == null)
                return;

            if (_metaDataTable != null && _metaDataTable.Count > 0)
            {
                string serializeStr = null;
                // Takes the first non-empty MDT_X. For example, with rows whose MDT_X are empty,
                // empty, then filled, the third is used; if all are empty, default properties are
                // used.
                foreach (var item in _metaDataTable)
                {
                    serializeStr = item.MDT_X.ToString();//permet de reccuperer le param du MetaData d'index 0
                    if (!string.IsNullOrEmpty(serializeStr))
                        break;
                }
                if (!string.IsNullOrEmpty(serializeStr))
                    metaDataProperties = Serializer.Deserialize<Properties>(serializeStr) ?? new Properties();
                else
                    metaDataProperties = new Properties();

            }
            else
                metaDataProperties = new Properties();


            // Children whose parent has not been added yet, each keyed by the parent's name.
            List<KeyValuePair<string, MetaDataParamView_Row>> parentList = new List<KeyValuePair<string, MetaDataParamView_Row>>();
            foreach (Parameter param in additionalInfos.Parameters)
            {
                MetaDataParamView_Row metaDataRow = new MetaDataParamView_Row(this, param);

                // Matched by name; a null PropertyList gives no match, so the row is treated as
                // new.
                Property prp = metaDataProperties.PropertyList?.FirstOrDefault(p => p.Name.Equals(metaDataRow.Nam));

                if (prp != null)
                {
                    // Stored values override the defaults from the definition.
                    metaDataRow.FromProperty(prp);
                }
                else
                {
                    // Records the definition's values so the next serialization includes this
                    // parameter.
                    prp = metaDataRow.ToProperty();
                    metaDataProperties.AddOrUpdateProperty(prp);
                }
                // Subscribed for both top-level and child rows, so any row's nesting change
                // reaches the handler.
                metaDataRow.PropertyChanged += MetaDataRow_PropertyChanged;

                // Only top-level rows become list items; a child is attached to its parent row
                // instead, and the parent search covers only rows already in this list.
                if (param.Parent == null)
                {
                    //si pas de parent on l'ajoute directement
                    Add(metaDataRow);
                }
                else
                {
                    //si il a un parent on recherche le parent
                    MetaDataParamView_Row parentRow = this.FirstOrDefault(itm => itm.Nam.Equals(param.Parent));
                    if (parentRow != null)
                    {
                        //le parent existe on l'ajoute
                        metaDataRow.SetParentParameter(parentRow);
                    }
                    else
                    {
                        //le parent n'existe pas on le stock dans la liste des parents manquants
                        parentList.Add(new KeyValuePair<string, MetaDataParamView_Row>(param.Parent, metaDataRow));

                    }
                }
            }

            // on repasse sur la liste des parents manquant pour leur attribuer le parent
            foreach(var childRow in parentList)
            {
                // Second pass, once every top-level row exists. For example, with child B (parent
                // "A") defined before A, B is held, A is added, then B is linked here; a child
                // whose parent never appears is added at top level rather than lost.
                var parentRow = this.FirstOrDefault(itm => itm.Nam.Equals(childRow.Key));
                if (parentRow !=null)
                    childRow.Value.SetParentParameter(parentRow);
                else
                    Add(childRow.Value);
            }
        }




        /// <summary>
        /// Writes a row's properties back to the metadata only when its nesting value changes;
        /// other property changes are ignored.
        /// </summary>
        private void MetaDataRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if( e.PropertyName == FLD_PRO_value_NestingValue )
            {
                if( _metaDataTable != null )
                {
                    MetaDataParamView_Row row = sender as MetaDataParamView_Row;
                    if( row != null )
                    {
                        // The metadata row coded MetaData_Factory.ColumnName is the one that holds
                        // the serialized property set.
                        var columnRow = MetaDataTable.FirstOrDefault( itm=> itm.MDT_CODE.ToString().Equals( MetaData_Factory.ColumnName) );
                        bool isSaved = true;

                        if(columnRow == null)
                        {
                            // The new row starts with a DBNull value and is looked up again
                            // afterwards, since NewMeta's result is not used; it is given type
                            // 'X'.
                            MetaDataTable.NewMeta(MetaData_Factory.ColumnName,
                                                  DBNull.Value,
                                                  _tableName,
                                                  _columnName,
                                                  _itemId);

                            columnRow = MetaDataTable.FirstOrDefault(itm => itm.MDT_CODE.ToString().Equals(MetaData_Factory.ColumnName));
                            columnRow.MDT_TYP = 'X';
                            isSaved = false;
                        }
                            

                        if (columnRow != null)
                        {
                            Property prp = row.ToProperty();

                            metaDataProperties.AddOrUpdateProperty(prp);
                            // The whole set is serialized, so values of other rows already held in
                            // metaDataProperties are kept.
                            columnRow.MDT_X = Serializer.Serialize(metaDataProperties);

                            // A metadata row created in this call is also hooked to this handler.
                            if(!isSaved)
                               columnRow.PropertyChanged += MetaDataRow_PropertyChanged;
                        }
                    }
                       
                }
            }
        }
        #endregion
    }
}
