using System;
using System.Reflection;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Production;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The send-to-production screen and the bar nesting screen as the program opens them from their functions (the
    // send-to-production one with a job's id, through its (int) constructor, which chains to the parameterless one). Their
    // forms are standard forms, whose worker asks user32 for the active window: under Mono both screens stop there, in their
    // base constructors, before their own set-up runs.
    public class WorkflowScreensOpeningTests
    {
        private static Exception Open(Type manager, params object[] parameters)
        {
            var function = new Function_Form(new ValvoNia.Base.Function { TypeFunction = manager });
            if (parameters.Length > 0)
                function.SetParameterFunction(parameters);
            Exception stop = Record.Exception(() => function.CreateUserControl());
            while (stop is TargetInvocationException && stop.InnerException != null)
                stop = stop.InnerException;
            return stop;
        }

        [Fact]
        public void The_send_to_production_screen_opened_on_a_job_stops_at_its_forms_creation()
        {
            Assert.IsType<EntryPointNotFoundException>(Open(typeof(FormSendToProductionManager), 5));
        }

        [Fact]
        public void The_bar_nesting_screen_stops_at_its_forms_creation()
        {
            Assert.IsType<EntryPointNotFoundException>(Open(typeof(FormImbricationManager)));
        }
    }
}
