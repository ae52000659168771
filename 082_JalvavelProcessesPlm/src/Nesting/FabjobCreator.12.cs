using System;
using ValvoNia.Base;
using ValvoNia.Base.Company;
using ValvoNia.Base.Data;
using ValvoNia.Base.Encoding;
using ValvoNia.Base.Extensions.Data;
using ValvoNia.Base.Database;
using ValvoNia.Base.Management;
using ValvoNia.Base.Naming;
using ValvoNia.Base.Objects;
using ValvoNia.Base.Threading.TimeThreadedObject;
using ValvoNia.Internationalization;
using ValvoNia.Syntax.Expression;
using ValvoNia.Parse;
using ValvoNia.UI;
using ValvoNia.UI.Command;
using ValvoNia.UI.Controls.GridControls;
using ValvoNia.UI.Controls.GridControls.BandedGrid;
using ValvoNia.UI.Controls.GridControls.BandedGrid.ValueProviders;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Helper;
using NormeLin.Plm.Alignment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Bar;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Detail;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabbundle;
using NormeLin.Plm.Fabcomponent;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Fabjobext;
using NormeLin.Plm.Fabjobsbu;
using NormeLin.Plm.Fabjobstraydet;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Item;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Lmf;
using NormeLin.Plm.MachineJob;
using NormeLin.Plm.Mon_Bundle;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestingDetail;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Panel;
using NormeLin.Plm.Part;
using NormeLin.Plm.PrgStp;
using NormeLin.Plm.PanelUsed;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Schema;
using NormeLin.Dorrevik.GenBar;
using NormeLin.Dorrevik.GenBarLocation;
using NormeLin.Dorrevik.ProfAllo;
using NormeLin.Dorrevik.ProfJob;
using NormeLin.Update;
using Jalvavel.Processes.ActionFolder.Commands;
using Jalvavel.Processes.Base.Database;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Base.Panels;
using Jalvavel.Processes.Cad.Local.Nesting;
using Jalvavel.Processes.Cad.Local.Panel;
using Jalvavel.Processes.Plm.Database.AfterUpdate.Dwg;
using Jalvavel.Processes.Plm.ExternalBom.BomPartTree.PartsListViewControl;
using Jalvavel.Processes.Plm.FabJobs.BendingCutting;
using Jalvavel.Processes.Plm.Nestings.BundleRemove;
using Jalvavel.Processes.Plm.Nestings.ProcessNestingResult;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.ProductionTree.Panels.Controls;
using Jalvavel.Processes.Plm.ProductionTree.Panels.Controls.JobGrid;
using Jalvavel.Processes.Plm.ProductionTree.Panels.Controls.JobGrid.Handlers;
using Jalvavel.Processes.Plm.SAP;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        /// <summary>
        /// Releases everything this process attached to or cached. It can run more than once,
        /// because every step checks for null or just clears a field. The base Dispose runs last,
        /// after this type's own state is released.
        /// </summary>
        public override void Dispose()
        {
            if (this.goo != null)
            {
                // Each handler is removed before the database is disposed, so no save or update
                // event can call back into this process after disposal. A new delegate over the
                // same target and method matches the one that was added, so -= removes it.
                this.goo.OnSaveOK -= new SP_Database.SaveOK(this.gsr);
                this.goo.OnSaveError -= new SP_Database.SaveError(this.gss);
                this.goo.BeforeSave -= new SP_Database.BeforeSaveEventHandler(this.gsu);
                this.goo.RowUpdated -= new EventHandler(this.gsq);
                // The database is disposed only here, after its handlers are gone. Setting the
                // field to null stops a second Dispose from detaching or disposing it again.
                this.goo.Dispose();
                this.goo = null;
            }

            if (this.gox != null)
            {
                // Only the handler is detached from gox; gox is not disposed here, only the
                // reference is dropped.
                this.gox.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(this.gre);
                this.gox = null;
            }

            // The cached tables are only dereferenced, not disposed, so whatever else still holds
            // them can keep using them.
            this.goy = null;
            this.goz = null;
            this.gpd = null;
            this.gpe = null;
            this.gpf = null;
            this.gpg = null;
            this.gpk = null;
            this.gpl = null;
            this.gpm = null;
            this.gpn = null;
            this.gpo = null;
            this.gpr = null;
            this.gpt = null;
            this.gpu = null;
            this.gpw = null;
            this.gpx = null;
            this.gpy = null;
            this.gqb = null;
            this.gqc = null;
            base.Dispose();
        }
    }
}
