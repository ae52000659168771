namespace Jalvavel.Update
{
	using System;
	using System.Data;

	/// <summary>
	/// The typed data set of a version file (VersionN.xml.config): the versions of each product
	/// with the folder and programs that install them. The file holds two tables of the same
	/// columns, "Versions" and "DefVersions", whose rows are both VersionsRow.
	/// </summary>
	[Serializable]
	public class SpVersionDB : DataSet
	{
		public SpVersionDB()
		{
			DataSetName = "SpVersionDB";
			Versions = new VersionsDataTable("Versions");
			Tables.Add(Versions);
			Tables.Add(new VersionsDataTable("DefVersions"));
		}

		public VersionsDataTable Versions { get; }

		public class VersionsDataTable : DataTable
		{
			public VersionsDataTable() : this("Versions")
			{
			}

			internal VersionsDataTable(string tableName) : base(tableName)
			{
				// The order is that of a row added from values: product, version, date, folder,
				// setup program and availability first.
				Columns.Add("Product", typeof(string));
				Columns.Add("Major", typeof(int));
				Columns.Add("Minor", typeof(int));
				Columns.Add("Build", typeof(int));
				Columns.Add("Revision", typeof(string));
				Columns.Add("Date", typeof(string));
				Columns.Add("Directory", typeof(string));
				Columns.Add("SetupProgram", typeof(string));
				Columns.Add("LocalyAvail", typeof(int));
				Columns.Add("UpdateProgram", typeof(string));
				Columns.Add("PublicVersionName", typeof(string));
				Columns.Add("Descr", typeof(string));
			}

			protected override DataTable CreateInstance()
			{
				return new VersionsDataTable(TableName);
			}

			protected override Type GetRowType()
			{
				return typeof(VersionsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new VersionsRow(builder);
			}
		}

		public class VersionsRow : DataRow
		{
			internal VersionsRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string Product { get => Get<string>("Product"); set => this["Product"] = value; }

			public int Major { get => Get<int>("Major"); set => this["Major"] = value; }

			public int Minor { get => Get<int>("Minor"); set => this["Minor"] = value; }

			public int Build { get => Get<int>("Build"); set => this["Build"] = value; }

			public string Revision { get => Get<string>("Revision"); set => this["Revision"] = value; }

			public string Directory { get => Get<string>("Directory"); set => this["Directory"] = value; }

			public string SetupProgram { get => Get<string>("SetupProgram"); set => this["SetupProgram"] = value; }

			public int LocalyAvail { get => Get<int>("LocalyAvail"); set => this["LocalyAvail"] = value; }

			public string UpdateProgram { get => Get<string>("UpdateProgram"); set => this["UpdateProgram"] = value; }

			public string PublicVersionName { get => Get<string>("PublicVersionName"); set => this["PublicVersionName"] = value; }

			public string Descr { get => Get<string>("Descr"); set => this["Descr"] = value; }

			public bool IsPublicVersionNameNull()
			{
				return IsNull("PublicVersionName");
			}

			/// <summary>
			/// An empty (DBNull) value throws StrongTypingException, as in a generated data set.
			/// </summary>
			private T Get<T>(string column)
			{
				object value = this[column];
				if (value == DBNull.Value)
				{
					throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
				}
				return (T)value;
			}
		}
	}
}
