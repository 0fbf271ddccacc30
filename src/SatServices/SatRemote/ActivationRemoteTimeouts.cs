/*
 * Loads a set of named timeout values for remote operations from an XML file in the app data
 * directory and hands them out through one lazily created shared instance. The private constructor
 * tries PririroRemoteTimeout.restore on that file. When restore throws for any reason, it builds
 * the defaults set in the PririroRemoteTimeout constructor and writes them out, so the next run
 * finds a file. Every value is kept as a string, so callers convert it before use.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using ActivationSoftware.Utils;
using log4net;

namespace ActivationSoftware.SatServices.SatRemote {
    public class ActivationRemoteTimeouts {
        /// <summary>
        /// Resolved once, when the type is first used; restore and save both use this path.
        /// </summary>
        private static string FILE_LOCATION = FileUtils.getPathInAppdataDirectory("remote_timeouts.xml");

        static ActivationRemoteTimeouts internalInstance = null;

        protected PririroRemoteTimeout pririroRemoteTimeout { get; private set; }
        public TimeoutsRemotos Timeouts { get { return pririroRemoteTimeout.TimeoutsRemotos; } private set { } }

        /// <summary>
        /// Built on first read. If the constructor throws, for instance because the default file
        /// cannot be written, internalInstance stays null and the next read tries again.
        /// </summary>
        public static ActivationRemoteTimeouts Instance { get { if (internalInstance == null) internalInstance = new ActivationRemoteTimeouts(); return internalInstance; } private set { internalInstance = value; } }

        private ActivationRemoteTimeouts() {
            try {
                pririroRemoteTimeout = PririroRemoteTimeout.restore(FILE_LOCATION);
            } catch (Exception) {
                // Any exception from restore lands here, not only a missing file, so a damaged
                // file is replaced by the defaults. An exception from save is not caught and
                // leaves the constructor.
                pririroRemoteTimeout = new PririroRemoteTimeout();
                pririroRemoteTimeout.save(FILE_LOCATION);
            }
        }

        [XmlRoot(ElementName = "pririro")]
        public class PririroRemoteTimeout {

            [XmlElement(ElementName = "TimeoutsRemotos")]
            public TimeoutsRemotos TimeoutsRemotos { get; set; }

            /// <summary>
            /// XmlSerializer runs this constructor before reading, so these defaults survive only
            /// where the XML leaves them alone. With no TimeoutsRemotos element, all sixteen
            /// defaults stay. If that element is present, the serializer assigns a fresh
            /// TimeoutsRemotos, whose constructor sets nothing, so any child element missing from
            /// it reads as null.
            /// </summary>
            public PririroRemoteTimeout() {
                TimeoutsRemotos = new TimeoutsRemotos();
                TimeoutsRemotos.Ativacao = "1800000";
                TimeoutsRemotos.Icp_brasil = "600000";
                TimeoutsRemotos.Consultar_sat = "10000";
                TimeoutsRemotos.Associar_assinatura = "40000";
                TimeoutsRemotos.Consultar_sessao = "40000";
                TimeoutsRemotos.Consultar_sessao_fiscal = "20000";
                TimeoutsRemotos.Trocar_codigo_ativacao = "40000";
                TimeoutsRemotos.Bloquear_sat = "1200000";
                TimeoutsRemotos.Desbloquear_sat = "80000";
                TimeoutsRemotos.Extrair_logs = "180000";
                TimeoutsRemotos.Atualizar_sat = "3600000";
                TimeoutsRemotos.Configurar_rede = "120000";
                TimeoutsRemotos.Enviar_venda = "10000";
                TimeoutsRemotos.Cancelar_venda = "40000";
                TimeoutsRemotos.Teste_fim_a_fim = "40000";
                TimeoutsRemotos.Consultar_status = "20000";
            }

            /// <summary>
            /// Throws if the file is missing or cannot be opened. Deserialize throws
            /// InvalidOperationException if the XML does not match the pririro root. The
            /// constructor catches both.
            /// </summary>
            internal static PririroRemoteTimeout restore(string fileLocation) {
                XmlSerializer xs = new XmlSerializer(typeof(PririroRemoteTimeout));
                using (StreamReader reader = new StreamReader(fileLocation)) {
                    return (PririroRemoteTimeout)xs.Deserialize(reader);
                }
            }
            
            /// <summary>
            /// StreamWriter creates or truncates the file, and disposing it at the end of the using
            /// block flushes the XML before the method returns.
            /// </summary>
            public void save(string fileLocation) {
                XmlSerializer xs = new XmlSerializer(typeof(PririroRemoteTimeout));
                using (StreamWriter writer = new StreamWriter(fileLocation)) {
                    xs.Serialize(writer, this);
                }
            }
        }
        /// <summary>
        /// Sixteen string properties, one XML element each. A property can be renamed without
        /// changing the file format. Changing an ElementName makes existing files read that value
        /// as null.
        /// </summary>
        [XmlRoot(ElementName = "TimeoutsRemotos")]
        public class TimeoutsRemotos {

            [XmlElement(ElementName = "associar_assinatura")]
            public string Associar_assinatura { get; set; }
            [XmlElement(ElementName = "ativacao")]
            public string Ativacao { get; set; }
            [XmlElement(ElementName = "atualizar_sat")]
            public string Atualizar_sat { get; set; }
            [XmlElement(ElementName = "bloquear_sat")]
            public string Bloquear_sat { get; set; }
            [XmlElement(ElementName = "cancelar_venda")]
            public string Cancelar_venda { get; set; }
            [XmlElement(ElementName = "configurar_rede")]
            public string Configurar_rede { get; set; }
            [XmlElement(ElementName = "consultar_sat")]
            public string Consultar_sat { get; set; }
            [XmlElement(ElementName = "consultar_sessao")]
            public string Consultar_sessao { get; set; }
            [XmlElement(ElementName = "consultar_sessao_fiscal")]
            public string Consultar_sessao_fiscal { get; set; }
            [XmlElement(ElementName = "consultar_status")]
            public string Consultar_status { get; set; }
            [XmlElement(ElementName = "desbloquear_sat")]
            public string Desbloquear_sat { get; set; }
            [XmlElement(ElementName = "enviar_venda")]
            public string Enviar_venda { get; set; }
            [XmlElement(ElementName = "extrair_logs")]
            public string Extrair_logs { get; set; }
            [XmlElement(ElementName = "icp_brasil")]
            public string Icp_brasil { get; set; }
            [XmlElement(ElementName = "teste_fim_a_fim")]
            public string Teste_fim_a_fim { get; set; }
            [XmlElement(ElementName = "trocar_codigo_ativacao")]
            public string Trocar_codigo_ativacao { get; set; }
        }


    }
}
