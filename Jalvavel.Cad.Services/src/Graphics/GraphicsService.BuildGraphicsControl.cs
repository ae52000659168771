using devDept.Eyeshot.Control;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;

namespace Jalvavel.Cad.Services.Graphics;

public partial class GraphicsService
{
   /// <inheritdoc />
   public Task<Result<bool>> BuildGraphicsControl(CancellationToken cancellationToken = default)
   {
      _logger.LogTrace("BuildGraphicsControl");

      // IsAlive starts the STA thread that builds the control and reports whether it has a window
      // handle.
      return IsAlive(cancellationToken);
   }

   /// <summary>
   /// Runs on the STA thread that IsAlive starts: builds the workspace once and creates its window
   /// handle, then releases IsAlive, which waits on the startup event.
   /// </summary>
   private void StaThreadProc()
   {
      try
      {
         lock (_lock)
         {
            if (_workspace == null)
            {
               var workspace = new Design();
               workspace.CreateControl();
               _workspace = workspace;
            }
         }
      }
      catch (Exception e)
      {
         _logger.LogError(e, "Could not build the graphics control.");
      }
      finally
      {
         _startupReset.Set();
      }
   }
}
