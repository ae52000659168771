namespace NormeLin.Plm.ToolStd {
  /// <summary>Gestion des lignes de la table </summary>
  public class ToolStd_Row : Row {
    /// <summary>
    /// Wraps an existing DataRow, so the values already in it are kept.
    /// </summary>
    public ToolStd_Row(System.Data.DataRow dtRow) : base(dtRow) { }
    /// <summary>
    /// Builds a row against the given table's columns.
    /// </summary>
    public ToolStd_Row(System.Data.DataTable dt): base(dt){}

    /// <summary>Valeur par défaut des champs de la ligne</summary>
		public override void SetDefaultValue() {
      // Defaults apply to a new row before callers fill it; the -1 here and the 0 and 1 below are
      // what the row holds until a caller overwrites them.
      this[lm.iwe(199415)] = -1; ;
      this[lm.iwe(199211)] = 1;
      this[lm.iwe(199203)] = 0;
      this[lm.iwe(199227)] = 0;
      this[lm.iwe(199219)] = 0;
      // The last default is an empty string rather than DBNull, so readers of this column get text
      // and not a null value.
      this[lm.iwe(199179)] = "";
		}
    /// <summary>Interface sur le champs TOS_ID</summary>
    public object TOS_ID             { get { return this[lm.iwe(227519)]; } }
    /// <summary>Interface sur le champs CPYID</summary>
    public object CPY_ID             { get { return this[lm.iwe(227412)]; }  set { this[lm.iwe(227360)] = value; } }
    /// <summary>Interface sur le champs SRC_TOL_ID</summary>
    public object TOL_ID_SRC         { get { return this[lm.iwe(227345)]; } set { this[lm.iwe(228332)] = value; } }
    /// <summary>Interface sur le champs TOL_ID</summary>
    public object TOL_ID             { get { return this[lm.iwe(228327)]; } set { this[lm.iwe(228296)] = value; } }
    /// <summary>Interface sur le champs GRP_ID</summary>
    public object GRP_ID             { get { return this[lm.iwe(228303)]; } set { this[lm.iwe(227881)] = value; } }
    /// <summary>Interface sur le champs TOS_TYP</summary>
    public object TOS_TYP            { get { return this[lm.iwe(227872)]; } set { this[lm.iwe(227896)] = value; } }
    /// <summary>Interface sur le champs TOS_QTY</summary>
    public object TOS_QTY            { get { return this[lm.iwe(227888)]; } set { this[lm.iwe(227869)] = value; } }
    /// <summary>Interface sur le champs TOS_DES</summary>
    public object TOS_DES            { get { return this[lm.iwe(197013)]; } set { this[lm.iwe(196973)] = value; } }
    /// <summary>Interface sur le champs TOS_TIM</summary>
    public object TOS_TIM            { get { return this[lm.iwe(197137)]; } set { this[lm.iwe(198121)] = value; } }
    /// <summary>Interface sur le champs TOS_CAT</summary>
    public object TOS_CAT            { get { return this[lm.iwe(198525)]; } set { this[lm.iwe(198468)] = value; } }
    /// <summary>Interface sur le champs TOS_USI</summary>
    public object TOS_USI            { get { return this[lm.iwe(198492)]; } set { this[lm.iwe(198484)] = value; } }
    /// <summary>Interface sur le champs COM_CAT_ID</summary>
    public object COM_CAT_ID         { get { return this[lm.iwe(198444)]; } set { this[lm.iwe(198439)] = value; } }


    /// <summary>Interface sur le champs CPY_NAM</summary>
    public object CPY_NAM                  => this[lm.iwe(198450)];
    /// <summary>Interface sur le champs TOL_NAM</summary>
    public object TOL_NAM                  => this[lm.iwe(198410)];
    /// <summary>Interface sur le champs GRP_NAM</summary>
    public object GRP_NAM                  => this[lm.iwe(199524)];
    /// <summary>Interface sur le champs TOL_NAM_SRC</summary>
    public object TOL_NAM_SRC              => this[lm.iwe(199548)];
    /// <summary>Interface sur le champs TOS_CAT</summary>
    public int TOS_CATint            { get { return (this[lm.iwe(199498)] != null && this[lm.iwe(199498)] != System.DBNull.Value) ?System.Convert.ToInt32(this[lm.iwe(199498)]) : 0  ; } set { this[lm.iwe(199490)] = value; } }
    /// <summary>Interface sur le champs COM_CAT_NAM</summary>
    public object COM_CAT_NAM        { get { return this[lm.iwe(199508)]; } set { this[lm.iwe(199406)] = value; } }
  }
}
