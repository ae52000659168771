/*
 * Supplies OWIN with SpLogger instances, passing each requested logger name to the new logger.
 */
using ILogger = Microsoft.Owin.Logging.ILogger;
using System.Web;
using Microsoft.Owin.Logging;
using ValvoNia.Base;
using System.Web.Hosting;

namespace GarteVia.API {
	public class SpLoggerFactory: ILoggerFactory {
		public ILogger Create(string name) {
			return new SpLogger(name);
		}
	}
}
