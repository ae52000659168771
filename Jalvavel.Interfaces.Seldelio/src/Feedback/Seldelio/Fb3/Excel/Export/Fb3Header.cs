/*
 * Builds a single header line holding nine column names, which Run writes across row 0 of the
 * workbook in list order. The list is fixed per instance and is copied into the base header line
 * in the constructor.
 */
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
	using ValvoNia.Base;
	using ValvoNia.Base.Collections;
	using NormeLin.Base.Link;
	using System.Collections.Generic;

	class Fb3Header : Header
	{
		private readonly List<string> FIELDS_NAMES = new List<string>() {
			"WS_NAM",

			"FAC_DAT_DEB",
			"FAC_DEB_HEU",

			"FAC_TYP",
			"DESCRIPTION",
			"FAC_ALA_ID",
			"FAC_OPE",

			"FAC_FIN_HEU",
			"META_DUREE_CONN",
		};

		public Fb3Header()
		{
			this.headerLines.Add(new HeaderLine());

			for (int i = 0; i < this.FIELDS_NAMES.Count; i++)
			{
				this.headerLines[0].Items.Add(this.FIELDS_NAMES[i]);
			}
		}
	}
}
