/*
 * Builds one AGI file for a material by driving a connection object through late-bound reflection
 * calls, with every member name looked up from ResourceVault by numeric id. CreateAgiFiles first
 * initialises the file and sends material details, then sets up the nest-part, stock-plate and
 * plate-nesting sections only for lists that have items. It then sends gap values, saves, exports
 * plate zones and raises a creation event. Each helper funnels into InvokeByName, which calls
 * Type.InvokeMember.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Calls on the connection bind only public instance members, while calls on this exporter
        /// can also reach non-public ones.
        /// </summary>
        private const BindingFlags ConnectionFlags = BindingFlags.Public | BindingFlags.Instance;
        private const BindingFlags SelfFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;

        private void CreateAgiFiles(MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
        {
            var filePath = Path.Combine(agiOutputPath, md.GetFileName());
            InitializeAgiRin();

            try
            {
                InvokeOnConnection(36708, md.WsName, md.Thickness, md.MaterialCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, ResourceVault.LookupString(36724), "", "");
                throw ex;
            }

            // Each optional section follows the same pattern: a self member receiving a connection
            // property, then a second self member receiving the list. The section is skipped when
            // the list is null or empty.
            if (md.NestParts != null && md.NestParts.Count > 0)
            {
                InvokeOnSelf(36500, GetConnectionMember(36517));
                InvokeOnSelf(36528, GetConnectionMember(36553), md.NestParts, mefId);
            }
            
            if (md.StockPlates != null && md.StockPlates.Count > 0)
            {
                InvokeOnSelf(36547, GetConnectionMember(36566));
                InvokeOnSelf(36595, GetConnectionMember(36366), md.StockPlates);
            }

            // This setup call runs for every material, even when there are no plate nestings.
            InvokeOnSelf(36378, GetConnectionMember(36387));
            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
            {
                InvokeOnSelf(36406, GetConnectionMember(36442));
                InvokeOnSelf(36456, GetConnectionMember(36452), md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
            }

            InvokeOnConnection(36477, md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
            SetConnectionMember(36249, ResourceVault.LookupString(36261));

            // The file must be saved before ExportPlateZones, which receives the same path.
            SaveAgiRin(true, filePath);

            if (md.PlateNestings !=null && md.PlateNestings.Count > 0)
            {
                ExportPlateZones(md.PlateNestings, filePath);
            }

            // Unlike the blocks above, this only checks for null, so an empty list just makes
            // ForEach do nothing.
            if (md.PlateNestings != null)
            {
                var createTime = GetAgiFileDate(md);
                // The "n2" format with the invariant culture adds group separators, so length
                // 1500, width 750.5 and thickness 3 become "1,500.00*750.50*3.00".
                md.PlateNestings.ForEach(x => x.Dimensions = $"{x.Length.ToString("n2", CultureInfo.InvariantCulture)}*{x.Width.ToString("n2", CultureInfo.InvariantCulture)}*{x.Thick.ToString("n2", CultureInfo.InvariantCulture)}");
            }
            
            RaiseAgiFileCreatedEvent(filePath, md);
        }

        private object GetConnectionMember(int nameId)
        {
            object target = connection;
            return InvokeByName(target.GetType(), target, nameId, ConnectionFlags | BindingFlags.GetProperty, null);
        }

        private void SetConnectionMember(int nameId, object value)
        {
            object target = connection;
            InvokeByName(target.GetType(), target, nameId, ConnectionFlags | BindingFlags.SetProperty, new[] { value });
        }

        private void InvokeOnConnection(int nameId, params object[] args)
        {
            object target = connection;
            InvokeByName(target.GetType(), target, nameId, ConnectionFlags | BindingFlags.InvokeMethod, args);
        }

        private void InvokeOnSelf(int nameId, params object[] args)
        {
            InvokeByName(typeof(AgiExporter), this, nameId, SelfFlags, args);
        }

        /// <summary>
        /// The name is resolved again on every call, and the binder is null, so default binding
        /// applies. Exceptions other than TargetInvocationException, such as a missing member, pass
        /// through unchanged.
        /// </summary>
        private static object InvokeByName(Type type, object target, int nameId, BindingFlags flags, object[] args)
        {
            try
            {
                return type.InvokeMember(ResourceVault.LookupString(nameId), flags, null, target, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                // Rethrows the real inner exception with its original stack trace instead of the
                // reflection wrapper. The throw below it is never reached, but the compiler
                // requires it.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
