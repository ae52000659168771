/*
 * Tears down the fabjob creation process: it detaches this object's handlers from the database and
 * the fabjob table, disposes the database, drops its references to the cached tables, helper and
 * lookup dictionaries, and finally runs the base class cleanup.
 */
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
        public override void Dispose()
        {
            // If the database was never created or was already cleared, this whole block is
            // skipped.
            if (this._Db != null)
            {
                // New delegate instances still remove the earlier subscriptions, because delegates
                // compare equal by target and method.
                this._Db.OnSaveOK -= new SP_Database.SaveOK(this.Database_Saved);
                this._Db.OnSaveError -= new SP_Database.SaveError(this.Database_SaveError);
                this._Db.BeforeSave -= new SP_Database.BeforeSaveEventHandler(this.RelayEvent);
                this._Db.RowUpdated -= new EventHandler(this.Database_TableSaved);
                // The database is disposed only after all four handlers are detached, then nulled.
                this._Db.Dispose();
                this._Db = null;
            }

            if (this._FabjobTable != null)
            {
                // The fabjob table is only unhooked and released here, not disposed.
                this._FabjobTable.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(this.OnFabjobRowInsertedInDatabase);
                this._FabjobTable = null;
            }

            // These are only nulled, not disposed, so this object stops keeping them alive.
            this._Fabdet = null;
            this._tableNesting = null;
            this._NestdetTable = null;
            this._nestItemTable = null;
            this._nestBarTable = null;
            this._NeststkTable = null;
            this._bundleTable = null;
            this._projectTable = null;
            this._profileTable = null;
            this._materialTable = null;
            this._treatmentTable = null;
            this._wsTable = null;
            this._tableGEO = null;
            this._wsParamGetter = null;
            this._dictParts = null;
            this._dictAssemblys = null;
            this._dictDrawings = null;
            this._dictKeyAss = null;
            this._dictKeyDwg = null;
            // The base cleanup runs last, after this class has released its own fields.
            base.Dispose();
        }
    }
}
