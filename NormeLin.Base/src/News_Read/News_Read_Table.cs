/*
 * Describes NEWS_READ for the Table base class: SetDescription registers the table name, standard
 * columns, a three-part key and two plain columns, GoFactorySave routes saving to
 * News_Read_Factory, and Description lists each field's name and CLR type.
 */
using System;
using NormeLin;
using NormeLin.Base;
using ValvoNia;
using static NormeLin.Base.Properties.Resources;
using System.ComponentModel;

namespace NormeLin.Base.News_Read {
	#region TABLE
	public class News_Read_Table : Table<News_Read_Row> {
		public News_Read_Table(SP_DataTable dt) : base(dt) { }
		public News_Read_Table() { }

		#region Initialisations
		protected override void SetDescription() {
			nomTable = News_Read_Table.Description.Name;
			// No integer id field; identity comes from the composite key below.
			sChampId = String.Empty;
			this.CreateStandardColumn();
			// The key combines news GUID, read date and user, so the same user reading the same
			// news at two different times gives two distinct keys.
			CreateKey(News_Read_Table.Description.Fields.NEW_GUID.Name,News_Read_Table.Description.Fields.NWR_DTE.Name, News_Read_Table.Description.Fields.USR_ID.Name);
			CreateColumn(News_Read_Table.Description.Fields.NWR_COMPUTER.Name,News_Read_Table.Description.Fields.NWR_EXPORT.Name);
		}
		protected  override void GoFactorySave() {	News_Read_Factory.Save(this); }

		public static class Description {
			public const string Name = "NEWS_READ";
			public static class Fields {
				public static class NEW_GUID {
					public const string Name = "NEW_GUID";
					public static readonly Type Type = typeof(Guid);
					
				}
				public static class NWR_DTE {
					public const string Name = "NWR_DTE";
					public static readonly Type Type = typeof(DateTime);
					
				}
				public static class USR_ID {
					public const string Name = "USR_ID";
					public static readonly Type Type = typeof(Int32);
					
				}
				public static class NWR_COMPUTER {
					public const string Name = "NWR_COMPUTER";
					/// <summary>
					/// Maximum length of the NWR_COMPUTER string, which holds the machine ID that
					/// News_Read_Factory writes.
					/// </summary>
					public const int Length = 60;
					public static readonly Type Type = typeof(String);
					
				}
				public static class NWR_EXPORT {
					public const string Name = "NWR_EXPORT";
					public static readonly Type Type = typeof(Int32);
					
				}
			}
        }
        #endregion constructeurs par defaut

    }
	#endregion TABLE
}
