/*
 * Wraps the Tekla Structures filtering types so filters can be built and saved through QuavoRio
 * interfaces. The expression wrappers derive from TExpression, which holds the library object in
 * obj. Constant expressions build a new library constant from the value they are given, while the
 * non-constant ones only adopt an existing library object. A TFilter is built from an expression's
 * Obj or from a file, and CreateFile writes it out. Each FilterExpression read returns a new
 * TFilterExpression around the library expression.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Filtering;
using TS = Tekla.Structures;
using TSFil = Tekla.Structures.Filtering;

namespace QuavoRio.V2025.Filtering {
    [Serializable]
	public class TFilter : Api.Filtering.TFilter {

        #region Properties

        /// <summary>
        /// Each read makes a new wrapper, so two reads compared by reference are never equal, and
        /// the getter returns null when no filter is wrapped.
        /// </summary>
        public override Api.Filtering.IFilterExpression FilterExpression {
			get {
				return (null == this.obj) ? null : new TFilterExpression (((TSFil.Filter) this.obj).FilterExpression);
			}
			set {
				// A null value throws NullReferenceException when Obj is read, and a write is
				// dropped when no filter is wrapped.
				if (null != this.obj)
					((TSFil.Filter) this.obj).FilterExpression = (TSFil.FilterExpression) value.Obj;
			}
		}

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The base receives a null expression, and the library filter is then built from
        /// FilterExpression.Obj. A null argument throws NullReferenceException, and an Obj that is
        /// not a library FilterExpression throws InvalidCastException.
        /// </summary>
        public TFilter(IFilterExpression FilterExpression)
            : base((Api.Filtering.TFilterExpression) null)            
		{
            obj = new TSFil.Filter ((TSFil.FilterExpression) FilterExpression.Obj);
		}

		/// <summary>
		/// Loads the filter from the named file; Provider defaults to null and is handed to the
		/// library unchanged.
		/// </summary>
		public TFilter(string FullFileName, IFormatProvider Provider = null) 
            : base((Api.Filtering.TFilterExpression) null)
		{
            obj = new TSFil.Filter(FullFileName, Provider);
		}

        /// <summary>
        /// Stores obj as given with no type check; later members cast it to TSFil.Filter.
        /// </summary>
        public TFilter(object obj) : base((Api.Filtering.TFilterExpression) null) {
            this.obj = obj;
        }

        #endregion Constructors

        #region Methods
        #region Create File
        /// <summary>
        /// Has no null guard; the file type and path go to the library CreateFile, and its string
        /// result is returned as is.
        /// </summary>
        public override string CreateFile (FilterExpressionFileType FilterExpressionFileType, string FullFileName)
		{
			return ((TSFil.Filter) this.obj).CreateFile((TSFil.FilterExpressionFileType)
                Enum.Parse(typeof(TSFil.FilterExpressionFileType), Enum.GetName(typeof(TSFil.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
		}
        #endregion Create File

        /// <summary>
        /// Replaces object.ToString with the library filter's text, and throws
        /// NullReferenceException when nothing is wrapped.
        /// </summary>
        public override string ToString ()
		{
			return ((TSFil.Filter) this.obj).ToString ();
		}

        #endregion Methods

    }
	[Serializable]
	public abstract class TDataFilterExpression : TExpression, IDataFilterExpression
	{
		#region Constructors

		/// <summary>
		/// Protected, so only derived constructors use it, and they assign obj themselves.
		/// </summary>
		protected TDataFilterExpression()
		{
		}
		
		public TDataFilterExpression(object obj) : base(obj) {
		}
		#endregion Constructors
	}//TDataFilterExpression
    [Serializable]
    public class TDateTimeConstantFilterExpression : TDataFilterExpression, IDateTimeConstantFilterExpression
    {

        public TDateTimeConstantFilterExpression(DateTime Value)
        {
            // Builds a new library date-time constant from Value.
            obj = new TSFil.DateTimeConstantFilterExpression(Value);
        }

        public TDateTimeConstantFilterExpression(DateTime Value, IFormatProvider Provider)
        {
            // Same as the one-argument form, but also passes Provider to the library constant.
            obj = new TSFil.DateTimeConstantFilterExpression(Value, Provider);
        }
        
        public TDateTimeConstantFilterExpression(object obj) : base(obj)
        {
        }

    }
    [Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression
    {

        /// <summary>
        /// Builds no library object, so a usable instance comes only from the object constructor.
        /// </summary>
        protected TDateTimeFilterExpression()
        {
        }

        public TDateTimeFilterExpression(object obj) : base(obj)
        {
        }

    }
    [Serializable]
    public abstract class TExpression : Api.Filtering.TExpression
    {

        #region Constructors

        /// <summary>
        /// obj starts as null; each derived parameterless constructor either assigns it or leaves
        /// it null.
        /// </summary>
        protected TExpression()
        {
            obj = null;
        }

        public TExpression(object obj)
        {
            this.obj = obj;
        }
        #endregion Constructors

    }
    [Serializable]
    public class TFilterExpression : TExpression, IFilterExpression
    {
        #region Properties
        /// <summary>
        /// Reads false and ignores writes when no library expression is wrapped.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return (null == this.obj) ? false : ((TSFil.FilterExpression)this.obj).IsEnable;
            }
            set
            {
                if (null != this.obj)
                    ((TSFil.FilterExpression)this.obj).IsEnable = value;
            }
        }

        #endregion Properties

        #region Constructors

        protected TFilterExpression()
        {
            this.obj = null;
        }

        public TFilterExpression(object obj) : base(obj)
        {
        }
        #endregion Constructors

    }
    [Serializable]
    public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression
    {

        /// <summary>
        /// Each overload passes Value through without converting it here, so the library gets the
        /// same numeric type the caller used.
        /// </summary>
        public TNumericConstantFilterExpression(double Value)
        {
            obj = new TSFil.NumericConstantFilterExpression(Value);
        }

        public TNumericConstantFilterExpression(int Value)
        {
            obj = new TSFil.NumericConstantFilterExpression(Value);
        }

        public TNumericConstantFilterExpression(long Value)
        {
            obj = new TSFil.NumericConstantFilterExpression(Value);
        }

        public TNumericConstantFilterExpression(short Value)
        {
            obj = new TSFil.NumericConstantFilterExpression(Value);
        }

        /// <summary>
        /// Takes a QuavoRio database type and hands the library a
        /// TS.TeklaStructuresDatabaseTypeEnum for the constant.
        /// </summary>
        public TNumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum ObjectType)
        {
            obj = new TSFil.NumericConstantFilterExpression((TS.TeklaStructuresDatabaseTypeEnum)
                Enum.Parse(typeof(TS.TeklaStructuresDatabaseTypeEnum), Enum.GetName(typeof(TS.TeklaStructuresDatabaseTypeEnum), ObjectType)));
        }

        public TNumericConstantFilterExpression(uint Value)
        {
            obj = new TSFil.NumericConstantFilterExpression(Value);
        }

        public TNumericConstantFilterExpression(ulong Value)
        {
            obj = new TSFil.NumericConstantFilterExpression (Value);
		}

		public TNumericConstantFilterExpression(ushort Value)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value);
		}

		/// <summary>
		/// The overloads with Provider pass the format provider along with the value.
		/// </summary>
		public TNumericConstantFilterExpression(double Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(int Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(long Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(short Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(uint Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(ulong Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(ushort Value, IFormatProvider Provider)
		{
			obj = new TSFil.NumericConstantFilterExpression (Value, Provider);
		}

		public TNumericConstantFilterExpression(object obj) : base(obj)
		{
		}

	}    
    [Serializable]
    public class TNumericFilterExpression : TDataFilterExpression, INumericFilterExpression
    {

        /// <summary>
        /// Builds no library object; use the object constructor or a derived class such as the
        /// part-level TPhase.
        /// </summary>
        protected TNumericFilterExpression()
        {
        }

        public TNumericFilterExpression(object obj) : base(obj)
        {
        }

    }
    [Serializable]
    public class TStringConstantFilterExpression : TDataFilterExpression, IStringConstantFilterExpression
    {

        public TStringConstantFilterExpression(string Value)
        {
            // Builds a new library string constant from Value.
            obj = new TSFil.StringConstantFilterExpression(Value);
        }
        
        public TStringConstantFilterExpression(object obj) : base(obj)
        {
        }

    }
    [Serializable]
    public class TStringFilterExpression : TDataFilterExpression, IStringFilterExpression
    {

        /// <summary>
        /// Builds no library object; the PositionNumber and assembly-level Phase subclasses assign
        /// their own.
        /// </summary>
        protected TStringFilterExpression()
        {
        }

        public TStringFilterExpression(object obj) : base(obj)
        {
        }

    }
}
