/*
 * Holds a broker address and port plus the network, local and serial names this program identifies
 * itself by, as one shared instance stored as JSON in the app data directory. getInstance loads it
 * on first use through deserialize, which substitutes generated defaults when loading fails in the
 * ways it handles. serialize writes the shared instance back. Defaults made during loading stay in
 * memory only until serialize is called.
 */
using ActivationSoftware.Utils;
using System;
using System.Runtime.Serialization;
using System.Security;
using System.IO;
using Newtonsoft.Json;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    class MqttConnectionSettings
    {
        private static readonly string SERIALIZATION_FILE = FileUtils.getPathInAppdataDirectory("mqttsettings.ser");

        public string brokerIP { get; set; }
        public string brokerPort { get; set; }
        public string networkName { get; set; }
        public string localName { get; set; }
        public string serialNumber { get; set; }

        public string targetLocalName { get; set; }

        static MqttConnectionSettings instance;
        /// <summary>
        /// Loads on the first call. deserialize returns null for an exception outside the kinds it
        /// handles; instance then stays null, that null is returned, and the next call tries again.
        /// </summary>
        public static MqttConnectionSettings getInstance() {
            if (instance == null)
            {
                instance = deserialize();
            }

            return instance;

        }

        /// <summary>
        /// Each call produces new identity values. localName gets a suffix from 0 to 99, and
        /// serialNumber appends the current UTC time, formatted by the current culture, and a
        /// non-negative random int. Json.NET also runs this constructor before filling in fields,
        /// so a property absent from the file keeps these generated values.
        /// </summary>
        private MqttConnectionSettings()
        {
            brokerIP = "127.000.000.001";
            brokerPort = "1883";
            Random rnd = new Random();
            networkName = "ASNetwork17";
            localName = "ASLocalName" + rnd.Next(100);
            var softwareName = "ACTIVATIONSOFTWARE - ";
            
            serialNumber = softwareName + DateTime.Now.ToUniversalTime().ToString() + rnd.Next();
        }

        public void serialize() {
            Stream openFileStream = null;

            try
            {
                openFileStream = File.Open(SERIALIZATION_FILE, FileMode.Create, FileAccess.Write);

                // The writer is never disposed, so Flush is what pushes the JSON into the stream
                // before the finally block closes it; without it the file could be left empty.
                StreamWriter writer = new StreamWriter(openFileStream);
                writer.Write(JsonConvert.SerializeObject(instance));
                writer.Flush();

            }
            catch (Exception ex)
            {
                // Only these four kinds are swallowed. Others, such as UnauthorizedAccessException
                // or DirectoryNotFoundException, reach the caller.
                if (!(ex is FileNotFoundException) && !(ex is SerializationException) && !(ex is JsonException) && !(ex is SecurityException))
                {
                    throw;
                }
            }
            finally
            {
                if (openFileStream != null)
                {
                    openFileStream.Dispose();
                }
            }

        }

        public static MqttConnectionSettings deserialize()
        {
            MqttConnectionSettings mqttSettings = null;
            Stream openFileStream = null;
            try
            {
                openFileStream = File.OpenRead(SERIALIZATION_FILE);

                StreamReader reader = new StreamReader(openFileStream);
                JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
                // The only constructor is private, and Json.NET does not use it without this
                // setting.
                jsonSettings.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
                mqttSettings = JsonConvert.DeserializeObject<MqttConnectionSettings>(reader.ReadToEnd(), jsonSettings);
                // A file holding the JSON literal null deserializes to null, which is replaced
                // with defaults here.
                if (mqttSettings == null)
                {
                    mqttSettings = new MqttConnectionSettings();
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be opened or read (missing file or folder, denied, locked) or
                // parsed gives the defaults. Any other exception leaves mqttSettings null.
                if (ex is IOException || ex is UnauthorizedAccessException || ex is SerializationException || ex is JsonException)
                {
                    mqttSettings = new MqttConnectionSettings();
                }

            } finally
            {
                if (openFileStream != null) {
                    openFileStream.Dispose();
                }
            }
            
            return mqttSettings;
        }

    }

}
