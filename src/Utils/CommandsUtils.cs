/*
 * Turns a raw reply string from the SAT library, whose fields are separated by '|', into an
 * ordered list of label/value pairs for display. processReturn splits the text and montarRetorno
 * dispatches on the command code from Constants to one builder per command. Every builder except
 * the sale builder starts from basicReturn, which reads the leading fields or the short forms,
 * such as a lone timeout field or key/value pairs. Builders then add command-specific fields only
 * when the field count matches that command's longer reply form. No state is kept between calls,
 * and every call builds a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActivationSoftware.Utils
{
    public class CommandsUtils
    {
        /// <summary>
        /// Picks the builder for the command code, with the COMANDO_* constants as case labels. A
        /// code outside 0..15 matches no case, so the method returns null rather than an empty
        /// list, and callers must check for null before iterating.
        /// </summary>
        public static List<PelrizoPair> montarRetorno(int comando, string[] vector)
        {
            List<PelrizoPair> retorno = null;
            switch (comando)
            {
                case Constants.COMANDO_ATIVAR:
                    retorno = montarRetornoAtivar(vector);
                    break;
                case Constants.COMANDO_ICP_BRASIL:
                    retorno = montarRetornoICPBrasil(vector);
                    break;
                case Constants.COMANDO_ENVIAR_DADOS_VENDA:
                    retorno = montarRetornoEnviarDadosVenda(vector);
                    break;
                case Constants.COMANDO_CANCELAR_VENDA:
                    retorno = montarRetornoCancelar(vector);
                    break;
                case Constants.COMANDO_CONSULTAR_SAT:
                    retorno = montarRetornoConsultarSAT(vector);
                    break;
                case Constants.COMANDO_TESTE_FIM_FIM:
                    retorno = montarRetornoTesteFimAFim(vector);
                    break;
                case Constants.COMANDO_STATUS_OPERACIONAL:
                    retorno = montarRetornoConsultarStatusOperacional(vector);
                    break;
                case Constants.COMANDO_CONSULTAR_NUMERO_SESSAO:
                    retorno = montarRetornoConsultarNumeroSessao(vector);
                    break;
                case Constants.COMANDO_CONFIGURAR_REDE:
                    retorno = montarRetornoConfigurarRede(vector);
                    break;
                case Constants.COMANDO_ASSOCIAR_ASSINATURA:
                    retorno = montarRetornoAssociarAssinatura(vector);
                    break;
                case Constants.COMANDO_ATUALIZAR_SAT:
                    retorno = montarRetornoAtualizarSAT(vector);
                    break;
                case Constants.COMANDO_EXTRAIR_LOGS:
                    retorno = montarRetornoExtrairLogs(vector);
                    break;
                case Constants.COMANDO_BLOQUEAR_SAT:
                    retorno = montarRetornoBloquearSAT(vector);
                    break;
                case Constants.COMANDO_DESBLOQUEAR_SAT:
                    retorno = montarRetornoDesbloquearSAT(vector);
                    break;
                case Constants.COMANDO_TROCAR_CODIGO:
                    retorno = montarRetornoTrocarCodigo(vector);
                    break;
                case Constants.COMANDO_CONSULTAR_ULTIMA_SESSAO_FISCAL:
                    retorno = montarRetornoConsultarUltimaSessaoFiscal(vector);
                    break;
            }

            return retorno;
        }
        /// <summary>
        /// Activation replies get the five generic fields from basicReturn, plus the sixth field
        /// labelled as the CSR only when exactly six fields arrive. With seven or more fields, the
        /// extras are not shown at all.
        /// </summary>
        private static List<PelrizoPair> montarRetornoAtivar(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);

            if (vector.Count() == 6)
            {
                Lista.Add(new PelrizoPair("CSR: ", vector[5]));
            }

            return Lista;
        }

        private static List<PelrizoPair> montarRetornoICPBrasil(string[] vector)
        {
            return basicReturn(vector);
        }
        /// <summary>
        /// This is the one builder not built on basicReturn, so the list stays empty unless exactly
        /// 6 or 12 fields arrive. A one-field timeout reply therefore yields an empty list here,
        /// unlike montarRetornoCancelar. The twelve-field form repeats the six-field labels and
        /// adds coupon, timestamp, lookup key, total, CPF/CNPJ and QR code signature.
        /// </summary>
        private static List<PelrizoPair> montarRetornoEnviarDadosVenda(string[] vector)
        {
            List<PelrizoPair> Lista = new List<PelrizoPair>();

            if (vector.Count() == 6)
            {
                Lista.Add(new PelrizoPair("Número de Sessão: ", vector[0]));
                Lista.Add(new PelrizoPair("Código de Retorno: ", vector[1]));
                Lista.Add(new PelrizoPair("Código de Erro: ", vector[2]));
                Lista.Add(new PelrizoPair("Mensagem: ", vector[3]));
                Lista.Add(new PelrizoPair("Código de Erro da SEFAZ: ", vector[4]));
                Lista.Add(new PelrizoPair("Mensagem da SEFAZ: ", vector[5]));
            }

            // The two size checks exclude each other, so at most one block fills the list.
            if (vector.Count() == 12)
            {
                Lista.Add(new PelrizoPair("Número de Sessão: ", vector[0]));
                Lista.Add(new PelrizoPair("Código de Retorno: ", vector[1]));
                Lista.Add(new PelrizoPair("Código de Erro: ", vector[2]));
                Lista.Add(new PelrizoPair("Mensagem: ", vector[3]));
                Lista.Add(new PelrizoPair("Código de Errro da SEFAZ: ", vector[4]));
                Lista.Add(new PelrizoPair("Mensagem da SEFAZ: ", vector[5]));
                Lista.Add(new PelrizoPair("Cumpom Fiscal: ", vector[6]));
                Lista.Add(new PelrizoPair("TimeStamp: ", vector[7]));
                Lista.Add(new PelrizoPair("Chave de Consulta: ", vector[8]));
                Lista.Add(new PelrizoPair("Valor total do CF-e", vector[9]));
                Lista.Add(new PelrizoPair("CPF/CNPJ", vector[10]));
                Lista.Add(new PelrizoPair("Assinatura QRCODE: ", vector[11]));
                
            }

            return Lista;
        }
        /// <summary>
        /// Starts from basicReturn so short forms, such as a lone timeout field, survive. For
        /// exactly 6 or 12 fields, Clear() discards that reading and the sale layouts take its
        /// place. Without Clear(), the five generic pairs would stay in front of the new ones.
        /// </summary>
        private static List<PelrizoPair> montarRetornoCancelar(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);

            if (vector.Count() == 6)
            {
                Lista.Clear();
                Lista.Add(new PelrizoPair("Número de Sessão: ", vector[0]));
                Lista.Add(new PelrizoPair("Código de Retorno: ", vector[1]));
                Lista.Add(new PelrizoPair("Código de Erro: ", vector[2]));
                Lista.Add(new PelrizoPair("Mensagem: ", vector[3]));
                Lista.Add(new PelrizoPair("Código de Erro da SEFAZ: ", vector[4]));
                Lista.Add(new PelrizoPair("Mensagem da SEFAZ: ", vector[5]));
            }

            if (vector.Count() == 12)
            {
                Lista.Clear();
                Lista.Add(new PelrizoPair("Número de Sessão: ", vector[0]));
                Lista.Add(new PelrizoPair("Código de Retorno: ", vector[1]));
                Lista.Add(new PelrizoPair("Código de Erro: ", vector[2]));
                Lista.Add(new PelrizoPair("Mensagem: ", vector[3]));
                Lista.Add(new PelrizoPair("Código de Errro da SEFAZ: ", vector[4]));
                Lista.Add(new PelrizoPair("Mensagem da SEFAZ: ", vector[5]));
                Lista.Add(new PelrizoPair("Cumpom Fiscal: ", vector[6]));
                Lista.Add(new PelrizoPair("TimeStamp: ", vector[7]));
                Lista.Add(new PelrizoPair("Chave de Consulta: ", vector[8]));
                Lista.Add(new PelrizoPair("Valor total do CF-e", vector[9]));
                Lista.Add(new PelrizoPair("CPF/CNPJ", vector[10]));
                Lista.Add(new PelrizoPair("Assinatura QRCODE: ", vector[11]));
            }

            return Lista;
        }
        private static List<PelrizoPair> montarRetornoConsultarSAT(string[] vector)
        {
            return basicReturn(vector);
        }
        /// <summary>
        /// End-to-end test replies get the generic five fields, and for exactly nine fields also
        /// coupon, timestamp, fiscal document number and lookup key from positions 5 to 8.
        /// </summary>
        private static List<PelrizoPair> montarRetornoTesteFimAFim(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);

            if (vector.Count() == 9)
            {
                Lista.Add(new PelrizoPair("Cumpom Fiscal: ", vector[5]));
                Lista.Add(new PelrizoPair("TimeStamp: ", vector[6]));
                Lista.Add(new PelrizoPair("Número do Documento Fiscal: ", vector[7]));
                Lista.Add(new PelrizoPair("Chave de Consulta: ", vector[8]));
            }

            return Lista;
        }
        /// <summary>
        /// Only exactly 28 fields expand. Positions 5 to 26 become 22 labelled network, memory,
        /// version, CF-e and certificate fields, and position 27 becomes a lock state, giving 28
        /// pairs in all. Any other count returns basicReturn's reading alone.
        /// </summary>
        private static List<PelrizoPair> montarRetornoConsultarStatusOperacional(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);
            if (vector.Count() == 28)
            {
                Lista.Add(new PelrizoPair("Número de Série", vector[5]));
                Lista.Add(new PelrizoPair("Tipo da Lan", vector[6]));
                Lista.Add(new PelrizoPair("Ip", vector[7]));
                Lista.Add(new PelrizoPair("Mac Address", vector[8]));
                Lista.Add(new PelrizoPair("Máscara de Rede", vector[9]));
                Lista.Add(new PelrizoPair("Gateway", vector[10]));
                Lista.Add(new PelrizoPair("DNS Primário", vector[11]));
                Lista.Add(new PelrizoPair("DNS Secundário", vector[12]));
                Lista.Add(new PelrizoPair("Status da Lan", vector[13]));
                Lista.Add(new PelrizoPair("Nível da Bateria", vector[14]));
                Lista.Add(new PelrizoPair("Total de Memória", vector[15]));
                Lista.Add(new PelrizoPair("Memória Utilizada", vector[16]));
                Lista.Add(new PelrizoPair("Data e Hora Atual", vector[17]));
                Lista.Add(new PelrizoPair("Versão Software Básico", vector[18]));
                Lista.Add(new PelrizoPair("Versão do Layout", vector[19]));
                Lista.Add(new PelrizoPair("Último CF-e Emitido", vector[20]));
                Lista.Add(new PelrizoPair("Primeiro CF-e Armazenado", vector[21]));
                Lista.Add(new PelrizoPair("Último CF-e Armazenado", vector[22]));
                Lista.Add(new PelrizoPair("Última Transmissão de CF-e", vector[23]));
                Lista.Add(new PelrizoPair("Última Comunicação com SEFAZ", vector[24]));
                Lista.Add(new PelrizoPair("Emissão do Certificado", vector[25]));
                Lista.Add(new PelrizoPair("Vencimento do Certificado", vector[26]));

                // Codes "0" to "3" map to named states, and any other value, including an empty
                // field, falls to the last branch. For example, "2" becomes BLOQUEIO CONTRIBUINTE
                // and "7" becomes BLOQUEIO PARA DESATIVAÇÃO.
                string estado = vector[27];
                if (estado == "0") { estado = "DESBLOQUEADO"; }
                else if (estado == "1") { estado = "BLOQUEIO SEFAZ"; }
                else if (estado == "2") { estado = "BLOQUEIO CONTRIBUINTE"; }
                else if (estado == "3") { estado = "BLOQUEIO AUTÔNOMO"; }
                else { estado = "BLOQUEIO PARA DESATIVAÇÃO"; }
                Lista.Add(new PelrizoPair("Estado de Operação", estado));
            }

            return Lista;
        }
        /// <summary>
        /// With six or more fields, the labelled reading is cleared and every field is listed under
        /// a positional label; for example, seven fields give "Parâmetro 0" to "Parâmetro 6".
        /// Shorter replies keep basicReturn's reading.
        /// </summary>
        private static List<PelrizoPair> montarRetornoConsultarNumeroSessao(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);
            if (vector.Count() >= 6)
            {
                Lista.Clear();
                for (int i = 0; i < vector.Count(); i++)
                {
                    Lista.Add(new PelrizoPair("Parâmetro " + i, vector[i]));
                }
            }

            return Lista;
        }
        /// <summary>
        /// Follows the same rule as montarRetornoConsultarNumeroSessao: six or more fields are
        /// listed positionally from index 0.
        /// </summary>
        private static List<PelrizoPair> montarRetornoConsultarUltimaSessaoFiscal(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);
            if (vector.Count() >= 6)
            {
                Lista.Clear();
                for (int i = 0; i < vector.Count(); i++)
                {
                    Lista.Add(new PelrizoPair("Parâmetro " + i, vector[i]));
                }
            }

            return Lista;
        }
        private static List<PelrizoPair> montarRetornoConfigurarRede(string[] vector)
        {
            return basicReturn(vector);
        }
        private static List<PelrizoPair> montarRetornoAssociarAssinatura(string[] vector)
        {
            return basicReturn(vector);
        }
        private static List<PelrizoPair> montarRetornoAtualizarSAT(string[] vector)
        {
            return basicReturn(vector);
        }
        /// <summary>
        /// For exactly six fields, the sixth is added whole as one value after the five generic
        /// pairs.
        /// </summary>
        private static List<PelrizoPair> montarRetornoExtrairLogs(string[] vector)
        {
            List<PelrizoPair> Lista = basicReturn(vector);

            if (vector.Count() == 6)
            {
                Lista.Add(new PelrizoPair("Log de Operações", vector[5]));            }

            return Lista;
        }
        private static List<PelrizoPair> montarRetornoBloquearSAT(string[] vector)
        {
            return basicReturn(vector);
        }
        private static List<PelrizoPair> montarRetornoDesbloquearSAT(string[] vector)
        {
            return basicReturn(vector);
        }
        private static List<PelrizoPair> montarRetornoTrocarCodigo(string[] vector)
        {
            return basicReturn(vector);
        }

        /// <summary>
        /// Chooses a layout from the field count. One field is reported as a serial communication
        /// timeout, with that field as its value. Two to four fields are read as alternating
        /// key/value pairs. Five or more fill the fixed labels for session, return code, return
        /// message, SEFAZ message code and SEFAZ message, and anything past index 4 is ignored
        /// here.
        /// </summary>
        private static List<PelrizoPair> basicReturn(string[] vector)
        {
            List<PelrizoPair> Lista = new List<PelrizoPair>();
                        if (vector.Length == 1)
            {
                Lista.Add(new PelrizoPair("Timeout da comunicação com a serial", vector.ElementAt(0)));
            }
            else if (vector.Length == 2) {
                int index = 0;
                // Arguments evaluate left to right, so the key gets element 0 and the value gets
                // element 1.
                Lista.Add(new PelrizoPair(vector.ElementAt(index++), vector.ElementAt(index++)));
            }
            else if (vector.Length < 5) {
                int index = 0;
                // Takes two fields per pass while both exist, so an odd count drops the last one.
                // Three fields give one pair from indexes 0 and 1; four fields give two pairs; an
                // empty array gives an empty list.
                while (index + 1 < vector.Count()) {
                    Lista.Add(new PelrizoPair(vector.ElementAt(index++), vector.ElementAt(index++)));
                }
            }     
            else
            {
                Lista.Add(new PelrizoPair("Número de Sessão", vector[0]));
                Lista.Add(new PelrizoPair("Código de Retorno", vector[1]));
                Lista.Add(new PelrizoPair("Mensagem de Retorno", vector[2]));
                Lista.Add(new PelrizoPair("Código Mensagem SEFAZ", vector[3]));
                Lista.Add(new PelrizoPair("Mensagem da Sefaz", vector[4]));
            }

            return Lista;
        }

        /// <summary>
        /// Split keeps empty fields, so a trailing '|' adds an empty entry and changes the count
        /// the builders test. An empty reply becomes one empty field, which most builders report as
        /// a timeout, and a null reply throws before any parsing.
        /// </summary>
        public static List<PelrizoPair> processReturn(String returnMsg, String numberSession, int comando)
        {
            String[] split = returnMsg.Split(new Char[] { '|' });
            return montarRetorno(comando, split);
        }
    }
}
