/*
 * Checks the stored weight and surface of every profile row, skipping auto rows and the angle,
 * flat and tube categories, and flags values that are zero or negative or differ by more than 0.01
 * from a recomputed value. In analysis mode it only logs the anomalies. In repair mode it keeps
 * the recomputed values, logs rows that still come out non-positive as ignored, and for corrected
 * rows adds a matprofupd row when none exists for that profile ID. Both tables go into one
 * SP_Database that is saved once after the loop, so a cancelled or failed run saves nothing.
 */
namespace Jalvavel.Processes.Plm.DataChecker.Profiles
{
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.Extensions;
  using ValvoNia.Services.Cad;
  using Logic.Objects;
  using NormeLin;
  using NormeLin.Base.Matprofupd;
  using NormeLin.Base.Profile;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  [ApplicationProcessDescription("Profils", "Poids/Surface", true, true)]
  public class ProfileWeightChecker : DataCheckerProcess
  {
    Profile_Table profileTable;
    Matprofupd_Table matprofupdTable;
    public override string Name => "ProfileWeightChecker";
    public override string Text => "Contrôleur poids/surface de profilés";

    /// <summary>
    /// Categories excluded from the check; a category that fails to convert becomes None and is
    /// therefore still checked.
    /// </summary>
    readonly List<Profile_Category> categ = new List<Profile_Category>
    {
      Profile_Category.Angle,
      Profile_Category.Flat,
      Profile_Category.Tube,
    };

    public ProfileWeightChecker()
    {
    }

    /// <summary>
    /// Progress text such as "12/340", built from the processed and total row counts.
    /// </summary>
    string output()
    {
      return string.Format("{0}/{1}", NbProcessed, NbTotal);
    }

    protected override void OnRun(RunParam<object, object> param)
    {
      OnStarted(string.Format("Démarrage {0} - {1}", Traduction.TradWord(ApplicationProcessTools.GetDescription(GetType()).Category), Traduction.TradWord(ApplicationProcessTools.GetDescription(GetType()).DisplayName)));
      try
      {
        this.OnInitializing(Traduction.TradWord($"Initializing..."));
        var NbModified = 0;
        var NbReclassé = 0;
        var NbIgnored = 0;
        profileTable = Profile_Factory.GetAll();
        if (profileTable == null)
          throw new ArgumentNullException("profil Table Argument is null");

        // Stays null in analysis mode, so the null-conditional Save after the loop writes nothing
        // then.
        SP_Database sP_Database = null;

        if ( Mode == DataCheckerMode.Repair)
        {
          matprofupdTable = Matprofupd_Factory.GetAll();
          sP_Database = new SP_Database();

          sP_Database.Add(profileTable);
          sP_Database.Add(matprofupdTable);
        }

        NbTotal = profileTable.Count;
        NbProcessed = 0;

        while (NbProcessed < NbTotal)
        {
          var profile_Row = profileTable[NbProcessed];
          if (!profile_Row.IsAuto())
          {
            if (!categ.Contains(profile_Row.PRF_CAT.ToProfileCategory(Profile_Category.None)))
            {
              // Missing or unparsable values convert to 0.0 and so count as anomalies; the log
              // shows "*" for null or DBNull.
              var anomaly = profile_Row.PRF_PDS.ToDouble(0.0D) <= 0.0D;
              var surfaceAnomaly = profile_Row.PRF_SRF.ToDouble(0.0D) <= 0.0D;
              var list = new List<string>();
              if (anomaly)
                list.Add($"{Traduction.TradWord("Poids")}={((profile_Row.PRF_PDS.IsNullOrDbNull())?"*":profile_Row.PRF_PDS.ToStringValue(string.Empty))}");
              if (surfaceAnomaly)
                list.Add($"{Traduction.TradWord("Surface")}={((profile_Row.PRF_SRF.IsNullOrDbNull()) ? "*" : profile_Row.PRF_SRF.ToStringValue(string.Empty))}");

              // Only rows with both values positive are compared with the computed ones; for
              // example, a stored weight of 12.50 against a computed 12.52 differs by 0.02, which
              // is over 0.01 and flags the weight.
              if (!anomaly && !surfaceAnomaly)
              {
                var weight = profile_Row.PRF_PDS.ToDouble(0.0D);
                var surface = profile_Row.PRF_SRF.ToDouble(0.0D);
                Profile_Row.ComputeProfileWeight(profile_Row);
                anomaly = Math.Abs(profile_Row.PRF_PDS.ToDouble(0.0D) - weight) > 0.01D;
                surfaceAnomaly = Math.Abs(profile_Row.PRF_SRF.ToDouble(0.0D) - surface) > 0.01D;
                if (anomaly)
                  list.Add($"{Traduction.TradWord("Poids")}= {weight.ToString().Trim()} => {Traduction.TradWord("Calcul")}={profile_Row.PRF_PDS.ToString().Trim()}");
                if (surfaceAnomaly)
                  list.Add($"{Traduction.TradWord("Surface")}= {surface.ToString().Trim()} => {Traduction.TradWord("Calcul")}={profile_Row.PRF_SRF.ToString().Trim()}");
                // ComputeProfileWeight writes into the row, so the stored values are restored here
                // before deciding whether to repair.
                profile_Row.DataRow.RejectChanges();
              }
              if (anomaly | surfaceAnomaly)
              {
                var text = profile_Row.PRF_NAM.ToString().PadRight(31);
                OnLog(LogEventType.Information, $"{text} : {string.Join(" ", list)}");

                if (Mode == DataCheckerMode.Repair)
                {
                  // Recomputed again because the earlier result was rejected; this time the
                  // computed values stay in the row for saving.
                  Profile_Row.ComputeProfileWeight(profile_Row);

                  list.Clear();
                  list.Add($"{Traduction.TradWord("Poids")}={profile_Row.PRF_PDS.ToString()}");
                  list.Add($"{Traduction.TradWord("Surface")}={profile_Row.PRF_SRF.ToString()}");
                  // Still non-positive after recomputing means the row is counted as ignored, but
                  // its recomputed values remain in the table.
                  anomaly = profile_Row.PRF_PDS.ToDouble(0.0D) <= 0.0D;
                  surfaceAnomaly = profile_Row.PRF_SRF.ToDouble(0.0D) <= 0.0D;
                  if (anomaly | surfaceAnomaly)
                  {
                    ++NbIgnored;
                    
                    list.Add(Traduction.TradWord("Ignoré"));
                    OnLog(LogEventType.Failure, $"{text} : {string.Join(" ", list)}");
                  }
                  else
                  {
                    var matprofupd_Table = matprofupdTable;
                    // At most one matprofupd row is added per profile ID, with MPU_PDS set to 1.
                    if (matprofupd_Table.SelectDataRows($"PRF_ID={profile_Row.PRF_ID}").Length == 0)
                    {
                      var matprofupd_Row = new Matprofupd_Row(matprofupdTable.GetTable());
                      matprofupd_Row.PRF_ID = profile_Row.PRF_ID;
                      matprofupd_Row.CPY_ID = CurrentCompany.ID;
                      matprofupd_Row.MPU_PDS = 1;
                      matprofupdTable.NewRow(matprofupd_Row);
                    }
                    ++NbReclassé;
                    
                    list.Add(Traduction.TradWord("Corrigé"));
                    OnWorking($"{text} : {string.Join(" ", list)}");
                  }
                }
                // Counts every flagged row in both modes, including ignored ones.
                ++NbModified;
              }
            }
          }
          // The counter is advanced before the cancel check, so a cancelled run reports the
          // current row as processed.
          var processed = NbProcessed;
          NbProcessed = processed + 1;
          OnProgressChanged(-1, this.output(), null);
          var continueRun = !Cancel;
          if (!continueRun)
          {

            OnLog(LogEventType.Warning, $"{Text}{" annulé par l'utilisateur!!!"}");
            OnCancelled("");
            return;
          }
        }

        // Single save point for both tables; it is reached only when the loop finishes without
        // cancelling.
        sP_Database?.Save(null);

        if (Mode == DataCheckerMode.Analysis)
        {
          OnWorking($"{"Fichier à modifier"}{NbModified.ToString()}{"  "}{Traduction.TradWord("Profilé(s)")}");
        }
        else
        {
          OnWorking($"{"Fichier corrigé"}{string.Format("{0} {1} - {2} {3}", NbReclassé, Traduction.TradWord("Profilé(s)"), NbIgnored, Traduction.TradWord("Ignoré(s)"))}");
        }
        OnCompleted(Traduction.TradWord($"Executed!"));

      }
      catch (Exception ex)
      {
        // Any exception, including the null profile table thrown above, is logged and aborts the
        // run without saving.
        OnLog(ex, $"run({Name})");
        OnAborted(ex);
      }
    }
  }
}
