using System;
namespace ValvoNia.Base
{
	/// <summary>
	/// Classe de gestion des événements des mots manquants
	/// </summary>
	public class MissingWordEventArgs : EventArgs
	{
		#region Membres privés
		private string mMissingWord = "";
		private MissingWordAction mAction;

		#endregion membres privés

		#region Constructeur
		/// <summary>
		/// Constructeur de la classe
		/// </summary>
		/// <param name="missingWord"></param>
		public MissingWordEventArgs(string missingWord, MissingWordAction action)
			: base()
		{
			// The word arrives already upper-cased and stripped of any leading '&' when raised by
			// TradWord.
			mMissingWord = missingWord;
			mAction = action;
		}

		#endregion structeur

		#region Propriétés
		/// <summary>
		/// Récupère le mot manquant
		/// </summary>
		public string MissingWord
		{
			get
			{
				return mMissingWord;
			}
		}

		/// <summary>
		/// Handlers set this to tell TradWord whether to add the word (Added) or stop further
		/// additions (Cancel).
		/// </summary>
		public MissingWordAction Action
		{
			get
			{
				return mAction;
			}
			set
			{
				mAction = value;
			}
		}

		#endregion

	}
}
