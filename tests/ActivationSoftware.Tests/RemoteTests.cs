/*
 * Runs the program's remote path against a running broker and an external agent process. xUnit
 * builds a new class instance for each test, so every test writes a 3000 ms query timeout and
 * starts its own agent, and Dispose switches back to local mode and kills it. The main test
 * switches to remote mode and waits for the agent to announce itself. It then queries before
 * connecting, connects to the agent and queries the device. Next it aims at an absent agent to
 * provoke the timeout reply, and finally disconnects. The second test sets an unused broker port
 * and expects the start to fail.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Utils;
using Xunit;
using static ActivationSoftware.Tests.TestHelpers;

namespace ActivationSoftware.Tests
{
    /// <summary>
    /// The remote path: the broker that test.sh started, the remote agent stand-in, and the
    /// program's MqttSatService reached through SatServiceLocator.
    /// </summary>
    public class RemoteTests : IDisposable
    {
        const string AGENT = "SAT-TESTE";

        class Clients : MqttNewClientConnection
        {
            /// <summary>
            /// A blocking collection lets the test thread wait until a connection callback adds a
            /// name.
            /// </summary>
            public BlockingCollection<string> connected = new BlockingCollection<string>();
            public void onNewClientConnect(RemoteService.ClientType clientType, string localName)
            {
                // Only clients of the Jeremias type are recorded, and disconnects are ignored.
                if (clientType == RemoteService.ClientType.Jeremias) connected.Add(localName);
            }
            public void onNewClientDisconnect(RemoteService.ClientType clientType, string localName) { }
        }

        readonly Process agent;
        readonly MqttConnectionSettings settings = MqttConnectionSettings.getInstance();

        public RemoteTests()
        {
            // A short timeout in the test's settings folder, written before the timeouts are
            // first read; the program's defaults stay as they are.
            var timeouts = new ActivationRemoteTimeouts.PririroRemoteTimeout();
            // The 3000 here is what the timeout reply later shows as "3 segundos".
            timeouts.TimeoutsRemotos.Consultar_sat = "3000";
            timeouts.save(FileUtils.getPathInAppdataDirectory("remote_timeouts.xml").Replace('\\', '/'));

            // The REMOTE_AGENT environment variable holds the agent program run under mono; it
            // gets the current network name and the agent name as its arguments.
            agent = Process.Start(new ProcessStartInfo("mono", Environment.GetEnvironmentVariable("REMOTE_AGENT") + " " + settings.networkName + " " + AGENT) { UseShellExecute = false });
        }

        public void Dispose()
        {
            // Switching back to local mode comes before the agent is killed, so the tests that
            // follow find the local service.
            SatServiceLocator.getInstance().setSatServiceType(SATServiceType.LOCAL);
            agent.Kill();
            agent.WaitForExit();
        }

        [Fact]
        public void RemoteOperationsGoThroughTheAgent()
        {
            var clients = new Clients();
            var locator = SatServiceLocator.getInstance();
            locator.getMqttSatService().addConnectionListener(clients);
            locator.setSatServiceType(SATServiceType.REMOTE);

            string announced;
            // Names of other agents are skipped. If 15 seconds pass with no new name, TryTake
            // leaves announced null and the assertion below fails.
            while (clients.connected.TryTake(out announced, TimeSpan.FromSeconds(15)) && announced != AGENT) { }
            Assert.Equal(AGENT, announced);

            string network = settings.networkName;
            // With no device connected, the reply echoes the current settings, as the change to
            // "NoSuchNet" on the next line shows.
            Assert.Equal(network, locator.getService().consultarSAT().Value("Nome da Rede"));
            settings.networkName = "NoSuchNet";
            Assert.Equal("NoSuchNet", locator.getService().consultarSAT().Value("Nome da Rede"));
            settings.networkName = network;
            var notConnectedLog = locator.getService().extrairLogs("00000000", SatService.LogExtractionType.LOGTYPE_SUPER);
            Assert.Equal(new[] { "Configuração Remota -> Configurar" }, LogAnalyser.getFormattedLog(notConnectedLog[5].Value));

            // The target name is set before connectToSat, and later queries go to whichever name
            // is set at that moment.
            settings.targetLocalName = AGENT;
            locator.getMqttSatService().connectToSat(settings.localName, AGENT);
            Assert.Equal("08000", locator.getService().consultarSAT().Value("Código de Retorno"));
            // The status query below needs the device to hold the code it passes.
            UseActivationCode("00000000");
            var status = locator.getService().consultarStatusOperacional("00000000");
            Assert.Equal(28, status.Count);
            Assert.Equal("DESBLOQUEADO", status.Value("Estado de Operação"));

            // No agent answers to this name, so the query waits out the 3000 ms timeout and
            // returns the timeout pairs.
            settings.targetLocalName = "SAT-AUSENTE";
            var timeout = locator.getService().consultarSAT();
            Assert.Equal("Nenhum retorno do S@T Remoto", timeout.Value("Tempo de Espera Expirado"));
            Assert.Equal("3 segundos", timeout.Value("Valor do Timeout"));

            locator.getMqttSatService().disconnectFromSat();
            // After the disconnect, the locator hands out a RemoteNotReady service instead of the
            // remote one.
            Assert.IsType<RemoteNotReady>(locator.getService());
        }

        [Fact]
        public void StartingWithNoBrokerListeningThrows()
        {
            string port = settings.brokerPort;
            // No broker listens on port 1, so starting remote mode must throw and leave the
            // service stopped; the finally block restores the port even when an assertion fails.
            settings.brokerPort = "1";
            try
            {
                Assert.ThrowsAny<Exception>(() => SatServiceLocator.getInstance().setSatServiceType(SATServiceType.REMOTE));
                Assert.False(SatServiceLocator.getInstance().getMqttSatService().isRunning());
            }
            finally
            {
                settings.brokerPort = port;
            }
        }
    }
}
