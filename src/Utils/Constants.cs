/*
 * Holds the program's shared codes, texts, file names and colours. The COMANDO_* codes are const
 * because switch case labels need compile-time constants. The strings and colours are static
 * readonly fields, set once when the class is first used.
 */
using System;
using System.Drawing;

namespace ActivationSoftware.Utils
{
    public static class Constants
    {
        /// <summary>
        /// new String('0', n) builds strings of exactly 14 and, in the next field, 344 characters.
        /// </summary>
        public static readonly string DEFAULT_CNPJ_TESTE_FIM_A_FIM = new String('0', 14);
        public static readonly string DEFAULT_SIGNAC_TESTE_FIM_A_FIM = new String('0', 344);
        public static readonly string CNPJ_CONTRIBUINTE_PRIRIRO_HOMOLOGACAO = "27,101,611/0001-82";
        public static readonly string CNPJ_CONTRIBUINTE_PRIRIRO_SA_HOMOLOGACAO = "82,373,077/0001-71";
        public static readonly string CNPJ_SOFTHOUSE_HOMOLOGACAO = "16.716.114/0001.72";
        public static readonly string INSCRICAO_ESTADUAL_HOMOLOGACAO = "111.111.111.111";
        public static readonly string ASSINATURA_DIGITAL_CNPJ_HOMOLOGACAO = "SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_LOCAL_TITLE = "Modo de Operação: Local";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_LOCAL_MSG = "Sat está conectado fisicamente ao computador.";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_REMOTE_TITLE = "Modo de Operação: Remota";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_REMOTE_NOT_CONFIGURED = "Favor configurar os parâmetros necessários para a operação remota em: Configuração Remote > Configurar.";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_REMOTE_NOT_CONNECTED = "Não foi possível realizar a conexão com os parâmetros fornecidos.";
        public static readonly string TOOLTIP_SAT_OPERATION_MODE_REMOTE_OK = "Configuração remota em operação.";

        /// <summary>
        /// In this verbatim string the backslash is a literal separator, not an escape; the next
        /// constant is a regular string and so doubles it.
        /// </summary>
        public const string CSR_FILE_NAME = @"Config\Certificate Signing Request.csr";
        public const string DIRECTORY_PELRIZO_SESSIONS = "Sessions\\";
        /// <summary>
        /// This must stay a const, because it is the library name in every DllImport attribute of
        /// PelrizoSATFunctions, and attribute arguments have to be compile-time constants.
        /// </summary>
        public const string DLL_NAME = "PelrizoSAT.dll";
        public const string APP_NAME = "ActivationSoftware";
        public const string DEFAULT_ACTIVATION_CODE = "00000000";

        /// <summary>
        /// Result codes 0 to 3, where zero means success.
        /// </summary>
        public const int E_CODE_SUCCESS = 0;
        public const int E_TIMMEOUT = 1;
        public const int E_NOT_VALID_PROTOCOL = 2;
        public const int E_NOT_VALID_NUMBER_SESSION = 3;

        /// <summary>
        /// Command codes 0 to 15 each select one builder in CommandsUtils.montarRetorno. Two equal
        /// values would make duplicate case labels, and the switch would not compile.
        /// </summary>
        public const int COMANDO_ATIVAR = 0;
        public const int COMANDO_ICP_BRASIL = 1;
        public const int COMANDO_ENVIAR_DADOS_VENDA = 2;
        public const int COMANDO_CANCELAR_VENDA = 3;
        public const int COMANDO_CONSULTAR_SAT = 4;
        public const int COMANDO_TESTE_FIM_FIM = 5;
        public const int COMANDO_STATUS_OPERACIONAL = 6;
        public const int COMANDO_CONSULTAR_NUMERO_SESSAO = 7;
        public const int COMANDO_CONFIGURAR_REDE = 8;
        public const int COMANDO_ASSOCIAR_ASSINATURA = 9;
        public const int COMANDO_ATUALIZAR_SAT = 10;
        public const int COMANDO_EXTRAIR_LOGS = 11;
        public const int COMANDO_BLOQUEAR_SAT = 12;
        public const int COMANDO_DESBLOQUEAR_SAT = 13;
        public const int COMANDO_TROCAR_CODIGO = 14;
        public const int COMANDO_CONSULTAR_ULTIMA_SESSAO_FISCAL = 15;
        /// <summary>
        /// Wrap width in characters that FileUtils.setToolTip falls back to when the configured
        /// TextWidth is missing or not an integer.
        /// </summary>
        public const int TOOLTIP_DEFAULT_ICON_WIDTH = 50;
        public const uint PRIRIRO_MESSAGE_TIMEOUT_CODE = 9321;
        public static readonly string REMOTE_AC_TOPIC_PREFFIX = "ActivationSoftware";

        /// <summary>
        /// An alpha of 150 out of 255 leaves each colour partly see-through over what lies beneath.
        /// </summary>
        public static readonly Color ACTIVATIONSOFTWARE_GREEN = Color.FromArgb(150, Color.Green);
        public static readonly Color ACTIVATIONSOFTWARE_YELLOW = Color.FromArgb(150, Color.Yellow);
        public static readonly Color ACTIVATIONSOFTWARE_RED = Color.FromArgb(150, Color.Red);
    }
}
