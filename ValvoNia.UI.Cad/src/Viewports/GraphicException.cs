/*
 * Signals a graphics failure classified either by a ModelingErrorType or by an ObjectErrorType,
 * with free-text Details. The base message holds only the name of the classification used, so
 * handlers read the enum properties and Details for the specifics.
 */
namespace ValvoNia.UI.Cad.Viewports
{
	using System;
	using ValvoNia.Cad.Graphics;

	public sealed class GraphicException : System.ApplicationException
	{
		#region Properties

		public ModelingErrorType ModelingError { get; }

		public ValvoNia.Cad.Graphics.ObjectErrorType ObjectError { get; }

		public string Details { get; }

		#endregion
		
		#region Constructors and Destructor

		/// <summary>
		/// The base message is the fixed text "ModelingErrorType"; ObjectError stays at its default
		/// value.
		/// </summary>
		public GraphicException(ModelingErrorType modelingError, string details = "")
			: base("ModelingErrorType")
		{
			this.ModelingError = modelingError;
			this.Details = details;
		}

		/// <summary>
		/// Details joins the message of ex and of every inner exception, one per line. An ex with
		/// message "A" whose inner exception has message "B" gives "A", a newline, then "B". ex
		/// must not be null, because its Message is read directly.
		/// </summary>
		public GraphicException(ModelingErrorType modelingError, System.Exception ex)
			: base("ModelingErrorType", ex)
		{
			this.ModelingError = modelingError;

			this.Details = ex.Message;

			System.Exception ex2 = ex;
			while(ex2.InnerException != null)
			{
				this.Details += System.Environment.NewLine;
				this.Details += ex2.InnerException.Message;
				ex2 = ex2.InnerException;
			}
		}

		/// <summary>
		/// Leaves ModelingError at its default value.
		/// </summary>
		public
		GraphicException(ValvoNia.Cad.Graphics.ObjectErrorType objectError, string details = "")
			: base("ObjectErrorType")
		{
			this.ObjectError = objectError;
			this.Details = details;
		}

		#endregion
	}
}
