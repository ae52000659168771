/*
 * Describes a resource table of Resource_Row entries. SetDescription names the table, its id
 * field, its data columns, its key and its standard columns, all from lm.iwe values. Saving is
 * handed to Resource_Factory. Deletes are built as a command with one input parameter taken from
 * the row's original value. FindByRscId filters the loaded rows by resource id.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using Jalvavel.Fnc;
using NormeLin;

namespace NormeLin.Plm.WorkResource.Resource
{
    public class Resource_Table : Table<Resource_Row>
    {
        #region Propriétés

		#endregion
        #region Constructeurs

        public Resource_Table( SP_DataTable dt )
            : base( dt )
        {
        }

        public Resource_Table()
            : base()
        {

        }

        #endregion
        #region Description

        protected override void SetDescription()
        {
            this.nomTable = lm.iwe(550568);
this.sChampId = lm.iwe(550539);
            this.CreateColumn(new string[]
             {
             lm.iwe(550969),
			lm.iwe(555853),
				lm.iwe(555845),
			lm.iwe(555869),
			lm.iwe(556223),
			lm.iwe(556161)
 }
);
            #region Standard
            // The key uses the same lm.iwe value as sChampId, so the id field and the key are one
            // column.
            this.CreateKey(new string[]
             {
                        lm.iwe(550539)
    }
    );
            this.CreateStandardColumn(new string[]
               {
                lm.iwe(550561),
					lm.iwe(550566),
					lm.iwe(550587),
					lm.iwe(550579)
	}
	);
            #endregion
}


#endregion

#region Operations

protected override void GoFactorySave()
{
Resource_Factory.Save( this );
}

protected override DbCommand BuildDeleteCommand( SP_DataRow row )
{
	DbCommand cmd = null;
	StringBuilder requete = new StringBuilder();

requete.AppendLine( lm.iwe(556056) );
requete.AppendLine( lm.iwe(556939) );
requete.AppendLine( lm.iwe(557007) );
requete.AppendLine( lm.iwe(556103) );
cmd = ConnexionManager.PlmMain.GetCommand(requete.ToString());
// DataRowVersion.Original is read because a deleted DataRow has no Current version, and it gives
// the value as loaded even if the row was edited.
ConnexionManager.PlmMain.AddInputParameter(cmd, lm.iwe(556042), lm.iwe(556033),  this.GetColumnValue(row, lm.iwe(556033), DataRowVersion.Original), DataRowVersion.Original);
return cmd;
}

#endregion

#region FindBy

public Resource_Row FindByRscId(int RscId)
{
        // RscId is formatted into the filter expression; if several rows match, only the first is
        // returned.
        DataRow[] rowList = this.SelectDataRows(string.Format(lm.iwe(556745), RscId));

        if (rowList.Length == 0)
        {
        return null;
        }

        return (Resource_Row)((SP_DataRow)rowList[0]).Row;
    }

    #endregion
}
}
