using System;
using System.Collections;

using ValvoNia.Base.Remoting;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// provide a naming
	/// </summary>
	public class NameDuplicator
	{
		/// <summary>
		/// mode utilis
		/// </summary>
		private DuplicateMode mode;
		/// <summary>
		/// liste des nom retourns
		/// </summary>
		private Hashtable items;
		/// <summary>
		/// dbut 0
		/// </summary>
		private bool startFromZero;
		/// <summary>
		/// racine du nom
		/// </summary>
		private string rootName;

		/// <summary>
		/// mode utilis
		/// </summary>
		public DuplicateMode Mode
		{
			get{return this.mode;}
			set{this.mode=value;}
		}
		/// <summary>
		/// racine du nom
		/// </summary>
		public string RootName
		{
			get{return this.rootName;}
			set{this.rootName=value;}
		}
		/// <summary>
		/// dbut 0
		/// </summary>
		public bool StartFromZero
		{
			get{return this.startFromZero;}
			set{this.startFromZero=value;}
		}

		/// <summary>
		/// initialisation
		/// </summary>
		public NameDuplicator()
		{
			this.mode = DuplicateMode.Free;
			this.items = new Hashtable();
			this.rootName = Traduction.TradWord("TEXTE");
		}

		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="rootName">racine</param>
		public NameDuplicator(string  rootName) : this()
		{
			this.rootName = rootName;
			
		}

		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="mode">mode utilis</param>
		public NameDuplicator(DuplicateMode mode) : this()
		{
			this.mode = mode;
		}

		/// <summary>
		/// crer un nouveau nom
		/// </summary>
		/// <param name="fromName"></param>
		/// <returns></returns>
		public string GetNewFileName(string fromName)
		{
			return this.GetNewFileName(fromName, DuplicateFormat.Raw);
		}

		/// <summary>
		/// crer un nouveau nom
		/// </summary>
		/// <param name="fromName"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public string GetNewFileName(string fromName, DuplicateFormat format)
		{
			

			string name = fromName;

			//we look the last id used
			int idx = Convert.ToInt32(this.items[name]);
			// The stored counter is always 0 (Add stores 0), so the search restarts at 0 each
			// call; with mask "{1} {0}" and name "A", tries give "A", then "A 1", "A 2", and so
			// on.
			do
			{
				fromName =this.GetName(name, idx++, format);

				// Stops at int.MaxValue and returns the last candidate even if it is already in
				// the table, so uniqueness is not kept past that point.
				if(idx >= int.MaxValue)
					return fromName;
			}
			while(this.items.ContainsKey(fromName) == true);

			// Add throws ArgumentException on a duplicate key, which the loop guarantees is not
			// the case here unless the limit above was hit. A null fromName makes Hashtable throw.
			this.items.Add(fromName, 0);
			return fromName;
		}

		/// <summary>
		/// constuit un nom
		/// </summary>
		/// <param name="namePart"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		private string GetName(string namePart, int idx)
		{
			return this.GetName(namePart, idx, DuplicateFormat.Raw);
		}

		/// <summary>
		/// constuit un nom
		/// </summary>
		/// <param name="namePart"></param>
		/// <param name="idx"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		private string GetName(string namePart, int idx, DuplicateFormat format)
		{
			// we generate the new name
			string mask = string.Empty;
			switch(this.mode)
			{
				// In Free and CopyPaste modes the mask comes from RootName or a translation; it
				// must use {0} for the index and {1} for the base name, or Format drops parts or
				// throws.
				default :
					break;
				case DuplicateMode.Free :
					mask = this.rootName;
					break;
				case DuplicateMode.CopyPaste:
					mask = Traduction.TradWord("EXPRESSION_NUMERIQUE_COPIE");
					break;
				case DuplicateMode.Index:

					switch(format)
					{
						default:
						case DuplicateFormat.Raw:
							mask = "{1} {0}";
							break;
						case DuplicateFormat.SpaceBeforeIndex:
							mask ="{0} {1}";
							break;
						case DuplicateFormat.WithParenthesis:
							mask = "{1} ({0})";
							break;
					}
					break;
			}

			//generate
			if(idx == 0)
			{
				// Index 0 returns the plain name unless StartFromZero is set, so the first copy
				// keeps the original name.
				return this.startFromZero ?  string.Format(mask, idx.ToString(), namePart) : namePart;
			}
			else
			{
				return string.Format(mask, idx.ToString(), namePart);
			}
		}

		/// <summary>
		/// dclare un  nom comme utilis
		/// </summary>
		/// <param name="name"></param>
		public void DeclareFileName(string name)
		{
			// Declaring an existing name is ignored, so repeated calls are harmless.
			if(this.items.ContainsKey(name) == false)
				this.items.Add(name, 0);
		}

		/// <summary>
		/// supprime un nom
		/// </summary>
		/// <param name="name"></param>
		public void RemoveFileName(string name)
		{
			// Removing a name not in the table does nothing; it becomes available to
			// GetNewFileName again.
			this.items.Remove(name);
		}

		/// <summary>
		/// supprime tous les noms
		/// </summary>
        public void RemoveAll()
        {
            this.items.Clear();
        }

		/// <summary>
		/// le nom existe
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ContainsName(string name)
		{
			return this.items.ContainsKey(name);
		}
		

		/// <summary>
		/// for debug only
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("RootName: {0}, Mode: {1}, StartFromZero: {2}", this.rootName, this.mode.ToString(), this.startFromZero.ToString());
		}
	}
}
