/*
 * Builds SQL text fragments for the CAM export of one fabrication job by overriding the query
 * hooks of CamBuilderSelect, binding every filter to the mefId given to the constructor. Setting
 * Bar decides Sousbar. Sousbar then switches the select, distinct and nesting-bar fragments
 * between a plain form and a longer form with extra joins and conditions. Sousbar is only
 * recomputed in the Bar setter, so Bar should be set after construction and before the fragment
 * methods are called.
 */
using System;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestdetFile;

namespace NormeLin.Plm.CamBuild
{
    public class CamBuilderFabricationJob : CamBuilderSelect
    {
        /// <summary>
        /// Job identifier, written into each fragment as decimal text; for mefId 42, GetMefIdTable
        /// yields "SELECT MEFID FROM Barhold Where MEFID = 42".
        /// </summary>
        protected int mefId;
 
        /// <summary>
        ///     Sous barret sous forme de bool
        ///     A la selection de cet element active le flag de recherche sous barret
        /// </summary>
        public  bool Bar
        {
            get { return bar; }
            // Setting true asks Fabjob_Factory.HaveSousBar about this job, so Sousbar can stay
            // false while Bar is true; setting false clears Sousbar without a lookup.
            set
            {
                bar = value;
                if (bar)
                    Sousbar = Fabjob_Factory.HaveSousBar(mefId);
                else Sousbar = false;
            }
        }

        /// <summary>
        ///     Constructeur de la machine a etat du cambuilder
        /// </summary>
        public CamBuilderFabricationJob(int mefId)
        {
            // Only stores the id; Bar keeps its default until set, so Sousbar is not evaluated
            // here.
            this.mefId = mefId;
        }

        /// <summary>
        /// Starts from the SELECT head and the job filter, then appends the Sousbar block only when
        /// Sousbar is true; the MATLLPARTYPID condition ends the text in both cases.
        /// </summary>
        protected override string GetDataExportPart()
        {
            var ret = "SELECT distinct" +
                      Environment.NewLine;
            ret += "NestdetFile.NESTTYPFILE As NestTypFile" + Environment.NewLine;
            ret += "NestdetFile.NESTCUTOPTFILE As NestCutOptFile" + Environment.NewLine;
            ret += "Barhold.MEFID = " + mefId + Environment.NewLine;
            if (Sousbar)
            {
                ret += "tblNIMTOGMatpar.NIMTOG = 'E'" + Environment.NewLine;
                ret += "" + Environment.NewLine + "" + Environment.NewLine + "INNER JOIN NESTFAB" + Environment.NewLine;
                ret += "And ProfilGroup.GRPID = EXPWCFAB.GRPID" + Environment.NewLine;
                ret += "AND tblNIMNPSDEnt.PWSID <> 0" + Environment.NewLine;
                ret += "tblNIMNPSDEnt.OriginalQuantity*EXPWCFAB.FABQTY EXPQTY," + Environment.NewLine;
                ret += "Barhold.BarId" + Environment.NewLine;
                ret += "ProfilGroup.GRPID " + Environment.NewLine;
                ret += "Exports.EXPID" + Environment.NewLine;
                ret += "ProfilGroup.GRPLABEL," + Environment.NewLine;
                ret += "tblNIMNPSDEnt.PRODUCTTYPE" + Environment.NewLine;
                ret += "on ArtMatParUnit.MATLID = tblNIMTOGMatpar.MATLID" + Environment.NewLine;
                ret += "PARWORKSHOP.NAME PWSNAME," + Environment.NewLine;
                ret += "on ProfilGroup.GRPID = Profil.GRPID" + Environment.NewLine;
                ret += "artUnits.UNIREAL As SIZEUNIT," + Environment.NewLine;
                ret += "" + Environment.NewLine + "," + Environment.NewLine;
                ret += "Barhold.MEFID = " + mefId + Environment.NewLine;
            }
            return ret + "AND ArtMatParUnit.MATLLPARTYPID = 1" + Environment.NewLine;
        }

        /// <summary>
        /// Limits rows to this job's Barhold entries; the trailing newline lets later fragments be
        /// appended directly.
        /// </summary>
        protected override string GetConditionPart()
        {
            return "AND Barhold.MEFID  = " + mefId + Environment.NewLine;
        }

        /// <summary>
        /// Fixed condition that depends on neither mefId nor Sousbar.
        /// </summary>
        protected override string GetConditionPartFiels()
        {
            return "AND tblNIMTOGGrout.BARSTATE = 'P'";
        }

        /// <summary>
        /// Delegates to GetConditionBarre, so both return the same text for the same mefId.
        /// </summary>
        protected override string GetConditionSousBarreTooling()
        {
            return GetConditionBarre();
        }

        protected override string GetNestingBarre()
        {
            // With Sousbar, joins Barhold and the profile-group and nest-bar tables onto the base
            // fragment, adds the export-state condition, and ends with "AND Barhold.SOUSBAR = 1"
            // with no trailing newline.
            if (Sousbar)
            {
                return base.GetNestingBarre() + Environment.NewLine +
                       "LEFT OUTER JOIN Barhold ON Nestdetent.BARID = Barhold.BarId" + Environment.NewLine +
                       "LEFT OUTER JOIN qxp1ProfilGroup On Barhold.GRPID = qxp1ProfilGroup.GRPID" + Environment.NewLine +
                       "LEFT OUTER JOIN qxpnestbarent on qxpnestbarent.NESTENTID  = qxp1ProfilGroup.NESTENTID" + Environment.NewLine +
                       NestBar_Factory.GetExportStateBar(string.Format("qxpnestbarent.STATE = {0}", mefId)) + Environment.NewLine + "AND Barhold.SOUSBAR = 1";
            }
            // Without Sousbar, adds only the export-state condition on qxpnestbarent.STATE and
            // mefId to the base fragment.
            return string.Empty + base.GetNestingBarre() + Environment.NewLine +
                   NestBar_Factory.GetExportStateBar(
                       string.Format("qxpnestbarent.STATE = {0}", mefId)) + Environment.NewLine;
        }

        protected override string GetConditionBarre()
        {
            // Lines starting with "--" are SQL comments, so only the MEFID condition takes effect.
            return "--AND tblNIMTOGGrout.BARSTATE = 'P'"+ Environment.NewLine +
                "AND Barhold.MEFID = " + mefId + Environment.NewLine +
                "--AND tblJOBMEF.MEFSTATE = 2" + Environment.NewLine;
        }

        /// <summary>
        /// Follows the same pattern as GetDataExportPart, with a fixed head and job filter plus the
        /// Sousbar block only when Sousbar is true; nothing follows the block.
        /// </summary>
        protected override string GetRequestDistinctPart()
        {
            var ret = "SELECT distinct" + Environment.NewLine;
            ret += ",	FITEM.fileupdatence as NestBarUpdateCnc" + Environment.NewLine;
            ret += " FROM FITEM, Port Where FITEM.PORTID = Port.PORTID and ASSID is not null " + Environment.NewLine;
            ret += ",  NestdetFile.NESTTYPFILE As NestTypFile" + Environment.NewLine;
            ret += ", NestdetFile.NESTCUTOPTFILE As NestCutOptFile" + Environment.NewLine;
            ret += "AND Barhold.MEFID = " + mefId + Environment.NewLine;
            if (Sousbar)
            {
                ret += "AND tblNIMTOGMatpar.NIMTOG = 'E'" + Environment.NewLine;
                ret += "on Profil.GRPID = ProfilGroup.GRPID" + Environment.NewLine;
                ret += "tblNIMNPSDEnt.PRODUCTTYPE" + Environment.NewLine;
                ret += "AND tblNIMNPSDEnt.PWSID <> 0" + Environment.NewLine;
                ret += "" + Environment.NewLine + "" + Environment.NewLine + "INNER JOIN NESTFAB" + Environment.NewLine;
                ret += "" + Environment.NewLine;
                ret += "," + Environment.NewLine;
                ret += "" + Environment.NewLine + "AND ArtMatParUnit.MATLLPARTYPID = 1" + Environment.NewLine;
                ret += "artUnits.UNIREAL As SIZEUNIT," + Environment.NewLine;
                ret += "PARWORKSHOP.NAME PWSNAME," + Environment.NewLine;
                ret += "ProfilGroup.GRPID," + Environment.NewLine;
                ret += "ProfilGroup.GRPLABEL," + Environment.NewLine;
                ret += "Barhold.BarId" + Environment.NewLine;
                ret += "Barhold.MEFID = " + mefId + Environment.NewLine;
            }
            return ret;
        }

        protected override string GetMefIdTable()
        {
            return string.Format("SELECT MEFID FROM Barhold Where MEFID = {0}", mefId);
        }

        protected override NestdetFile_Table GetNestdetFileTable()
        {
            // Loads NestdetFile rows by job id through the factory instead of through the SQL
            // fragments built above.
            return NestdetFile_Factory.GetByMefId(mefId);
        }
    }
}
