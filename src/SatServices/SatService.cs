/*
 * Declares the contract every SAT service implements: one method per S@T command, each taking the
 * session number and the command's arguments and returning its result as a list of PelrizoPair
 * display pairs.
 */
using System;
using System.Collections.Generic;
using System.Management;
using ActivationSoftware.Utils;
using log4net;
using ActivationSoftware.SatServices.SatRemote;
using System.Xml.Serialization;
using System.Reflection;
using System.Net.Sockets;
using ActivationSoftware.SatServices.MqttService;
using System.Timers;
namespace ActivationSoftware.SatServices
{
    abstract partial class SatService
    {
        /// <summary>
        /// The logger is named after SatService, since GetCurrentMethod runs in this class's static
        /// initializer; a subclass that declares its own static log, as MqttSatService does, hides
        /// this one inside that subclass.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every command receives numberSession first; the remaining parameters are the command's
        /// own inputs.
        /// </summary>
        public abstract List<PelrizoPair> doConsultarSAT(string numberSession);

        public abstract List<PelrizoPair> doConfigurarInterfaceDeRede(string numberSession, string codAct, string config);

        public abstract List<PelrizoPair> doTesteFimAFim(string numberSession, string codAtivacao, string dadosVenda);

        public abstract List<PelrizoPair> doTrocarCodigoDeAtivacao(string numberSession, string codAtivacao, string opcao, string novoCodigo, string confNovoCodigo, ActivationSoftware.SatServices.SatRemote.ChangeActivationCodeTypeGUI codeTypeGUI);

        public abstract List<PelrizoPair> doExtrairLogs(string numberSession, string codAtivacao);

        public abstract List<PelrizoPair> doConsultarStatusOperacional(string numberSession, string codAtivacao);

        public abstract List<PelrizoPair> doDesbloquearSAT(string numberSession, string codAtivacao);

        public abstract List<PelrizoPair> doBloquearSAT(string numberSession, string codAtivacao);

        public abstract List<PelrizoPair> doAtualizarSoftwareSAT(string numberSession, string codAtivacao);

        public abstract List<PelrizoPair> doConsultarNumeroSessao(string numberSession, string codigoAtivacao, string cNumeroSessao);

        public abstract List<PelrizoPair> doConsultarUltimaSessaoFiscal(string numberSession, string codigoAtivacao);

        public abstract List<PelrizoPair> doAssociarAssinatura(string numberSession, string codAtivacao, string cnpjValue, string assinaturaCnpj, ActivationSoftware.SatServices.SatRemote.AssociateCertificateGUI tipoCertificado);

        /// <summary>
        /// subComando and cuf are plain ints with no range checks in this contract.
        /// </summary>
        public abstract List<PelrizoPair> doAtivarSAT(string numberSession, int subComando, string codAtivacao, string cnpj, int cuf, ActivationSoftware.SatServices.SatRemote.ActivationCertificateTypeGUI certTypeGUI);

        public abstract List<PelrizoPair> doComunicarCertificadoICPBRASIL(string numberSession, string codAtivacao, string crt);

    }

}
