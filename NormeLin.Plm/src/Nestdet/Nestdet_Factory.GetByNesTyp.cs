/*
 * Builds T-SQL text for reads of nesting detail, catalog, cleaner and production data, and runs
 * each through ConnexionManager.PlmMain, which creates the command, binds parameters and fills an
 * SP_DataTable. Most methods wrap that table in a Nestdet_Table; the tree-view and quantity reads
 * return the raw DataTable. Every method stores its adapter in the static
 * Nestdet_Factory.dataAdapter, so that field only ever reflects the query run most recently by any
 * of them. GetByBarIds also passes the filled table through PrepareEditableColumns before wrapping
 * it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
namespace NormeLin.Plm.Nestdet {
	public static partial class Nestdet_Factory {
		/// <summary>
		/// Returns the nesId, quantities, command type and priority of Nestdet rows whose nesNesTyp
		/// equals the integer value of nestingType and whose nesEst, cast to Int, equals 1.
		/// </summary>
		public static Nestdet_Table GetByNesTyp(NestingType nestingType) {
			string text = "";
			text = text + "Select nesId,nesQty,nesPosQty,commandType,nesPriority from Nestdet " + Environment.NewLine;
			text = text + "where nesNesTyp=@NestingType" + Environment.NewLine;
			text = text + "and cast(nesEst as Int)=1" + Environment.NewLine;
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddParameter(dbCommand, "@NestingType", DbType.Int32, (int)nestingType);
			SP_DataTable dataTable = null;
			// Each call overwrites the shared dataAdapter field with the adapter for the latest query.
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dataTable);
			return new Nestdet_Table(dataTable);
		}
		/// <summary>
		/// Builds a WITH clause whose CTEs depend on nestingType and the Param flags, then selects
		/// the catTyp 0 prfCat values found in the table-valued parameter built from
		/// bradavanCriteria.
		/// </summary>
		public static Nestdet_Table GetCatalogByProfileAndMaterial(HashSet<PartSelectionCriteria> bradavanCriteria, NestingType nestingType, int cpyId) {
			string text = "WITH cte (prfCat) AS ";
			if (nestingType == NestingType.Mix) {
				// For Mix, cte takes every prfCat present in catTyp 2 or catTyp 3 rows, and UNION
				// keeps each one only once.
				text += "(select prfCat FROM Nestdetcat where catTyp=2 union select prfCat FROM Nestdetcat where catTyp=3 )";
			}
			text += Environment.NewLine;
			if (nestingType == NestingType.Mix) {
				if (Param.MetDistinctMaterial) {
					// Collects nesatr1 from catTyp 0 rows whose prfCat is in catTyp 3 but not in
					// catTyp 2, plus nesatr1, nesatr2 and nesatr3 for prfCat values in catTyp 2.
					// The Meb branch adds the same text.
					text += ",cte2(catMat) as (Select nesatr1 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=3 and prfCat not in(SELECT prfCat FROM Nestdetcat where catTyp=2))  UNION SELECT nesatr1 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2) UNION SELECT nesatr2 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2) UNION SELECT nesatr3 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2))";
				}
			} else if (nestingType == NestingType.Meb) {
				if (Param.MebDistinctMaterial) {
					text += ",cte2(catMat) as (Select nesatr1 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=3 and prfCat not in(SELECT prfCat FROM Nestdetcat where catTyp=2))  UNION SELECT nesatr1 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2) UNION SELECT nesatr2 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2) UNION SELECT nesatr3 FROM Nestdetcat where catTyp=0 and prfCat in (select prfCat FROM Nestdetcat where catTyp=2))";
				}
				if (Param.MebDistinctTreatment) {
					// Only the Meb branch adds cte3, which gathers all three nesatr columns of
					// catTyp 1 rows.
					text += ",cte3(catTre) as (select nesatr2 FROM Nestdetcat where catTyp=1 UNION SELECT nesatr3 FROM Nestdetcat where catTyp=1 UNION Select nesatr1 FROM Nestdetcat where catTyp=1)";
				}
			}
			if (nestingType == NestingType.Mix) {
				// InvariantCulture keeps a dot as the decimal separator inside the quoted literal,
				// so a tolerance of 0.5 becomes '0.5' even under a comma culture. Because of UNION
				// ALL, cte_Danal holds two rows with the same value.
				text += string.Format(CultureInfo.InvariantCulture, " , cte_Danal(percentage)  as (Select cast('{0}' as float) as percentage  union all Select cast('{1}' as float) as percentage) ", Param.ProfileThicknessTolerance, Param.ProfileThicknessTolerance);
			}
			text += " SELECT prfCat";
			text += " from Nestdetcat ";
			text += " WHERE catTyp=0";
			text += " and prfCat IN (@mypArray)";
			text = "" + text + "  ";
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
			// ToSqlDataRecordList turns the HashSet into records for the "PartSelectionCriteria"
			// table type, and that table is what the IN (@mypArray) test reads.
			ConnexionManager.PlmMain.AddTableParameter(dbCommand, "@mypArray", bradavanCriteria.ToSqlDataRecordList(), "PartSelectionCriteria");
			ConnexionManager.PlmMain.AddParameter(dbCommand, "@cpyId", DbType.Int32, cpyId);
			SP_DataTable dataTable = null;
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dataTable);
			return new Nestdet_Table(dataTable);
		}
		/// <summary>
		/// Sends one batch that reads the nesting's nesMef and two global variables, loops a cursor
		/// over the category's vue_ProCat rows, and returns whatever ends up in the temporary table
		/// #XX.
		/// </summary>
		public static Nestdet_Table GetNestDetForCleaner(int nesBon) {
			string text = "DECLARE @mefId int" + Environment.NewLine;
			text = text + "DECLARE @materialCatalog int" + Environment.NewLine;
			text = text + "DECLARE @BarWidthA float" + Environment.NewLine;
			text = text + "DECLARE @side int" + Environment.NewLine;
			text = text + "SELECT @mefId=nesMef FROM Nes WHERE nesbon=@nesBon" + Environment.NewLine;
			text = text + "SELECT @materialCatalog=intValeur FROM  VariablesGlobales WHERE nomVariables='ProfilCategory 1'" + Environment.NewLine;
			text = text + "SELECT @BarWidthA=fltValeurs FROM  VariablesGlobales WHERE nomVariables='nestingBarWidth'" + Environment.NewLine;
			text += "DECLARE @TableBarWidth TABLE(value float)";
			// UNION drops duplicates, so if nestingBarWidth is itself 16.0 the table holds two
			// rows, not three.
			text += "INSERT INTO @TableBarWidth (value) SELECT @BarWidthA AS value UNION SELECT 24.99999975  AS value  UNION SELECT 16.0 AS value";
			text += "DECLARE @TableBarType TABLE(value int)";
			// These two type values are the only ones that let @TableMof rows through the join in
			// the dynamic query.
			text += "INSERT INTO @TableBarType (value) VALUES(0), (1)";
			text += "DECLARE @TableMof TABLE([MofId] int, [mofBarWidth] float, [mofBarWidthTyp] int)";
			text += "DECLARE cleanerData CURSOR FOR";
			text = text + " SELECT profileRef, matCode1, matCode2, matCode3,catTyp FROM vue_ProCat WHERE profileCatId=@materialCatalog" + Environment.NewLine;
			text += "OPEN cleanerData" + Environment.NewLine;
			text += "FETCH cleanerData INTO @prfCat,@n1,@n2,@n3,@catTyp" + Environment.NewLine;
			text += "WHILE @@FETCH_STATUS=0" + Environment.NewLine;
			text += "BEGIN";
			text += "	IF @side=0";
			text += "	BEGIN";
			// Copies the widest positive width still in @TableBarWidth into @TableMof, then
			// deletes every row equal to it. Successive passes therefore take widths in descending
			// order: with nestingBarWidth 20, the passes yield 24.99999975, then 20, then 16.0.
			text += "		INSERT INTO@TableMof ([MofId],[mofBarWidth],[mofBarWidthTyp])SELECT top (1)  0,[value],0 FROM @TableBarWidth where value>0 ORDER BY value desc";
			text += "		delete from @TableBarWidth where value=(select top 1 value from @TableBarWidth where value>0 ORDER BY value desc)";
			// Flips the branch for the next pass, and the ELSE branch flips it back to 0.
			text += "		set @side=1";
			text += "	END";
			text += "	ELSE" + Environment.NewLine;
			text += "BEGIN";
			// value*0 gives 0 for any non-null width, so this branch writes the same type as the
			// first one.
			text += "	INSERT INTO@TableMof ([MofId],[mofBarWidth],[mofBarWidthTyp])SELECT top (1)  0,[value],value*0 FROM @TableBarWidth where value>0 ORDER BY value desc";
			text += "	delete from @TableBarWidth where value=(select TOP 1 value from @TableBarWidth where value>0 ORDER BY value desc)";
			text += "	set @side=0";
			text += "END";
			text += "	EXEC('";
			string text2 = text + "';DROP table dbo.#XX; SELECT    nesId as NESID ,mefId as MEFID ,profileRef as PRFCAT, NU AS NUMAT , NM AS WITREF,NP AS NORME, NQ AS NUMARQ,nesQty AS QTE, nesPosQty AS QTEPOS,ND1,ND2,NBP AS nbp,NW,0 AS TYPDES, nesSpt AS BARTYP,nesSawThc as MOFFSFENT, nesMinLen AS MOFLENMAX, nesMaxLen AS NOMBAR1,NL as LG,mofBarWidth as LONDUREBAR ";
			text2 += "FROM  (SELECT nesId, mefId ,  ND1,ND2,NL,NW,NM,NP,NB,NQ,nesQty, nesPosQty, nesSpt,   nesSawThc, nesMinLen, nesMaxLen, profileRef, NU, NBP,  mofBarWidth" + Environment.NewLine;
			text2 += "FROM      (SELECT       nesId,  mefId,  ND1,ND2,NL,NW,NM,NP,NB,NQ,nesQty,  nesPosQty,  nesSpt,  nesSawThc,        nesMinLen,  nesMaxLen, profileRef,NU,NBP,mofBarWidth" + Environment.NewLine;
			// The join on 0=0 pairs every vue_detnstcln row with every @TableMof width whose type
			// appears in @TableBarType. For example, 10 rows and 2 widths give 20 result rows.
			text2 += "FROM           vue_detnstcln order by profileRef,NU,NM,NP,nbp,ND1,nd2,NL) a inner join (SELECT tb.mofBarWidth  FROM   @TableMof  tb   JOIN   @TableBarType  tt ON tt.value = tb.mofBarWidthTyp	) b on 0=0) a";
			// Wrapping the select in SELECT * INTO #XX stores the rows so that the final statement
			// can return them after the cursor closes.
			text2 = "Select * INTO [dbo].#XX FROM (" + text2 + ")c'";
			text2 += "FETCH cleanerData INTO @prfCat,@n1,@n2,@n3" + Environment.NewLine;
			text2 += "END" + Environment.NewLine;
			text2 += "CLOSE cleanerData" + Environment.NewLine;
			text2 += "DEALLOCATE cleanerData" + Environment.NewLine;
			text2 += "SELECT * FROM [dbo].#XX";
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text2);
			// Fills @nesBon, which the batch uses to look up @mefId in Nes.
			ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@nesBon", nesBon);
			ConnexionManager.PlmMain.AddParameter(dbCommand, "@profileThicknessTolerance", DbType.Double, Param.ProfileThicknessTolerance);
			SP_DataTable dataTable = null;
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dataTable);
			return new Nestdet_Table(dataTable);
		}
		public static Nestdet_Table GetByBarIds(HashSet<int> barIds, bool withPrfCat) {
			SP_DataTable dataTable = null;
			string text = "declare @RowNumerBar int =" + Environment.NewLine;
			text += "(select MEBSTA from MEB inner join MEF on MEBMEF=MEFID inner join Nes on MEF.MEFID=nesMef inner join BarDetails on  BarDetails.nesId=nes.nesId inner join bar on bar.nesBarId=bardetails.nesId where barId= ";
			// When withPrfCat is set, the literal becomes 1 and a nested test follows that
			// restricts barId to the top BarDetails/Bar match for barId 2. Otherwise the condition
			// is simply barId= 2.
			if (withPrfCat) {
				text = text + "1 and barId in( select top 1 barId from BarDetails inner join Bar on barDetails.nesId=bar.nesbarId and BarDetails.barNum = Bar.barnum where BarDetails.barId = ";
			}
			text += "2";
			if (withPrfCat) {
				text += " ))";
			}
			text = text + " order by MEBSeq desc)" + Environment.NewLine;
			text = text + "declare @MaxNumerBar int =" + Environment.NewLine;
			text = text + " (SELECT max(RowNumber) FROM yy)" + Environment.NewLine;
			text = text + "declare @TypologyVal int=" + Environment.NewLine;
			DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(text);
			ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "@bars", barIds);
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dataTable);
			// PrepareEditableColumns runs on the raw table before it is wrapped.
			Nestdet_Factory.PrepareEditableColumns(dataTable);
			return new Nestdet_Table(dataTable);
		}
		public static DataTable GetNestDetForTreeView(int mefId) {
			// Outer layers number the grouped rows by NUP ascending and keep only the NUP column.
			string text = "SELECT NUP From (Select *, ROW_NUMBER() OVER (ORDER BY NUP asc) AS r_number 	from (" + Environment.NewLine;
			text = text + "Select NU,NM,NP,nd1,nd2,nl,nw,count (1)as NUP from ( " + Environment.NewLine;
			text = text + "SELECT   NU, NM, NW, NP, NB, ND1, NQ, NL, NOMBAR, NUP, NDES, TYPDES, NFCOUPB " + Environment.NewLine;
			text = text + "FROM      [Solrozo].[dbo].[MP_ARTICLE] " + Environment.NewLine;
			text = text + "WHERE   (NU = 2) " + Environment.NewLine;
			// UNION removes identical rows between the NU = 2 and NU = 3 selects before grouping,
			// so NUP counts distinct rows in each group.
			text = text + "UNION " + Environment.NewLine;
			text = text + "SELECT   NU, NM, NW, NP, NB, ND1, NQ, NL, NOMBAR, NUP, NDES, TYPDES, NFCOUPB " + Environment.NewLine;
			text = text + "FROM      [Solrozo].[dbo].[MP_ARTICLE] AS MP_ARTICLE_1 " + Environment.NewLine;
			text = text + "WHERE   (NU = 3) " + Environment.NewLine;
			text = text + ")a group by NU,NM,NP,nd1,nd2,nl,nw) a) b " + Environment.NewLine;
			// mefId is concatenated into the text rather than bound, so the text-only overload of
			// GetSPTableEtDataAdapter is used below.
			text = text + "Where  NUP = " + mefId + Environment.NewLine;
			SP_DataTable dataTable = null;
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(text, out dataTable);
			return dataTable;
		}
		/// <summary>
		/// Returns a one-row table counting the production quantities linked to the mef's nesting
		/// rows whose qprStaIdCod is one of 3, 4, 8, 9, 13 or 14.
		/// </summary>
		public static DataTable GetNestdetQtyGUIDForMef(int mefId) {
			string text = "declare @profileModuleId int = 55";
			text += " declare @prfCat as varchar(20)=(";
			text += "select GDSPART from GISProfile inner join GDOModele on GISProfile.GDSID=GDOModele.GDSID inner join GDOARTICLE on GDOModele.GDOMODID= GDOArticle.GDOMODID where MEFID=";
			text += mefId;
			// The leading semicolon ends the preceding DECLARE, because a WITH clause must start
			// its own statement.
			text += " ) ;WITH cte AS(SELECT nesQty, pqp.qprQty FROM Nes INNER JOIN Nestdet ON Nes.nesId = Nestdet.nesId LEFT JOIN ProLnkQprNes pqp ON pqp.nesId = Nes.nesId WHERE mefId =";
			text += mefId;
			text += " ),";
			// The LEFT JOIN in cte gives a null qprQty to nests that have no ProLnkQprNes link.
			// Those rows then drop out at this inner join, and COUNT skips null status codes.
			text += " cte1 AS (SELECT cte.qprQty, cte.nesQty, qprStaIdCod FROM Qteproduction INNER JOIN cte ON Qteproduction.qprId = cte.qprQty)";
			text += "SELECT COUNT (qprStaIdCod) AS qprStaIdCod FROM cte1 WHERE qprStaIdCod IN (3, 4, 8, 9, 13, 14)";
			SP_DataTable dataTable = null;
			Nestdet_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(text, out dataTable, false, true);
			return dataTable;
		}
	}
}
