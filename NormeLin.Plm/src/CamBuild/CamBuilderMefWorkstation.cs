/*
 * Builds the T-SQL batch fragments that a CAM fabrication job needs for one MEF id limited to a
 * given list of workstation ids, and answers the base CamBuilderFabricationJob's questions about
 * those workstations. The constructor runs two database probes up front, HasActivityRows and then
 * HasSousBarreRows, and sets the inherited bar, Sousbar and cnc flags that later decide which SQL
 * blocks get appended. Most query builders concatenate the same sequence: a @CurrentMefId
 * declaration from GetConditionMef, the workstation filter from GetWorkstationCondition and an
 * optional @IdCieST declaration driven by subContractor. The same workstation list also drives the
 * row counting in SetWorkstationCount, the checks on CamCncCollec entries and the
 * subcontracted-row lookup in GetPkContractant.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Production;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Overrides the base job's SQL and workstation hooks so that every query and check is narrowed
    /// to the workstation ids handed to the constructor.
    /// </summary>
    public class CamBuilderMefWorkstation : CamBuilderFabricationJob
    {
        /// <summary>
        /// Kept as the list instance the caller passed. It must hold at least one id, because
        /// GetWorkstationCondition reads element 0 and throws ArgumentOutOfRangeException on an
        /// empty list.
        /// </summary>
        List<int> workstations = null;
        /// <summary>
        /// Stays 0 until SetWorkstationCount runs. AllWorkstationSet compares its running tally
        /// against this value, so it has to be computed first.
        /// </summary>
        int workstationCount = 0;
        int subContractor = -1;
        /// <summary>
        /// When true, both UPDATE statements in GetNestingBarre get an extra PlateNeste condition.
        /// </summary>
        bool removePlateNesting = false;
        /// <summary>
        /// Switches GetPartRowField between the two subcontracted fields: CptWSNum is redirected
        /// only when this is false, and WorkShopType only when it is true.
        /// </summary>
        bool internalSupplier;
        /// <summary>
        /// Construction queries the database twice through ConnexionManager.PlmMain. A failing
        /// connection or query therefore surfaces as an exception from the constructor.
        /// </summary>
        public CamBuilderMefWorkstation( int mefId, List<int> bradavanWs, bool removePlateNesting = false, int subContractor = -1
            , bool internalSupplier = false) : base( mefId )
        {
            // Assigned before the probes because HasActivityRows passes this list to
            // Processing_Factory.CteProcessingWithSrc.
            this.workstations = bradavanWs;
            this.removePlateNesting = removePlateNesting;
            bar = HasActivityRows();
            if (bar)
                Sousbar = HasSousBarreRows();
            cnc = true;
            this.subContractor = subContractor;
            this.internalSupplier = internalSupplier;
        }

        #region override
        protected override string RequestNestdetFabdet()
        {
            string Requete = "-- BarExport" + Environment.NewLine;
            Requete += "-- La ligne suivante filtre et utilise en stocks les barres commune à plusieurs affaires" + Environment.NewLine;
            Requete += "-- Condition" + Environment.NewLine;
            Requete += "-- Cette variable sera utilisé pour renseigner la colonne IdMillingFile de la table cnd" + Environment.NewLine;
            Requete += "Declare @MilligFileForFabdetMef as int" + Environment.NewLine;
            // The extra "\r\n" plus Environment.NewLine leaves a blank line between the supplier
            // select and the declarations that follow.
            Requete += GetFunctionPE() + "\r\n" + Environment.NewLine;
            Requete += GetConditionMef();
            Requete += GetWorkstationCondition();
            // A positive id is written straight into the SQL text. For example, 12 gives "Declare
            // @IdCieST as int = 12".
            if (subContractor > 0)
                Requete += "Declare @IdCieST as int = " + subContractor.ToString();
            else
            {
                // With 0, the subquery selects a literal null, so @IdCieST is null and the
                // export's isnull(@IdCieST, 0) turns it into 0.
                if (subContractor == 0)
                    Requete += "Declare @IdCieST as int = (Select top 1 null from #fabdetnestdet)";

            }
            Requete += "-- Exportation du nesting" + Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += "-- Condition" + Environment.NewLine;
            // The select appended next reads the temporary table #fabdetnestdet, so this factory
            // fragment is placed before it.
            Requete += Fabdet_Factory.QueryFabdetNestdetForMef(mefId);
            // All joins are left outer, so nest rows that lack an attribute, supplier or
            // nest-detail match still appear, with nulls in those columns. DocNum is 2 when the
            // row's IdMillingFile equals @MilligFileForFabdetMef and 1 otherwise. Qte multiplies
            // Repeat by the MEF order quantity: Repeat 3 and QteOrder 4 give 12. Distinct
            // collapses identical output rows.
            Requete += @"select distinct 1 as Execo, code as Ouvrage
	, case when #fabdetnestdet.IdMillingFile = @MilligFileForFabdetMef then 2 else 1 end as DocNum
	, GuidUnique as NumPlan
	, mef.CodeMef as******************************************bar de TUBE/HA vient le l'EBP donc l'idProcess = 22  23 24
*	, case when UniqueBar the,n @CurrentMefId as Affaire
	, case when UniqueBar then @CurrentMefId else code end as Affaire
	, mnc.Id as MefId
	, case when UniqueBar then Descript else code end as AffDesignation
	, Length as LMoy
	, Width as largeur
	, convert(int, CtxEpaisseur) as Ep
	, convert(int, Repeat)* Mef.QteOrder as Qte
	, Sup.CodeSupplier
	, Cte.CarName
	, Cqu.CqlName
	,@IdUserSupplier as IdSupplier
	, null as NumAchat
	, @IdWorkstation as IdWorkstation
	, 1 as TexX
	, 1 as TexY
	, isnull(@IdCieST, 0) as IdCieST
	, cnd.id as IdCND
	, 1 as IdProcess
   , COALESCE ((CONVERT(int, (Select TOP (1) #fabdetnestdet.IdMillingFile
FROM            #fabdetnestdet **************************************************************************
WHERE        IdMillingFile = cnd.IdMillingFile)) & CONVERT(int, cnd.IdMillingFile)), 0) AS MulticolorationFlag
	from #fabdetnestdet
	left outer join Plm.Atr_Carac as Cte on Cte.Id = #fabdetnestdet.IdAtrCarac
	left outer join Plm.Atr_Finition as Cqu on Cqu.id = #fabdetnestdet.IdAtrFinition
	left outer join dbo.Mng_NomenclatureCAD as mnc on mnc.id = #fabdetnestdet.IdMngNomCad
  	left outer join Plm.Rel_MefPart as mef on mef.id = #fabdetnestdet.IdRelMef
	left outer join Dev.Cpt_Supplier as Sup on Sup.id = #fabdetnestdet.IdSupplier
    left outer join Plm.CAO_Nest_Det as cnd on cnd.NstNetId = #fabdetnestdet.NstID and cnd.NstWsId = #fabdetnestdet.IdWorkShop
	order by nestid" + Environment.NewLine;
            Requete += "-- Fin de l'export" + Environment.NewLine;
            return Requete;
        }
        
        protected override string GetDataExportPart()
        {
            string Requete = "-- Paramétrisation barres" + Environment.NewLine;
            Requete += "Declare @IdUserST as int" + Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += GetConditionMef();
            Requete += GetWorkstationCondition();
            if (subContractor > 0)
                Requete += "Declare @IdCieST as int = " + subContractor.ToString();
            else
            {
                if (subContractor == 0)
                    Requete += "Declare @IdCieST as int = (Select top 1 null from #FabdetMef)";

            }
            Requete += "-- Exportation des barres" + Environment.NewLine;
            // Without Sousbar the returned text contains declarations and comment lines but no
            // select, so this part exports nothing.
            if (Sousbar)
            {
                Requete += "-- Code barre choisie automatique par le programme, on prend la plus large pour forcer la consommation des chutes" + Environment.NewLine;

                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                // The third ordering key is a scalar subquery that does not reference the current
                // row, so it is equal for every row. In practice the numbering follows mef.id and
                // then cnd.NstWsId.
                Requete += "	select row_number() over(order by mef.id, cnd.NstWsId, (select top 1 DesiRef from Dev.Cpt_MainDesign where type = " + 1 + " order by TypeLevel, Id) ) as num" + Environment.NewLine;
                Requete += "	, cnd.NstNumPlan, cnd.NstLength, cnd.NstWidth, convert(int, cnd.NstThickness) as NstThickness, " + Environment.NewLine;
                // A null ShtId is reported as 1. PlateNeste is exposed as NumberOfKeptPunches, and
                // MilliMefId always carries the calling MEF id.
                Requete += "	coalesce(cnd.ShtId, 1) as ShtId, @IdUserST as IdCpt_Supplier, cnd.NstWsId, Mef.Id as MefId, cnd.NumberOfdecoup, cnd.NumberOfChgTools, PlateNeste as NumberOfKeptPunches, mef.QteOrder, @CurrentMefId as MilliMefId" + Environment.NewLine;
                Requete += "	, 0 as ClientPaid" + Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += "	from #FabdetMef" + Environment.NewLine;
                Requete += "	inner join Plm.Rel_MefPart as mef on mef.id = #FabdetMef.IdRelMef" + Environment.NewLine;
                Requete += "    inner join Plm.CAO_Nest_Det as cnd on cnd.NstNetId = #FabdetMef.NstID and cnd.NstWsId = #FabdetMef.IdWorkShop" + Environment.NewLine;
                Requete += GetConditionMef();
                Requete += GetWorkstationCondition();
                if (subContractor > 0)
                    Requete += "Declare @IdCieST as int = " + subContractor.ToString();
                else
                {
                    if (subContractor == 0)
                        Requete += "Declare @IdCieST as int = (Select top 1 null from #FabdetMef)";
                }
                // Keeps only nest details with a positive length, so zero-length entries are never
                // exported.
                Requete += "	where cnd.NstLength > 0" + Environment.NewLine;

                Requete += "-- Code barre choisie automatique par le programme, on prend la plus large pour forcer la consommation des chutes" + Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += "	select row_number() over(order by mef.id, cnd.NstWsId, (select top 1 DesiRef from Dev.Cpt_MainDesign where type = " + 1 + " order by TypeLevel, Id) ) as num" + Environment.NewLine;
                Requete += "	, cnd.NstNumPlan, cnd.NstLength, cnd.NstWidth, convert(int, cnd.NstThickness) as NstThickness, " + Environment.NewLine;
                Requete += "	coalesce(cnd.ShtId, 1) as ShtId, @IdUserST as IdCpt_Supplier, cnd.NstWsId, Mef.Id as MefId, cnd.NumberOfdecoup, cnd.NumberOfChgTools, PlateNeste as NumberOfKeptPunches, mef.QteOrder, @CurrentMefId as MilliMefId" + Environment.NewLine;
                Requete += "	, 0 as ClientPaid" + Environment.NewLine;
                Requete += "	from #FabdetMef" + Environment.NewLine;
                Requete += "	inner join Plm.Rel_MefPart as mef on mef.id = #FabdetMef.IdRelMef" + Environment.NewLine;
                Requete += "    inner join Plm.CAO_Nest_Det as cnd on cnd.NstNetId = #FabdetMef.NstID and cnd.NstWsId = #FabdetMef.IdWorkShop" + Environment.NewLine;
                Requete += GetConditionMef();
                Requete += GetWorkstationCondition();
                if (subContractor > 0)
                    Requete += "Declare @IdCieST as int = " + subContractor.ToString();
                else
                {
                    if (subContractor == 0)
                        Requete += "Declare @IdCieST as int = (Select top 1 null from #FabdetMef)";
                }
                Requete += "	where cnd.NstLength > 0" + Environment.NewLine;
            }
            Requete += "-- Fin de l'export " + Environment.NewLine;
            return Requete;
        }

        protected override string GetRequestDistinctPart()
        {
            string Requete = "-- les idsheet renseigné " + Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += GetFunctionPE() + "\r\n" + Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += GetConditionMef();
            Requete += GetWorkstationCondition();
            if (subContractor > 0)
                Requete += "Declare @IdCieST as int = " + subContractor.ToString();
            if (Sousbar)
            {
                // Counts distinct plan numbers per sheet id among this MEF's nest rows whose
                // sous-barre name matches a sequence item. Rows with a null NstNumPlan are not
                // counted.
                Requete += "-- Nombre de barres nestés" + Environment.NewLine;
                Requete += "select sbt.SheetId as ShtId, count(distinct cnd.NstNumPlan) as NstCount " + Environment.NewLine;
                Requete += "from plm.CAO_Nest_Det as cnd " + Environment.NewLine;
                Requete += Environment.NewLine;
                // The LIKE pattern is a prefix match. An NstSousBarre of 'AB' matches item names
                // 'AB' and 'AB12'. The literal 1 is concatenated into the text as "sbt.Type = 1".
                Requete += "inner join Dev.Cpt_SeqItem as sbt on sbt.Name like cnd.NstSousBarre+'%' and sbt.Type = " + 1 + " " + Environment.NewLine;
                Requete += "where CurrentMefId = @CurrentMefId and cnd.NstNumPlan is not null " + Environment.NewLine;
                Requete += "and sbt.SheetId is not null " + Environment.NewLine;
                Requete += "group by sbt.SheetId " + Environment.NewLine;
                Requete += Environment.NewLine;
                // The second query repeats the count for matched items whose SheetId is null.
                Requete += "-- Nombre de barres nestés" + Environment.NewLine;
                Requete += "select sbt.SheetId as ShtId, count(distinct cnd.NstNumPlan) as NstCount " + Environment.NewLine;
                Requete += "from plm.CAO_Nest_Det as cnd " + Environment.NewLine;
                Requete += Environment.NewLine;
                Requete += "inner join Dev.Cpt_SeqItem as sbt on sbt.Name like cnd.NstSousBarre+'%' and sbt.Type = " + 1 + " " + Environment.NewLine;
                Requete += "where CurrentMefId = @CurrentMefId and cnd.NstNumPlan is not null " + Environment.NewLine;
                Requete += "and sbt.SheetId is null " + Environment.NewLine;
                Requete += Environment.NewLine;
            }
            return Requete;
        }
        /// <summary>
        /// Contributes nothing to the batch, so no bar condition is added for this builder.
        /// </summary>
        protected override string GetConditionBarre()
        {
            return string.Empty;
        }
        protected override string GetNestingBarre()
        {
            string Requete = string.Empty;
            Requete += "Update cnd Set  IdMillingFile = 2 From Plm.CAO_Nest_Det as cnd " + Environment.NewLine;
            Requete += "left outer join Dev.Cpt_SeqItem as skt on skt.Name like cnd.NstSousBarre+'%' " + Environment.NewLine;
            Requete += "left outer join Dev.SheetSizes as sht on sht.Id = skt.SheetId " + Environment.NewLine;
            Requete += "inner join Plm.Rel_MefPart as mef on mef.Id = cnd.CurrentMefId " + Environment.NewLine;
            // A nest qualifies only when its plan number equals the MEF code and its width equals
            // the MEF width.
            Requete += "Where mef.Id <> IdMillingFile and cnd.NstNumPlan = mef.CodeMef and cnd.NstWidth = mef.Width" + Environment.NewLine;
            // Restricts the update to workstation ids that appear as IdWorkShop in #fabdetnestdet,
            // so that table must already exist.
            Requete += "and NstWsId in (Select top 1 NstWsId from #fabdetnestdet as fab where fab.IdWorkShop = NstWsId )" + Environment.NewLine;
            // The reference length falls back from sheet length to punch-set length to 3000, and
            // the accepted band is the two units below it. For example, a null sheet length with
            // PunchSetLength 6000 accepts 5998 to 6000, and both null accept 2998 to 3000.
            Requete += "and cnd.nstLength between(coalesce(sht.Length, skt.PunchSetLength, 3000) - 2) and coalesce(sht.Length, skt.PunchSetLength, 3000)" + Environment.NewLine;
            if (removePlateNesting)
            {
                Requete += "-- and IsPlateNested = 0 Pour rendre la génération avec PlateNested passer le bit pour reconstruire le nesting" + Environment.NewLine;
                // Keeps rows with no PlateNeste value, a zero value, or one at least equal to
                // prequested.
                Requete += "and (cnd.PlateNeste is null or cnd.PlateNeste = 0 or cnd.PlateNeste >= prequested)" + Environment.NewLine;
            }
            // This block appends only SQL comment lines. The Sousbar-dependent condition itself is
            // the @BarWithTools line below.
            if (Sousbar)
            {
                Requete += "-- Sélection des barres ayant été chargées en palette et utilisées comme chutes partielle" + Environment.NewLine;
                Requete += "-- On met à jour seulement si le nest génère la barre utilisable à partir des utilisées comme chutes " + Environment.NewLine;
                Requete += "-- mef.Id = cnd.CurrentMefId is true when Bar has been consumed several times" + Environment.NewLine;
                Requete += "-- Barres dont le plateneste est vide qui correspondent à des pièces nestés sur une barre de la MEF EN COURS" + Environment.NewLine;
                Requete += "-- Cela permet de les nester aussiet générére directement les barres attendues avec des consommations sur une même barre " + Environment.NewLine;
            }
            Requete += "Where IdMillingFile = " + 1 + Environment.NewLine;
            if (Sousbar) Requete += "and cnd.NstSousBarre = @BarWithTools" + Environment.NewLine;
            Requete += "where CurrentMefId = @CurrentMefId and cnd.NstNumPlan is not null" + Environment.NewLine;

            Requete += "Update cnd Set  IdMillingFile = @CurrentMefId From Plm.CAO_Nest_Det as cnd " + Environment.NewLine;
            Requete += "left outer join Dev.Cpt_SeqItem as skt on skt.Name like cnd.NstSousBarre+'%' " + Environment.NewLine;
            Requete += "left outer join Dev.SheetSizes as sht on sht.Id = skt.SheetId " + Environment.NewLine;
            Requete += "inner join Plm.Rel_MefPart as mef on mef.Id = cnd.CurrentMefId " + Environment.NewLine;
            Requete += "-- un ou plusieurs pieces " + Environment.NewLine;
            Requete += Environment.NewLine;
            Requete += "and cnd.nstLength between(coalesce(sht.Length, skt.PunchSetLength, 3000) - 2) and coalesce(sht.Length, skt.PunchSetLength, 3000)" + Environment.NewLine;
            Requete += "and NstWsId in (Select top 1 NstWsId from #fabdetnestdet as fab where fab.IdWorkShop = NstWsId )" + Environment.NewLine;
            if (removePlateNesting)
            {
                Requete += "-- and IsPlateNested = 0 Pour rendre la génération avec PlateNested passer le bit pour reconstruire le nesting" + Environment.NewLine;
                Requete += "and (cnd.PlateNeste is null or cnd.PlateNeste = 0 or cnd.PlateNeste >= prequested)" + Environment.NewLine;
            }
            // The literals are concatenated into the text as "IdMillingFile in (6, 3)".
            Requete += "and cnd.Nstid in (select nstId from plm.CAO_Nest_Det where IdMillingFile in (" + 6 + ", " + 3 + "))" + Environment.NewLine;

            Requete += "inner join #fabdetnestdet as fab on cnd.NstNetId = fab.NstId and cnd.NstWsId = fab.IdWorkShop" + Environment.NewLine;
            Requete += "-- Barres nestés valides, on calcul le temps et on inscrit le nombre de machines" + Environment.NewLine;
            return Requete;

        }
        /// <summary>
        /// Uses the same CTE as HasActivityRows, built from the MEF id and the full workstation
        /// list.
        /// </summary>
        protected override string GetCteSrc()
        {
            return Processing_Factory.CteProcessingWithSrc( mefId, workstations);
        }
        /// <summary>
        /// Returns only whitespace and a line break, so no declaration is emitted for the bar
        /// export check.
        /// </summary>
        protected override string DeclareBarExportOK()
        {
            return "  " + "\r\n";

        }

        /// <summary>
        /// The text starts with " And", so it is appended to an existing where clause. Both format
        /// placeholders receive mefId: for 42, both the = and &lt;&gt; comparisons use 42.
        /// </summary>
        protected override string GetBarExportOK()
        {
            return string.Format( " And GuidUnique not in (select GuidUnique from Plm.ExportDataBarDet where NstNumPlan is not null and 	ExportDataBarDetMef_Id = {0} and Multicoloration = 0 and ExportDataBarDetMef_Id <> {1})", mefId, mefId) + "\r\n";
        }
        /// <summary>
        /// Emits exactly the same declaration text as GetConditionMef.
        /// </summary>
        protected override string GetConditionSousBarreTooling()
        {
            return "Declare @CurrentMefId as int = "+ mefId.ToString()+Environment.NewLine;
        }
        protected override string GetConditionMef()
        {
            return "Declare @CurrentMefId as int = " + mefId.ToString() + Environment.NewLine;
        }
        /// <summary>
        /// Selects every active MEF row sharing the PrtId of the active row mefId. If that row is
        /// missing or inactive, the subquery yields null, PrtId = null never holds, and no ids are
        /// returned.
        /// </summary>
        protected override string GetMefIdTable()
        {
            return string.Format( "select Id from plm.Rel_MefPart where PrtId = (select PrtId from Plm.Rel_MefPart where Id = {0}	and isactif = 1)	and isactif = 1", mefId);
        }
        /// <summary>
        /// Creates #FabdetMef from #fabdetnestdet rows belonging to this MEF. GetDataExportPart
        /// reads that table, so this text must run earlier in the same batch. Distinct drops
        /// duplicate nest/workshop/MEF triples.
        /// </summary>
        protected override string GetConditionMefFabdet()
        {
            return "-- Paramétrage de la MefId qui appelle le calage\r\n"
                + "Select distinct fab.NstId As NstID, fab.IdWorkShop As IdWorkShop,  fab.IdRelMef As IdRelMef \r\n"
                + "Into #FabdetMef \r\n"
                + "From #fabdetnestdet As fab\r\n"
                + "Where fab.IdRelMef = " + mefId.ToString() + Environment.NewLine;
        }
        /// <summary>
        /// The complement of GetConditionMefFabdet: it puts the rows of every other MEF into
        /// #NestingMef.
        /// </summary>
        protected override string GetConditionMefNesting()
        {
            return "-- Paramétrage de la MefId qui appelle le calage\r\n"
                + "Select distinct fab.NstId As NstID, fab.IdWorkShop As IdWorkShop, fab.IdRelMef As IdRelMef \r\n"
                + "Into #NestingMef \r\n"
                + "From #fabdetnestdet As fab\r\n"
                + "Where fab.IdRelMef <> " + mefId.ToString() + Environment.NewLine;
        }
        protected override string GetConditionWsTooling(bool disableNestDetFilter)
        {
            return  GetConditionMef();
        }
        protected override string GetFunctionPE()
        {

            return @"select top 1 @IdUserST = coalesce(Sup.Id, 0) from Plm.CAO_Nest_Det as DataNst	inner join Plm.Cpt_ProductionType as pty on pty.Id = DataNst.IdCptPE
	left outer join Plm.AtrProcess as atr on atr.IdCptPE = DataNst.IdCptPE and atr.IdCptCarac = DataNst.IdCptAtrCarac and atr.IdCptCoul = DataNst.IdCptAtrFinition
	left outer join Plm.Cpt_ProductionType as cpt on cpt.Id = coalesce(atr.IdCptPeMng, 0)
	left outer join Dev.Cpt_Sequence as seq on seq.Id = cpt.SequenceId
    left outer join Prd.Cpt_ProductionActivity AS Pra ON Pra.IdCieUser = " + CurrentCompany.ID.ToString() + @" AND seq.IdPrdActivity = Pra.Id
	left outer join Dev.Cpt_Supplier as Sup on Sup.Id = Pra.IdSupplier
	where DataNst.CurrentMefId = " + mefId.ToString() + @"
";
        }
        /// <summary>
        /// Adds workstation filter text after the declaration that GetConditionWsTooling returns.
        /// </summary>
        protected override string GetConditionWsToolingForWs(bool disableNestDetFilter)
        {
            return GetConditionWsTooling(disableNestDetFilter) + "And NstWsId = "+ GetWorkstationCondition();
        }

        /// <summary>
        /// The tally is reset first, so repeated calls do not accumulate. Each nest row of milling
        /// file lmfId is checked against each listed workstation, and matching PartWs rows are
        /// added. For example, 2 nest rows, 3 workstations and one match per pair give 6.
        /// </summary>
        protected override void SetWorkstationCount(CamBuilder.CncDataSet dsCnc, int lmfId)
        {
            this.workstationCount = 0;
            DataRow[] nst = dsCnc.NestdetFabdet.Select("NstMillingFileId = " + lmfId.ToString());
            if (nst != null)
            {
                foreach (DataRow n in nst)
                {

                    for (int ws = 0; ws < workstations.Count; ws++)
                    {
                        // The pattern wraps the nest's NstType in brackets inside LIKE, and the
                        // row must also belong to the workstation being visited.
                        DataRow[] parts = dsCnc.PartWs.Select("NstWorkShopType LIKE '%[" + n["NstType"] + "]%' AND IdWorkStation = " + workstations[ws]);
                        this.workstationCount += (parts == null ? 0 : parts.Length);
                    }

                }
            }
        }
        /// <summary>
        /// Collects workstation ids from cnc and returns true as soon as the collected count equals
        /// workstationCount.
        /// </summary>
        protected override bool AllWorkstationSet(CamCncCollec cnc)
        {
            
            bool allPresent = false;
           
            List<int> bradavanWs = new List<int>();
            foreach( var c in cnc) {
                // Entries on unlisted workstations are ignored.
                if (workstations.IndexOf(c.WsId) <= -1) continue;
                // The entry at position 0 is always skipped, because the next check compares each
                // entry with the one before it.
                if (cnc.IndexOf(c) <= 0) continue;
                // Consecutive entries on the same workstation add only once. For example, WsIds
                // 5,5,7,7,9 with all three listed and workstationCount 2 skip positions 0, 1 and
                // 3, add 7 and then 9, and return true. If workstationCount is 0, the result is
                // always false, since the list holds at least one id after an add.
                if (c.WsId == cnc[cnc.IndexOf(c) - 1].WsId) continue;
                bradavanWs.Add(c.WsId);
                if (workstationCount != bradavanWs.Count) continue;
                allPresent = true;
                return allPresent;
            }
            return false;
        }
        /// <summary>
        /// True as soon as any entry runs on a listed workstation. An empty collection gives false.
        /// </summary>
        protected override bool CncValid(CamCncCollec cnc)
        {
            bool result = false;
            foreach (var c in cnc)
            {
                if (workstations.IndexOf(c.WsId) <= -1) continue;
                result = true;
                break;
            }
            return result;
        }


        protected override bool IsWorkstationList(int wsId)
        {
            return workstations.IndexOf(wsId) >= 0;
        }


        /// <summary>
        /// Redirects three field lookups to the subcontracted part workstation row found by
        /// GetPkContractant. Every other case, and these three when no row is found, falls through
        /// to the base implementation.
        /// </summary>
        protected override object GetPartRowField(DataTable partWs, DataRow PartRow, string fieldName)
        {
            if (fieldName == "CptWSNum")
            {
                var pieceST = GetPkContractant(partWs);
                if (pieceST != null)
                {
                    // For an internal supplier, CptWSNum is not redirected and comes from the base
                    // lookup instead.
                    if (!internalSupplier)
                        return pieceST["CptWSNum"];
                }
            }
            else if (fieldName == "IndustrialProcess")
            {
                if( GetPkContractant(partWs)!= null )
                {
                    // This returns the part row's own value directly, skipping the base lookup
                    // whenever a subcontracted row exists.
                    return PartRow["IndustrialProcess"];
                }
            }
            if (fieldName == "WorkShopType")
            {
                var pieceST = GetPkContractant(partWs);
                if (internalSupplier && pieceST != null)
                {
                    return pieceST["WorkShopType"];
                }
            }
            return base.GetPartRowField( partWs, PartRow, fieldName);
        }

        /// <summary>
        /// Always false while Param.SubContracting is off, because GetPkContractant then returns
        /// null.
        /// </summary>
        protected override bool IsSousTraitant(DataTable partWs)
        {
            return GetPkContractant(partWs) != null;
        }

        #endregion
        /// <summary>
        /// Builds "And cnd.NstWsId = 7" for one id, or "And cnd.NstWsId in(7,9,12)" for several.
        /// The leading "And" means the text is meant to extend a where clause.
        /// </summary>
        private string GetWorkstationCondition()
        {
            string Requete = string.Empty;
            if (this.workstations.Count == 1)
            {
                Requete += "And cnd.NstWsId = " + this.workstations[0].ToString() + Environment.NewLine;
            }
            else
            {
                Requete += "And cnd.NstWsId in(" + this.workstations[0].ToString();
                for (int i = 1; i < this.workstations.Count; i++)
                {
                    Requete += "," + this.workstations[i].ToString();
                }
                Requete += ")" + Environment.NewLine;

            }
            return Requete;
        }
        /// <summary>
        /// Only the existence of rows matters: the query is limited to activity types 1, 6 and 3,
        /// and HasRows is read without fetching any row.
        /// </summary>
        private bool HasActivityRows()
        {
            bool result = true;
            string cnd = Processing_Factory.CteProcessingWithSrc(mefId, workstations);
            cnd += "select DataNst.NstId from Plm.CAO_Nest_Det as DataNst" + Environment.NewLine;
            cnd += " inner join Plm.Cpt_ProductionType as pty on pty.Id = DataNst.IdCptPE" + Environment.NewLine;
            cnd += " --- standard" + Environment.NewLine;
            cnd += " left outer join Plm.AtrProcess as atr on atr.IdCptPE = DataNst.IdCptPE and atr.IdCptCarac = DataNst.IdCptAtrCarac and atr.IdCptCoul = DataNst.IdCptAtrFinition" + Environment.NewLine;
            cnd += " --- PELSAREX" + Environment.NewLine;
            cnd += " left outer join Plm.Cpt_ProductionType as cpt on cpt.Id = coalesce(atr.IdCptPeMng, 0) " + Environment.NewLine;
            cnd += " left outer join Prd.Cpt_ProductionSequence as seq on seq.Id = cpt.SequenceId" + Environment.NewLine;
            cnd += " WHERE DataNst.IdActivityType in (" + 1 + ", " + 6 + ", " + 3 + ")" + Environment.NewLine;
            // If GetReader throws, the exception leaves the method before the try. Once a reader
            // exists, the finally block closes it even when HasRows throws.
            DbDataReader reader = ConnexionManager.PlmMain.GetReader(cnd);
            try
            {
                result = reader.HasRows;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Unlike HasActivityRows, the CTE here is built with a null workstation list. The rows are
        /// limited to production types linked to the MEF through Prm_SousBarreRWS entries of type
        /// 1.
        /// </summary>
        private bool HasSousBarreRows()
        {
            bool result = true;
            string cnd = Processing_Factory.CteProcessingWithSrc(mefId, null);
            cnd += Environment.NewLine;
            cnd += "select DataNst.NstSousBarre from Plm.CAO_Nest_Det as DataNst" + Environment.NewLine;
            cnd += " inner join Plm.Cpt_ProductionType as pty on pty.Id = DataNst.IdCptPE" + Environment.NewLine;
            cnd += " --- standard" + Environment.NewLine;
            cnd += " left outer join Plm.AtrProcess as atr on atr.IdCptPE = DataNst.IdCptPE and atr.IdCptCarac = DataNst.IdCptAtrCarac and atr.IdCptCoul = DataNst.IdCptAtrFinition" + Environment.NewLine;
            cnd += " --- PELSAREX" + Environment.NewLine;
            cnd += " left outer join Plm.Cpt_ProductionType as cpt on cpt.Id = coalesce(atr.IdCptPeMng, 0) " + Environment.NewLine;
            cnd += " left outer join Dev.Cpt_Sequence as seq on seq.Id = cpt.SequenceId" + Environment.NewLine;
            cnd += " WHERE cpt.Type in (select rel.PeType from Plm.Rel_MefPart as mef inner join dbo.Prm_SousBarreRWS as rel on rel.Id = mef.IdScriptRelation and rel.Type = " + 1 + Environment.NewLine;
            cnd += " where mef.Id = @CurrentMefId)" + Environment.NewLine;
            DbDataReader reader = ConnexionManager.PlmMain.GetReader(cnd);
            try
            {
                result = reader.HasRows;
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Returns the first row of the table whose WorkShopType is one of the listed ids and whose
        /// WorkShopStatut is 24, or null. With ids 4 and 9 the filter reads "WorkShopType IN (4,9)
        /// and WorkShopStatut = 24".
        /// </summary>
        private DataRow GetPkContractant(  DataTable a )
        {
            DataRow result = null;
            if (Param.SubContracting)
            {
                // A null table makes the ?. operator yield null, so the method returns null
                // instead of throwing.
                DataRow[] PartWsRow = a?.Select("WorkShopType IN (" + string.Join(",", this.workstations) + ") and WorkShopStatut = 24");
                if (PartWsRow != null)
                {
                    result = PartWsRow.FirstOrDefault(); 
                }
            }
            return result;
        }

    }
}
