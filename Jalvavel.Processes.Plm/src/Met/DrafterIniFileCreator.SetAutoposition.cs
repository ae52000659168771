namespace Jalvavel.Processes.Plm.Met
{
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Helpers;
    using ElnoRa.Graphics;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Ini;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.WSPARAM;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
    using Jalvavel.Processes.Plm.NotchTool.Macros;
    using Jalvavel.Processes.Plm.ProductionTree.Serialization;
    using System.IO;
    using System.Windows.Forms;
    using static Jalvavel.Processes.Plm.ProductionTree.Serialization.Profiles;

    /// <summary>
    /// Práticamente con todo lo generado antes
    /// </summary>
    public partial class DrafterIniFileCreator : DrafterBasePartCreator
    {
        #region Methods

        /// <summary>
        /// Marca las posiciones automáticas o no, pero esto no es aservero
        /// solo marca las posiciones que coinciden, pero no comprueba que todo
        /// el grupo es correcto
        /// </summary>
        /// <param name="workRow">Fila de la que se parte</param>
        /// <param name="autoposition">si es true las marca como automáticas, si no como manuales</param>
        /// <param name="onlyIdenticals">si es true marca también las filas idénticas</param>
        private void SetAutoposition(NormeLin.Plm.Nestdet.Nestdet_Row workRow, bool autoposition, bool onlyIdenticals)
        {
            // Automatic placement is stored as 1 in both NWP_SX and NWP_SY, manual as 0; the two
            // fields always receive the same value here.
            if (autoposition)
            {
                // si las marco como automáticas obviamente
                // las todas que coinciden con el accionado
                workRow.NWP_SX = 1;
                workRow.NWP_SY = 1;

                // Despite its name, onlyIdenticals widens the change: when true, every identical
                // row in NestdetTable gets the same value as workRow.
                if (onlyIdenticals)
                {
                    // Actualiza también todos los que son identicos
                    foreach (NormeLin.Plm.Nestdet.Nestdet_Row closeRow in this.NestdetTable)
                    {
                        // The row itself was already set above, so it is skipped by NED_ID; the
                        // rest must match on both NED_GUID and PCE_ID to count as identical.
                        if (closeRow.NED_ID.ToInt32() != workRow.NED_ID.ToInt32())
                        {
                            // Both GUIDs are compared as strings, so two rows match only when
                            // their text forms are equal.
                            if (closeRow.NED_GUID.ToString() == workRow.NED_GUID.ToString() &&
                                closeRow.PCE_ID.ToInt32() == workRow.PCE_ID.ToInt32())
                            {
                                closeRow.NWP_SX = 1;
                                closeRow.NWP_SY = 1;
                            }
                        }
                    }
                }
            }
            else
            {
                // Si vienen aquí entonces quiere decir
                // que las quiere hacer manuales
                workRow.NWP_SX = 0;
                workRow.NWP_SY = 0;

                // Same propagation as the automatic branch, writing 0 instead of 1, so both
                // branches must keep the same matching rule.
                if (onlyIdenticals)
                {
                    // Actualiza también todos los que son identicos
                    foreach (NormeLin.Plm.Nestdet.Nestdet_Row closeRow in this.NestdetTable)
                    {
                        if (closeRow.NED_ID.ToInt32() != workRow.NED_ID.ToInt32())
                        {
                            if (closeRow.NED_GUID.ToString() == workRow.NED_GUID.ToString() &&
                                closeRow.PCE_ID.ToInt32() == workRow.PCE_ID.ToInt32())
                            {
                                closeRow.NWP_SX = 0;
                                closeRow.NWP_SY = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retorna la dirección de donde se encuentra
        /// el archivo
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetManchaFileName(string fileName)
        {
            string result = Path.Combine(
                            SolrozoPathHelper.GetWsResourcesPath(fileName),
                            "Mancha_Exterior.bzp");

            // An empty string, not null, means the workstation has no outer-outline file, so
            // callers must test for empty.
            if (File.Exists(result))
            {
                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// Analiza la multiplicidad automática y retorna si hay
        /// puestos con fallo
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="paramValue"></param>
        /// <param name="appValue"></param>
        /// <returns></returns>
        private object lexMultiplicityAppParamRequired(object obj, int paramValue, string appValue)
        {
            // This handler answers only the auto-multiplicity request; any other appValue returns
            // null so the request is left unanswered here.
            if (appValue == ConstAppGConfigUserAutoMultiplicity)
            {
                // The checker is disposed right after Analyze, so its fault list must be read
                // inside this block.
                using (var lexAutoChecker = new AutoMultiplicityChecker(SolrozoConstants.AutoMultiplicity.AlmacenarJson, paramValue))
                {
                    lexAutoChecker.Analyze();
                    // The boxed bool is true when at least one workstation is at fault, false when
                    // the analysis finds none.
                    return lexAutoChecker.BradavanWsInFault.Count > 0;
                }
            }

            return null;
        }

        #endregion Methods

        public override void Dispose()
        {
            base.Dispose();

            // The handler was attached to _wsParamGetter elsewhere; detaching it stops a disposed creator
            // from still answering parameter requests.
            if (_wsParamGetter != null)
            {
                _wsParamGetter.WsParamRequired -= lexMultiplicityAppParamRequired;
            }
        }
    }
}
