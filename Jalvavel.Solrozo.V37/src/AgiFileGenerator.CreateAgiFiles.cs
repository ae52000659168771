/*
 * Fills the connection's sections from one material's data, saves them to a single file named
 * after the material, and raises an event for it. Connection setup comes first; if it fails, the
 * inputs are logged and the exception is rethrown. Each pair of section writes runs only when its
 * list is non-null and non-empty. The print section, gaps and rimfig are always set before saving.
 */
using System;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V37
{
    partial class AgiFileGenerator : AgiApplication
    {
        private void CreateAgiFiles(MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
        {
            // The folder joined with the material's file name; this same path is used for saving,
            // for the zone writing and for the event.
            string pn = System.IO.Path.Combine(agiOutputPath, md.GetFileName());

            this.InitializeAgiRin();

            try
            {
                //connection_Initialize WS name , matrial thickness , matrial code
                this.connection.Initialize(md.WsName, md.Thickness, md.MaterialCode);
            }
            catch (Exception sp)
            {
                // The log records all three setup inputs so a failure can be traced to its
                // material; the rethrow then stops the method before any file is saved.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, string.Format("AgiFileGenerator.CreateAgiFiles-> Error in connection.Initialize" +
                    Environment.NewLine + "WsName = {0}" + Environment.NewLine + "Thickness = {1} " +
                    Environment.NewLine + "MaterialCode = {2}", md.WsName, md.Thickness, md.MaterialCode), "", "");
                throw sp;
            }

            if (md.NestParts != null && md.NestParts.Count > 0)
            {
                AgiFileGenerator agi = this;
                agi.WriteOptionPartsName(agi.connection.option_parts_name);
                agi.WriteNest(agi.connection.nest, md.NestParts, mefId);
            }

            if (md.StockPlates != null && md.StockPlates.Count > 0)
            {
                AgiFileGenerator agi1 = this;
                agi1.WriteInstock(agi1.connection.instock);
                agi1.WritePuts(agi1.connection.puts, md.StockPlates);
            }

            AgiFileGenerator agi2 = this;
            agi2.WritePrint(agi2.connection.print);

            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
            {
                AgiFileGenerator agi4 = this;
                agi4.WriteTblT(agi4.connection.tbl_t);
                // The list section also gets the generation method, material code type and profile
                // category, which the other writers don't receive.
                agi4.WriteListDt(agi4.connection.list_dt, md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
            }

            // Three gaps come from the material data, and the fourth argument is always zero.
            this.connection.gap(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
            this.connection.rimfig = "0";

            SaveAgiRin(true, pn);

            // Zones are written after the save, against the saved path, and only when plate
            // nestings exist.
            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
                this.WriteNestingZones(md.PlateNestings, pn);

            // This check omits the count test used above, so an empty list still looks up the file
            // date once, but ForEach then logs nothing.
            if (md.PlateNestings != null)
            {
                var agiFileDate = base.GetAgiFileDate(md);
                md.PlateNestings.ForEach(cpn => Log.WriteLog(LogEventType.Information, "Before AGI cpn.Time_Heat=" + cpn.Time_Heat + " ,BdJumpLen=" + cpn.BdJumpLen + ",BdJumpUpEle=" + cpn.BdJumpUpEle + ",BdJumpDnEle" + cpn.BdJumpDnEle +
                 ",BdJumpUpFreq" + cpn.BdJumpUpFreq + ",BdJumpDnFreq=" + cpn.BdJumpDnFreq + ",BdJumpUpPulse" + cpn.BdJumpUpPulse + ",BdJumpDnPulse=" + cpn.BdJumpDnPulse + ",BdJumpTime=" + cpn.BdJumpTime
                 + ",BdCoolTime=" + cpn.BdCoolTime + ",upper_Freq=" + cpn.UpperFreq + ",lower_Freq=" + cpn.LowerFreq + ",upper_DUTY=" + cpn.UpperDuty + ",lower_DUTY=" + cpn.LowerDuty + ",UpElec=" + cpn.Upelec + ",UpElecA=" + cpn.UpelecA + ",upPulse=" + cpn.UpPulse +
                  "LowElec=" + cpn.LowElec + ",LowElecB=" + cpn.LowElecB + ",LowPulse=" + cpn.LowPulse + ",AgiFileDate=" + agiFileDate));
            }

            // Raised only after every step above has succeeded, and it carries the saved path and
            // the material.
            base.RaiseAgiFileCreatedEvent(pn, md);
        }
    }
}
