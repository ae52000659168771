using System;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// Argument d'une notification de progression
	/// </summary>
	public class ProgressArg
	{
		/// <summary>
		/// Message associe a la notification de progress
		/// </summary>
		public string Message
		{
			get{return this.message;}
		}

		/// <summary>
		/// Type du message de progress
		/// </summary>
		public ProgressArgType Type
		{
			get{return this.type;}
		}

		#region private members
		/// <summary>
		/// Message associe a la notification de progress
		/// </summary>
		private string message = string.Empty;

		/// <summary>
		/// Type du message de progress
		/// </summary>
		private ProgressArgType type;

		#endregion

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="type">Type de progress</param>
		/// <param name="message">Message du progress</param>
		public ProgressArg(ProgressArgType type, string message)
		{
			// Message is stored as given, so null passed here replaces the empty default and
			// Message can return null.
			this.type = type;
			this.message = message;
		}
	}
}
