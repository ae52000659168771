/*
 * Describes the NEWS table for the Table base class: SetDescription registers its name, columns
 * and GUID key, GoFactorySave hands saving to News_Factory, and Description holds each column's
 * name and CLR type.
 */
using System;
using NormeLin;
using NormeLin.Base;
using ValvoNia;
using System.Data.SqlClient;
using static NormeLin.Base.Properties.Resources;
using Microsoft.Win32;

namespace NormeLin.Base.News {
	#region TABLE
	public class News_Table : Table<News_Row> {
		public News_Table(SP_DataTable dt) : base(dt) { }
		public News_Table() { }

		#region Initialisations
		protected override void SetDescription() {
			nomTable = News_Table.Description.Name;
			this.CreateStandardColumn("NEW_NEWS");
			// No integer id field; rows are identified by the NEW_GUID key set next.
			sChampId = "";
			CreateKey(News_Table.Description.Fields.NEW_GUID.Name);
			// NEW_ACT and DATC are plain columns; NEW_NEWS comes from CreateStandardColumn above,
			// and Description types it as a byte array.
			CreateColumn("NEW_ACT", "DATC");
		}
		protected  override void GoFactorySave() {	News_Factory.Save(this); }

		public static class Description {
			public const string Name = "NEWS";
			public static class Fields {
				public static class NEW_GUID {
					public const string Name = "NEW_GUID";
					public static readonly Type Type = typeof(Guid);
					
				}
				public static class NEW_NEWS {
					public const string Name = "NEW_NEWS";
					public static readonly Type Type = typeof(Byte[]);
					
				}
				public static class NEW_ACT {
					public const string Name = "NEW_ACT";
					public static readonly Type Type = typeof(Int32);
					
				}
				public static class DATC {
					public const string Name = "DATC";
					public static readonly Type Type = typeof(DateTime);
					
				}
			}
        }
        #endregion constructeurs par defaut

    }
	#endregion TABLE
}
