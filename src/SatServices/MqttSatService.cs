/*
 * Runs the S@T commands over an MQTT broker as a request/response exchange. Each do* method wraps
 * a request in a PririroMessage, sends it through syncSend with a per-command timeout read from
 * ActivationRemoteTimeouts, and turns the reply into display pairs in process. Incoming broker
 * traffic enters through mqttClient_MqttMsgPublishReceived and dispatchMqttMessage: status topics
 * drive client connect/disconnect notifications, and other topics are deserialized from XML and
 * handed to notifyListeners. startService must run before publish or connectToSat, since it
 * creates mqttClient and subscribes only to the status topic; connectToSat adds the messages
 * topic.
 */
using log4net;
using System;
using System.Collections.Generic;
using ActivationSoftware.Utils;
using ActivationSoftware.SatServices.SatRemote;
using System.Xml.Serialization;
using System.IO;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using ActivationSoftware.SatServices.MqttService;

namespace ActivationSoftware.SatServices
{
    class MqttSatService : SynchronousRemoteService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Status code that marks a timed-out exchange; handleTimeout writes it into the reply and
        /// process checks for it first, before any other status handling.
        /// </summary>
        private const uint ERROR_TIMEOUT_CODE = Constants.PRIRIRO_MESSAGE_TIMEOUT_CODE;

        /// <summary>
        /// Maps a response status code to a handler that builds the result pairs itself; status
        /// codes not in the map fall back to CommandsUtils.montarRetorno. Only the code registered
        /// in the constructor is present.
        /// </summary>
        private Dictionary<uint, Func<PririroMessage, List<PelrizoPair>>> processMap;
        private MqttClient mqttClient;
        /// <summary>
        /// Receivers of client connect/disconnect events raised from status-topic messages.
        /// </summary>
        private List<MqttNewClientConnection> connectionListeners;

        public MqttSatService()
            : base("REMOTO")
        {
            processMap = new Dictionary<uint, Func<PririroMessage, List<PelrizoPair>>>();
            processMap.Add(MqttConstants.STATUS_CODE_DLL_NAO_ENCONTRADA, handleDllNaoEncontrada);
            connectionListeners = new List<MqttNewClientConnection>();
        }

        /// <summary>
        /// Turns the response parameters into pairs by taking them two at a time as key and value;
        /// an odd trailing parameter becomes a pair with an empty key. For example ["a","b","c"]
        /// yields (a,b) and ("",c), and an empty array yields an empty list.
        /// </summary>
        public List<PelrizoPair> handleDllNaoEncontrada(PririroMessage message)
        {
            ResponseMessage response = message.action.Item as ResponseMessage;
            List<PelrizoPair> uiPelrizoPairs = new List<PelrizoPair>();

            for( int i = 0;i < response.parameter.Length; i++)
            {
                String param = response.parameter[i];
                if( (i+1) < response.parameter.Length )
                {
                    // The pre-increment consumes the value element, so the loop's own i++ then
                    // moves to the next key.
                    uiPelrizoPairs.Add(new PelrizoPair(param, response.parameter[++i]));
                }else{
                    uiPelrizoPairs.Add(new PelrizoPair("", param));
                }
            }

            return uiPelrizoPairs;

        }

        /// <summary>
        /// Converts a millisecond count held in a string into a TimeSpan; Convert.ToInt32 throws
        /// FormatException for non-numeric text.
        /// </summary>
        private static TimeSpan millisTimeSpan(String millis)
        {
            return new TimeSpan(0, 0, 0, 0, Convert.ToInt32(millis));
        }


        /// <summary>
        /// Same sequence in every command here: build the request, wrap it in a message, read its
        /// timeout, block in syncSend for the reply, then convert the reply in process. The timeout
        /// passed to process is in whole seconds, truncated, so a configured "1500" is reported as
        /// 1 second.
        /// </summary>
        public override List<PelrizoPair> doConsultarSAT(string numberSession)
        {
            ActionBuilder ab = new ActionBuilder().request(new ConsultarSATRequest(numberSession));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Consultar_sat);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_CONSULTAR_SAT, (int)ts.TotalSeconds);
        }

        /// <summary>
        /// Chooses how to render a reply: a timeout status yields a fixed report with the timeout
        /// in seconds, the emitter's network and local names and the message ID; otherwise a
        /// handler from processMap is used when one matches the status code, else the generic
        /// montarRetorno formatting for the command.
        /// </summary>
        private List<PelrizoPair> process(PririroMessage pririroMessage, int command, int timeout)
        {
            if (ERROR_TIMEOUT_CODE == (pririroMessage.action.Item as ResponseMessage).statusCode)
            {
                return new List<PelrizoPair> { new PelrizoPair("Modo de Operação", "REMOTO"),
                                            new PelrizoPair("Tempo de Espera Expirado", "Nenhum retorno do S@T Remoto"),
                                            new PelrizoPair("Valor do Timeout", timeout + " segundos"),
                                            new PelrizoPair("Nome da Rede", pririroMessage.emitter.networkName),
                                            new PelrizoPair("Nome Local", pririroMessage.emitter.localName),
                                            new PelrizoPair("ID Mensagem", pririroMessage.action.messageID)};

            }else{
                ResponseMessage rm = (ResponseMessage)pririroMessage.action.Item;
                Func<PririroMessage, List<PelrizoPair>> func;
                if (!processMap.TryGetValue(rm.statusCode, out func))
                    return CommandsUtils.montarRetorno(command, rm.parameter);
                else
                    return func(pririroMessage);
            }
        }

        public override List<PelrizoPair> doConfigurarInterfaceDeRede(string numberSession, string codAct, string config)
        {
            
            ActionBuilder ab = new ActionBuilder().request(new ConfigurarRedeRequest(numberSession, codAct, config));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Configurar_rede);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_CONFIGURAR_REDE, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doTesteFimAFim(string numberSession, string codAtivacao, string dadosVenda)
        {
            ActionBuilder ab = new ActionBuilder().request(new TesteFimAFimRequest(numberSession, codAtivacao, dadosVenda));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Teste_fim_a_fim);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_TESTE_FIM_FIM, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doTrocarCodigoDeAtivacao(string numberSession, string codAtivacao, string opcao, string novoCodigo, string confNovoCodigo, ActivationSoftware.SatServices.SatRemote.ChangeActivationCodeTypeGUI codeTypeGUI)
        {
            ActionBuilder ab = new ActionBuilder().request(new TrocarCodigoDeAtivacaoRequest(numberSession, codAtivacao, opcao, novoCodigo, confNovoCodigo, codeTypeGUI));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Trocar_codigo_ativacao);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_TROCAR_CODIGO, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doExtrairLogs(string numberSession, string codAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new ExtrairLogRequest(numberSession, codAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Extrair_logs);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_EXTRAIR_LOGS, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doConsultarStatusOperacional(string numberSession, string codAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new ConsultarStatusRequest(numberSession, codAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Consultar_status);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_STATUS_OPERACIONAL, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doDesbloquearSAT(string numberSession, string codAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new DesbloquearSATRequest(numberSession, codAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Desbloquear_sat);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_DESBLOQUEAR_SAT, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doBloquearSAT(string numberSession, string codAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new BloquearSATRequest(numberSession, codAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Bloquear_sat);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_BLOQUEAR_SAT, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doAtualizarSoftwareSAT(string numberSession, string codAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new AtualizarSATRequest(numberSession, codAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Atualizar_sat);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_ATUALIZAR_SAT, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doConsultarNumeroSessao(string numberSession, string codigoAtivacao, string cNumeroSessao)
        {
            ActionBuilder ab = new ActionBuilder().request(new ConsultarNumeroSessaoRequest(numberSession, codigoAtivacao, cNumeroSessao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Consultar_sessao);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_CONSULTAR_NUMERO_SESSAO, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doConsultarUltimaSessaoFiscal(string numberSession, string codigoAtivacao)
        {
            ActionBuilder ab = new ActionBuilder().request(new ConsultarUltimaSessaoFiscalRequest(numberSession, codigoAtivacao));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Consultar_sessao_fiscal);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_CONSULTAR_ULTIMA_SESSAO_FISCAL, (int)ts.TotalSeconds);
        }

        public override List<PelrizoPair> doAssociarAssinatura(string numberSession, string codAtivacao, string cnpjValue, string assinaturaCnpj, ActivationSoftware.SatServices.SatRemote.AssociateCertificateGUI tipoCertificado)
        {
            ActionBuilder ab = new ActionBuilder().request(new AssociarAssinaturaRequest(numberSession, codAtivacao, cnpjValue, assinaturaCnpj, tipoCertificado));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Associar_assinatura);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_ASSOCIAR_ASSINATURA, (int)ts.TotalSeconds);

        }

        /// <summary>
        /// subComando and cuf are carried as ints into AtivarSATRequest; the Ativacao timeout sets
        /// how long syncSend waits.
        /// </summary>
        public override List<PelrizoPair> doAtivarSAT(string numberSession, int subComando, string codAtivacao, string cnpj, int cuf, ActivationSoftware.SatServices.SatRemote.ActivationCertificateTypeGUI certTypeGUI)
        {
            ActionBuilder ab = new ActionBuilder().request(new AtivarSATRequest(numberSession, subComando, codAtivacao, cnpj, cuf, certTypeGUI));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Ativacao);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_ATIVAR, (int)ts.TotalSeconds); 
        }

        public override List<PelrizoPair> doComunicarCertificadoICPBRASIL(string numberSession, string codAtivacao, string crt)
        {
            ActionBuilder ab = new ActionBuilder().request(new ComunicarCertificadoICPBrasilRequest(numberSession, codAtivacao, crt));
            PririroMessage msg = new PririroMessageBuilder().action(ab.build()).build();
            TimeSpan ts = millisTimeSpan(ActivationRemoteTimeouts.Instance.Timeouts.Icp_brasil);
            msg = syncSend(msg, ts);
            return process(msg, Constants.COMANDO_ICP_BRASIL, (int)ts.TotalSeconds);
        }

        /// <summary>
        /// Runs for each publish the broker delivers on a subscribed topic. The payload is decoded
        /// as UTF-8 and logged cut to 5000 characters so large XML bodies do not flood the log; the
        /// full text is still dispatched.
        /// </summary>
        void mqttClient_MqttMsgPublishReceived(object sender, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgPublishEventArgs e)
        {
            String ReceivedMessage = System.Text.Encoding.UTF8.GetString(e.Message);
            String recTopic = e.Topic;
            MqttConnectionSettings set = MqttConnectionSettings.getInstance();
            log.Info("Mensagem recebida no tópico: [" + recTopic + "]");
            log.Info("Mensagem: [" + StringUtils.trimToLength(ReceivedMessage, 5000) + "]");

            dispatchMqttMessage(recTopic, ReceivedMessage, set);
        }

        /// <summary>
        /// Routes by the message type parsed from the topic. A status message equal to the alive
        /// constant reports the client as connected; any other status payload reports it
        /// disconnected, and if that client is the configured target S@T the SAT connection state
        /// is dropped too. All other topics are treated as XML PririroMessage bodies.
        /// </summary>
        private void dispatchMqttMessage(String topic, String message, MqttConnectionSettings set)
        {

            MqttTopicInfo t = ActivationSoftware.SatServices.MqttService.TopicTree.parseTopic(topic);
            //Status message
            if (t.messageType == MqttTopicInfo.MessageTopicType.STATUS)
            {
                if (message == MqttConstants.MQTT_ALIVE_MESSAGE)
                    notifyConnected(t.clientType, t.clientLocalName);
                else {
                    notifyDisconnected(t.clientType, t.clientLocalName);
                    if( t.clientLocalName == set.targetLocalName)
                        disconnectFromSat();
                }
                
            }else{
                // A payload that fails XML deserialization is logged and discarded, so a malformed
                // message neither reaches listeners nor propagates out of the event handler.
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(PririroMessage));
                    PririroMessage bm = (PririroMessage)ser.Deserialize(new StringReader(message));
                    notifyListeners(bm);
                }
                catch (Exception e)
                {
                    log.Error("Mensagem Ignorada. Falha de Parsing! Causa: " + e.Message, e);
                }
            }
        }


        /// <summary>
        /// Builds a 15-character alphanumeric MQTT client ID, giving each connection a new
        /// identity.
        /// </summary>
        private static String generateRandomIdentifier()
        {
            return StringUtils.generateRandomStringFromPool("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ", 15);
        }

        /// <summary>
        /// Creates the client for the configured broker address and port without TLS, connects with
        /// a random client ID, no credentials, the given last-will settings, a clean session and
        /// the configured keep-alive, then attaches the event handlers and marks the service
        /// running. If Connect throws, no handlers are attached, remoteServiceRunning keeps its
        /// previous value and start listeners are not notified.
        /// </summary>
        private void createConnection(MqttService.LastWillWrapper lastWill)
        {
            MqttConnectionSettings set = MqttConnectionSettings.getInstance();

            mqttClient = new MqttClient(StringUtils.IpWithoutLeftZero(set.brokerIP), Convert.ToInt32(set.brokerPort), false, null, null, uPLibrary.Networking.M2Mqtt.MqttSslProtocols.None);
            mqttClient.Connect(generateRandomIdentifier(), null, null, lastWill.willRetain, lastWill.willQosLevel, lastWill.willFlag, lastWill.willTopic, lastWill.willMessage, true, 
                MqttConstants.MQTT_KEEP_ALIVE_INTERVAL);
            // Attaching handlers after Connect loses nothing: with a clean session the connection
            // starts with no subscriptions until subscribeToTopics is called.
            mqttClient.MqttMsgPublishReceived += mqttClient_MqttMsgPublishReceived;
            mqttClient.ConnectionClosed += mqttClient_ConnectionClosed;
            notifyStartService(set.networkName);
            remoteServiceRunning = true;
            log.Info("Conexão ao MQTT Broker realizada com sucesso");
        }

        /// <summary>
        /// Subscribes each topic with its own Subscribe call at QoS 1 (at least once); does nothing
        /// when no client has been created, so calling it before startService subscribes nothing.
        /// </summary>
        public void subscribeToTopics(params string[] topics)
        {
            if (mqttClient != null)
            {
                foreach (string t in topics)
                {
                    mqttClient.Subscribe(new string[] { t }, new byte[] { MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE });
                    log.Debug("Inscrição em Tópico MQTT: " + t);
                }
            }
        }

        /// <summary>
        /// Connects with an empty last will and listens only to client status topics; the messages
        /// topic is added by connectToSat, so command replies are not received until a SAT is
        /// connected.
        /// </summary>
        public override void startService()
        {
            createConnection(MqttService.LastWillWrapper.lastWillNull());
            subscribeToTopics( TopicTree.getSubStatusTopic());
            isConnectedToSAT = false;
            log.Info("Serviço remoto do software de ativação iniciado com sucesso");
        }

        /// <summary>
        /// Fires when the broker link closes. Stop listeners are notified only while the service is
        /// still marked running, which separates a broker-side drop from a stop requested through
        /// stopService.
        /// </summary>
        void mqttClient_ConnectionClosed(object sender, EventArgs e)
        {
            if( mqttClient != null && remoteServiceRunning)
                notifyStopService();
            log.Info("Desconexão inesperada do servidor remoto.");
        }

        public override void stopService()
        {
            // Cleared before Disconnect so that, if ConnectionClosed fires during the disconnect,
            // the handler sees the service as stopped and does not notify stop listeners a second
            // time.
            remoteServiceRunning = false;

            // Nothing is sent or notified when the client was never created or is already
            // disconnected.
            if (mqttClient != null && mqttClient.IsConnected)
            {
                log.Info("Desconectando MQTT");
                mqttClient.Disconnect();
                notifyStopService();
            }
            log.Info("Serviço remoto do software de ativação remoto encerrado com sucesso");
        }

        /// <summary>
        /// Serializes the message to XML and publishes it as UTF-8 on the outgoing messages topic
        /// with QoS 2 (exactly once) and without the retain flag, so the broker does not replay it
        /// to later subscribers. Requires startService to have created mqttClient.
        /// </summary>
        public override void publish(PririroMessage msg)
        {
            XmlSerializer ser = new XmlSerializer(typeof(PririroMessage));
            StringWriter sw = new StringWriter();
            ser.Serialize(sw, msg);

            String output = sw.ToString();
            String targetPublish = TopicTree.getPubMessagesTopic();
            log.Debug("Mensagem MQTT Publicada. Tópico: " + targetPublish + " Tamanho: " + output.Length);
            mqttClient.Publish(targetPublish, Encoding.UTF8.GetBytes(output), MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, false);
        }

        public void addConnectionListener(MqttNewClientConnection conListener)
        {
            connectionListeners.Add(conListener);
        }


        public void removeConnectionListener(MqttNewClientConnection conListener)
        {
            connectionListeners.Remove(conListener);
        }

        /// <summary>
        /// Listeners are called synchronously, in registration order, on the caller's thread.
        /// </summary>
        public void notifyConnected(ClientType clientType, String localName)
        {
            foreach(MqttNewClientConnection mncc in connectionListeners)
            {
                mncc.onNewClientConnect(clientType, localName);
            }
        }

        public void notifyDisconnected(ClientType clientType, String localName)
        {
            foreach (MqttNewClientConnection mncc in connectionListeners)
            {
                mncc.onNewClientDisconnect(clientType, localName);
            }
        }

        /// <summary>
        /// Marks the SAT as connected, starts receiving the messages topic and tells SAT-connection
        /// listeners, using the network name from the current settings.
        /// </summary>
        public override void connectToSat(String localName, String satRemote)
        {
            log.Info("Conectado ao S@T: LocalName: " + localName + " | satRemoto: " + satRemote);
            isConnectedToSAT = true;
            subscribeToTopics(ActivationSoftware.SatServices.MqttService.TopicTree.getSubMessagesTopic());
            notifyOnRemoteSATConnect(MqttConnectionSettings.getInstance().networkName, localName, satRemote);

        }

        /// <summary>
        /// Clears the connection flag and reports the local and target names taken from
        /// MqttConnectionSettings, not from the arguments of the preceding connectToSat.
        /// </summary>
        public override void disconnectFromSat()
        {
            isConnectedToSAT = false;
            MqttConnectionSettings set = MqttConnectionSettings.getInstance();
            log.Info("Desconectado do SAT: " + set.localName);
            notifyOnRemoteSATDisonnect(set.networkName, set.localName, set.targetLocalName);
        }

        /// <summary>
        /// Replaces the message's action item with a timeout response carrying ERROR_TIMEOUT_CODE,
        /// a description and the time limit as its only parameter; process recognizes that code and
        /// builds the timeout report instead of parsing parameters. The incoming message object is
        /// modified and returned, so its emitter and message ID stay available for that report.
        /// </summary>
        protected override PririroMessage handleTimeout(PririroMessage message, TimeSpan timeSpan)
        {
            ResponseMessage response = new ResponseMessage();
            response.statusCode = ERROR_TIMEOUT_CODE;
            response.description = "Tempo limite de espera esgotado.";
            response.parameter = new String[] { "Tempo limite de espera esgotado. Timeout: {" + timeSpan.ToString() + "}" };
            message.action.Item = response;
            return message;
        }
    }
}
