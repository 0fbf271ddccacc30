/*
 * Exposes the SAT operations as public methods that share one pattern. Each gets a session number
 * from NumberSession, logs an entry describing the request, then runs the matching do… method
 * through execute. execute logs a shortened summary of the returned key/value pairs and hands the
 * list back unchanged. The nested SatServiceLoggerBuilder assembles each line, labels it with
 * serviceName and masks activation codes through ocultar. The request entry is written before the
 * operation runs, so it appears even when the operation throws.
 */
using ActivationSoftware.Sessao;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using ActivationSoftware.Utils;
using System.Reflection;
using ActivationSoftware.SatServices.SatRemote;

namespace ActivationSoftware.SatServices
{
    abstract partial class SatService
    {
        /// <summary>
        /// Read each time a logger is created, so changing it affects only entries built
        /// afterwards.
        /// </summary>
        public string serviceName { get; set; }

        public SatService(string serviceName)
        {
            this.serviceName = serviceName;
        }

        public List<PelrizoPair> ativarSat(int subComando, string codAtivacao, string cnpj, int cuf, ActivationCertificateTypeGUI certTypeGUI)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Ativar SAT");
            // The int arguments go through the add overload that converts them with
            // Convert.ToString.
            log.Info(newLogger().op("Ativar SAT").codAtivacao(codAtivacao).numSessao(numberSession). add("SubComando",subComando).cnpj_contrib(cnpj).add("Índice do Estado",cuf).build());
            return execute("Ativar SAT", () => doAtivarSAT(numberSession, subComando, codAtivacao, cnpj, cuf, certTypeGUI));
        }

        public List<PelrizoPair> comunicarCertificadoICPBrasil(string codAtivacao, string crt)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Comunicar Certificado ICP Brasil");
            log.Info(newLogger().op("Comunicar Certificado ICP-Brasil").codAtivacao(codAtivacao).numSessao(numberSession).add("Certificado",crt).build());
            return execute("Comunicar Certificado ICP-Brasil", () => doComunicarCertificadoICPBRASIL(numberSession, codAtivacao, crt));
        }

        public List<PelrizoPair> associarAssinatura(string codAtivacao, string cnpjValue, string assinaturaCnpj, AssociateCertificateGUI tipoCertificado)
        {
            // The session label "Assinatura dos CNPJ's" differs from the name "Associar
            // Assinatura" used in both log entries, so a log search on one will not match the
            // other.
            string numberSession = NumberSession.Instance().generateNumberSession("Assinatura dos CNPJ's");
            log.Info(newLogger().op("Associar Assinatura").codAtivacao(codAtivacao).numSessao(numberSession).add("CNPJ", cnpjValue).add("Assinatura", assinaturaCnpj).build());
            return execute("Associar Assinatura", () => doAssociarAssinatura(numberSession, codAtivacao, cnpjValue, assinaturaCnpj, tipoCertificado));
        }

        public List<PelrizoPair> consultarNumeroSessao(string codigoAtivacao, string cNumeroSessao)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Consultar Número de Sessão");
            log.Info(newLogger().op("Consultar Número de Sessão").codAtivacao(codigoAtivacao).numSessao(numberSession).add("Sessão a Consultar", cNumeroSessao).build());
            return execute("Consultar Número de Sessão", () => doConsultarNumeroSessao(numberSession, codigoAtivacao, cNumeroSessao));
        }

        public List<PelrizoPair> consultarUltimaSessaoFiscal(string codigoAtivacao)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Consultar Última Sessão Fiscal");
            log.Info(newLogger().op("Consultar Última Sessão Fiscal").codAtivacao(codigoAtivacao).numSessao(numberSession).build());
            return execute("Consultar Última Sessão Fiscal", () => doConsultarUltimaSessaoFiscal(numberSession, codigoAtivacao));
        }

        public List<PelrizoPair> atualizar(string codAtivacao)
        {

            string numberSession = NumberSession.Instance().generateNumberSession("Atualizar SAT");
            log.Info(newLogger().op("Atualizar SAT").codAtivacao(codAtivacao).numSessao(numberSession).build());
            return execute("Atualizar SAT", () => doAtualizarSoftwareSAT(numberSession, codAtivacao));
        }

        public List<PelrizoPair> bloquear(string codAtivacao)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Bloquear SAT");
            log.Info(newLogger().op("Bloquear SAT").codAtivacao(codAtivacao).numSessao(numberSession).build());
            return execute("Bloquear SAT", () => doBloquearSAT(numberSession, codAtivacao));
        }

        public List<PelrizoPair> desbloquear(string codAtivacao)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Desbloquear SAT");
            log.Info(newLogger().op("Desbloquear SAT").codAtivacao(codAtivacao).numSessao(numberSession).build());
            return execute("Desbloquear SAT", () => doDesbloquearSAT(numberSession, codAtivacao));
        }

        public List<PelrizoPair> consultarStatusOperacional(string codAtivacao)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Consultar Status Operacional");
            log.Info(newLogger().op("Consultar Status").codAtivacao(codAtivacao).numSessao(numberSession).build());
            return execute("Consultar Status", () => doConsultarStatusOperacional(numberSession, codAtivacao));
        }

        public enum LogExtractionType { LOGTYPE_NORMAL, LOGTYPE_SUPER };

        public List<PelrizoPair> extrairLogs(string codAtivacao, LogExtractionType logType)
        {
            String numberSession;
            // Only LOGTYPE_NORMAL takes the normal generator; any other value, including
            // LOGTYPE_SUPER, uses generateSuperLogNumberSession.
            if (logType == LogExtractionType.LOGTYPE_NORMAL)
                numberSession = NumberSession.Instance().generateNumberSession("Extrair Logs");
            else
                numberSession = NumberSession.Instance().generateSuperLogNumberSession("Extrair Logs");
            log.Info(newLogger().op("Extrair Logs").codAtivacao(codAtivacao).numSessao(numberSession).build());
            return execute("Extrair Logs", () => doExtrairLogs(numberSession, codAtivacao));
        }

        public List<PelrizoPair> trocarCodigoAtivacao(string codAtivacao, string opcao, string novoCodigo, string confNovoCodigo, ChangeActivationCodeTypeGUI codeTypeGUI)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Trocar Código de Ativação");
            // The option is logged as given, while both new code values go through ocultar like
            // the current code.
            log.Info(newLogger().op("Trocar Código de Ativação").codAtivacao(codAtivacao).numSessao(numberSession).add("Opção", opcao).add("Novo Código", ocultar(novoCodigo)).add("Confirma Código", ocultar(confNovoCodigo)).build());
            return execute("Trocar Código de Ativação", () => doTrocarCodigoDeAtivacao(numberSession, codAtivacao, opcao, novoCodigo, confNovoCodigo, codeTypeGUI));
        }

        public List<PelrizoPair> testeFimAFim(string codAtivacao, string dadosVenda)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Teste Fim a Fim");
            log.Info(newLogger().op("Teste Fim a Fim").codAtivacao(codAtivacao).numSessao(numberSession).add("Dados da Venda",dadosVenda).build());
            return execute("Teste Fim a Fim", () => doTesteFimAFim(numberSession, codAtivacao, dadosVenda));
        }

        public List<PelrizoPair> configurarInterfaceDeRede(string codAct, string config)
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Configurar Interface de Rede");
            log.Info(newLogger().op("Configurar Rede").codAtivacao(codAct).numSessao(numberSession).add("Configuração",config).build());
            return execute("Configurar Rede", () => doConfigurarInterfaceDeRede(numberSession, codAct, config));
        }

        public List<PelrizoPair> consultarSAT()
        {
            string numberSession = NumberSession.Instance().generateNumberSession("Consultar SAT");
            log.Info(newLogger().op("Consultar SAT").numSessao(numberSession).build());
            return execute("Consultar SAT", () => doConsultarSAT(numberSession));
        }

        /// <summary>
        /// Hides a value's length as well as its content: "123456" and "12" both become "****".
        /// Null and empty are returned unchanged, so the log still shows that no value was given.
        /// </summary>
        private static string ocultar(string valor)
        {
            return string.IsNullOrEmpty(valor) ? valor : "****";
        }

        /// <summary>
        /// Collects labelled entries into one line. The constructor starts the entry list with the
        /// service name, and op or RetornoOp sets the heading, with a later call replacing an
        /// earlier one. For service "X", op("Bloquear SAT") and codAtivacao("1234") build
        /// "Operação: Bloquear SAT |  Serviço : X | Código de Ativação : **** |".
        /// </summary>
        private class SatServiceLoggerBuilder
        {
            public static readonly string OPERACAO = "Operação";
            public static readonly string CODIGO_ATIVACAO = "Código de Ativação";
            public static readonly string NUMERO_DE_SESSAO = "Número de Sessão";
            public static readonly string CNPJ_CONTRIBUINTE = "CNPJ Contribuinte";

            private string logMsg;
            private string operationName = string.Empty;

            /// <summary>
            /// Instance field built from the static label, giving "Operação Retorno".
            /// </summary>
            private string RETORNO_OPERACAO = OPERACAO + " Retorno";

            public SatServiceLoggerBuilder(string serviceName) {
                logMsg = string.Empty;
                append("Serviço", serviceName);
            }

            public SatServiceLoggerBuilder add(string type, string content) {
                append(type, content);
                return this;
            }

            public SatServiceLoggerBuilder codAtivacao(string codAtivacao) {
                append(CODIGO_ATIVACAO, ocultar(codAtivacao));
                return this;
            }

            /// <summary>
            /// Records the session number unmasked; only codAtivacao goes through ocultar.
            /// </summary>
            public SatServiceLoggerBuilder numSessao(string numeroSessao) {
                append(NUMERO_DE_SESSAO, numeroSessao);
                return this;
            }

            public SatServiceLoggerBuilder op(string operacao) {
                operationName = OPERACAO + ": " + operacao;
                return this;
            }

            public SatServiceLoggerBuilder RetornoOp(string operacao)
            {
                operationName = RETORNO_OPERACAO + ": " + operacao;
                return this;
            }

            /// <summary>
            /// The CNPJ is recorded as given, without masking.
            /// </summary>
            public SatServiceLoggerBuilder cnpj_contrib(string cnpj) {
                append(CNPJ_CONTRIBUINTE, cnpj);
                return this;
            }

            /// <summary>
            /// Each entry begins with a space and ends with " |", which is why build output shows a
            /// double space after the heading separator.
            /// </summary>
            private void append(string logType, string logContent) {
                logMsg += " " + logType + " : " + logContent + " |";
            }

            /// <summary>
            /// If neither op nor RetornoOp was called, operationName is empty and the line starts
            /// with " | ".
            /// </summary>
            public string build() {
                return operationName + " | " + logMsg;
            }

            internal SatServiceLoggerBuilder add(string type, int content) {
                return add(type, Convert.ToString(content));
            }

            /// <summary>
            /// Appends the text after a single space, with no label and no trailing separator.
            /// </summary>
            internal SatServiceLoggerBuilder add(string p)
            {
                logMsg += " " + p;
                return this;
            }

        }

        private SatServiceLoggerBuilder newLogger() {
            return new SatServiceLoggerBuilder(serviceName);
        }

        /// <summary>
        /// The builder is created before func runs but used only after it returns. If func throws,
        /// nothing is logged here and the exception reaches the caller. A null list throws at
        /// ConvertAll.
        /// </summary>
        public List<PelrizoPair> execute(String nomeFuncao, Func<List<PelrizoPair>> func) {
            var builder = newLogger();
            List<PelrizoPair> ret = func();

            // Each pair is rendered as Key:Value and the pairs are joined with " | "; two pairs
            // give "a:1 | b:2".
            var pelrizoPairStringList = string.Join(" | ", ret.ConvertAll<string>(pelrizoPair => pelrizoPair.Key + ":" + pelrizoPair.Value).ToArray());
            // Keeps at most the first 200 characters and always appends "...", even when nothing
            // was cut. "a:1 | b:2" becomes "a:1 | b:2...", and a 250-character summary is cut to
            // 200 characters plus "...".
            var retMessageBlock = pelrizoPairStringList.Substring(0, pelrizoPairStringList.Length > 200 ? 200 : pelrizoPairStringList.Length) + "...";

            // The return entry carries only the service name, the operation heading and this
            // summary, not the activation code or session number.
            log.Info(builder.RetornoOp(nomeFuncao).add("Retorno", retMessageBlock).build());
            return ret;
        }


    }

}
