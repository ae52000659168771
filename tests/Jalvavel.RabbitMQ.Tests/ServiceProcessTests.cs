using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.RabbitMQ.Tests
{
    /// <summary>
    /// 172's RabbitMQ service processes, which hand their work to Jalvavel.RabbitMQ.Helper.ServiceManager (in 108).
    /// The activation test needs a broker on 127.0.0.1 with its default guest account (Debian's rabbitmq-server).
    /// </summary>
    public class ServiceProcessTests
    {
        static ServiceProcessTests()
        {
            // The process arguments ask the licence manager for the customer name. SPID=0 is the product's own switch
            // that keeps the manager off the Sentinel RMS client library, which is not on this machine; no licence is
            // granted (the manager stays uninitialised and the customer name unset).
            System.Environment.SetEnvironmentVariable("SPID", "0");
        }

        [Fact]
        public void Activation_finds_the_running_broker_on_the_application_vhost()
        {
            var args = new ActivateRabbitMQServiceArgs { ServerName = "127.0.0.1", UserName = "guest", Password = "guest" };
            args.AppVHosts.Add("/");
            var process = new RabbitMQServiceActivationProcess(0);
            var progress = new List<ProgressChangedEventArgs>();
            var logs = new List<LogEventArgs>();
            string completed = null;
            process.ProgressChanged += (s, e) => progress.Add(e);
            process.Log += (s, e) => logs.Add(e);
            process.Completed += (s, e) => completed = e.StatusText;

            process.Run(args);

            Assert.EndsWith("Service started", completed);
            Assert.Contains(progress, p => p.Percent == 95 && p.StatusText == "Serveur Rabbit démarré");
            Assert.DoesNotContain(logs, l => l.Type == LogEventType.Error);
            Assert.Equal("process completed", progress.Last().StatusText);
        }

        [Fact]
        public void Activation_without_a_reachable_broker_nor_a_Windows_service_says_it_cannot_start()
        {
            var args = new ActivateRabbitMQServiceArgs { ServerName = "no-such-host.invalid", UserName = "guest", Password = "guest" };
            args.AppVHosts.Add("/");
            var process = new RabbitMQServiceActivationProcess(0);
            var events = new List<string>();
            process.Completed += (s, e) => events.Add("completed");
            process.ProgressChanged += (s, e) => events.Add(e.StatusText);
            process.Log += (s, e) => { if (e.Type == LogEventType.Error) events.Add("error: " + e.Message); };

            process.Run(args);

            // The unreachable broker is logged and swallowed; the completion was already reported before the activation.
            Assert.InRange(events.IndexOf("completed"), 0, events.IndexOf("Impossible de démarrer le serveur Rabbit") - 1);
            Assert.Contains("error: Le serveur reste statiquement arrêté. Impossible de le démarrer", events);
            Assert.DoesNotContain("Serveur Rabbit démarré", events);
        }

        [Fact]
        public void Reset_without_an_installed_Windows_service_reports_the_service_stays_stopped()
        {
            var args = new ResetRabbitMQServiceArgs { ServerName = "127.0.0.1", UserName = "guest", Password = "guest" };
            args.AppVHosts.Add("/");
            var process = new RabbitMQServiceResetProcess(0);
            var progress = new List<ProgressChangedEventArgs>();
            var logs = new List<LogEventArgs>();
            process.ProgressChanged += (s, e) => progress.Add(e);
            process.Log += (s, e) => logs.Add(e);

            process.Run(args);

            Assert.Equal("RabbitMQ service reset", process.Name);
            // No Erlang service key in the registry: no stop, remove or install is tried.
            Assert.DoesNotContain(progress, p => p.StatusText == "Configurations : Arrêt du service");
            Assert.Contains(progress, p => p.Percent == 100 && p.StatusText == "Erreur lors du démarrage du service");
            Assert.Contains(logs, l => l.Type == LogEventType.Error && l.Message == "Erreur sur le démarrage du service");
        }
    }
}
