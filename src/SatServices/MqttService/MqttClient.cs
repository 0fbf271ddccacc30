/*
 * Describes the last-will settings of an MQTT connection and holds shared MQTT constants.
 * LastWillWrapper has a private constructor, so lastWillNull is the only way to get one. It
 * returns a disabled will: not retained, QoS at-most-once, flag off, and no topic or message.
 * MqttConstants keeps the alive and dead message texts, the keep-alive interval and a status code,
 * all internal.
 */
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using uPLibrary.Networking.M2Mqtt.Exceptions;

using log4net;


namespace ActivationSoftware.SatServices.MqttService
{
    public class LastWillWrapper
    {
        public bool willRetain { get; private set; }
        public byte willQosLevel { get; private set; }
        public bool willFlag { get; private set; }
        public string willTopic { get; private set; }
        public string willMessage { get; private set; }

        private LastWillWrapper()
        { }

        public static LastWillWrapper lastWillNull()
        {
            LastWillWrapper lastWill = new LastWillWrapper();
            lastWill.willRetain = false;
            lastWill.willQosLevel = MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE;
            lastWill.willFlag = false;
            lastWill.willTopic = null;
            lastWill.willMessage = null;

            return lastWill;
        }
    }
    
    public class MqttConstants
    {
        internal readonly static string MQTT_ALIVE_MESSAGE = "IAmAlive";
        internal readonly static string MQTT_DEAD_MESSAGE = "IAmDead";
        internal const int MQTT_KEEP_ALIVE_INTERVAL = 10;
        internal const int STATUS_CODE_DLL_NAO_ENCONTRADA = 9988;
    }

}
