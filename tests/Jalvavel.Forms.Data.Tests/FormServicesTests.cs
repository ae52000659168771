using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;
using ElnoRa;
using TeldaRia;
using TeldaRia.mDNS;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FormServicesTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The services screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager
        // runs on a form holding the list it fills, as the search's end hands it what the network answered.
        private static FormServicesManager Manager(FormServices form)
        {
            var manager = (FormServicesManager)FormatterServices.GetUninitializedObject(typeof(FormServicesManager));
            System.Type type = typeof(FormServicesManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static void Set(FormServicesManager manager, string field, object value) =>
            typeof(FormServicesManager).GetField(field, Private).SetValue(manager, value);

        private static void Display(FormServicesManager manager) =>
            typeof(FormServicesManager).GetMethod("DisplayServices", Private).Invoke(manager, null);

        [Fact]
        public void The_service_list_shows_the_configuration_services_and_the_backends_found_or_says_none_was()
        {
            var form = (FormServices)FormatterServices.GetUninitializedObject(typeof(FormServices));
            form.slvServices = new SpListView();
            FormServicesManager manager = Manager(form);
            var address = new EndpointAddress("http://127.0.0.1:8733/config");
            var identity = new ServiceIdentity { ServerName = "srv", ServiceContract = ServiceContractType.FeedbackContract };
            Set(manager, "configurationServices", new Dictionary<ServiceIdentity, EndpointAddress> { { identity, address } });
            Set(manager, "backendServices", new List<MDNSService> { null, new MDNSService { HostName = "127.0.0.1", ServiceName = "GarteViaService" } });

            Display(manager);

            var list = form.slvServices.ListView;
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("srv", list.Items[0].Text);
            Assert.Same(address, list.Items[0].Tag);
            Assert.Equal("GarteViaService", list.Items[1].SubItems[1].Text);
            Assert.IsType<MDNSService>(list.Items[1].Tag);
            Assert.False(list.EnableMessageOverlay);

            // A search that found nothing leaves the list as it is under a "none found" message.
            Set(manager, "configurationServices", new Dictionary<ServiceIdentity, EndpointAddress>());
            Set(manager, "backendServices", new List<MDNSService>());
            Display(manager);
            Assert.True(list.EnableMessageOverlay);
            Assert.Equal("Aucun service trouvé", list.MessageOverlay, ignoreCase: true);
        }

        [Fact]
        public void The_GarteVia_service_is_the_one_backend_that_cannot_be_chosen_as_this_stations_backend()
        {
            var form = (FormServices)FormatterServices.GetUninitializedObject(typeof(FormServices));
            form.tsBG = new DevComponents.DotNetBar.TabStrip();
            form.tiEmptyBG = new DevComponents.DotNetBar.TabItem();
            form.tsBG.Tabs.Add(form.tiEmptyBG);
            form.btnUseThisBE = new DevComponents.DotNetBar.ButtonX();
            form.stcServiceDetails = new DevComponents.DotNetBar.SuperTabControl();
            form.tiNewConfig = new DevComponents.DotNetBar.SuperTabItem();
            form.tiConfig = new DevComponents.DotNetBar.SuperTabItem();
            form.tiDiag = new DevComponents.DotNetBar.SuperTabItem();
            form.stcServiceDetails.Tabs.Add(form.tiDiag);
            FormServicesManager manager = Manager(form);
            MethodInfo select = typeof(FormServicesManager).GetMethod("SelectContractTab", Private);

            select.Invoke(manager, new object[] { ServiceContractType.BackendService, "GarteViaService" });
            Assert.False(form.btnUseThisBE.Visible);
            Assert.True(form.tiNewConfig.Visible);
            Assert.False(form.tiConfig.Visible);

            select.Invoke(manager, new object[] { ServiceContractType.BackendService, "garteviaservice" });
            Assert.True(form.btnUseThisBE.Visible);
        }

        [Fact]
        public void A_backend_service_gets_an_https_address_and_a_configuration_service_a_net_tcp_one_with_their_default_ports()
        {
            var backend = new MDNSService { HostName = "srv", IsBackendService = true, Port = " 8443 " };
            var config = new MDNSService { HostName = "srv", IsBackendService = false };

            Assert.Equal("https://127.0.0.1:8443/", FormServicesManager.GetFormattedBackendUrl(backend, "127.0.0.1"));
            Assert.Equal("net.tcp://srv:13102", FormServicesManager.GetFormattedBackendUrl(config));
        }

        [Fact]
        public void The_custom_backend_dialog_takes_the_host_from_the_box_that_is_switched_on()
        {
            var service = new MDNSService { HostName = "srv", IsBackendService = true };
            using (var manager = new FormUseBackendCustomManager(service))
            {
                manager.Load();
                manager.Form.tbName.Text = "other";
                manager.Form.chbIp.Checked = true;
                manager.Form.tbIp.Value = "127.0.0.1";

                Assert.Equal("127.0.0.1", manager.Host);
                Assert.Equal("https://127.0.0.1:31210/", manager.Form.spTextBox1.Text);
                Assert.False(manager.Form.tbName.Enabled);
            }
        }
    }
}
