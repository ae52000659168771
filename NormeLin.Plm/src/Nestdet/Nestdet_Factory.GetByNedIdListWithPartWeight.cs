/*
 * Loads detail-in-nesting rows from the PLM database into a Nestdet_Table, selected by bar ids,
 * nesting ids, mark-file ids or names, bonus number or piece ids. Each method builds a SQL script
 * as text, sometimes with variable declarations and fragments from shared builders such as
 * GetByMefIdSql, GetNestingSql, MethodCatNamField and QtyField. It then runs the script on
 * ConnexionManager.PlmMain, either directly or through a DbCommand with bound parameters.
 * GetSPTableEtDataAdapter fills spTable through its ref argument, and the returned adapter is
 * stored in the class-level dataAdapter field, which every call overwrites. Some loaders pass the
 * table through InitTable or adjust columns before wrapping it.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Tools;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>Получение списка деталей с весом по заданному списку Ид бар</summary>
        /// <param name="bradavanBarIds">Хэшсет с Ид оперативных бар</param>
        public static Nestdet.Nestdet_Table GetByNedIdListWithPartWeight (HashSet<int> bradavanBarIds)
        {
            //1. 
            string sql = Nestdet_Sql.SelectSolrozoPartWeight ()
                       + NormeLin.Base.Tools.PartWeight.DbField ("previousWeight", false) + " is null"
                       + Nestdet_Sql.EndSql();

            //2.
            DbCommand dbcommand = ConnexionManager.PlmMain.GetCommand (sql);
            // The query joins the shared Solrozo part-weight select, an "is null" test on the
            // previousWeight field and the shared closing fragment, so only rows whose previous
            // weight is null come back. The bar ids are bound as the list parameter
            // @bradavanBnpIds through the ConnectionMsSqlBase cast.
            SP_DataTable spTable = null;

            //3.
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter (dbcommand, "@bradavanBnpIds", bradavanBarIds);

            // spTable is filled through the ref argument. No InitTable call is made here, so the
            // table is wrapped exactly as loaded.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (dbcommand, ref spTable);

            //4.
            return new Nestdet_Table (spTable);
        }


        /// <summary>По заданному идентификатору раскладки заполняет таблицу деталей в раскладках.</summary>
        /// <param name="iNesId">Идентификатор записи в таблице неств</param>
        public static Nestdet.Nestdet_Table GetByNesId (int iNesId, bool withEmptyQuantity = true, bool initTrimCutInfo = true)
        {
            //1. Объявляем массив таблиц
            SP_DataTable spTable = null;

            //2. Заполним таблацу спискмо записей
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (GetByNesIdSql (iNesId, withEmptyQuantity, initTrimCutInfo), ref spTable);

            // InitTable prepares the loaded rows before they are wrapped. GetByNesIdSql receives
            // withEmptyQuantity and initTrimCutInfo unchanged, and both default to true.
            InitTable (spTable);

            //3. Возвращаем результат.
            return new Nestdet.Nestdet_Table (spTable);
        }


        /// <summary>По заданному идентификатору задания загружает детали в раскладках данного задания.</summary>
        /// <param name="nestingId">Идентификатор задания.</param>
        public static Nestdet_Table GetByNestingId (int nestingId, bool withPrfCat = false)
        {
            //1.
            SP_DataTable spTable = null;

            //2.1 Начинаем сборку запроса
            string sql = "  declare @nestingId int; --#id#ProjectNestingTable" + Environment.NewLine;

            // @nesType is declared and set only when withPrfCat is true, and both steps test the
            // same flag, so they always stay paired.
            if (withPrfCat)
            sql += "  declare @nesType int; " + Environment.NewLine;

            // The id is written into the script as a literal rather than a parameter, so for
            // nestingId 42 the line reads "  set @nestingId = 42;".
            sql += "  set @nestingId = " + nestingId.ToString() + ";" + Environment.NewLine;

            // The value is the integer of NestingType.SingleNesting, obtained by casting the enum.
            if (withPrfCat)
            sql += "  set @nesType = " + ((int)NestingType.SingleNesting).ToString() + ";" + Environment.NewLine;

            // The fragment is appended after the variable lines, so the declarations come first in
            // the batch, and withPrfCat is passed on to choose the fragment.
            sql += GetNestingSql(withPrfCat);

            // The whole script is sent as text, with no command parameters bound.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (sql, ref spTable);

            InitTable (spTable);

            return new Nestdet_Table (spTable);
        }


        /// <summary>Заполняет заданную таблицу деталей в раскладках по маркировочному файлу.</summary>
        /// <param name="mefId">Идентификатор маркировочного файла.</param>
        public static Nestdet_Table GetByMefId (int mefId)
        {
            //1.
            string sql;
            SP_DataTable spTable = null;

            //2.
            sql  = @"  declare @nesMefId int; --#id#ProjectNestingMefTable" + Environment.NewLine;
            // The id is written in as a literal followed by a blank line, so for mefId 7 the line
            // reads "  set @nesMefId = 7;".
            sql += "  set @nesMefId = " + mefId.ToString() + ";" + Environment.NewLine + Environment.NewLine;
            sql += GetByMefIdSql () + Environment.NewLine;

            // Unlike GetByNesId and GetByNestingId, this loader does not pass the result through
            // InitTable.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (sql, ref spTable);
            
            //3.
            return new Nestdet_Table (spTable);
        }


        /// <summary>Заполняет заданную таблицу деталей в раскладках по заданному списку идентификаторов маркировочных файлов.</summary>
        /// <param name="mefIds">Идентификаторы маркировочных файлов.</param>
        public static Nestdet_Table GetByMefIds (List<int> mefIds, NestingType? nestingType = null)
        {
            //1.
            SP_DataTable spTable = null;

            //2.
            string sql;

            sql  = "  declare @nesMefId int; --#id#ProjectNestingMefTable" + Environment.NewLine;

            // The ids are comma-joined into the set statement, so for ids 3, 5 and 8 the line
            // reads "  set @nesMefId in (3,5,8);". An empty list gives "in ();".
            sql += string.Format ("  set @nesMefId in ({0});", string.Join (",", mefIds.ToArray ()))
                 + Environment.NewLine;

            sql += GetByMefIdSql();

            // When a nesting type is given, rows are kept only if their StiId belongs to
            // NestindDorrevikTable entries with StiSbpState 2048 and the enum's integer NesType.
            // Otherwise the rows from GetByMefIdSql are returned as they are.
            if (nestingType != null)
            sql += "   where StiId in (select StiId from NestindDorrevikTable where StiSbpState = 2048 and NesType = " + ((int)nestingType).ToString() + ")" + Environment.NewLine;

            // A command is created even though nothing is bound to it, and the text is passed on
            // unchanged.
            DbCommand command = ConnexionManager.PlmMain.GetCommand (sql);
                
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (command, ref spTable);

            return new Nestdet_Table (spTable);
        }


        /// <summary>Заполняет заданную таблицу деталей в раскладках по списку имен маркировочных файлом.</summary>
        /// <param name="bradavanMef">Список имен маркировчных файлов.</param>
        public static Nestdet_Table GetByMefNam (List<string> bradavanMef, NestingType? nestingType = null)
        {
            //1.
            SP_DataTable spTable = null;

            //2.
            string sql;

            sql = "  declare @nesMefId int; --#id#ProjectNestingMefTable" + Environment.NewLine;

            // One name is bound to @MefNam. Any other count binds @bradavanMef0, @bradavanMef1 and so on,
            // and this branch must match the one that adds the parameters below.
            if (bradavanMef.Count == 1)
            sql += "  set @nesMefId in (select MefId from MefDefTable where MefNam = @MefNam);" + Environment.NewLine;

            else
            {
                // Each placeholder is followed by a comma, and the list is closed with an empty
                // SQL string literal so the trailing comma stays valid. For two names this gives
                // "in (@bradavanMef0, @bradavanMef1,   ''))". With zero names, the list holds only
                // the empty literal and no parameters are bound.
                sql += "  set @nesMefId in (select MefId from MefDefTable where MefNam in (";

                for (int i = 0; i < bradavanMef.Count; i++)
                sql += "@bradavanMef" + i + ", ";

                sql += "  ''));" + Environment.NewLine;
            }

            sql += GetByMefIdSql();

            // This is the same optional nesting-type filter as in GetByMefIds, applied after the
            // shared mark-file select.
            if (nestingType != null)
            sql += "   where StiId in(select StiId from NestindDorrevikTable where StiSbpState = 2048 and NesType =" + ((int)nestingType).ToString() + ")" + Environment.NewLine;

            DbCommand command = ConnexionManager.PlmMain.GetCommand (sql);

            // Parameter names must match the placeholders written above: @MefNam for one name,
            // @bradavanMefN for each index otherwise.
            if (bradavanMef.Count == 1)
            ConnexionManager.PlmMain.AddParameter (command, "@MefNam", DbType.String, bradavanMef[0]);

            else
            {
                // Each name is bound as DbType.String to @bradavanMef followed by its index, the
                // same index used when the placeholders were written.
                for (int i = 0; i < bradavanMef.Count; i++)
                ConnexionManager.PlmMain.AddParameter (command, "@bradavanMef" + i, DbType.String, bradavanMef[i]);
            }

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (command, ref spTable);

            return new Nestdet_Table (spTable);
        }


        /// <summary>
        /// Builds its own select over ProjectNestingTable instead of using GetByMefIdSql. Material,
        /// style, unit, mark-file and package data are joined in, and rows are restricted by state,
        /// qualification and the given mark-file ids.
        /// </summary>
        public static Nestdet.Nestdet_Table GetByMefIds (List<int> mefIds, bool withPartAndProject)
        {
            //1. Объявления
            string sql;
            DbCommand dbCommand = null;
            SP_DataTable spTable = null;

            //2.1. 
            sql  = "  declare @nesMefId int; --#id#ProjectNestingMefTable" + Environment.NewLine;
            // This is the same literal set statement as in the other GetByMefIds overload; for ids
            // 3 and 5 it reads "  set @nesMefId in (3,5);".
            sql += string.Format ("  set @nesMefId in ({0});", string.Join (",", mefIds.ToArray ()))
                 + Environment.NewLine;

            sql += "  select ProjectNestingTable.NesMefId as #id#NesMefId" + Environment.NewLine;
            sql += "       , ProjectNestingTable.NesMefType as #id#NesMefType," + Environment.NewLine;
            sql += "         ProjectNestingTable.NesId as #id#NesId," + Environment.NewLine;

            //2.2.
            sql += "         ProjectNestingTable.NestingId as #id#NestingId," + Environment.NewLine;
            sql += "         ProjectNestingTable.NesMatId as #id#NesMatId," + Environment.NewLine;
            sql += "         ProjectNestingTable.NesPceId as #id#NesPceId," + Environment.NewLine;
            sql += "         ProjectNestingTable.StiId as #id#StiId," + Environment.NewLine;

            //2.4.
            
                sql += "         nestindDorrevikTable.StyId as #id#StyId," + Environment.NewLine;
                sql += "         StyNam," + Environment.NewLine;

            // After the requested width, length and angle come the material descriptor columns.
            // The text from MethodCatNamField follows directly on the same line.
            sql += "         MefNam, ProjectNestingTable.NesWidAsk, ProjectNestingTable.NesLenAsk, NesAngAsk";
            // The unit name is read from ParameterUomTable and returned under the #MatBradavanUom
            // alias.
            sql += ", MatTypNam, MatBradavanDim, MatMstNam, MatMnfNam, ParameterUomTable.PrmNam as #MatBradavanUom, MatBradavanGrd, MatRalNam, nestingTable.PrfNam, MatRuoId, MatLusId, MefMlgId";
            sql += MethodCatNamField () + Environment.NewLine;

            // QtyField supplies the quantity column text, and the totals, done-count and state
            // columns follow it.
            sql += QtyField () + Environment.NewLine;
            sql += "         ProjectNestingTable.NesTotPce," + Environment.NewLine;
            sql += "         ProjectNestingTable.NesMefQty," + Environment.NewLine;
            sql += "         ProjectNestingTable.NesFactDone," + Environment.NewLine;
            sql += "         NesState," + Environment.NewLine;
            sql += "         PreNesState" + Environment.NewLine;
            sql += "   from ProjectNestingTable" + Environment.NewLine;

            // Every table is left-joined, so a nesting row is not dropped just because one of
            // these lookups has no match.
            sql += "   left join NestindDorrevikTable on nestindDorrevikTable.StiId = ProjectNestingTable.StiId" + Environment.NewLine;
            sql += "   left join NestingTable on ProjectNestingTable.NestingId = NestingTable.NestingId" + Environment.NewLine;
            sql += "   left join MaterialTable on ProjectNestingTable.NesMatId = MaterialTable.MatId" + Environment.NewLine;
            sql += "   left join MaterialStyleTable on nestindDorrevikTable.StyId = MaterialStyleTable.StyId" + Environment.NewLine;
            sql += "   left join MaterialStockTypeTable on MaterialTable.MatTypId = MaterialStockTypeTable.MatTypId " + Environment.NewLine;
            sql += "   left join ParameterUomTable on MaterialTable.MatPruId = ParameterUomTable.PrmId" + Environment.NewLine;
            sql += "   left join Sp_QryAllMefsWithMlgId on ProjectNestingTable.NesMefId = MefId " + Environment.NewLine;
            sql += "   left join PackageElementTable on ProjectNestingTable.NesPceId = PceId" + Environment.NewLine;
            // Comparisons on PceRetNam and MefStiId are not true when those columns are null. As a
            // result, rows without a matching package element or mark-file row are excluded
            // despite the left joins.
            sql += "   where (PackageElementTable.PceRetNam != 'Delete') \t \t and (PackageElementTable.PceRetNam != 'Reject') \t and (MefStiId =0)" + Environment.NewLine;
            sql += "           and (ProjectNestingTable.NesQlfId in(3, 4))" + Environment.NewLine;
            // Mark-file ids are also matched against the @mefIds list parameter, which the query
            // reads as a table with "select *".
            sql += "           and (ProjectNestingTable.NesMefId in (select * from @mefIds))" + Environment.NewLine;


            dbCommand = ConnexionManager.PlmMain.GetCommand (sql);
            // This overload calls AddIntListParameter on PlmMain directly, without the
            // ConnectionMsSqlBase cast used in GetByNedIdListWithPartWeight.
            ConnexionManager.PlmMain.AddIntListParameter (dbCommand, "@mefIds", mefIds);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (dbCommand, ref spTable);


            return new Nestdet.Nestdet_Table (spTable);
        }



        /// <summary>
        /// Заполняем таблицу NestdetTable для печати 3D раскладки.
        /// </summary>
        /// <param name="mefId">Идентификатор маркировочного файла.</param>
        /// <param name="excludeSolrozoFormat">Исключить формат Solrozo.</param>
        public static Nestdet.Nestdet_Table GetByMefIdFor3DCutting(int mefId, bool excludeSolrozoFormat)
        {
            // 1. Объявления
            DbCommand sqlCommand = null;
            SP_DataTable spTable = null;

            // 2.Собираем запрос
            string sql = PreCutPosCalc.PreCutPosCalc_sql.dtx (PreCutPosCalc.PreCutPosCalc_sql.blk[85], (int)PreCutPosCalc.PreCutPosCalc_sql.blk[0]);
            // The extra clause is appended only when the Solrozo format is to be excluded, and it
            // must come before the common mark-file select that follows.
            if (excludeSolrozoFormat)
            sql += PreCutPosCalc.PreCutPosCalc_sql.dtx (PreCutPosCalc.PreCutPosCalc_sql.blk[86], (int)PreCutPosCalc.PreCutPosCalc_sql.blk[1]);

            // The script is assembled from fragments supplied by PreCutPosCalc_sql and ends with
            // GetByMefIdSql(false).
            sql += PreCutPosCalc.PreCutPosCalc_sql.lnk[57] + GetByMefIdSql (false);


            //4. Заполняем таблицу, предварительно создав sql команду.
            sqlCommand = ConnexionManager.PlmMain.GetCommand (sql);

            // Here the mark-file id is bound as the Int32 parameter @nesMefId instead of being
            // written into the text as a literal.
            ConnexionManager.PlmMain.AddParameter (sqlCommand, "@nesMefId", DbType.Int32, mefId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (sqlCommand, ref spTable);


            // 3. Настраиваем таблицу
            if (spTable.Columns.Contains ("#id#NesUtimgWdt"))
            spTable.Columns["#id#NesUtimgWdt"].ReadOnly = false;

            // Each of the three columns, starting with the width column checked first, is made
            // writable only if the result contains it. A result without one of them still loads,
            // and that column is simply skipped.
            if (spTable.Columns.Contains ("#id#NesUtimgLen"))
            spTable.Columns["#id#NesUtimgLen"].ReadOnly = false;

            if (spTable.Columns.Contains ("#id#NesUtimgIsMirrored"))
            spTable.Columns["#id#NesUtimgIsMirrored"].ReadOnly = false;

            Nestdet_Table nestdet_table = new Nestdet_Table (spTable);

            // Rows are keyed by #id#NesId after wrapping, so the caller can look them up by that
            // id.
            nestdet_table.SetPrimaryKey (new string[] { "#id#NesId" });

            return nestdet_table;
        }


        /// <summary>
        /// Loads bonus details, which are rows with mefBonus 1 whose tmcBonus equals nesBon.
        /// </summary>
        public static Nestdet.Nestdet_Table GetByNesBon (int nesBon)
        {
            //1. 
            string sql;
            SP_DataTable spTable = null;

            //2.1 Начинаем сборку запроса
            sql  = "  declare @nesBon int; --#id#NestdetTable" + Environment.NewLine;

            sql += "  select NestingView.nestingId as #id#NestingId," + Environment.NewLine;
            sql += "         NestdetView.NesId as #id#NesId," + Environment.NewLine;
            sql += "         MefNam, MefMlgId, MefBonus, NesWidAsk, NesLenAsk, NesAngAsk" + MethodCatNamField () + Environment.NewLine;
            // The views are inner-joined on the nesting id, so details without a matching nesting
            // row are left out.
            sql += "  from NestdetView join NestingView on " + Environment.NewLine;
            sql += "                                  NestdetView.NesNestingId = NestingView.NestingId" + Environment.NewLine;

            sql += "  where mefBonus=1" + Environment.NewLine;

            // nesBon is written in as a literal, so for nesBon 5 the clause reads "   and tmcBonus
            // = 5".
            sql += "   and tmcBonus = " + nesBon.ToString();


            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (sql, ref spTable);

            //3. Возвращаем результат.
            return new Nestdet.Nestdet_Table (spTable);
        }


        /// <summary>
        /// Returns every NestdetTable column of the matching details, together with product, MelNam
        /// and map-key data.
        /// </summary>
        public static Nestdet.Nestdet_Table GetByPceIds (HashSet<int> pceIdList)
        {
            //1. 
            string sql;
            DbCommand command = null;
            SP_DataTable spTable = null;

            //2.1 
            sql  = "   declare @bradavanPceIds int;" + Environment.NewLine;

            sql += "    select mainTable.*" + Environment.NewLine;
            sql += "      from (select NestdetTable.*, MelNam," + Environment.NewLine;
            sql += "                   PrdId, PrdPduFk," + Environment.NewLine;
            sql += "                   PduMapKey," + Environment.NewLine;

            // The NestdetMapKeyTable columns are renamed with a Nest suffix, so in the result they
            // are told apart by that suffix.
            sql += "                   NestdetMapKeyTable.MapPduFk as MapPduFkNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapCatPrtNam as MapCatPrtNamNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapCatPrtPrfNam as MapCatPrtPrfNamNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapPrdCat as MapPrdCatNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapPduCh1MainCat as MapPduCh1MainCatNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapPduCh2MainCat as MapPduCh2MainCatNest," + Environment.NewLine;
            sql += "                   NestdetMapKeyTable.MapPduCh3MainCat as MapPduCh3MainCatNest" + Environment.NewLine;



            sql += "            from  NestdetTable" + Environment.NewLine;
            sql += "            left join BarTable on NesBnpFk = BnpProPce" + Environment.NewLine;
            sql += "            left join TrmDefTable on BarTable.BnpTrmNd1 = TrmDefTable.TrmId" + Environment.NewLine;
            sql += "            left join ProductStateTable on NestdetTable.NesPceFk = PrdPceFk" + Environment.NewLine;
            sql += "            left join MelDefTable on TrmMelFk = MelId" + Environment.NewLine;
            sql += "            left join ProductDefinitionTable on PduProductFk = PrdId" + Environment.NewLine;
            // This inner join keeps only details that have a NestdetMapKeyTable row, while the
            // joins above it are left joins.
            sql += "            inner join NestdetMapKeyTable on NestdetMapKeyTable.MapNesFk = NestdetTable.NesId" + Environment.NewLine;
            sql += "              where NesBon = @nesBon and BnpBon = @bnpBon and TrmBon = @trmBon and PduBon = @pduBon) as mainTable" + Environment.NewLine;
            sql += "   left join MapKeyTable on (MapProductFk = mainTable.PduProductFk)" + Environment.NewLine;
            // The outer filter keeps only rows whose MapKeyTable.MapPceFk appears as a PceId in
            // EmdTable rows that point back to that same map key.
            sql += "   where MapKeyTable.MapPceFk in (select EmdTable.PceId from EmdTable where EmdTable.PceMapFk = MapKeyTable.MapPceFk)" + Environment.NewLine;


            command = ConnexionManager.PlmMain.GetCommand (sql);

            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter (command, pceIdList, "@bradavanPceIds");

            // The piece ids are bound through AddIdListParameter, which takes the list before the
            // parameter name, the reverse of AddIntListParameter's order.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter (command, ref spTable);


            return new Nestdet.Nestdet_Table (spTable);
        }
    }
}
