/*
 * Builds MQTT topic strings by joining segments with "/" under a fixed prefix, and parses incoming
 * topics back into MqttTopicInfo. Network, local and target names are read from the
 * MqttConnectionSettings singleton on every call, so each topic reflects the current settings.
 * Client-type segments are RemoteService.ClientType names. Subscription topics put the MQTT
 * single-level wildcard "+" where any value is accepted. parseTopic tries a status pattern and a
 * commands pattern built from the same segments, so both directions stay consistent.
 */
using System;
using System.Text.RegularExpressions;
using ActivationSoftware.SatServices.SatRemote;

namespace ActivationSoftware.SatServices.MqttService
{
    class TopicTree
    {
        //Prefixo padrão para o nosso mqtt server
        private static readonly string MQTT_TOPIC_PREFFIX = "pririro/sat";

        /// <summary>
        /// Second topic level, which separates status traffic from command traffic.
        /// </summary>
        private static readonly string MQTT_STATUS_TOPIC  = "status";
        private static readonly string MQTT_COMMANDS_TOPIC = "commands";

        /// <summary>
        /// Status topics of every ActivationSoftware client on this network, for any local name.
        /// </summary>
        public static string getSubLastWillTopic()
        {
            return createTopic(MQTT_TOPIC_PREFFIX,
                               MQTT_STATUS_TOPIC,
                               MqttConnectionSettings.getInstance().networkName,
                               RemoteService.ClientType.ActivationSoftware.ToString(),
                               "+"
                               );
        }

        /// <summary>
        /// Status topics from every client type and every local name on this network.
        /// </summary>
        public static string getSubStatusTopic()
        {
            return createTopic(MQTT_TOPIC_PREFFIX,
                               MQTT_STATUS_TOPIC,
                               MqttConnectionSettings.getInstance().networkName,
                               "+",
                               "+"
                               );
        }
        
        /// <summary>
        /// The topic this instance publishes its own status on, ending with its local name.
        /// </summary>
        public static string getPubStatusTopic()
        {
            return createTopic(MQTT_TOPIC_PREFFIX,
                               MQTT_STATUS_TOPIC,
                               MqttConnectionSettings.getInstance().networkName,
                               RemoteService.ClientType.ActivationSoftware.ToString(),
                               MqttConnectionSettings.getInstance().localName
                               );
        }

        //Retorna o tópico usado pelo activation para monitortar todas as mensagens
        //enviadas pelos jeremias ( comandos ) e monitoradores ( monitoramento );
        public static string getSubMessagesTopic()
        {
            // Example: with network "net1" and local name "loja", this gives
            // "pririro/sat/commands/net1/Jeremias/loja/+", so the last level holds the sender's
            // name.
            return createTopic(MQTT_TOPIC_PREFFIX,
                               MQTT_COMMANDS_TOPIC,
                               MqttConnectionSettings.getInstance().networkName,
                               RemoteService.ClientType.Jeremias.ToString(),
                               MqttConnectionSettings.getInstance().localName,
                               "+"
                               );
        }

        //Retorna o tópico usado pelo ActivationSoftware para enviar mensagens :>
        public static string getPubMessagesTopic()
        {
            // Addressed to targetLocalName, with this instance's localName as the last level,
            // mirroring the layout that getSubMessagesTopic subscribes to.
            return createTopic(MQTT_TOPIC_PREFFIX,
                               MQTT_COMMANDS_TOPIC,
                               MqttConnectionSettings.getInstance().networkName,
                               RemoteService.ClientType.ActivationSoftware.ToString(),
                               MqttConnectionSettings.getInstance().targetLocalName,
                               MqttConnectionSettings.getInstance().localName
                               );
        }

        /// <summary>
        /// Segments are joined as given. A segment that contains "/" adds extra topic levels.
        /// </summary>
        private static string createTopic(params string[] values)
        {
            return String.Join("/", values);
        }

        /// <summary>
        /// Builds a regex alternation of every ClientType name, for example "A|B|C", to use as a
        /// capture group.
        /// </summary>
        private static string joinMqttClientsRegex()
        {

          return String.Join("|", Enum.GetNames(typeof(RemoteService.ClientType)));
        }

        public static MqttTopicInfo parseTopic(string topic)
        {
            // Group 1 is the client type. Group 2 is everything after it, meaning the publisher's
            // local name.
            Regex reSatStatusTopic = new Regex("^" + createTopic(MQTT_TOPIC_PREFFIX,
                                                                 MQTT_STATUS_TOPIC,
                                                                 MqttConnectionSettings.getInstance().networkName,
                                                                 "(" + joinMqttClientsRegex() + ")",
                                                                 "(.*)$"
                                                                 )
                                              );

            // Matches only commands addressed to this instance's localName. Group 2 captures the
            // trailing sender segment. Example: ".../commands/net1/Jeremias/loja/caixa2" gives
            // "Jeremias" and "caixa2".
            Regex reSatCommandsTopic = new Regex("^" + createTopic(MQTT_TOPIC_PREFFIX,
                                                                   MQTT_COMMANDS_TOPIC,
                                                                   MqttConnectionSettings.getInstance().networkName,
                                                                   "(" + joinMqttClientsRegex() + ")",
                                                                   MqttConnectionSettings.getInstance().localName,
                                                                   "(.*)"
                                                                   )
                                                );

            Match m1 = reSatStatusTopic.Match(topic);
            Match m2 = reSatCommandsTopic.Match(topic);

            // A topic from another prefix, another network, an unknown client type or, for
            // commands, another target name matches neither pattern.
            if(!m1.Success && !m2.Success)
                throw new Exception("Tópico Inválido: [ " + topic + "]");
        
            MqttTopicInfo.MessageTopicType messageType;
            RemoteService.ClientType clientType;
            string localName = m1.Success ? m1.Groups[2].Value : m2.Groups[2].Value;

            // The status pattern is checked first, so it wins if both patterns match.
            if(m1.Success)
            {
                messageType   = MqttTopicInfo.MessageTopicType.STATUS;
                clientType    = RemoteService.getClientTypeFromString(m1.Groups[1].Value);
            } else
            {
                messageType   = MqttTopicInfo.MessageTopicType.COMMUNICATION;
                clientType    = RemoteService.getClientTypeFromString(m2.Groups[1].Value);
            }
            

            return new MqttTopicInfo(clientType, localName, messageType);
        }
    }

    /// <summary>
    /// Immutable result of parseTopic. clientLocalName is the publisher's name for STATUS and the
    /// sender segment for COMMUNICATION.
    /// </summary>
    class MqttTopicInfo
    {
        public enum MessageTopicType { STATUS, COMMUNICATION }

        public RemoteService.ClientType clientType { get; private set; }
        public string clientLocalName { get; private set; }
        public MessageTopicType messageType { get; private set; }

        public MqttTopicInfo(RemoteService.ClientType clientType, string localName, MessageTopicType messageTopicType)
        {
            this.clientType = clientType;
            this.clientLocalName = localName;
            this.messageType = messageTopicType;
        }
    }
}
