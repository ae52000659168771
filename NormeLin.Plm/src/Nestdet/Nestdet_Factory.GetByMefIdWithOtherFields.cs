/*
 * Builds one SQL batch and runs it to load nesting-detail rows for a layout into a keyed
 * Nestdet_Table. When pre-assembly is on and mefId is positive, the batch first deletes that
 * layout's rows. When mefId is negative, it first runs a block of application-step and quantity
 * updates. Both paths end with the text from CoreQuery. The optional processingIds set narrows the
 * update block and is bound as a single list parameter before the command runs.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using NormeLin.Base.Nesting;


namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        /// <summary>
        /// The result comes from whatever CoreQuery selects, after any delete or update text placed
        /// before it in the same batch. If mefId is 0, or mefId is positive with pre-assembly off,
        /// neither prefix is added and only CoreQuery runs.
        /// </summary>
        public static Nestdet_Table GetByMefIdWithOtherFields(int cpyId, int mefId, HashSet<Tuple<int, int>> processingIds = null)
        {
            // This value is 0 when the ProductionScheduling module is present and 1 otherwise.
            var cncmode = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling) ? 0 : 1;
            // This is the inverse of cncmode, so with the module present cncmode is 0 and isCMode
            // is 1. Both values go to CoreQuery.
            var isCMode = cncmode == 0 ? 1 : 0;

            var commandText = "";

            // The delete batch runs only with pre-assembly on and a positive mefId. The same mefId
            // is placed in every statement, so the plate parts, nesting rows, their details and the
            // nestex rows of that layout are cleared before the select below reads them.
            if (Param.bPreAssemblage && mefId > 0)
            {
                commandText += string.Format(
                    @"Delete pp from Platepart pp inner join Part p on pp.Type=p.ProductType and pp.PartId=p.Part_id and pp.ItNum=p.PartIt_id where p.MEF_id = {0}
                    Delete from nestdetp where nestdet_id in (
                 select n.nestdet_id from NestDet n inner join Part p on n.Part_id = p.Part_id where p.MEF_id = {0})
                delete from Nestdet where Part_id in(
                 select Part_id from part where  MEF_id = {1})
        
                delete from nestex where  Nesting_id  in(
                select Nesting_id from Nesting where  MEF_id = {2}
                )
             ", mefId, mefId, mefId);
            }


            // Only a negative mefId adds this update block. It goes after any delete text, which
            // cannot also be present because that text needs a positive mefId.
            if (mefId < 0)
            {
                // The block is wrapped in BEGIN and END, with the variable declared at the top so
                // that every later statement in the block can use it.
                commandText += @"BEGIN
     Declare @ApplicationStatus_Step_AdvancementStatus int";

                commandText += Environment.NewLine;
                commandText += Environment.NewLine;
                // The variable takes the step's Backgroundintvalue and falls back to the part's
                // APPLICATIONSTEP_ID when that value is null.
                commandText += @"
  select @ApplicationStatus_Step_AdvancementStatus = COALESCE(s.Backgroundintvalue,p.APPLICATIONSTEP_ID) from ApplicationStep s ";

                // For each part, only the platedep row with option 1 and the highest ref for the
                // same company and part is joined.
                commandText += @"
Left join Platedep depp
		On depp.PlateDepOption_id=1
		And depp.Ref=(
			Select max(ref)
				From platedep
				Where PlateDepOption_id=1
				And CPY_id =depp.CPY_id
				And optionInt1=p.part_id)

    Inner JOIN Part p on p.Part_Id = depp.OptionInt1";

                // Every processingIds fragment checks for a non-null, non-empty set, the same
                // check that binds @processingIds at the command. An empty set therefore acts like
                // null. Each part is matched as Part_id*1000+PartIt_id, so Part_id 42 with
                // PartIt_id 7 gives 42007 and is compared with OptionInt1*1000+OptionInt2.
                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += @"
And (p.Part_id*1000+p.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where p.APPLICATIONSTEP_ID is null and Parameter.ParameterID=@processingIds )
";
                }
                else
                {
                    commandText += @"where p.APPLICATIONSTEP_ID is null
                   ";
                }

                commandText += @"
 Set p.APPLICATIONSTEP_ID  = @ApplicationStatus_Step_AdvancementStatus
  from ApplicationStep s Where BackGroundintValue = @ApplicationStatus_Step_AdvancementStatus
 ";
                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += " and (part.Part_id*1000+Part.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where p.APPLICATIONSTEP_ID is null and Parameter.ParameterID=@processingIds) ";
                }
                else
                {
                    commandText += @"where part.APPLICATIONSTEP_ID is null
                   ";
                }
                // Step 16 is set on parts still at step 0 that are flagged Issendtoprod=1. Only
                // parts whose definition office has a module row with Functionality equal to the
                // local CncMode setting, written into the SQL as 1 or 0, are changed.
                commandText += @"
 Set APPLICATIONSTEP_ID  = 16
  from ApplicationStep s 
 Where BackGroundintValue in (0,300)
   and Part.APPLICATIONSTEP_ID =0 and PART.Issendtoprod=1 and part.CPY_DEFINITIONOFFICE_ID in ("
 + @" select o.CPY_DEFINITIONOFFICE_ID from cpy_definitionoffice o inner join CPY_DefinitionOfficeModule m on m.CPY_DEFINITIONOFFICE_ID= o.CPY_DEFINITIONOFFICE_ID 
   and m.Functionality = " + (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + "); " + Environment.NewLine;
                // PrimaryQuantity is rewritten from f_NestdetQty() only where it differs, so rows
                // that already match are left alone.
                commandText += @"Update Nestdet set PrimaryQuantity=q.Qty from f_NestdetQty() q where nestdet.Nestdet_id=q.Nestdet_id

and nestdet.PrimaryQuantity<>q.Qty
"
                ;
                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += " and (part.Part_id*1000+Part.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where p.APPLICATIONSTEP_ID is null and Parameter.ParameterID=@processingIds) ";
                }

                // The part's step is copied to PlatePart.LastApplicationStep_id. LastModifDate is
                // kept when the step is 0 and otherwise set to GETDATE(). Rows with StatusOp 1 are
                // skipped, and so are rows whose last step, with null read as 0, already equals
                // the part's step.
                commandText += @" ; 
Update PlatePart set LastApplicationStep_id=p.APPLICATIONSTEP_ID ,LastModifDate=case when p.APPLICATIONSTEP_ID=0 then LastModifDate else GETDATE() end
      from part p 
        inner join plateparttype t on t.Type=p.ProductType
        inner join PlateElement pe on pe.PlateElement_ID=t.PlateElement_ID
        inner join cpy_definitionoffice o on o.CPY_DEFINITIONOFFICE_ID=p.CPY_DEFINITIONOFFICE_ID
        inner join CPY_DefinitionOfficeModule m on m.CPY_DEFINITIONOFFICE_ID= o.CPY_DEFINITIONOFFICE_ID and m.Functionality = " + (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + @"
         inner join platepart pp on pp.type = p.ProductType and pp.PartId=p.Part_id and pp.Itnum=p.PartIt_id
      where isnull(StatusOp,0) != 1 and not isnull(pp.LastApplicationStep_id,0) = p.APPLICATIONSTEP_ID ";

                // With ids given, the step filter reads a threshold from Parameter.optionstring1.
                // Without ids, the threshold comes from Production_Part rows for the same PartId.
                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += " and (p.Part_id*1000+p.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where  p.APPLICATIONSTEP_ID > cast(optionstring1 as int) and Parameter.ParameterID=@processingIds) ";
                }
                else
                {
                    commandText += @"and not exists (select 1 from Production_Part where  p.APPLICATIONSTEP_ID > cast(optionstring1 as int) and Production_Part.PartId=pp.PartId)
                   ";
                }
                // Each nestdet row takes its part's step and a new LastModifDate, but only where
                // its step, with null read as 0, differs.
                commandText += @" 
Update nestdet set Nestdet.APPLICATIONSTEP_ID = p.APPLICATIONSTEP_ID , Nestdet.LastModifDate=GETDATE() 
from part p 
        inner join plateparttype t on t.Type=p.ProductType
        inner join PlateElement pe on pe.PlateElement_ID=t.PlateElement_ID
        inner join cpy_definitionoffice o on o.CPY_DEFINITIONOFFICE_ID=p.CPY_DEFINITIONOFFICE_ID
        inner join CPY_DefinitionOfficeModule m on m.CPY_DEFINITIONOFFICE_ID= o.CPY_DEFINITIONOFFICE_ID and m.Functionality =  " + (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + @" 
        inner join nestdet on nestdet.Part_id = p.Part_id  where not isnull(nestdet.APPLICATIONSTEP_ID,0) = p.APPLICATIONSTEP_ID

";


                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += " and (p.Part_id*1000+p.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where  Parameter.ParameterID=@processingIds) ";
                }
                else
                {
                    commandText += @"and not exists (select 1 from Production_Part where  p.APPLICATIONSTEP_ID > cast(optionstring1 as int) and Production_Part.PartId=nestdet.PartId)
                   ";
                }
                // Plate parts whose part reached step 16 while StatusOp is 0 have their four
                // slat-consumed quantities reset and StatusOp set to 1. This happens only if the
                // win step is not 16 or the part is not sent to production.
                commandText += @"
 Update PlatePart set SlatConsumedQty_0=0, SlatConsumedQty_45=0, SlatConsumedQty_90=0, SlatConsumedQty_135=0, StatusOp = 1 from part
 inner join cpy_definitionoffice o on o.CPY_DEFINITIONOFFICE_ID=part.CPY_DEFINITIONOFFICE_ID
        inner join CPY_DefinitionOfficeModule m on m.CPY_DEFINITIONOFFICE_ID= o.CPY_DEFINITIONOFFICE_ID and m.Functionality = " + (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + @"
inner Join Plateparttype on Part.Producttype=Plateparttype.type

inner Join Platepart on Platepart.Type=Part.Producttype and Platepart.PartId=Part.Part_id and Platepart.ItNum=Part.PartIt_Id
where part.applicationstep_id = 16 and StatusOp = 0
and (part.applicationstepwin_id <>16 or Part.Issendtoprod != 1) ";
                if (processingIds != null && processingIds.Count > 0)
                {
                    commandText += "and (part.Part_id*1000+Part.PartIt_id) in(select OptionInt1*1000+OptionInt2 from dbo.Parameter where p.APPLICATIONSTEP_ID is null and Parameter.ParameterID=@processingIds) ";
                }
                else
                {
                    // With no ids, only whitespace is added, so the following "and not exists"
                    // joins the where clause directly.
                    commandText += @"
                   ";
                }
                // Plate parts still referenced by a ProductionQueueItemSlat row for the same type,
                // part, item number and queue item are excluded from the reset.
                commandText += @"
and not exists
(select 1 from dbo.ProductionQueueItemSlat where ProductionQueueItemSlat.PlatepartType=Part.Producttype	
and ProductionQueueItemSlat.PartId=platepart.Partid
  and ProductionQueueItemSlat.ItNum=platepart.itnum
  and ProductionQueueItemSlat.ReferenceItem=platepart.ProductionQueueItemId);

END
";
            }

            // CoreQuery is appended last, so its text runs after every delete and update above,
            // within the same command.
            commandText += CoreQuery(mefId, cpyId, isCMode, cncmode);

            {
                SP_DataTable table = null;
                var cmd = ConnexionManager.Default.GetCommand(commandText);

                // The parameter is bound only under the same non-empty check used to write
                // @processingIds into the text, so the name is never referenced without being
                // bound.
                if (processingIds != null && processingIds.Count > 0)
                {
                    ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntIntListParameter(cmd, "processingIds", processingIds);
                }
                // The table is filled through the ref argument. The returned adapter is kept in
                // the dataAdapter field.
                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref table);

                var dataTable = new Nestdet_Table(table);
                {
                    #region Adaptateur

                    // Setting Nestdet_Id as the primary key lets rows of the returned table be
                    // found by that column.
                    dataTable.SetPrimaryKey(new string[] { "Nestdet_Id" });

                    #endregion

                    // FETCH_0 receives the raw filled table after it has been wrapped and keyed.
                    FETCH_0(table);
                }

                return dataTable;
            }
        }
    }
}
