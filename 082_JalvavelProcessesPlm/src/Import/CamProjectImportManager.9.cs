using Sp.BaseProject.Base;
using Sp.ClassServiceTranslator;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.Import.DxfExport;
using Jalvavel.Processes.Plm.Undo;
using Jalvavel.Processes.Plm.Import.Hmi;
using Sp.OldMetier;
using Sp.ProjectData.Base;
using Sp.ProjectData.Base.Structures;
using Sp.ProjectData.Base.Structures.Nomenclature;
using Sp.ProjectData.Base.Structures.Numbering;
using Sp.ProjectData.PlmDatabaseAccess;
using Sp.ProjectData.PlmDatabaseAccess.Import;
using Sp.ProjectData.PlmDatabaseAccess.Import.AccessBase;
using Sp.ProjectData.PlmEntities.Key;
using Sp.ProjectData.PlmEntities.Drawings;
using TeldaRia;
using devDept.CadGL.Gl;
using Jalvavel.Processes.Plm.Tools;

using Jalvavel.Logic;
using Jalvavel.Logic.Base;
using Jalvavel.Logic.Nomenclature;
using Jalvavel.Logic.Nomenclature.Validation;
using Sp.Form.FilesBreakdown;
using Jalvavel.ActionScript;
using ValvoNia.CloudClient;
using ValvoNia.CloudClient.DocumentAccessClient;
using ValvoNia.CloudClient.Config;
using ValvoNia.CloudClient.PlmUca;
using ValvoNia.CloudClient.EvenueClient;
using ValvoNia.Base;
using ValvoNia.CloudClient.PlmUca.Model;
using ValvoNia.CloudClient.DocumentAccessClient.ResModels;
using ValvoNia.CloudClient.DocumentAccessClient.Responses;
using ValvoNia.CloudClient.PlmNomenclatureClient;
using ValvoNia.CloudClient.EvenueClient.Mode;
using ValvoNia.CloudClient.UcaCmd.ActCmd;
using Newtonsoft.Json;
using ValvoNia.CloudClient.Managers;
using System.Data.SqlClient;
using ValvoNia.Cn;
using ValvoNia.Common.Tool;
using ValvoNia.Common.Consts;

using SySolrozoCloudUI.Import;
using SySolrozoCloudUI.Model;
using System.Data.Entity;
using Jalvavel.Logic.Industrialization.NMT;
using Sp.ProjectData.PlmDatabaseAccess.Industrialization.NMT;
using Sp.ProjectData.PlmEntities.Structures;
using Jalvavel.Processes.Base.Hmi.DbItemEditors;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
       
    }
   
}
