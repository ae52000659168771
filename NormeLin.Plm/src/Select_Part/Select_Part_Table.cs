/*
 * Wraps a table of Select_Part_Row rows, either over an existing SP_DataTable or created empty,
 * with column and property change notifications switched on. SetDescription supplies the table
 * name, id field, columns, key and standard columns from lm.iwe values, and saving is handed to
 * Select_Part_Factory. The query methods scan the rows for internal-guid flags or build a row
 * filter from drawing, assembly, piece and optional key ids.
 */
using NormeLin.Plm.Select_Part;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Resources;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using CultureInfo = System.Globalization.CultureInfo;
using ResourceManager = System.Resources.ResourceManager;
using NormeLin.Base.Tools;

namespace NormeLin.Plm.Select_Part
{
	public class Select_Part_Table : Table<Select_Part_Row>
	{

		
		
		private int ord;

		
		public int Ord
		{
			get
			{
				return this.ord;
			}
			set
			{
				this.ord = value;
			}
		}

		
		public Select_Part_Table(SP_DataTable dt) : base(dt)
		{
			// Both constructors set the same two flags, so tables built either way raise change
			// events.
			base.bRaiseDataColumnChanged = true;
			base.bRaisePropertyChanged = true;
		}

		
		public Select_Part_Table()
		{
			base.bRaiseDataColumnChanged = true;
			base.bRaisePropertyChanged = true;
		}

		
		protected override void SetDescription()
		{
			this.nomTable = lm.iwe(22);
			this.sChampId = lm.iwe(9546);
			base.CreateColumn(new string[]
			{
				lm.iwe(1018),
				lm.iwe(9694),
				lm.iwe(9685),
				lm.iwe(9644),
				lm.iwe(9635),
				lm.iwe(9658),
				lm.iwe(9650),
				lm.iwe(9609),
				lm.iwe(9601),
				lm.iwe(9626),
				lm.iwe(9619),
				lm.iwe(9568),
				lm.iwe(9592)
			});
			base.CreateKey(new string[]
			{
				lm.iwe(9587),
				lm.iwe(9546)
			});
			base.CreateStandardColumn(new string[]
			{
				lm.iwe(9538),
				lm.iwe(9543)
			});
		}

		protected override void GoFactorySave()
		{
			Select_Part_Factory.Save(this);
		}

		
		public bool HasInternalGuidMissing()
		{
			// Any stops at the first matching row and returns false for an empty table.
			return this.Any((Select_Part_Row row) => row.IsInternalGuidMissing);
		}

		
		public bool ManageInternalGuid()
		{
			return this.Any((Select_Part_Row row) => row.AssemblyHasInternalGuid || row.PartHasInternalGuid);
		}

		
		public Select_Part_Row FindByDwgAssPceJob(int dwgId, int assId, int pceId, object lanId, object keydiId, object keyriId)
		{
			// Null or DBNull ids become -1, so they can still be appended to the filter text.
			if (CompareFunctions.NullOrDbNull(lanId))
			{
				lanId = -1;
			}
			if (CompareFunctions.NullOrDbNull(keydiId))
			{
				keydiId = -1;
			}
			if (CompareFunctions.NullOrDbNull(keyriId))
			{
				keyriId = -1;
			}
			// lanId always enters the filter, even as -1.
			string filter = lm.iwe(9555) + dwgId.ToString() + lm.iwe(9480) + assId.ToString() + lm.iwe(9479) + pceId.ToString() + lm.iwe(9492) + (lanId ?? "");
			// Only positive keys add a clause, so the -1 from a missing key leaves that condition
			// out.
			if (keydiId.ToInt32(0) > 0)
            {
				filter = filter + lm.iwe(9413) +(keydiId ?? "");
            }
			if (keyriId.ToInt32(0) > 0)
            {
				filter = filter + lm.iwe(9430) + (keyriId ?? "");
            }
			DataRow[] dtrSelect = base.SelectDataRows(filter);
			// With several matches the first row wins; with none the method returns null.
			if (dtrSelect.Length != 0)
			{
				return dtrSelect[0].ToSpRow<Select_Part_Row>();
			}
			return null;
	}
    }
}
