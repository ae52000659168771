/*
 * Typed wrappers over ADO.NET data rows used by the stock-monitoring analysis. Every property
 * reads or writes one column through the inherited Row indexer, and the column key comes from
 * MyModel.DataRowVirginField called with a numeric code, so no column name appears in this source.
 * EntityStock_Row carries the shared columns. PartMonitoringStock_Row adds one column and declares
 * itself non-editable and non-deletable through IReadOnlyPropertyObject. MonitorStock_Row is a
 * separate row with its own set of columns. All values come back as object, so callers cast them
 * themselves.
 */
namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    using ValvoNia.Base;
    using ValvoNia.Base.Data;


    /**********************************************************/
    /*******************      PART STATS     ******************/
    /**********************************************************/

    public class PartMonitoringStock_Row : EntityStock_Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Extra column on top of everything inherited from EntityStock_Row; the getter and the
        /// setter each resolve their key through their own DataRowVirginField call.
        /// </summary>
        public object FFC_RS
        {
            get { return this[MyModel.DataRowVirginField(1701688)]; }
            set { this[MyModel.DataRowVirginField(1701713)] = value; }
        }
        /// <summary>
        /// Both constructors pass their argument straight to the base constructor and do no work of
        /// their own.
        /// </summary>
        public PartMonitoringStock_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public PartMonitoringStock_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Ignores PropertyName and returns true for any name, including unknown names or null, so
        /// consumers that check this interface treat every column as non-editable even though
        /// setters exist.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName) { return true; }
        /// <summary>
        /// Always false, so this row reports that it can never be deleted.
        /// </summary>
        public bool CanDeleteObject() { return false; }
    }


    /**********************************************************/
    /******************      MONITOR STOCK     ****************/
    /**********************************************************/

    public class MonitorStock_Row : Row
    {
        /// <summary>
        /// Twelve properties laid out as a grid: three prefixes (NB, LEN, WDT), each split into BAR
        /// and PART, each of those split into PLM and DORREVIK.
        /// </summary>
        public object NB_BAR_PLM
        {
            get { return this[MyModel.DataRowVirginField(1701724)]; }
            set { this[MyModel.DataRowVirginField(1701731)] = value; }
        }
        public object NB_BAR_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1701741)]; }
            set { this[MyModel.DataRowVirginField(1708664)] = value; }
        }
        public object NB_PART_PLM
        {
            get { return this[MyModel.DataRowVirginField(1708645)]; }
            set { this[MyModel.DataRowVirginField(1708628)] = value; }
        }
        public object NB_PART_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1708639)]; }
            set { this[MyModel.DataRowVirginField(1708614)] = value; }
        }
        public object LEN_BAR_PLM
        {
            get { return this[MyModel.DataRowVirginField(1707880)]; }
            set { this[MyModel.DataRowVirginField(1707893)] = value; }
        }
        public object LEN_BAR_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1707862)]; }
            set { this[MyModel.DataRowVirginField(1707847)] = value; }
        }
        public object LEN_PART_PLM
        {
            get { return this[MyModel.DataRowVirginField(1707850)]; }
            set { this[MyModel.DataRowVirginField(1706842)] = value; }
        }
        public object LEN_PART_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1707842)]; }
            set { this[MyModel.DataRowVirginField(1706844)] = value; }
        }
        public object WDT_BAR_PLM
        {
            get { return this[MyModel.DataRowVirginField(1707829)]; }
            set { this[MyModel.DataRowVirginField(1707830)] = value; }
        }
        public object WDT_BAR_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1704022)]; }
            set { this[MyModel.DataRowVirginField(1704022)] = value; }
        }
        public object WDT_PART_PLM
        {
            get { return this[MyModel.DataRowVirginField(1704020)]; }
            set { this[MyModel.DataRowVirginField(1704006)] = value; }
        }
        public object WDT_PART_DORREVIK
        {
            get { return this[MyModel.DataRowVirginField(1704013)]; }
            set { this[MyModel.DataRowVirginField(1703977)] = value; }
        }
        /// <summary>
        /// Thin constructors that defer entirely to Row, over an existing DataRow or over a
        /// DataTable.
        /// </summary>
        public MonitorStock_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public MonitorStock_Row(System.Data.DataTable dt) : base(dt) { }
    }


    /**********************************************************/
    /*******************        ELEMENT      ******************/
    /**********************************************************/

    public class EntityStock_Row : Row
    {
        /// <summary>
        /// Base row for stock entities; PartMonitoringStock_Row inherits all of these accessors.
        /// </summary>
        public object ERROR
		{
            get{return this[MyModel.DataRowVirginField(1706823)];}
            set{this[MyModel.DataRowVirginField(1706828)] = value;}
        }
        public object FFC_NEST
		{
            get{return this[MyModel.DataRowVirginField(1706814)];}
            set{this[MyModel.DataRowVirginField(1704285)] = value;}
        }
        public object FFC_CNC
		{
            get{return this[MyModel.DataRowVirginField(1703822)];}
            set{this[MyModel.DataRowVirginField(1706800)] = value;}
        }
        public object FFC_PRF
		{
            get{return this[MyModel.DataRowVirginField(1706787)];}
            set{this[MyModel.DataRowVirginField(1704155)] = value;}
        }
        public object FFC_MAT
		{
            get{return this[MyModel.DataRowVirginField(1704147)];}
            set{this[MyModel.DataRowVirginField(1706513)] = value;}
        }
        public object FFC_LEN
		{
            get{return this[MyModel.DataRowVirginField(1706505)];}
            set{this[MyModel.DataRowVirginField(1706186)] = value;}
        }
        public object FFC_WDT
        {
            get { return this[MyModel.DataRowVirginField(1706174)]; }
            set { this[MyModel.DataRowVirginField(1706132)] = value; }
        }
        public object FFC_OPE
        {
            get { return this[MyModel.DataRowVirginField(1706124)]; }
            set { this[MyModel.DataRowVirginField(1703700)] = value; }
        }
        public object FFC_DAT_DEB
        {
            get { return this[MyModel.DataRowVirginField(1703662)]; }
            set { this[MyModel.DataRowVirginField(1703660)] = value; }
        }
        /// <summary>
        /// Getter only, so code that holds this type can't assign this column through the property;
        /// a write has to go through the row indexer.
        /// </summary>
        public object FFC_DAT_FIN
        {
            get { return this[MyModel.DataRowVirginField(1703666)]; }
        }
        /// <summary>
        /// A get/set pair like the other FFC columns, with each accessor using its own key.
        /// </summary>
        public object AFFAIRE
        {
            get { return this[MyModel.DataRowVirginField(1703603)]; }
            set { this[MyModel.DataRowVirginField(1704233)] = value; }
        }
        /// <summary>
        /// MAT_ID and PRF_ID are read-only through this type, because neither has a setter.
        /// </summary>
        public object MAT_ID
		{
            get{return this[MyModel.DataRowVirginField(1704227)];}
        }
        public object PRF_ID
		{
            get{return this[MyModel.DataRowVirginField(1704244)];}
        }
        /// <summary>
        /// Same constructor pair as the other rows, so a subclass such as PartMonitoringStock_Row
        /// can forward either form.
        /// </summary>
        public EntityStock_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public EntityStock_Row(System.Data.DataTable dt) : base(dt) { }
    }


}
