using System;


namespace QuavoRio.Api.Filtering
{
  /// <summary>
  /// Wraps a whole filter built from expressions or loaded from a filter file.
  /// </summary>
  [Serializable]
  public partial class TFilter : IFilter
  {
    /// <summary>
    /// Null after either the expression constructor or the file constructor; only the Object
    /// constructor sets it.
    /// </summary>
    protected Object obj;
    public Object Obj => obj;


    /// <summary>
    /// Virtual so that version-specific subclasses can route it to the wrapped filter. The
    /// auto-property here keeps its own value, separate from obj.
    /// </summary>
    virtual public IFilterExpression FilterExpression { get; set; }


    /*!
     *  \brief
     *  Create a filter from input filter.
     *  \par
     *  
     *  \param FilterExpression
     *  Filter which is used to construct this filter.
     */
    public TFilter ( TFilterExpression FilterExpression ) => this.obj = null;

    /*!
     *  \brief
     *  Create a filter from input filter file - either save format (*.dsfx) or save format (*.psfx).
     *  \par
     *  
     *  \param FullFileName
     *  Fully qualified path of filter file. It should be either save format (*.dsfx) or save format (*.psfx) filter file.
     */
    public TFilter ( String FullFileName , IFormatProvider Provider = null ) => this.obj = null;

    /// <summary>
    /// Wraps an existing filter object as is. This is the only constructor that sets obj.
    /// </summary>
    public TFilter ( Object obj ) => this.obj = obj;
  }
}
