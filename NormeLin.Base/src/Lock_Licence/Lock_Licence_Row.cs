/*
 * Exposes the lock-licence columns of a wrapped data row as untyped properties, each read or
 * written by column name through the base Row indexer. LLI_ID has only a getter.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;

namespace NormeLin.Base.Lock_Licence
{
	public class Lock_Licence_Row : Row
	{
		public object LLI_ID
		{
			get { return this[ed.azm(130149)]; }
		}

		public object LLI_DTE
		{
			get { return this[ed.azm(130171)]; }
			set { this[ed.azm(130115)] = value; }
		}

		public object USR_ID
		{
			get { return this[ed.azm(130131)]; }
			set { this[ed.azm(130470)] = value; }
		}

		public object EMP_ID
		{
			get { return this[ed.azm(130388)]; }
			set { this[ed.azm(130399)] = value; }
		}

		public object LLI_COMPUTER
		{
			get { return this[ed.azm(130342)]; }
			set { this[ed.azm(130355)] = value; }
		}

		public object LLI_PRG
		{
			get { return this[ed.azm(130364)]; }
			set { this[ed.azm(130308)] = value; }
		}

		public object LLI_MODULE
		{
			get { return this[ed.azm(130316)]; }
			set { this[ed.azm(130331)] = value; }
		}
		public object LLI_CNX_GUID
		{
			get { return this[ed.azm(129766)]; }
			set { this[ed.azm(129779)] = value; }
		}

		/// <summary>
		/// Computed on each read and never stored. LLI_PRG is turned into a string first, then
		/// passed to TradWord for translation.
		/// </summary>
		public object LLI_PRG_TRAD
		{
			get { return ValvoNia.Base.Traduction.TradWord((LLI_PRG).ToStringValue()); }
		}

		public Lock_Licence_Row(System.Data.DataRow dtRow) : base(dtRow)
		{ }

		/// <summary>
		/// AddLockLicence uses this overload with the table from GetTable to make a new row before
		/// NewRow adds it.
		/// </summary>
		public Lock_Licence_Row(System.Data.DataTable dt) : base(dt)
		{ }
	}
}
