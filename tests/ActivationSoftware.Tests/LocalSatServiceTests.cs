/*
 * Exercises the SAT operations through the Service reached via the static TestHelpers import,
 * checking return codes and reply fields, and the helpers around them: reply labelling in
 * CommandsUtils.montarRetorno, NumberSession registers, MQTT topic parsing and PririroMessage XML
 * round trips. Several tests change device state by blocking, configuring the network or changing
 * the activation code, so the asserts inside one test depend on the order of its calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.MqttService;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Sessao;
using ActivationSoftware.Utils;
using Xunit;
using static ActivationSoftware.Tests.TestHelpers;

namespace ActivationSoftware.Tests
{
    /// <summary>
    /// Every SAT operation through SatServiceLocator in LOCAL mode, against the device stand-in.
    /// </summary>
    public class LocalSatServiceTests
    {
        const string CODE = "12345678";
        const string CNPJ = "11222333000181";

        public LocalSatServiceTests()
        {
            // xUnit builds a new instance for every test, so this call runs before each one.
            UseActivationCode(CODE);
        }

        [Fact]
        public void ActivationWithIcpBrasilGivesCsrThenTheCertificateActivates()
        {
            // Subcommand 2 with an ICP-Brasil certificate must answer 04006 and carry a
            // certificate request under the "CSR: " label.
            var csr = Service.ativarSat(2, CODE, CNPJ, 35, ActivationCertificateTypeGUI.ICPBRASIL);
            Assert.Equal("04006", csr.Value("Código de Retorno"));
            Assert.Contains("BEGIN CERTIFICATE REQUEST", csr.Value("CSR: "));

            var sent = Service.comunicarCertificadoICPBrasil(CODE, "-----BEGIN CERTIFICATE-----\nMIIB\n-----END CERTIFICATE-----");
            Assert.Equal("05000", sent.Value("Código de Retorno"));

            var renewal = Service.ativarSat(3, CODE, CNPJ, 35, ActivationCertificateTypeGUI.RenovarCertificado);
            Assert.Equal("04006", renewal.Value("Código de Retorno"));
            // A renewal reply must have exactly six labelled fields.
            Assert.Equal(6, renewal.Count);

            // After the certificate steps above, a further activation with subcommand 1 must give
            // 04003.
            var again = Service.ativarSat(1, CODE, CNPJ, 35, ActivationCertificateTypeGUI.ACSAT);
            Assert.Equal("04003", again.Value("Código de Retorno"));
        }

        [Fact]
        public void AssociarAtualizarAndConsultarSatAnswer()
        {
            Assert.Equal("13000", Service.associarAssinatura(CODE, "16716114000172" + CNPJ, "c2lnbg==", AssociateCertificateGUI.AssinaturaBase64).Value("Código de Retorno"));
            string hash = "", signature = "", base64 = "";
            // SignFile must return false for these arguments; its ref outputs are not checked.
            Assert.False(new GerarAssinatura().SignFile("16716114000172" + CNPJ, -1, "A1", ref hash, ref signature, ref base64));
            Assert.Equal("14000", Service.atualizar(CODE).Value("Código de Retorno"));
            Assert.Equal("08000", Service.consultarSAT().Value("Código de Retorno"));
        }

        [Fact]
        public void BlockShowsInStatusUntilUnblocked()
        {
            Assert.Equal("16000", Service.bloquear(CODE).Value("Código de Retorno"));
            Assert.Equal("BLOQUEIO CONTRIBUINTE", Service.consultarStatusOperacional(CODE).Value("Estado de Operação"));
            // Blocking a device that is already blocked must give 16002, and unblocking then
            // brings the status back to DESBLOQUEADO.
            Assert.Equal("16002", Service.bloquear(CODE).Value("Código de Retorno"));
            Assert.Equal("17000", Service.desbloquear(CODE).Value("Código de Retorno"));
            Assert.Equal("DESBLOQUEADO", Service.consultarStatusOperacional(CODE).Value("Estado de Operação"));
        }

        [Fact]
        public void NetworkConfigurationReachesTheStatus()
        {
            // Network settings go to the device as one config XML document built from makeTag
            // elements.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><config>" + StringUtils.makeTag("tipoInter", "ETHE") + StringUtils.makeTag("tipoLan", "IPFIX")
                + StringUtils.makeTag("lanIP", "10.1.2.3") + StringUtils.makeTag("lanMask", "255.0.0.0") + StringUtils.makeTag("lanGW", "10.0.0.1")
                + StringUtils.makeTag("lanDNS1", "10.0.0.2") + StringUtils.makeTag("proxy", "0") + "</config>";
            Assert.Equal("12000", Service.configurarInterfaceDeRede(CODE, xml).Value("Código de Retorno"));
            var status = Service.consultarStatusOperacional(CODE);
            // The operational status reply must have 28 fields, and its Ip and Tipo da Lan fields
            // must reflect the configuration just sent.
            Assert.Equal(28, status.Count);
            Assert.Equal("10.1.2.3", status.Value("Ip"));
            Assert.Equal("IPFIX", status.Value("Tipo da Lan"));
        }

        [Fact]
        public void LogsComeBackInBothExtractions()
        {
            var normal = Service.extrairLogs(CODE, SatService.LogExtractionType.LOGTYPE_NORMAL);
            var lines = LogAnalyser.getFormattedLog(normal.Value("Log de Operações"));
            // Every formatted log line must split into exactly four fields on '|'.
            Assert.All(lines, line => Assert.Equal(4, line.Split('|').Length));

            var super = Service.extrairLogs(CODE, SatService.LogExtractionType.LOGTYPE_SUPER);
            Assert.Equal("15000", super.Value("Código de Retorno"));
            // The super extraction must carry a session number that SuperLogSessionController
            // recognises as a super-log one.
            Assert.True(SuperLogSessionController.isSuperLogSession(super.Value("Número de Sessão")));
        }

        [Fact]
        public void SessionQueriesGiveEarlierReplies()
        {
            string earlier = Service.consultarSAT().Value("Número de Sessão");
            // Querying the session number of the earlier call must return that call's reply again,
            // with the same number and code 08000.
            var byNumber = Service.consultarNumeroSessao(CODE, earlier);
            Assert.Equal(earlier, byNumber.Value("Número de Sessão"));
            Assert.Equal("08000", byNumber.Value("Código de Retorno"));

            // The resource's XML comment is replaced by an ide element and an emit element
            // carrying the test CNPJ, which gives the sale document for the end-to-end test.
            string cfe = StringUtils.replaceXMLComment(FileUtils.readFileFromResources("cfeFimAFim8.xml"),
                StringUtils.makeTag("ide", "", true) + StringUtils.makeTag("emit", StringUtils.makeTag("CNPJ", CNPJ), true));
            var teste = Service.testeFimAFim(CODE, cfe);
            Assert.Equal(9, teste.Count);
            Assert.Equal("09000", teste.Value("Código de Retorno"));

            // The last fiscal session reply has only Parâmetro n labels: the first field must hold
            // the end-to-end test's 09000, and the eighth its consultation key.
            var fiscal = Service.consultarUltimaSessaoFiscal(CODE);
            Assert.Equal("09000", fiscal.Value("Parâmetro 1"));
            Assert.Equal(teste.Value("Chave de Consulta: "), fiscal.Value("Parâmetro 8"));
        }

        [Fact]
        public void ActivationCodeChangesAndTheOldOneIsRefused()
        {
            Assert.Equal("18000", Service.trocarCodigoAtivacao(CODE, "1", "87654321", "87654321", ChangeActivationCodeTypeGUI.Activation).Value("Código de Retorno"));
            // After the change, the old code must be refused with 10001 and the new one accepted
            // with 10000.
            Assert.Equal("10001", Service.consultarStatusOperacional(CODE).Value("Código de Retorno"));
            Assert.Equal("10000", Service.consultarStatusOperacional("87654321").Value("Código de Retorno"));
            // A change requested with a wrong current code must give 18002.
            Assert.Equal("18002", Service.trocarCodigoAtivacao("11111111", "2", CODE, CODE, ChangeActivationCodeTypeGUI.Emergency).Value("Código de Retorno"));
        }

        [Fact]
        public void MontarRetornoLabelsEachReplyShape()
        {
            // A single empty field must be labelled as a serial communication timeout.
            Assert.Equal("Timeout da comunicação com a serial", CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_SAT, new[] { "" })[0].Key);
            var two = CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_SAT, new[] { "Erro", "DLL" });
            // Two fields must collapse into one entry keyed by the first.
            Assert.Equal("Erro", two.Single().Key);
            // Four fields for CONSULTAR_SAT must give two entries, while the cancellation and
            // activation replies keep one entry per field, 6 and 5.
            Assert.Equal(2, CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_SAT, new[] { "a", "b", "c", "d" }).Count);
            Assert.Equal(6, CommandsUtils.montarRetorno(Constants.COMANDO_CANCELAR_VENDA, "1|07000|ok|||".Split('|')).Count);
            Assert.Equal(5, CommandsUtils.montarRetorno(Constants.COMANDO_ATIVAR, "1|04000|ok||".Split('|')).Count);
            // An unknown command number such as 99 must give null.
            Assert.Null(CommandsUtils.montarRetorno(99, new[] { "x" }));

            // 27 empty fields followed by "7" make a 28-field status reply, and that last field
            // must map to BLOQUEIO PARA DESATIVAÇÃO.
            string[] status = Enumerable.Repeat("", 27).Concat(new[] { "7" }).ToArray();
            Assert.Equal("BLOQUEIO PARA DESATIVAÇÃO", CommandsUtils.montarRetorno(Constants.COMANDO_STATUS_OPERACIONAL, status).Value("Estado de Operação"));
            // A six-field session-number reply must end with the key Parâmetro 5.
            Assert.Equal("Parâmetro 5", CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_NUMERO_SESSAO, "1|2|3|4|5|6".Split('|')).Last().Key);
        }

        /// <summary>
        /// Records each number that NumberSession announces, in the order it was announced.
        /// </summary>
        class SessionListener : NumberSessionChanged
        {
            public List<string> seen = new List<string>();
            public void lastNumberSessionChanged(string newSession) { seen.Add(newSession); }
        }

        [Fact]
        public void NumberSessionKeepsNewestFirstAndDrawsSuperLogNumbers()
        {
            var listener = new SessionListener();
            NumberSession.Instance().addListener(listener);
            string normal = NumberSession.Instance().generateNumberSession("Teste");
            string super = NumberSession.Instance().generateSuperLogNumberSession("Teste Super");

            // The listener must have heard both numbers in the order they were drawn.
            Assert.Equal(new[] { normal, super }, listener.seen);
            // getLastRegister must give the newest register and index 1 of getRegisters the one
            // before it, so the list keeps the newest first.
            Assert.Equal(super, NumberSession.Instance().getLastRegister().NumberSession);
            Assert.Equal(normal, NumberSession.Instance().getRegisters()[1].NumberSession);
            Assert.Equal(6, normal.Length);
            Assert.True(SuperLogSessionController.isSuperLogSession(super));
            // The two-argument overload, given the same second argument, must accept 120524 and
            // refuse 120534.
            Assert.True(SuperLogSessionController.isSuperLogSession("120524", 14));
            Assert.False(SuperLogSessionController.isSuperLogSession("120534", 14));
            // The path is rewritten with '/' so that it opens where a backslash is not a
            // separator; the super-log register must be saved as a line that starts with its
            // number and ';'.
            Assert.Contains(File.ReadAllLines(FileUtils.getPathInAppdataDirectory("list.nsf").Replace('\\', '/')), line => line.StartsWith(super + ";"));

            // Drawn one after another, so many fall within the same millisecond.
            var drawn = new HashSet<string>();
            for (int i = 0; i < 2000; i++)
                drawn.Add(NumberSession.Instance().generateNumberSession("Teste"));
            // At least 1001 of the 2000 draws must differ; the HashSet keeps only one copy of each
            // repeat.
            Assert.True(drawn.Count > 1000);
        }

        [Fact]
        public void TopicTreeParsesStatusAndCommandTopics()
        {
            var settings = MqttConnectionSettings.getInstance();
            // A status topic must yield the STATUS type, the Jeremias client type and, from its
            // last level, the client's local name.
            var status = TopicTree.parseTopic("pririro/sat/status/" + settings.networkName + "/Jeremias/SAT01");
            Assert.Equal(MqttTopicInfo.MessageTopicType.STATUS, status.messageType);
            Assert.Equal(RemoteService.ClientType.Jeremias, status.clientType);
            Assert.Equal("SAT01", status.clientLocalName);

            // A command topic addressed to this program's localName must parse as COMMUNICATION,
            // with the Jeremias client's name SAT01 taken from its last level.
            var command = TopicTree.parseTopic("pririro/sat/commands/" + settings.networkName + "/Jeremias/" + settings.localName + "/SAT01");
            Assert.Equal(MqttTopicInfo.MessageTopicType.COMMUNICATION, command.messageType);
            Assert.Equal("SAT01", command.clientLocalName);

            // Assert.Throws matches the exact type, so a topic from another network must throw a
            // plain Exception and not a subclass.
            Assert.Throws<Exception>(() => TopicTree.parseTopic("pririro/sat/commands/OutraRede/Jeremias/x/y"));
        }

        [Fact]
        public void PririroMessageRoundTripsThroughXml()
        {
            var serializer = new XmlSerializer(typeof(PririroMessage));
            foreach (object item in new object[] { new AtivarSATRequest("000001", 1, CODE, CNPJ, 35, ActivationCertificateTypeGUI.ACSAT),
                                                   new ResponseMessage { statusCode = 7, parameter = new[] { "a", "b" } } })
            {
                var action = new ActivationSoftware.SatServices.SatRemote.Action();
                // Each message gets a fresh random id, so the check below shows that the id
                // survives the round trip.
                action.generateRandomId();
                action.Item = item;
                var writer = new StringWriter();
                serializer.Serialize(writer, new PririroMessageBuilder().action(action).build());
                var back = (PririroMessage)serializer.Deserialize(new StringReader(writer.ToString()));
                Assert.Equal(action.messageID, back.action.messageID);
                // Assert.IsType checks the exact runtime type, so both the request and the
                // response must deserialize back into their own classes.
                Assert.IsType(item.GetType(), back.action.Item);
            }
        }
    }
}
