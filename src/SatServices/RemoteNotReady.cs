/*
 * Stands in for the remote service when no S@T connection is configured: every command returns the
 * same not-configured report, and the lifecycle, publish and connection methods do nothing.
 * Because startService never sets remoteServiceRunning, isRunning reports false and no listener is
 * ever notified.
 */
using ActivationSoftware.Utils;
using System.Collections.Generic;

namespace ActivationSoftware.SatServices
{
    class RemoteNotReady : RemoteService
    {

        /// <summary>
        /// A getter rather than a field: each access builds a new list and rereads
        /// MqttConnectionSettings, so the report shows the current network name, broker IP and
        /// port, and a caller that edits the returned list does not affect later calls. The pair of
        /// empty strings separates the settings rows from the instruction row.
        /// </summary>
        public static List<PelrizoPair> notConfigured { get { return new List<PelrizoPair>{
            new PelrizoPair("Modo de Operação", "REMOTO (S@T Não conectado)"),
            new PelrizoPair("Nome da Rede", SatRemote.MqttConnectionSettings.getInstance().networkName),
            new PelrizoPair("IP Servidor", SatRemote.MqttConnectionSettings.getInstance().brokerIP),
            new PelrizoPair("Porta Servidor", SatRemote.MqttConnectionSettings.getInstance().brokerPort),
            new PelrizoPair("",""),
            new PelrizoPair("Conecte ao S@T", "Configuração Remota -> Configurar")
        }; } }

        public RemoteNotReady()
            : base("Remoto não Configurado")
        { }

        /// <summary>
        /// Ignores its arguments; the same holds for every other command override below.
        /// </summary>
        public override List<PelrizoPair> doConsultarSAT(string numberSession)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doConfigurarInterfaceDeRede(string numberSession, string codAct, string config)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doTesteFimAFim(string numberSession, string codAtivacao, string dadosVenda)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doTrocarCodigoDeAtivacao(string numberSession, string codAtivacao, string opcao, string novoCodigo, string confNovoCodigo, SatRemote.ChangeActivationCodeTypeGUI codeTypeGUI)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doExtrairLogs(string numberSession, string codAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doConsultarStatusOperacional(string numberSession, string codAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doDesbloquearSAT(string numberSession, string codAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doBloquearSAT(string numberSession, string codAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doAtualizarSoftwareSAT(string numberSession, string codAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doConsultarNumeroSessao(string numberSession, string codigoAtivacao, string cNumeroSessao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doConsultarUltimaSessaoFiscal(string numberSession, string codigoAtivacao)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doAssociarAssinatura(string numberSession, string codAtivacao, string cnpjValue, string assinaturaCnpj, SatRemote.AssociateCertificateGUI tipoCertificado)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doAtivarSAT(string numberSession, int subComando, string codAtivacao, string cnpj, int cuf, SatRemote.ActivationCertificateTypeGUI certTypeGUI)
        {
            return notConfigured;
        }

        public override List<PelrizoPair> doComunicarCertificadoICPBRASIL(string numberSession, string codAtivacao, string crt)
        {
            return notConfigured;
        }

        /// <summary>
        /// Leaves the service not running; there is no broker connection to open.
        /// </summary>
        public override void startService()
        {
            
        }

        public override void stopService()
        {
        }

        /// <summary>
        /// Drops the message; nothing is sent.
        /// </summary>
        public override void publish(SatRemote.PririroMessage msg)
        {
            
        }

        /// <summary>
        /// Leaves isConnectedToSAT at its default false.
        /// </summary>
        public override void connectToSat(string localName, string satRemote)
        {
        }

        /// <summary>
        /// There is no connection state to clear.
        /// </summary>
        public override void disconnectFromSat()
        {
        }
    }
}
