/*
 * Fills a part, key-drawing, project, assembly or key-assembly database row from its imported
 * counterpart, turning imported names into foreign-key ids mostly through RecupID and the key
 * lists held by the manager. ApplyPartValues does the most work: it picks material, treatment and
 * painting ids with fallbacks and writes the chosen names back onto the imported part. It also
 * resolves part type and profile, rebuilds and stores the CAM bytes, and assigns a fabrication
 * group or a profile group with tools loaded by LoadPartTools. The material, treatment, painting
 * and part-type tables are loaded lazily into fields and reused across calls, and their primary
 * key is switched between id and name around lookups.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
  public partial class ProjectImportManagerBase
  {
    /// <summary>
    /// Updates only the columns whose imported value is present or has a fallback, so a row that
    /// already holds values keeps them for fields that are left blank here.
    /// </summary>
    private void ApplyPartValues(Part_Import part, Part_Row row)
    {
      // A non-empty treatment name is resolved through treatmentKeys; an empty one uses counter5
      // as the id when it is positive, otherwise TRT_ID is left as it was.
      if (part.PCE_TRT != string.Empty)
        row.TRT_ID = (object) this.RecupID(part.PCE_TRT, this.treatmentKeys);
      else if (this.counter5 > 0)
        row.TRT_ID = (object) this.counter5;
      // Same pattern for painting, with counter6 as the fallback id.
      if (part.PCE_PNT != string.Empty)
        row.PNT_ID = (object) this.RecupID(part.PCE_PNT, this.paintingKeys);
      else if (this.counter6 > 0)
        row.PNT_ID = (object) this.counter6;
      if (part.PCE_MAT != string.Empty)
      {
        row.MAT_ID = (object) this.RecupID(part.PCE_MAT, this.materialKeys);
      }
      else
      {
        // Without a material name the id comes from counter4 when positive, else the first entry
        // of materialKeys, else the first row of the material table; each case logs a message
        // naming the project (COM_NAM) and the part (PCE_NAM).
        if (this.counter4 > 0)
        {
          row.MAT_ID = (object) this.counter4;
          this.OnLogMessageAdded(Traduction.TradWord(global::abc.lch(187781)) + global::abc.lch(187803) + part.COM_NAM + global::abc.lch(187805) + part.PCE_NAM + global::abc.lch(187803) + Traduction.TradWord(global::abc.lch(187807)) + Environment.NewLine);
        }
        else if (this.materialKeys.Count > 0)
        {
          // Uses the first material key and logs its NAM_BASE so the chosen default is visible in
          // the log.
          row.MAT_ID = (object) this.materialKeys[0].ID;
          this.OnLogMessageAdded(Traduction.TradWord(global::abc.lch(187781)) + global::abc.lch(187803) + part.COM_NAM + global::abc.lch(187805) + part.PCE_NAM + global::abc.lch(187803) + Traduction.TradWord(global::abc.lch(187723)) + global::abc.lch(187803) + this.materialKeys[0].NAM_BASE + Environment.NewLine);
        }
        else
        {
          // Last resort: the material table is loaded once into the field and keyed by MAT_NAM,
          // and its first row supplies both the id and the logged name.
          if (this.materialTable == null)
          {
            this.materialTable = Material_Factory.GetAll();
            ((Table<Material_Row>) this.materialTable).SetPrimaryKey(new string[1]
            {
/*<LocalizedStr>*/"MAT_NAM"/*</LocalizedStr>*/
            });
          }
          Material_Row first = ((Table<Material_Row>) this.materialTable).GetFirst();
          row.MAT_ID = (object) first.MAT_ID;
          this.OnLogMessageAdded(Traduction.TradWord(global::abc.lch(187781)) + global::abc.lch(187803) + part.COM_NAM + global::abc.lch(187805) + part.PCE_NAM + global::abc.lch(187803) + Traduction.TradWord(global::abc.lch(187723)) + global::abc.lch(187803) + first.MAT_NAM?.ToString() + Environment.NewLine);
        }
        // Back-fills the blank name on the imported part from the chosen id. This block and the
        // treatment and painting blocks after it run only in the branch where PCE_MAT was empty.
        if (!row.MAT_ID.IsNullOrDbNull())
        {
          if (string.IsNullOrWhiteSpace(part.PCE_MAT))
          {
            if (this.materialTable == null)
              this.materialTable = Material_Factory.GetAll();
            ((Table<Material_Row>) this.materialTable).SetPrimaryKey(new string[1]
            {
/*<LocalizedStr>*/"MAT_ID"/*</LocalizedStr>*/
            });
            // The table is keyed by MAT_ID just for this lookup and then reset to MAT_NAM, the key
            // the name-based code above expects; with MAT_ID 12, the row with id 12 gives its
            // MAT_NAM to PCE_MAT.
            part.PCE_MAT = Convert.ToString((object) ((Table<Material_Row>) this.materialTable).FindPrimaryKey(new object[1]
            {
              row.MAT_ID
            }).MAT_NAM);
            ((Table<Material_Row>) this.materialTable).SetPrimaryKey(new string[1]
            {
("MAT_NAM")
            });
          }
        }
        if (!row.TRT_ID.IsNullOrDbNull())
        {
          if (string.IsNullOrWhiteSpace(part.PCE_TRT))
          {
            if (this.treatmentTable == null)
              this.treatmentTable = Treatment_Factory.GetAll();
            ((Table<Treatment_Row>) this.treatmentTable).SetPrimaryKey(new string[1]
            {
/*<LocalizedStr>*/"TRT_ID"/*</LocalizedStr>*/
            });
            // Same temporary switch for treatments: keyed by TRT_ID to read TRT_NOM, then restored
            // to TRT_NOM.
            part.PCE_TRT = Convert.ToString((object) ((Table<Treatment_Row>) this.treatmentTable).FindPrimaryKey(new object[1]
            {
              row.TRT_ID
            }).TRT_NOM);
            ((Table<Treatment_Row>) this.treatmentTable).SetPrimaryKey(new string[1]
            {
("TRT_NOM")
            });
          }
        }
        if (!row.PNT_ID.IsNullOrDbNull())
        {
          if (string.IsNullOrWhiteSpace(part.PCE_PNT))
          {
            if (this.paintingTable == null)
              this.paintingTable = Painting_Factory.GetAll();
            ((Table<Painting_Row>) this.paintingTable).SetPrimaryKey(new string[1]
            {
/*<LocalizedStr>*/"PNT_ID"/*</LocalizedStr>*/
            });
            // Same temporary switch for paintings: keyed by PNT_ID to read PNT_NOM, then restored
            // to PNT_NOM.
            part.PCE_PNT = Convert.ToString((object) ((Table<Painting_Row>) this.paintingTable).FindPrimaryKey(new object[1]
            {
              row.PNT_ID
            }).PNT_NOM);
            ((Table<Painting_Row>) this.paintingTable).SetPrimaryKey(new string[1]
            {
("PNT_NOM")
            });
          }
        }
      }
      // Execution class is mapped through __setExecutionClassForeignKeyValue before it is stored,
      // unlike projects, which store the raw integer.
      if (!string.IsNullOrWhiteSpace(part.EXC_CLS_ID.ToString()))
        row.EXC_CLS_ID = (object) this.__setExecutionClassForeignKeyValue(part.EXC_CLS_ID.ToInt32(0));
      string partType = part.PCE_TYP == null ? (string) null : part.PCE_TYP.ToString();
      if (!string.IsNullOrEmpty(partType))
      {
        if (this.partTypeTable == null)
        {
          this.partTypeTable = Part_Type_Factory.GetAll();
          ((Table<Part_Type_Row>) this.partTypeTable).SetPrimaryKey(new string[1]
          {
("PCE_TYP")
          });
        }
        // The type name is upper-cased before FindName, so an imported "beam" and "BEAM" resolve
        // to the same part type; an unknown name leaves PCE_TYP_ID unchanged.
        Part_Type_Row nameAsKey = this.partTypeTable.FindName(part.PCE_TYP.ToString().ToUpper());
        if (nameAsKey != null)
          row.PCE_TYP_ID = nameAsKey.PCE_TYP_ID;
      }
      // Stays true unless RecupID reports otherwise; it later decides whether the CAM contour is
      // regenerated.
      bool GenereContour = true;
      if (part.PCE_PRF != string.Empty)
      {
        // profileImportNames maps an imported profile name to a profileTable primary key, so this
        // path skips RecupID and turns off automatic profile naming.
        if (this.profileImportNames.ContainsKey(part.PCE_PRF))
        {
          Profile_Row profileRow = ((Table<Profile_Row>) this.profileTable).FindPrimaryKey(new object[1]
          {
            (object) this.profileImportNames[part.PCE_PRF]
          });
          row.PRF_ID = (object) profileRow.PRF_ID.ToInt32(0);
          part.autoGenerateProfileName = false;
          // Only plate and Rolle profiles take their width from the saved import width
          // PCE_WDT_SVG.
          if (profileRow.GetCategory().IsPlate() || profileRow.GetCategory() == Profile_Category.Rolle)
            row.PCE_WDT = (object) ConversionFunctions.StringToDouble(part.PCE_WDT_SVG);
        }
        else
        {
          // For a profile name not found among the known ones, RecupID may rewrite PCE_PRF through ref
          // and reports through GenereContour whether the contour should be generated.
          row.PRF_ID = (object) this.RecupID(ref part.PCE_PRF, this.profileKeys, out GenereContour);
          if (part.autoGenerateProfileName && !GenereContour)
            part.autoGenerateProfileName = false;
        }
      }
      else if (this.profileKeys.Count > 0)
      {
        // With no profile name the first profile key is used and logged; with no keys either, only
        // a message is logged and PRF_ID stays unset.
        row.PRF_ID = (object) this.profileKeys[0].ID;
        this.OnLogMessageAdded(Traduction.TradWord(global::abc.lch(187781)) + global::abc.lch(187803) + part.COM_NAM + global::abc.lch(187805) + part.PCE_NAM + global::abc.lch(187803) + Traduction.TradWord(global::abc.lch(187668)) + global::abc.lch(187803) + this.profileKeys[0].NAM_BASE + Environment.NewLine);
      }
      else
        this.OnLogMessageAdded(Traduction.TradWord(global::abc.lch(187781)) + global::abc.lch(187803) + part.COM_NAM + global::abc.lch(187805) + part.PCE_NAM + global::abc.lch(187803) + Traduction.TradWord(global::abc.lch(187701)) + Environment.NewLine);
      bool hasCam = true;
      if (part.PCE_CAM.IsNullOrDbNull())
        hasCam = false;
      if (hasCam)
      {
        row.PCE_CAM = (object) part.PCE_CAM;
        // CAM data is rebuilt only when the profile id resolves to a row, otherwise the raw
        // imported PCE_CAM set just above is kept.
        Profile_Row profileRow = this.profileTable.FindById(row.PRF_ID.ToInt32(0));
        if (profileRow != null)
        {
          CCam cam = row.GetManager(false).Cam;
          // The CAM is initialised from the profile dimensions and the row's length, width and
          // unit, so PCE_LEN, PCE_WDT and PCE_UNI must already be set on the row.
          cam.InitCam((IProfileDim) profileRow.ToProfileCam(), ConversionFunctions.StringToDouble(Convert.ToString(row.PCE_LEN)), ConversionFunctions.StringToDouble(Convert.ToString(row.PCE_WDT)), (Unite) Convert.ToInt32(row.PCE_UNI), false);
          // The shape is kept when contour generation stayed enabled and the profile id is not in
          // recategorizedProfileIds; otherwise a non-plate profile gets its contour regenerated before the bytes are
          // stored.
          bool keepCam = GenereContour && (this.recategorizedProfileIds == null || !this.recategorizedProfileIds.Contains(row.PRF_ID.ToInt32(0)));
          if (!keepCam && !cam.Shape.Category.IsPlate())
          {
            // After regenerating the contour, the part row's manager gets the CAM as a string and
            // PCE_CAM gets the bytes of the manager's CAM.
            cam.GenereContour(true);
            ((Part_Base_Row) row.GetPartRow()).GetManager(false).CamString = ((object) cam).ToString();
            row.PCE_CAM = (object) CamHelper.GetCamBytes(row.GetManager(false).Cam);
          }
          else
            row.PCE_CAM = (object) CamHelper.GetCamBytes(cam);
        }
      }
      // Only when flag3 is set are groups considered; in every other branch PCE_MAN ends as 0.
      if (this.flag3)
      {
        GrpFab_Row grpFab = (GrpFab_Row) null;
        // A blank or whitespace group name skips the lookup, so grpFab stays null.
        if (part.PCE_GRP.Trim().Length > 0)
          grpFab = this.grpFabTable.FindName(part.PCE_GRP);
        if (grpFab != null)
        {
          row.GRP_ID = grpFab.GRP_ID;
          // A part found in a fabrication group is marked with PCE_MAN 1.
          row.PCE_MAN = (object) 1;
        }
        else if (this.options.AutoSetProfileGroup)
        {
          // With no matching fabrication group, the part is grouped by profile: tools already
          // stored for the part are loaded first, then imported tool names not listed in ignoredToolNames are
          // resolved and added without duplicates.
          row.PCE_MAN = (object) 0;
          row.BradavanUsi = new List<int>();
          row.BradavanUsiNotMachine = new List<int>();
          // Tools already linked to the part id are loaded into the two fresh lists before the
          // imported ones are merged in.
          this.LoadPartTools(row.PCE_ID.ToInt32(0), row.BradavanUsi, row.BradavanUsiNotMachine);
          foreach (string str in part.BradavanUsi)
          {
            if (!this.ignoredToolNames.Contains(str))
            {
              // Each tool name is resolved through toolingKeys; the Contains check keeps an id
              // that is already loaded or repeated from being added twice.
              int int32 = Convert.ToInt32(this.RecupID(str, this.toolingKeys));
              if (!row.BradavanUsi.Contains(int32))
                row.BradavanUsi.Add(int32);
            }
          }
          foreach (string str in part.BradavanUsiNotMachine)
          {
            if (!this.ignoredToolNames.Contains(str))
            {
              int int32 = Convert.ToInt32(this.RecupID(str, this.toolingKeys));
              if (!row.BradavanUsiNotMachine.Contains(int32))
                row.BradavanUsiNotMachine.Add(int32);
            }
          }
          // Looked up with the profile name as it stands after RecupID may have rewritten it
          // above.
          Profile_Row groupProfile = ((Table<Profile_Row>) this.profileTable).FindPrimaryKey(new object[1]
          {
            (object) part.PCE_PRF
          });
          // The profile group is set from the data set, the profile row and the part weight Poids.
          row.SetGrpProfil(this.dataSet, groupProfile, part.Poids, false, false);
        }
        else
          row.PCE_MAN = (object) 0;
      }
      else
        row.PCE_MAN = (object) 0;
      // The preparation degree is stored only when its trimmed text is non-blank.
      if (!string.IsNullOrWhiteSpace(((object) part.PCE_DEG).ToTrim()))
        row.PCE_DEG_PREP = (object) this.__setPreparationDegreeNumber(((object) part.PCE_DEG).ToTrim());
      // CAD weight is copied only when it converts to a positive number; 0 or an unreadable value
      // leaves the column alone.
      if (((object) part.PCE_PDS_CAD).ToDouble(0.0) > 0.0)
        row.PCE_PDS_CAD = (object) ((object) part.PCE_PDS_CAD).ToDouble(0.0);
      // A reference that is not a positive integer ends the method without touching PCE_REF.
      if (((object) part.PCE_REF).ToInt32(0) <= 0)
        return;
      row.PCE_REF = (object) ((object) part.PCE_REF).ToInt32(0);
    }

    /// <summary>
    /// Reads the stored tool links of one part and splits their tool ids by a flag column: rows
    /// whose flag is 0 go to machineTools, every other value to otherTools.
    /// </summary>
    private void LoadPartTools(int partId, List<int> machineTools, List<int> otherTools)
    {
      // The filter is built by placing partId between two fixed strings; the lists are appended
      // to, not cleared.
      DataRow[] dataRowArray = ((Table<PartTool_Row>) this.partToolTable).SelectDataRows(global::abc.lch(187591) + partId.ToString() + global::abc.lch(187601));
      for (int index = 0; index < dataRowArray.Length; ++index)
      {
        if (dataRowArray[index][global::abc.lch(187631)].ToInt32(0) == 0)
          machineTools.Add(dataRowArray[index][global::abc.lch(187623)].ToInt32(0));
        else
          otherTools.Add(dataRowArray[index][global::abc.lch(187623)].ToInt32(0));
      }
    }

    /// <summary>
    /// Links a key-drawing row to its drawing and assembly; an id of 0 or less is stored as DBNull,
    /// which leaves the link empty instead of pointing at a row that does not exist.
    /// </summary>
    private void ApplyKeyDwgValues(KeyDwg_Import keyDwg, KeyDwg_Row row, int drawingId, int assemblyId)
    {
      if (drawingId > 0)
        row.DWG_ID = (object) drawingId;
      else
        row.DWG_ID = (object) DBNull.Value;
      if (assemblyId > 0)
        row.ASS_ID = (object) assemblyId;
      else
        row.ASS_ID = (object) DBNull.Value;
    }

    /// <summary>
    /// Each non-blank project field is resolved to an id through RecupID and its matching key list;
    /// blank fields leave the row column unchanged.
    /// </summary>
    private void ApplyProjectValues(Project_Import project, Project_Row row)
    {
      if (!string.IsNullOrWhiteSpace(project.COM_TRT.ToString()))
        row.TRT_ID = (object) this.RecupID(project.COM_TRT, this.treatmentKeys);
      if (!string.IsNullOrWhiteSpace(project.COM_MAT.ToString()))
        row.MAT_ID = (object) this.RecupID(project.COM_MAT, this.materialKeys);
      if (!string.IsNullOrWhiteSpace(project.COM_PNT.ToString()))
        row.PNT_ID = (object) this.RecupID(project.COM_PNT, this.paintingKeys);
      if (!string.IsNullOrWhiteSpace(project.COM_CLI.ToString()))
        row.CLI_ID = (object) this.RecupID(project.COM_CLI, this.customerKeys);
      // Execution class is stored as the raw integer, with 0 when conversion fails.
      if (!string.IsNullOrWhiteSpace(project.EXC_CLS_ID.ToString()))
        row.EXC_CLS_ID = (object) project.EXC_CLS_ID.ToInt32(0);
      if (!string.IsNullOrWhiteSpace(project.EMP_ID))
        row.EMP_ID = (object) this.RecupID(project.EMP_ID, this.employeeKeys);
      if (!string.IsNullOrWhiteSpace(project.COM_CAT_ID))
        row.COM_CAT_ID = (object) this.RecupID(project.COM_CAT_ID, this.projectCategoryKeys);
      if (!string.IsNullOrWhiteSpace(project.COM_TYP_ID))
        row.COM_TYP_ID = (object) this.RecupID(project.COM_TYP_ID, this.projectTypologyKeys);
      if (!string.IsNullOrWhiteSpace(((object) project.COM_DEG).ToTrim()))
        row.COM_DEG_PREP = (object) this.__setPreparationDegreeNumber(((object) project.COM_DEG).ToTrim());
      // Standard and object are copied as plain text, with no lookup.
      if (!string.IsNullOrWhiteSpace(project.COM_STD.ToString()))
        row.COM_STD = (object) project.COM_STD.ToString();
      if (!string.IsNullOrWhiteSpace(project.COM_OBJ.ToString()))
        row.COM_OBJ = (object) project.COM_OBJ.ToString();
    }

    /// <summary>
    /// Fills an assembly row the same way as a project row, resolving treatment, material, painting
    /// and category names through RecupID and mapping execution class through
    /// __setExecutionClassForeignKeyValue.
    /// </summary>
    private void ApplyAssemblyValues(Assembly_Import assembly, Assembly_Row row, int id)
    {
      if (!string.IsNullOrWhiteSpace(assembly.ASS_TRT.ToString()))
        row.TRT_ID = (object) this.RecupID(assembly.ASS_TRT, this.treatmentKeys);
      if (!string.IsNullOrWhiteSpace(assembly.ASS_MAT.ToString()))
        row.MAT_ID = (object) this.RecupID(assembly.ASS_MAT, this.materialKeys);
      if (!string.IsNullOrWhiteSpace(assembly.ASS_PNT.ToString()))
        row.PNT_ID = (object) this.RecupID(assembly.ASS_PNT, this.paintingKeys);
      if (!string.IsNullOrWhiteSpace(assembly.EXC_CLS_ID.ToString()))
        row.EXC_CLS_ID = (object) this.__setExecutionClassForeignKeyValue(assembly.EXC_CLS_ID.ToInt32(0));
      if (!string.IsNullOrWhiteSpace(((object) assembly.ASS_DEG).ToTrim()))
        row.ASS_DEG_PREP = (object) this.__setPreparationDegreeNumber(((object) assembly.ASS_DEG).ToTrim());
      if (!string.IsNullOrWhiteSpace(assembly.ASS_CAT))
        row.ASS_CAT_ID = (object) this.RecupID(assembly.ASS_CAT, this.assemblyCategoryKeys);
    }

    /// <summary>
    /// Links a key-assembly row to its assembly and part; a non-positive id becomes DBNull, as in
    /// ApplyKeyDwgValues.
    /// </summary>
    private void ApplyKeyAssValues(KeyAss_Import keyAss, KeyAss_Row row, int assemblyId, int partId)
    {
      if (assemblyId > 0)
        row.ASS_ID = (object) assemblyId;
      else
        row.ASS_ID = (object) DBNull.Value;
      if (partId > 0)
        row.PCE_ID = (object) partId;
      else
        row.PCE_ID = (object) DBNull.Value;
    }
  }
}
