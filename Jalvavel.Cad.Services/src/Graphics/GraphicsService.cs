/*
 * Checks and queries a graphics workspace that runs on a dedicated background STA thread. IsAlive
 * starts that thread, blocks until a startup event is set, then reports whether the workspace
 * exists and has a window handle. Each renderer property first calls IsAlive and then reads one
 * value from the workspace through a shared helper.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using devDept.Eyeshot.Control;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;

namespace Jalvavel.Cad.Services.Graphics;

public partial class GraphicsService : IGraphicsService
{
   public enum GraphicsServiceErrors
   {
      InvalidGraphicsResources
   }

   private readonly Microsoft.Extensions.Logging.ILogger<GraphicsService> _logger;


   /// <summary>
   /// Read by IsAlive only after it has waited on the startup event.
   /// </summary>
   private Workspace? _workspace;
   private Thread? _thread;
   /// <summary>
   /// IsAlive waits on this without a timeout, so the call hangs until something sets it.
   /// </summary>
   private readonly ManualResetEventSlim _startupReset = new();

   private readonly object _lock = new();

   public static Error InvalidGraphicsResources()
   {
      return new Error(GraphicsServiceErrors.InvalidGraphicsResources, "Graphics resources are invalid.");
   }

   public GraphicsService(ILogger<GraphicsService> logger)
   {
      _logger = logger ?? throw new ArgumentNullException(nameof(logger));
   }

   public async Task<Result<bool>> IsAlive(CancellationToken cancellationToken = new CancellationToken())
   {
      _logger.LogTrace("IsAlive");

      try
      {
         // Each call creates and starts a new thread running StaThreadProc.
         _thread = new Thread(StaThreadProc);

         if (cancellationToken.IsCancellationRequested)
         {
            _logger.LogWarning("IsAlive cancelled");
            return await Task.FromCanceled<bool>(cancellationToken);
         }

         _thread.SetApartmentState(
            ApartmentState.STA);
         _thread.IsBackground = true;
         _thread.Start();

         _startupReset.Wait();
      }
      catch (Exception e)
      {
         _logger.LogError(e, "IsAlive");
         throw;
      }

      // A missing workspace, or one with no window handle, gives the InvalidGraphicsResources
      // error; past this check the success value is always true.
      if (_workspace == null || !_workspace.IsHandleCreated)
      {
         _logger.LogError("Graphics resources are invalid.");
         return await Task.FromResult(
            Result.Failure<bool>(InvalidGraphicsResources()));
      }

      return await Task.FromResult(
         Result.Success(_workspace != null
            && _workspace.IsHandleCreated));
   }

   public Task<Result<string>> RendererApi => GetRendererInfo(w => w.Renderer.ToString() ?? "");
   public Task<Result<string>> RendererName => GetRendererInfo(w => w.RendererName);
   public Task<Result<string>> RendererVersion => GetRendererInfo(w => w.RendererVersion.ToString() ?? "");
   public Task<Result<string>> RendererVendor => GetRendererInfo(w => w.RendererVendor);

   /// <summary>
   /// Every renderer property goes through IsAlive again, so each read starts another thread before
   /// the getter runs.
   /// </summary>
   private async Task<Result<string>> GetRendererInfo(Func<Workspace, string> getter)
   {
      var isAlive = await IsAlive();
      if (isAlive.IsFailure)
      {
         return Result.Failure<string>(isAlive.Error!);
      }

      string result = string.Empty;
      var reset = new ManualResetEventSlim();
      try
      {
         result = getter(_workspace!);
      }
      catch (Exception e)
      {
         // The exception is only logged, so a failing getter still yields success with an empty
         // string.
         _logger.LogError(e, "Error getting renderer API.");
      }
      finally
      {
         reset.Set();
      }

      return result;
   }
}
