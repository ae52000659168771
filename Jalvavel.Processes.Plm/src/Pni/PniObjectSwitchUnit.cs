using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Dstv;
using NormeLin.Base.ProfileEquality;
using Jalvavel.Pni;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Pni
{
    using Nesting = Jalvavel.Pni.Nesting;
    using Math = System.Math;

    /// <summary>
    /// Contains Production Tree Nesting Integration Object and Methods for changing its internal unit from Metric to Imperial or vice versa.
    /// </summary>
    public class PniObjectSwitchUnit
    {
        #region Variables

        #region Private

        private ProductionNestingIntegration mPniObj = null;
        private DataTable mDt = null;

        #endregion Private

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor of PniObjectSwitchUnit
        /// </summary>
        /// <param name="pniObj"></param>
        public PniObjectSwitchUnit(ProductionNestingIntegration pniObj)
        {
            mPniObj = pniObj;
        }

        #endregion Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Main method for for changing pni object from Metric to Imperial or vice versa.
        /// Method will use properties of Base.Param.Unit as source. Make sure that it contains correct data.
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            if (mPniObj == null) return false;

            // The table is loaded before any part is touched, so a failed load leaves the whole
            // object unchanged.
            if (GetProfileEqualityTable() == false) return false;

            // All conversions edit the objects in place; Param.Unite must already hold the target
            // unit before this call.
            UpdateOrderParts();

            UpdateCNCParts();

            if (mPniObj.InventoryItems != null)
            {
                InventoryItem invItem = null;
                for (int i = 0; i < mPniObj.InventoryItems.Count; i++)
                {
                    invItem = mPniObj.InventoryItems[i];

                    // The reassignment has no effect outside the loop because the item is modified
                    // in place.
                    invItem = UpdateInventoryItem(invItem);
                }
            }

            if (mPniObj.Nestings != null)
            {
                Nesting nesting = null;
                for (int i = 0; i < mPniObj.Nestings.NestingsList.Count; i++)
                {
                    nesting = mPniObj.Nestings.NestingsList[i];

                    nesting = UpdateNesting(nesting);
                }
            }

            if (mPniObj.CNCParts != null)
            {
                if (mPniObj.CNCParts.Count > 0)
                {
                    // Only the first CNC part decides the path: if its CNCData is null, every part
                    // goes through the internal Cam3D model; otherwise every part goes through
                    // DSTV text.
                    if (mPniObj.CNCParts[0].CNCData == null)
                    {
                        UpdateInternalCam3DObject();
                    }
                    else
                    {
                        UpdateCNCData();
                    }
                }
            }

            return true;
        }

        #endregion Public

        #region Private

        #region PNI Objects

        #region Order Parts and CNC Parts

        /// <summary>
        /// Updats Order Parts Properties
        /// </summary>
        private void UpdateOrderParts()
        {
            if (mPniObj.OrderParts == null) return;
            foreach (OrderPart orderPart in mPniObj.OrderParts)
            {
                orderPart.Length = ConvertMeasureMent(orderPart.Length);

                orderPart.Width = ConvertMeasureMent(orderPart.Width);

                orderPart.Profile = GetImperialProfileMatch(orderPart.Profile);
            }
        }

        /// <summary>
        /// Updats CNC Parts Properties
        /// </summary>
        private void UpdateCNCParts()
        {
            if (mPniObj.CNCParts == null) return;
            foreach (CNCPart cncPart in mPniObj.CNCParts)
            {
                cncPart.Weight = ConvertWeight(cncPart.Weight);
            }
        }

        #endregion Order Parts and CNC Parts

        #region CNC Data

        /// <summary>
        /// Converts profile names in CNC Data using the profile equality table.
        /// </summary>
        private void UpdateCNCData()
        {
            string filePath = string.Format(@"{0}\{1}.txt", System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

            Dictionary<string, string> dicCNCData = new Dictionary<string, string>();

            foreach (CNCPart cncPart in mPniObj.CNCParts)
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    string cncData = cncPart.CNCData;

                    string key = string.Format("{0}_{1}", cncPart.Project, cncPart.Part);

                    // Parts sharing project and part keep the first CNC data seen, and all of them
                    // receive the same converted string in the second loop.
                    if (!dicCNCData.ContainsKey(key))
                    {
                        dicCNCData.Add(key, cncData);
                    }

                    // One temp file is overwritten for each part because DstvFile reads from a
                    // path, not from a string; the file is deleted before each write and once more
                    // after the loop.
                    using (StreamWriter streamWriter = new StreamWriter(filePath))
                    {
                        if (streamWriter == null) return;

                        streamWriter.WriteLine(cncData);

                        streamWriter.Close();
                    }

                    //Read NC1 File
                    DstvFile dstv = new Core.Cad.Dstv.DstvFile(filePath);

                    if (dstv.Read() == true)
                    {
                        //Get Dstv CNC Data for converting measurement
                        Dstv loadedData = dstv.DstvCollection[0];

                        loadedData.StEntity.Prf = GetImperialProfileMatch(loadedData.StEntity.Prf);

                        // Only the profile name in the ST block is mapped here; lengths inside the
                        // DSTV text are left as they are.
                        dicCNCData[key] = loadedData.ToDstvString();
                    }
                }
                catch
                {
                    // A failure skips only this part, which keeps its original CNC data.
                    continue;
                }
            }

            // Write-back happens in a second pass so every part with the same key ends up with the
            // same converted text.
            foreach (CNCPart cncPart in mPniObj.CNCParts)
            {
                string key = string.Format("{0}_{1}", cncPart.Project, cncPart.Part);

                if (dicCNCData.ContainsKey(key))
                {
                    cncPart.CNCData = dicCNCData[key];
                }
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Updates CNC Data in Internal Cam3D Object.
        /// </summary>
        private void UpdateInternalCam3DObject()
        {
            //Update All Profiles from Internal Cam3D OBject and Set Unit in Cam3DObject to Metric/Imperial
            foreach (CNCPart cncPart in mPniObj.CNCParts)
            {
                //Check if CNC Part is Length Calibrated.
                if (IsLengthCalibrated(cncPart.UOM) == false) continue;

                foreach (Profile profile in cncPart.Cam3D.BaseData.Profiles.Items)
                {
                    //Get Equality with Profile
                    profile.Name = GetImperialProfileMatch(profile.Name);

                    profile.Unit = Param.Unite;
                }

                foreach (Part part in cncPart.Cam3D.ProjectStructure.Parts)
                {
                    part.Unit = Param.Unite;
                }

                if (Param.Unite == Unite.Metric)
                {
                    cncPart.UOM = UOM.mm;
                }
                else
                {
                    // Imperial lengths are always stored as InchRound128 and metric as Millimeter,
                    // matching ConvertMeasureMent.
                    cncPart.UOM = UOM.@in;
                }
            }
        }

        #endregion CNC Data

        #region Nesting

        /// <summary>
        /// Updates Nesting Measurement form metric to imperial and vice versa.
        /// </summary>
        /// <param name="nesting"></param>
        private Nesting UpdateNesting(Nesting nesting)
        {
            if (nesting == null) return nesting;

            nesting.RemnantWeight = ConvertWeight(nesting.RemnantWeight);

            if (nesting.BarLengthUsed.HasValue == true)
            {
                // BarLengthUsed is a plain double assumed to be in millimetres; wrapping it in a
                // Millimeter measurement means it only converts when the target is imperial, and a
                // metric target leaves it unchanged.
                nesting.BarLengthUsed = ConvertMeasureMent(new Measurement(UOM.mm, nesting.BarLengthUsed.Value, true)).Value;
            }

            if (nesting.InventoryUsed != null)
            {
                nesting.InventoryUsed = UpdateInventoryItem(nesting.InventoryUsed);
            }

            if (nesting.InventoriesCreated != null)
            {
                InventoryItem invItem = null;
                for (int i = 0; i < nesting.InventoriesCreated.Count; i++)
                {
                    invItem = nesting.InventoriesCreated[i];

                    invItem = UpdateInventoryItem(invItem);
                }
            }

            return nesting;
        }

        #endregion Nesting

        #region Inventory Item

        /// <summary>
        /// Updates Inventory Item measurement from metric to imperial and vice versa.
        /// </summary>
        /// <param name="invItem"></param>
        private InventoryItem UpdateInventoryItem(InventoryItem invItem)
        {
            if (invItem == null) return invItem;

            invItem.Profile = GetImperialProfileMatch(invItem.Profile);

            invItem.Width = ConvertMeasureMent(invItem.Width);

            invItem.Thickness = ConvertMeasureMent(invItem.Thickness);

            invItem.Length = ConvertMeasureMent(invItem.Length);

            invItem.Weight = ConvertWeight(invItem.Weight);

            return invItem;
        }

        #endregion Inventory Item
        /// <summary>
        /// Converts weight from metric to imperial or vice versa according to Base.Param.Unit
        /// </summary>
        /// <param name="weight"></param>
        /// <returns></returns>
        private Weight ConvertWeight(Weight weight)
        {
            if (weight == null) return weight;
            // A zero weight keeps its original unit because it converts to zero anyway.
            if (weight.Value == 0) return weight;

            if (IsWeightCalibrated(weight.UOW) == false) return weight;

            // Weight is normalised to metric first so any source unit (Kilogram or KilogramGram,
            // Pound or PoundOunce) goes through one path.
            double valueMetric = weight.ToMetric();

            if (Param.Unite == Unite.Metric)
            {
                weight.UOW = UOW.KG;

                weight.Value = valueMetric;
            }
            else
            {
                weight.UOW = UOW.LB;

                // Kilograms to pounds at 2.20462, rounded to two decimals; for example 10 kg
                // becomes 22.05 lb.
                weight.Value = Math.Round(valueMetric * 2.20462, 2);
            }

            return weight;
        }
        #endregion PNI Objects

        #region Measurement Match with Profile Equality

        /// <summary>
        /// Gets Matched value from profile equality table depending on UOM (Unit) property.
        /// If no match found it returns original string.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetImperialProfileMatch(string text)
        {
            DataRow dr = null;

            try
            {
                string whereTemplate = GenerateWhereClauseForProfileMatch(text);

                // DataTable.Select takes a filter expression, so single quotes in the profile name
                // are doubled in the where clause to keep it valid.
                DataRow[] drArr = mDt.Select(whereTemplate);

                if (drArr != null)
                {
                    if (drArr.Length > 0)
                    {
                        dr = drArr[0];
                    }
                    else
                    {
                        return text;
                    }
                }
                else
                {
                    return text;
                }
            }
            catch
            {
                // Any filter or lookup error leaves the profile name unchanged instead of stopping
                // the conversion.
                return text;
            }

            // The first matching row wins when the table holds duplicates; the target column is
            // the one for Param.Unite.
            return dr[GetProfileEqualityColumnName()].ToTrim();
        }

        /// <summary>
        /// Generates where clause for matching profile equality table.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GenerateWhereClauseForProfileMatch(string text)
        {
            string template = string.Empty;

            // The lookup searches the source-unit column: Inches when converting to metric, Metric
            // when converting to imperial.
            if (Param.Unite == Unite.Metric)
            {
                // Trim is applied before matching, but the returned text on a miss keeps its
                // original spacing.
                template = string.Format("Inches = '{0}'", text.Trim().Replace("'", "''"));
            }
            else
            {
                template = string.Format("Metric = '{0}'", text.Trim().Replace("'", "''"));
            }

            return template;
        }

        /// <summary>
        /// Returns Column Name depending on UOM (Unit) property.
        /// </summary>
        /// <returns></returns>
        private string GetProfileEqualityColumnName()
        {
            if (Param.Unite == Unite.Metric)
            {
                return "Metric";
            }
            else
            {
                return "Inches";
            }
        }

        #endregion Measurement Match with Profile Equality

        #region Measurement Conversion Helper - Automatically depends on UOM (Unit) property

        /// <summary>
        /// Converts Mesaurement to imperial/metric depending on measurement current unit and parameter unit.
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private Measurement ConvertMeasureMent(Measurement measurement)
        {
            // Null and zero measurements keep their original unit, so a later pass may still see
            // them in the old unit.
            if (measurement == null || measurement.Value == 0) return measurement;

            if (IsLengthCalibrated(measurement.UOM) == false) return measurement;

            // Normalising to millimetres first lets Meter and FractionalInches be handled like
            // Millimeter and InchRound128.
            double metricValue = measurement.ToMetric(measurement.UOM);

            if (Param.Unite == Unite.Metric)
            {
                measurement.UOM = UOM.mm;

                measurement.Value = metricValue;
            }
            else
            {
                measurement.UOM = UOM.@in;

                // For example 254 mm becomes 10 inches, stored as InchRound128.
                measurement.Value = metricValue.MmToInches();
            }

            return measurement;
        }

        /// <summary>
        /// Converts a value depending on Base Parameter.Unit
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double ConvertMeasureMentValue(double value)
        {
            // Converts in the direction of Param.Unite with no check on the current unit, unlike
            // ConvertMeasureMent.
            double metricValue = 0;

            if (Param.Unite == Unite.Metric)
            {
                metricValue = value.InchesToMm();
            }
            else
            {
                metricValue = value.MmToInches();
            }

            return metricValue;
        }

        /// <summary>
        /// Checks if provided UOW has to be converted to the unit of the parameter.
        /// </summary>
        /// <param name="uow"></param>
        /// <returns></returns>
        private bool IsWeightCalibrated(UOW uow)
        {
            // True only when the unit is in the opposite system from Param.Unite; weights already
            // in the target system are left alone.
            if ((uow == UOW.KG ||
                 uow == UOW.kg) &&
                 Param.Unite == Unite.Imperial)
            {
                return true;
            }

            if ((uow == UOW.LB || uow == UOW.lb) &&
                  (Param.Unite == Unite.Metric))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if provided UOM has to be converted to the unit of the parameter.
        /// </summary>
        /// <param name="uom"></param>
        /// <returns></returns>
        private bool IsLengthCalibrated(UOM uom)
        {
            // Same rule as for weights: only lengths in the opposite system are converted, so
            // running twice changes nothing more.
            if ((uom == UOM.mm ||
                 uom == UOM.Meter) &&
                 Param.Unite == Unite.Imperial)
            {
                return true;
            }

            if ((uom == UOM.@in || uom == UOM.FractionalInches) &&
                  (Param.Unite == Unite.Metric))
            {
                return true;
            }

            return false;
        }

        #endregion Measurement Conversion Helper - Automatically depends on UOM (Unit) property

        #region Properties

        /// <summary>
        /// Loads Profile Equality Table and Stores it in local variable.
        /// </summary>
        /// <returns></returns>
        private bool GetProfileEqualityTable()
        {
            // The conversion needs this table for every profile lookup; without it Execute returns
            // false before anything is changed.
            mDt = ProfileEquality_Factory.GetProfileEqualityTableWithImperialMeasures(null);

            if (mDt != null)
            {
                return true;
            }

            return false;
        }

        #endregion Properties

        #endregion Private

        #endregion Methods
    }
}
