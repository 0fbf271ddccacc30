/*
 * Checks the main window, its status footer and the network check. The first test opens the main
 * window from a cached state of another type. It checks the page titles and menu titles, opens the
 * session query page from its menu item and reads the footer's mode label. It then unhooks the
 * window's pages from the process-wide remote service. The second test drives the footer through
 * its listener interfaces. The third checks loopback reachability and an open and a closed TCP
 * port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ActivationSoftware.SatServices;
using ActivationSoftware.Sessao;
using ActivationSoftware.Telas;
using ActivationSoftware.Utils;
using Xunit;
using static ActivationSoftware.Tests.TestHelpers;

namespace ActivationSoftware.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenusPagesAndFooter()
        {
            // A cached state of another type starts the pages from an empty state.
            using (var file = File.Create(FileUtils.getPathInAppdataDirectory("form.ser").Replace('\\', '/')))
                new BinaryFormatter().Serialize(file, "estado");
            // The finally block runs before the using disposes the window, so the listeners are
            // removed even when an assertion above fails.
            using (var form = new FormPrincipal())
            try
            {
                var tabs = Field<TabControl>(form, "tabControl");
                Assert.Equal(new[] { "Ativar SAT", "Associar Assinatura", "Comunicar Certificado" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(new[] { "Menu", "Configuração Remota", "Sistema de Retaguarda", "Ajuda" }, Field<MenuStrip>(form, "menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));

                Field<ToolStripMenuItem>(form, "consultasToolStripMenuItem").PerformClick();
                Assert.Contains("Consultar Sessão", tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Contains(Field<StatusStrip>(form, "activationFooter").Items.Cast<ToolStripItem>(), i => i.Text == "Modo: Local");
            }
            finally
            {
                // The pages of a closed window would still hear the remote service of this process.
                var mqtt = SatServiceLocator.getInstance().getMqttSatService();
                // The remote SAT page is taken off three listener lists and the broker page off
                // one.
                var satPage = Field<TabPageSATRemoto>(form, "tabPageModoOperacao");
                mqtt.removeConnectionListener(satPage);
                mqtt.removeRemoteServiceListener(satPage);
                mqtt.removeRemoteSATConnectionListener(satPage);
                mqtt.removeRemoteServiceListener(Field<TabPageConfiguracaoBroker>(form, "tabPageConfiguracaoBroker"));
            }
        }

        [Fact]
        public void FooterFollowsModeAndSessionsAndOpensTheSessionQuery()
        {
            var strip = new StatusStrip();
            int clicks = 0;
            var footer = new ActivationSoftwareFooter(strip, () => clicks++);
            // Registering the footer with NumberSession lets the session label follow the session
            // number that a later device query produces.
            NumberSession.Instance().addListener(footer);
            var mode = strip.Items[0];
            var session = strip.Items[1];

            // A new footer starts in local mode, green; a remote start turns it yellow and names
            // the network.
            Assert.Equal(Constants.ACTIVATIONSOFTWARE_GREEN, mode.BackColor);
            ((RemoteServiceListener)footer).onRemoteServiceStart("Rede1");
            Assert.Contains("Rede1", mode.Text);
            Assert.Equal(Constants.ACTIVATIONSOFTWARE_YELLOW, mode.BackColor);
            ((RemoteSATConnection)footer).onRemoteSATConnect("Rede1", "local", "SAT9");
            Assert.Contains("SAT9", mode.Text);
            Assert.StartsWith(Constants.TOOLTIP_SAT_OPERATION_MODE_REMOTE_TITLE, mode.ToolTipText);
            ((RemoteServiceListener)footer).onRemoteServiceStop();
            Assert.Equal("Modo: Local", mode.Text);

            // The query itself moves NumberSession on, so the label must read the number this
            // reply carries.
            string number = Service.consultarSAT().Value("Número de Sessão");
            Assert.Equal("Última Sessão: " + number, session.Text);
            session.PerformClick();
            // A click on the session label calls the callback given to the footer exactly once.
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void NetworkCheckReachesLoopbackAndTellsOpenFromClosedPorts()
        {
            Assert.Equal("Sucesso", TraceRoute.TracerouteList("127.0.0.1").Last().Value);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port, which is read back once the listener has
            // started.
            int open = ((IPEndPoint)listener.LocalEndpoint).Port;
            Assert.Equal("Sucesso", TraceRoute.makeRegisterOnAccess("127.0.0.1", open, ProtocolType.Tcp).Value);
            listener.Stop();
            // Once the listener stops, the same port must report failure.
            Assert.Equal("Falha", TraceRoute.makeRegisterOnAccess("127.0.0.1", open, ProtocolType.Tcp).Value);
        }
    }
}
