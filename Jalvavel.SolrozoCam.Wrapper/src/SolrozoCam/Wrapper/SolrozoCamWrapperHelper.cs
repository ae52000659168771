/*
 * Turns a result object, read through reflection, into plate nesting figures, and offers small
 * utilities for SVG to EMF conversion, stock types and offcut paths. ConvertPlateNestingInfos
 * reads named properties through GetDoubleValue, which relies on GetFieldValue. It then hands each
 * group of figures to ComputeNestingInfo, which appends an entry only when some figure is
 * meaningful.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.TradCombos;
using Svg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Jalvavel.SolrozoCam.Wrapper
{
    public static class SolrozoCamWrapperHelper
    {
        /// <summary>
        /// Convertit le retour d'SolrozoCam en PlateNestingInfo
        /// </summary>
        /// <param name="dynamicInstance"></param>
        /// <param name="plateNesting"></param>
        public static void ConvertPlateNestingInfos(object dynamicInstance, PlateNesting plateNesting)
        {
            List<PlateNestingInfos> plateNestingInfos = null;
            if(dynamicInstance != null)
            {
       
                // RETURN is read by name; if it is missing, null or not an integer, TryParse
                // leaves ret at 0, which then becomes LeadCutNumber.
                var result = dynamicInstance.GetType().GetProperty("RETURN")?.GetValue(dynamicInstance)?.ToString();
                int.TryParse(result, out int ret);
                
                double? totalLength = null;
                double? totalTimeMinutes = null;
                double? cutNumber = null;

                //On lit les champs edit style retournés par almacam
                try
                {
                    // Any exception below, including one from a null plateNesting, is swallowed;
                    // entries added before the failure are still kept and assigned.
                    plateNestingInfos = new List<PlateNestingInfos>();
                    plateNesting.LeadCutNumber = ret;
                    totalLength = GetDoubleValue(dynamicInstance, "lblCuttingLength");
                    totalTimeMinutes = GetDoubleValue(dynamicInstance, "lblTotalTime");

                    cutNumber = GetDoubleValue(dynamicInstance, "lblPassCutsNumber");
                    ComputeNestingInfo(plateNestingInfos, ValvoNia.Base.Traduction.TradWord("CutNumber"), ValvoNia.Base.Traduction.TradWord("CutNumberDescription"), totalLength, totalTimeMinutes, cutNumber);

                    // The pierce count gets its own entry holding only a quantity, so length and
                    // time are passed as null.
                    cutNumber = GetDoubleValue(dynamicInstance, "lblPierceCutsNumber");
                    ComputeNestingInfo(plateNestingInfos, ValvoNia.Base.Traduction.TradWord("PierceNumber"), ValvoNia.Base.Traduction.TradWord("CutNumberDescription"), null, null, cutNumber);

                }
                catch (Exception)
                {
                    
                }
                // An empty list leaves the existing PlateNestingInfos untouched rather than
                // clearing it.
                if(plateNestingInfos != null && plateNestingInfos.Count > 0)
                {
                    plateNesting.PlateNestingInfos = plateNestingInfos;
                }
             

            }
        }
       

        public static void ComputeNestingInfo(List<PlateNestingInfos> plateNestingInfos, string name, string description, double? length, double? time , double? quantity)
        {
            if (length == null && time == null && quantity == null)
                return;

            var pni = new PlateNestingInfos();
            // added records whether any figure passed its check; a name and description alone
            // never produce an entry, so all-zero or tiny values add nothing.
            bool added = false;

            //Le nom
            pni.Name = name;

            //La description
            pni.Description = description;

            //La longueur de la longueur total des découpes
            if (length != null && Math.Abs(length.Value) > 0.01)
            {
                // Lengths within 0.01 of zero count as absent, while a length of -3 is stored as
                // -3.
                pni.Length = (float)length.Value;
                added = true;
            }

            //La durée estimée des découpes
            if (time != null && time != 0)
            {
                // Time arrives in minutes and is stored as whole seconds, truncated: 2.51 minutes
                // gives 150.6 seconds, stored as 150.
                TimeSpan t = TimeSpan.FromMinutes((double)time.Value);
                pni.TimeSpend = (int)t.TotalSeconds;
                added = true;
            }

            //La quantité
            if (quantity != null && quantity != 0)
            {
                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                pni.Quantity = (int)Math.Round(quantity.Value);
                added = true;
            }

            if (added)
            {
                plateNestingInfos.Add(pni);
            }

       
        }



        public static double? GetDoubleValue(object dynamicInstance, string fieldName)
        {
            return GetFieldValue<double?>(dynamicInstance, fieldName);
        }

        public static int? GetIntValue(object dynamicInstance, string fieldName)
        {
            return GetFieldValue<int?>(dynamicInstance, fieldName);
        }

        public static string GetStringValue(object dynamicInstance, string fieldName)
        {
            return GetFieldValue<string>(dynamicInstance, fieldName);
        }

        internal static T GetFieldValue<T>(object dynamicInstance, string fieldName)
        {
            

            if (dynamicInstance != null)
            {
                // GetProperty finds only public properties with this exact name; a missing
                // property yields null and therefore the default result.
                var prop = dynamicInstance.GetType().GetProperty(fieldName);
                var value = prop?.GetValue(dynamicInstance);

                if (value != null && value != DBNull.Value)
                {
                    try
                    {
                        // Nullable targets convert to their inner type, so for double? a string
                        // "12.5" becomes 12.5 under the current culture.
                        Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                        return (T)Convert.ChangeType(value, targetType);
                    }
                    catch
                    {
                        // When conversion fails, a value already of type T is returned as is;
                        // otherwise the default is returned.
                        if(value is T)
                            return (T)value;
                    }
                   

                    
                }
            }
            return default(T);
        }






        public static void SvgToEmf(string svgPath, string emfPath)
        {
            if (!File.Exists(svgPath))
                return;

            var svgDoc = SvgDocument.Open(svgPath);

            // Rendu en bitmap pour dimensionner la sortie EMF
            using (var bitmap = svgDoc.Draw())
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                // The rendered bitmap's device context serves as the reference for the metafile's
                // resolution.
                var hdc = g.GetHdc();

                // Création de l’EMF
                using (var metafile = new Metafile(emfPath, hdc))
                using (var gMeta = System.Drawing.Graphics.FromImage(metafile))
                {
                    svgDoc.Draw(gMeta);
                }

                // The inner using blocks end first, so the metafile is disposed and its file
                // written before the device context is released.
                g.ReleaseHdc(hdc);
            }
        }


        public static StockTypeCollection GetStockTypeCollection()
        {
            StockTypeCollection stockTypeCollection = ValvoNia.Base.TradCombos.StockTypeCollection.GetAll();

            stockTypeCollection.DoTrad();

            return stockTypeCollection;
        }

        public static string CompleteOffcutFileName(string offcutFileName)
        {
            
            string offcutFileRealName = offcutFileName;
            // Only names containing .alm are cleaned: every .alm is removed and each double
            // underscore becomes a tilde, so "sheet__4.alm" becomes "sheet~4". A null name throws
            // here.
            if (offcutFileRealName.Contains(".alm"))
                offcutFileRealName = offcutFileRealName.Replace(".alm", "").Replace("__", "~");

            // Only the file name part of the cleaned name is kept and placed under the offcuts folder.
            return Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(), Path.GetFileName(offcutFileRealName));
        }
    }
}
