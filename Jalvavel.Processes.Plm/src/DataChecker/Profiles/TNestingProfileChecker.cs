/*
 * Checks profiles whose unit is kg and whose category is L, T, M or Listel, looking at four fields
 * named by lch strings. Each positive field value is converted with MmToInches, rounded to three
 * decimals, and converted back with InchesToMm. The value is flagged when it differs by more than
 * 0.001 from that result rounded again to three decimals. In correction mode the converted-back
 * value is written into the field, a matprofupd row is added for the profile, and both tables are
 * saved in one SP_Database call after the loop. NbProcessed serves as the row cursor and the
 * progress count. Cancelling returns before the save, and exceptions are logged and end in
 * OnAborted.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Profile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.DataChecker.Profiles
{
    [ApplicationProcessDescription("Profils", "Mise en barre de T", true, true)]
    public class TNestingProfileChecker : DataCheckerProcess
    {
        public override string Name => global::abc.lch(70396);

        public override string Text => global::abc.lch(70275);

        /// <summary>
        /// Only profiles whose category is in this list are examined, and only when their unit is
        /// also kg.
        /// </summary>
        private readonly List<Profile_Category> _tNestingProfileCategories = new List<Profile_Category>() { Profile_Category.L, Profile_Category.T, Profile_Category.M, Profile_Category.Listel };
        private readonly List<string> _tNestingFields = new List<string>() { global::abc.lch(70327), global::abc.lch(70221), global::abc.lch(70211), global::abc.lch(70233) };

        private Profile_Table _profileTable;
        /// <summary>
        /// Loaded only in correction mode, so it stays null during a check run and is read only in
        /// correction branches.
        /// </summary>
        private Matprofupd_Table _matprofupdTable;


        public TNestingProfileChecker() : base()
        {
        }

        /// <summary>
        /// Returns false for a null row, so the loop can call it on any row without a separate null
        /// test.
        /// </summary>
        private bool ProfileInKilos(Profile_Row profile) => profile != null && (profile.PRF_UNI.ToEnumType<Unite>() == Unite.kg) && _tNestingProfileCategories.Contains(profile.PRF_CAT.ToProfileCategory());

        string GetProgressMessage() => string.Format(global::abc.lch(70239), NbProcessed, NbTotal);

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute attribute = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format(global::abc.lch(70253),
                attribute.Category.TradWord(),
                attribute.DisplayName.TradWord()));

            try
            {
                OnInitializing(global::abc.lch(70266).TradWord());

                // Both counters are incremented once per differing field, not once per profile, so
                // a profile with two such fields counts twice.
                int profilesToUpdate = 0;
                int setTo = 0;

                _profileTable = Profile_Factory.GetAll();

                if (_profileTable == null)
                {
                    throw new ArgumentNullException(global::abc.lch(70145));
                }

                NormeLin.SP_Database db = null;

                if (Mode == DataCheckerMode.Correction)
                {
                    _matprofupdTable = Matprofupd_Factory.GetAll();
                    db = new NormeLin.SP_Database();
                    db.Add(_profileTable);
                    db.Add(_matprofupdTable);
                }

                NbTotal = _profileTable.Count;
                NbProcessed = 0;

                while (NbProcessed < NbTotal)
                {
                    // recupère la ligne du profil à traiter
                    Profile_Row profile = _profileTable[NbProcessed];

                    if (ProfileInKilos(profile))
                    {
                        foreach (string field in _tNestingFields)
                        {
                            // lit la valeur actuelle
                            double value = profile[field].ToDouble();
                            // Zero and negative values are skipped without a warning or a change.
                            if (value > 0.0)
                            {
                                // converti en inches
                                double processedValue = ConversionFunctions.InchesToMm(ValvoNia.Base.Tools.Math.Round(ConversionFunctions.MmToInches(value), 3));
                                double roundedValue = ValvoNia.Base.Tools.Math.Round(processedValue, 3);
                                // In that example, 10.0076 rounds to 10.008, which differs from
                                // 10.0 by 0.008, so the field is flagged and 10.0076 is stored. On
                                // a later run, 10.0076 maps back to itself and differs by only
                                // 0.0004, so it is not flagged again.
                                if (System.Math.Abs(value - roundedValue) > 0.001)
                                {
                                    // field.Last() takes the final character of the field name,
                                    // lowercased, as the label for the field in the message.
                                    OnLog(LogEventType.Warning, string.Format(global::abc.lch(70174), profile.PRF_NAM.ToString(), global::abc.lch(70196).TradWord(), field.Last().ToString().ToLower(), value, processedValue, UnitConverter.GetLibUnit(Unite.m_inch, MeasurementType.Length)),"");

                                    profilesToUpdate++;

                                    if (Mode == DataCheckerMode.Correction)
                                    {
                                        profile[field] = processedValue;

                                        // A new row is added only when the filter built from this
                                        // profile's id finds none, even if several of its fields
                                        // were changed.
                                        if (_matprofupdTable.SelectDataRows(global::abc.lch(70085) + profile.PRF_ID?.ToString()).Length == 0)
                                        {
                                            Matprofupd_Row matProfUpd = new Matprofupd_Row(_matprofupdTable.GetTable())
                                            {
                                                PRF_ID = profile.PRF_ID,
                                                CPY_ID = CurrentCompany.ID,
                                                MPU_PDS = 1
                                            };
                                            _matprofupdTable.NewRow(matProfUpd);
                                        }

                                        OnWorking(string.Format(global::abc.lch(70098), profile.PRF_NAM.ToString(), field.Last().ToString().ToLower(), processedValue, UnitConverter.GetLibUnit(Unite.m_inch, MeasurementType.Length), processedValue.SetPiedPouce(), global::abc.lch(70129)));

                                        setTo++;
                                    }
                                }
                            }
                        }
                    }

                    int operation = NbProcessed;
                    NbProcessed = operation + 1;
                    OnProgressChanged(-1, GetProgressMessage());
                    // Returning here skips db.Save, so any fields corrected earlier in the run are
                    // not stored.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Information, Text + global::abc.lch(70133));
                        OnCancelled();
                        return;
                    }
                }

                db?.Save();

                // The check summary reports profilesToUpdate, while the correction summary reports
                // setTo, which counts fields actually written.
                if (Mode == DataCheckerMode.Check)
                {
                    OnWorking(global::abc.lch(70040) + profilesToUpdate.ToString() + global::abc.lch(70039) + global::abc.lch(70050).TradWord());
                }
                else
                {
                    OnWorking(global::abc.lch(70040) + string.Format(global::abc.lch(70067), setTo, global::abc.lch(69963).TradWord()));
                }

                OnCompleted(global::abc.lch(69981).TradWord());
            }
            catch (Exception ex)
            {
                OnLog(ex, global::abc.lch(69969) + Name + global::abc.lch(69991));
                OnAborted(ex);
            }
        }
    }
}
