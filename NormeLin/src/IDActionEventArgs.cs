using System;

namespace NormeLin
{
	/// <summary>
	/// Summary description for IDActionEventArgs.
	/// </summary>
	public class IDActionEventArgs : EventArgs
	{
		private int _Id;

		/// <summary>
		/// This is zero when the default constructor is used.
		/// </summary>
		public int ID
		{
			get { return _Id; }
			set { _Id = value; }
		}
	
		/// <summary>
		/// Constructor
		/// </summary>
		public IDActionEventArgs()
		{
		}

		public IDActionEventArgs(int id)
		{
			this._Id = id;
		}
	}
}
