/*
 * Adds to the partial mapper class two enums of characteristic codes for two profile kinds, each
 * with Unknown as 0.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using GFE = global::ValvoNia.Base.Extensions;
    using System;
    using NormeLin;
    using NormeLin.Plm.MetaData;
    using NormeLin.Plm.Production;
    using NormeLin.Plm;
    using Jalvavel.Processes;

    partial class OdPMapper : IDisposable
    {
        /// <summary>
        /// Members after MS_PROFILO_RO number on from 1, so MS_MTAGLIATO is 14; inserting one
        /// shifts later values.
        /// </summary>
        internal enum SapMSROProfileCharacteristic { Unknown = 0, MS_PROFILO_RO = 1, MS_DESIGN_RO, MS_NPROFILO_RO, MS_PESOSPEC_RO, MS_M2M, MS_QUALITA_RO, MS_PROD, MS_FORN, MS_CERTIFICAZ, MS_DIFMAT, MS_LUNGH, MS_TIPOTK_RO, MS_INCL1, MS_MTAGLIATO }



        /// <summary>
        /// Shared names differ in value: MS_M2M is 4 here but 5 above.
        /// </summary>
        internal enum SapMSPSProfileCharacteristic { Unknown = 0, MS_PROFILO_PS = 1, MS_DESIGN_PS, MS_PESOSPEC_PS, MS_M2M, MS_QUALITA_PS, MS_RESIL_PS, MS_FORNIT_PS, MS_PROD, MS_FORN, MS_CERTIFICAZ, MS_DIFMAT, MS_MTAGLIATO, MS_PLM, MS_LUNGH }
    }
}
