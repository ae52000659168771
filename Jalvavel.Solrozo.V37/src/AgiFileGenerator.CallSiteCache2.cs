/*
 * Writes plate nesting zones through a COM document, and pushes material and gap settings into an
 * AGI file through late-bound calls. These calls go through dynamic call sites that are created on
 * first use, kept in static fields and reused afterwards. The update loads the file, applies the
 * material and gap values to connection, passes a member read from connection to a method on this
 * object, marks every plate Standby, saves, then builds a file state for the plates.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
#endregion
namespace Jalvavel.Solrozo.V37
{
    partial class AgiFileGenerator : AgiApplication
    {
        /// <summary>
        /// Each field stays null until the first call that needs it, then holds the bound site for
        /// all later calls.
        /// </summary>
        static class CallSiteCache2
        {
            public static CallSite<Action<CallSite, object, string, double, string>> SetMaterial;
            public static CallSite<Action<CallSite, object, double, double, double, int>> SetGaps;
            public static CallSite<Func<CallSite, object, object>> GetConnectionMember;
            public static CallSite<Action<CallSite, AgiFileGenerator, object>> InvokeOwnMember;
        }

        /// <summary>
        /// Builds one argument info per flag, with no names; for an InvokeMember site the first
        /// entry describes the receiver, so SetMaterial's four flags cover connection plus three
        /// arguments.
        /// </summary>
        static CSharpArgumentInfo[] ArgumentInfos(params CSharpArgumentInfoFlags[] flags)
        {
            return flags.Select(flag => CSharpArgumentInfo.Create(flag, null)).ToArray();
        }

        void WriteNestingZones(List<PlateNesting> plates, string filePath = null)
        {
            global::Nester.Document document = default;

            // A null or empty list returns before the COM object exists, so there is nothing to
            // release.
            if (plates == null || plates.Count <= 0)
            {
                return;
            }

            // The CLSID comes from the string table; the outer finally releases this instance.
            document = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(26975))));

            try
            {
                foreach (var plate in plates)
                {
                    // Plates without zones are skipped, so their file is never opened.
                    if (plate.Zones is null || plate.Zones.Count <= 0)
                    {
                        continue;
                    }

                    // The same filePath is opened again for each plate with zones; the inner
                    // finally closes it even if adding a zone or saving throws.
                    document.FileOpen(filePath);
                    try
                    {
                        foreach (var zone in plate.Zones)
                        {
                            // The template takes the zone's length and width, and the nesting
                            // places it at the zone's position.
                            var template = document.AddZoneTemplate(zone.Length, zone.Width, false);
                            document.CurrentNesting.AddZone(template, zone.Position, false);
                        }
                        document.FileSave();
                    }
                    finally
                    {
                        document.FileClose();
                    }
                }
            }
            finally
            {
                // Runs even when an open, add or save throws.
                Marshal.ReleaseComObject(document);
            }
        }

        void UpdageAgiWs(MaterialData md, string agiFilePath)
        {
            // Loading comes first because the dynamic calls below act on connection.
            LoadAgiRin(agiFilePath);

            if (CallSiteCache2.SetMaterial == null)
            {
                // Flag None binds the receiver by its runtime type; UseCompileTimeType binds the
                // name, thickness and code as string, double and string.
                CallSiteCache2.SetMaterial = CallSite<Action<CallSite, object, string, double, string>>.Create(
                    Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(26832), null, typeof(AgiFileGenerator),
                        ArgumentInfos(
                            CSharpArgumentInfoFlags.None,
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.UseCompileTimeType)));
            }
            CallSiteCache2.SetMaterial.Target(CallSiteCache2.SetMaterial, connection, md.WsName, md.Thickness, md.MaterialCode);

            if (CallSiteCache2.SetGaps == null)
            {
                CallSiteCache2.SetGaps = CallSite<Action<CallSite, object, double, double, double, int>>.Create(
                    Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(26656), null, typeof(AgiFileGenerator),
                        ArgumentInfos(
                            CSharpArgumentInfoFlags.None,
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant)));
            }
            // The literal 0 matches the Constant flag on the last argument info.
            CallSiteCache2.SetGaps.Target(CallSiteCache2.SetGaps, connection, md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);

            if (CallSiteCache2.InvokeOwnMember == null)
            {
                // The receiver is bound as AgiFileGenerator, while the object argument is bound by
                // its runtime type.
                CallSiteCache2.InvokeOwnMember = CallSite<Action<CallSite, AgiFileGenerator, object>>.Create(
                    Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(26684), null, typeof(AgiFileGenerator),
                        ArgumentInfos(
                            CSharpArgumentInfoFlags.UseCompileTimeType,
                            CSharpArgumentInfoFlags.None)));
            }
            if (CallSiteCache2.GetConnectionMember == null)
            {
                CallSiteCache2.GetConnectionMember = CallSite<Func<CallSite, object, object>>.Create(
                    Binder.GetMember(CSharpBinderFlags.None, StringTable.GetString(26633), typeof(AgiFileGenerator),
                        ArgumentInfos(CSharpArgumentInfoFlags.None)));
            }
            // The member read from connection is passed straight into the method invoked on this
            // object.
            CallSiteCache2.InvokeOwnMember.Target(CallSiteCache2.InvokeOwnMember, this,
                CallSiteCache2.GetConnectionMember.Target(CallSiteCache2.GetConnectionMember, connection));

            if (md.PlateNestings != null)
            {
                // The stage is reset before saving, so the saved file sees every plate in Standby.
                md.PlateNestings.ForEach(plate => plate.Stage = NestingStage.Standby);
            }

            // Saving happens only after the material, gap and stage changes above.
            SaveAgiRin(true, agiFilePath);
            if (md.PlateNestings != null)
            {
                var state = new AgiFileState();
                // The date is set from the base class before any plate is handed to de.
                state.agiFileDate = base.GetAgiFileDate(md);
                md.PlateNestings.ForEach(state.de);
            }
        }
    }
}
