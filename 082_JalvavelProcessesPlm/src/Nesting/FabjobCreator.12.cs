using System;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.NotchTool;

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
