// Stand-in for the M2Mqtt MQTT client library (uPLibrary.Networking.M2Mqtt): only the members that
// ActivationSoftware and the remote agent stand-in call. The MQTT work is handed on to Debian's
// libmosquitto1 through P/Invoke.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    /// <summary>
    /// M2Mqtt's enum also lists SSL and TLS versions; this stub defines only None.
    /// </summary>
    public enum MqttSslProtocols { None }

    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event ConnectionClosedEventHandler ConnectionClosed;

        public bool IsConnected { get; private set; }

        private readonly string host;
        private readonly int port;
        private IntPtr mosq = IntPtr.Zero;
        private readonly ManualResetEvent connAck = new ManualResetEvent(false);
        private int connAckCode = -1;
        // Kept in fields so the native library never calls a collected delegate.
        private readonly Native.ConnectCallback onConnect;
        private readonly Native.DisconnectCallback onDisconnect;
        private readonly Native.MessageCallback onMessage;

        static MqttClient()
        {
            Native.mosquitto_lib_init();
        }

        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert, X509Certificate clientCert, MqttSslProtocols sslProtocol)
        {
            // M2Mqtt opens a TLS connection when secure is true; this stub throws
            // NotSupportedException instead.
            if (secure)
                throw new NotSupportedException("TLS is not supported by this stand-in");
            host = brokerHostName;
            port = brokerPort;
            onConnect = (m, obj, rc) => { connAckCode = rc; IsConnected = rc == 0; connAck.Set(); };
            onDisconnect = (m, obj, rc) => guard(() => { bool was = IsConnected; IsConnected = false; if (was) ConnectionClosed?.Invoke(this, EventArgs.Empty); });
            onMessage = (m, obj, msgPtr) => guard(() => deliver(msgPtr));
        }

        /// <summary>
        /// Runs a handler called from libmosquitto's thread: an exception must not cross back
        /// into native code, where it would abort the process.
        /// </summary>
        private static void guard(System.Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("M2Mqtt: " + e);
            }
        }

        /// <summary>
        /// M2Mqtt returns the broker's CONNACK code, including when the broker refuses; this stub
        /// returns 0 only on acceptance and throws MqttConnectionException on a refusal or when no
        /// CONNACK arrives within ten seconds.
        /// </summary>
        public byte Connect(string clientId, string username, string password, bool willRetain, byte willQosLevel, bool willFlag, string willTopic, string willMessage, bool cleanSession, ushort keepAlivePeriod)
        {
            mosq = Native.mosquitto_new(clientId, cleanSession, IntPtr.Zero);
            if (mosq == IntPtr.Zero)
                throw new MqttConnectionException("mosquitto_new failed", null);
            Native.mosquitto_connect_callback_set(mosq, onConnect);
            Native.mosquitto_disconnect_callback_set(mosq, onDisconnect);
            Native.mosquitto_message_callback_set(mosq, onMessage);
            if (username != null)
                Native.mosquitto_username_pw_set(mosq, username, password);
            if (willFlag)
            {
                byte[] will = System.Text.Encoding.UTF8.GetBytes(willMessage ?? "");
                Native.mosquitto_will_set(mosq, willTopic, will.Length, will, willQosLevel, willRetain);
            }

            int rc = Native.mosquitto_connect(mosq, host, port, keepAlivePeriod);
            if (rc != 0)
            {
                release();
                throw new MqttConnectionException("Não foi possível conectar ao broker " + host + ":" + port + " (" + rc + ")", null);
            }
            Native.mosquitto_loop_start(mosq);
            if (!connAck.WaitOne(TimeSpan.FromSeconds(10)) || connAckCode != 0)
            {
                release();
                throw new MqttConnectionException("O broker " + host + ":" + port + " recusou a conexão (" + connAckCode + ")", null);
            }
            return 0;
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            int mid = 0;
            // M2Mqtt sends all topics in one SUBSCRIBE and returns that message's id; this stub
            // subscribes topic by topic, ignores each call's result and returns the last id.
            for (int i = 0; i < topics.Length; i++)
                Native.mosquitto_subscribe(mosq, out mid, topics[i], qosLevels[i]);
            return (ushort)mid;
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            int mid;
            int rc = Native.mosquitto_publish(mosq, out mid, topic, message.Length, message, qosLevel, retain);
            if (rc != 0)
                throw new MqttCommunicationException("Falha ao publicar em " + topic + " (" + rc + ")");
            return (ushort)mid;
        }

        public void Disconnect()
        {
            bool was = IsConnected;
            IsConnected = false;
            Native.mosquitto_disconnect(mosq);
            release();
            if (was)
                ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }

        private void release()
        {
            if (mosq == IntPtr.Zero)
                return;
            Native.mosquitto_loop_stop(mosq, true);
            Native.mosquitto_destroy(mosq);
            mosq = IntPtr.Zero;
        }

        private void deliver(IntPtr msgPtr)
        {
            Native.MosquittoMessage msg = (Native.MosquittoMessage)Marshal.PtrToStructure(msgPtr, typeof(Native.MosquittoMessage));
            byte[] payload = new byte[msg.payloadlen];
            if (msg.payloadlen > 0)
                Marshal.Copy(msg.payload, payload, 0, msg.payloadlen);
            string topic = Native.Utf8(msg.topic);
            MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(topic, payload));
        }
    }

    internal static class Native
    {
        private const string LIB = "libmosquitto.so.1";

        [StructLayout(LayoutKind.Sequential)]
        public struct MosquittoMessage
        {
            public int mid;
            public IntPtr topic;
            public IntPtr payload;
            public int payloadlen;
            public int qos;
            public byte retain;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ConnectCallback(IntPtr mosq, IntPtr obj, int rc);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DisconnectCallback(IntPtr mosq, IntPtr obj, int rc);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void MessageCallback(IntPtr mosq, IntPtr obj, IntPtr message);

        [DllImport(LIB)] public static extern int mosquitto_lib_init();
        [DllImport(LIB)] public static extern IntPtr mosquitto_new(string id, [MarshalAs(UnmanagedType.I1)] bool cleanSession, IntPtr obj);
        [DllImport(LIB)] public static extern void mosquitto_destroy(IntPtr mosq);
        [DllImport(LIB)] public static extern int mosquitto_username_pw_set(IntPtr mosq, string username, string password);
        [DllImport(LIB)] public static extern int mosquitto_will_set(IntPtr mosq, string topic, int payloadlen, byte[] payload, int qos, [MarshalAs(UnmanagedType.I1)] bool retain);
        [DllImport(LIB)] public static extern int mosquitto_connect(IntPtr mosq, string host, int port, int keepalive);
        [DllImport(LIB)] public static extern int mosquitto_disconnect(IntPtr mosq);
        [DllImport(LIB)] public static extern int mosquitto_loop_start(IntPtr mosq);
        [DllImport(LIB)] public static extern int mosquitto_loop_stop(IntPtr mosq, [MarshalAs(UnmanagedType.I1)] bool force);
        [DllImport(LIB)] public static extern int mosquitto_subscribe(IntPtr mosq, out int mid, string sub, int qos);
        [DllImport(LIB)] public static extern int mosquitto_publish(IntPtr mosq, out int mid, string topic, int payloadlen, byte[] payload, int qos, [MarshalAs(UnmanagedType.I1)] bool retain);
        [DllImport(LIB)] public static extern void mosquitto_connect_callback_set(IntPtr mosq, ConnectCallback cb);
        [DllImport(LIB)] public static extern void mosquitto_disconnect_callback_set(IntPtr mosq, DisconnectCallback cb);
        [DllImport(LIB)] public static extern void mosquitto_message_callback_set(IntPtr mosq, MessageCallback cb);

        public static string Utf8(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            int len = 0;
            while (Marshal.ReadByte(p, len) != 0) len++;
            byte[] bytes = new byte[len];
            Marshal.Copy(p, bytes, 0, len);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public abstract class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
        public const byte QOS_LEVEL_AT_LEAST_ONCE = 0x01;
        public const byte QOS_LEVEL_EXACTLY_ONCE = 0x02;
    }

    public class MqttMsgPublishEventArgs : EventArgs
    {
        public string Topic { get; private set; }
        public byte[] Message { get; private set; }

        public MqttMsgPublishEventArgs(string topic, byte[] message)
        {
            Topic = topic;
            Message = message;
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Exceptions
{
    public class MqttConnectionException : Exception
    {
        public MqttConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MqttCommunicationException : Exception
    {
        public MqttCommunicationException(string message) : base(message) { }
    }
}
