/*
 * Forwards each SAT command to a static call on PelrizoSATFunctions and turns the reply into a
 * list of PelrizoPair values. Every override takes the same path. It passes the session number and
 * command arguments through unchanged, takes back one string, splits it on '|' and hands the
 * pieces to CommandsUtils.montarRetorno with that command's code. No state is kept between calls,
 * so the overrides have no required call order.
 */
using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;
using ActivationSoftware.SatServices.SatRemote;

namespace ActivationSoftware.SatServices
{
    /// <summary>
    /// Concrete SatService with no fields, whose overrides do nothing beyond the forward, split and
    /// map steps, so how a reply's pieces are named is decided by montarRetorno alone.
    /// </summary>
    class DllSatService : SatService
    {
        /// <summary>
        /// Every instance hands the same fixed string "LOCAL" to the SatService constructor.
        /// </summary>
        public DllSatService() : base("LOCAL") { }

        public override List<PelrizoPair> doConsultarSAT(string numberSession)
        {
            // Split keeps empty fields, so a reply such as "a|b||c" gives four pieces with the
            // third one empty, and later fields keep their positions. A null reply would throw
            // NullReferenceException at Split before montarRetorno runs.
            string ret = PelrizoSATFunctions.ConsultarSAT(numberSession);
            // The first argument of montarRetorno picks the field layout for this command's reply.
            // Each override passes its own command code, so copying a method to add a command
            // needs that code changed as well.
            return CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_SAT, ret.Split('|'));
        }

        public override List<PelrizoPair> doConfigurarInterfaceDeRede(string numberSession, string codAct, string config)
        {
            // The config text is passed on exactly as received; this method does not parse or
            // check it before the call.
            var ret = PelrizoSATFunctions.ConfigurarInterfaceDeRede(numberSession, codAct, config);
            return CommandsUtils.montarRetorno(Constants.COMANDO_CONFIGURAR_REDE, ret.Split('|'));
        }

        public override List<PelrizoPair> doTesteFimAFim(string numberSession, string codAtivacao, string dadosVenda)
        {
            string ret = PelrizoSATFunctions.TesteFimAFim(numberSession, codAtivacao, dadosVenda);
            return CommandsUtils.montarRetorno(Constants.COMANDO_TESTE_FIM_FIM, ret.Split('|'));
        }

        public override List<PelrizoPair> doExtrairLogs(string numberSession, string codAtivacao)
        {
            var ret = PelrizoSATFunctions.ExtrairLogs(numberSession, codAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_EXTRAIR_LOGS, ret.Split('|'));
        }

        public override List<PelrizoPair> doConsultarStatusOperacional(string numberSession, string codAtivacao)
        {
            var ret = PelrizoSATFunctions.ConsultarStatusOperacional(numberSession, codAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_STATUS_OPERACIONAL, ret.Split('|'));
        }

        public override List<PelrizoPair> doDesbloquearSAT(string numberSession, string codAtivacao)
        {
            var ret = PelrizoSATFunctions.DesbloquearSAT(numberSession, codAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_DESBLOQUEAR_SAT, ret.Split('|'));
        }

        public override List<PelrizoPair> doBloquearSAT(string numberSession, string codAtivacao)
        {
            var ret = PelrizoSATFunctions.BloquearSAT(numberSession, codAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_BLOQUEAR_SAT, ret.Split('|'));
        }

        public override List<PelrizoPair> doAtualizarSoftwareSAT(string numberSession, string codAtivacao)
        {
            var ret = PelrizoSATFunctions.AtualizarSoftwareSAT(numberSession, codAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_ATUALIZAR_SAT, ret.Split('|'));
        }
        
        public override List<PelrizoPair> doConsultarNumeroSessao(string numberSession, string codigoAtivacao, string cNumeroSessao)
        {
            // numberSession and cNumeroSessao are both plain strings passed in this order, so
            // swapping them would still compile and go unnoticed here.
            var ret = PelrizoSATFunctions.ConsultarNumeroSessao(numberSession, codigoAtivacao, cNumeroSessao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_NUMERO_SESSAO, ret.Split('|'));
        }

        public override List<PelrizoPair> doConsultarUltimaSessaoFiscal(string numberSession, string codigoAtivacao)
        {
            var ret = PelrizoSATFunctions.ConsultarUltimaSessaoFiscal(numberSession, codigoAtivacao);
            return CommandsUtils.montarRetorno(Constants.COMANDO_CONSULTAR_ULTIMA_SESSAO_FISCAL, ret.Split('|'));
        }

        public override List<PelrizoPair> doComunicarCertificadoICPBRASIL(string numberSession, string codAtivacao, string crt)
        {
            string ret = PelrizoSATFunctions.ComunicarCertificadoICPBRASIL(numberSession, codAtivacao, crt);
            return CommandsUtils.montarRetorno(Constants.COMANDO_ICP_BRASIL, ret.Split('|'));
        }

        public override List<PelrizoPair> doAssociarAssinatura(string numberSession,
            string codAtivacao, string cnpjValue, string assinaturaCnpj, AssociateCertificateGUI tipoCertificado)
        {
            string ret = PelrizoSATFunctions.AssociarAssinatura(numberSession, codAtivacao, cnpjValue, assinaturaCnpj);
            return CommandsUtils.montarRetorno(Constants.COMANDO_ASSOCIAR_ASSINATURA, ret.Split('|'));
        }

        public override List<PelrizoPair> doAtivarSAT(string numberSession, int subComando, string codAtivacao,
                    string cnpj, int cuf, ActivationCertificateTypeGUI certTypeGUI)
        {
            // subComando and cuf are forwarded as ints with no range checks in this method.
            String ret = PelrizoSATFunctions.AtivarSAT(numberSession, subComando, codAtivacao, cnpj, cuf);
            return CommandsUtils.montarRetorno(Constants.COMANDO_ATIVAR, ret.Split('|'));
        }

        public override List<PelrizoPair> doTrocarCodigoDeAtivacao(string numberSession, string codAtivacao,
            string opcao, string novoCodigo, string confNovoCodigo, ChangeActivationCodeTypeGUI codeTypeGUI)
        {
            // novoCodigo and confNovoCodigo are both forwarded, and this method does not compare
            // them itself.
            string ret = PelrizoSATFunctions.TrocarCodigoDeAtivacao(numberSession, codAtivacao, opcao, novoCodigo, confNovoCodigo);
            // As in every override, the split array goes to montarRetorno unchanged, so any
            // handling of field counts happens there.
            return CommandsUtils.montarRetorno(Constants.COMANDO_TROCAR_CODIGO, ret.Split('|'));
        }
    }
}
