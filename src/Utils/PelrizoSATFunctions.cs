/*
 * Wraps the native SAT library's exports for managed callers. Each public method converts its
 * numeric text arguments with Convert.ToInt32 and calls the matching extern declaration. It then
 * hands the returned pointer to CopiaStringUtf8, which reads the zero-terminated bytes as UTF-8.
 * The private externs and public wrappers come in matching pairs, one per export. PelrizoPair, the
 * label/value holder that CommandsUtils fills, is declared here too.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ActivationSoftware.Utils
{
    class PelrizoSATFunctions
    {
        /// <summary>
        /// All imports share these settings: DLL_NAME as the library, Cdecl calls, string arguments
        /// converted to ANSI with the system code page, and SetLastError so
        /// Marshal.GetLastWin32Error can be read right after a call. The IntPtr return keeps the
        /// marshaller from treating the reply as a managed string it must free.
        /// </summary>
        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "AtivarSAT", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _AtivarSAT(int numeroSessao, int tipoCertificado, string codigoDeAtivacao, string cnpjContribuinte, int cUF);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ComunicarCertificadoICPBRASIL", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ComunicarCertificadoICPBRASIL(int numberSession, string codAtivacao, string crt);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ConsultarSAT", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ConsultarSAT(int numberSession);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "AssociarAssinatura", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _AssociarAssinatura(int numeroSessao, string codigoAtivacao, string cnpjValue, string assinaturaCnpj);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ConsultarNumeroSessao", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ConsultarNumeroSessao(int numeroSessao, string codigoAtivacao, int cNumeroSessao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ConsultarUltimaSessaoFiscal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ConsultarUltimaSessaoFiscal(int numeroSessao, string codigoAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "TrocarCodigoDeAtivacao", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigoDeAtivacao, string confirmacaoDoCodigoDeAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "BloquearSAT", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _BloquearSAT(int numeroSessao, string codigoDeAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "DesbloquearSAT", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _DesbloquearSAT(int numeroSessao, string codigoDeAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ExtrairLogs", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ExtrairLogs(int numeroSessao, string codigoDeAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "AtualizarSoftwareSAT", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ConfigurarInterfaceDeRede", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracaoXml);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "TesteFimAFim", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracaoXml);

        [DllImport(Constants.DLL_NAME, CharSet = CharSet.Ansi, EntryPoint = "ConsultarStatusOperacional", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr _ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao);


        /// <summary>
        /// Convert.ToInt32 turns null into 0 and throws FormatException or OverflowException for
        /// bad text before the native call happens. Every wrapper below converts its numeric text
        /// the same way.
        /// </summary>
        public static string AtivarSAT(string numeroSessao, int tipoCertificado, string codigoDeAtivacao, string cnpjContribuinte, int cUF)
        {
            IntPtr resultado = _AtivarSAT(Convert.ToInt32(numeroSessao), tipoCertificado, codigoDeAtivacao, cnpjContribuinte, cUF);
            return CopiaStringUtf8(resultado);
        }

        public static string ComunicarCertificadoICPBRASIL(string numberSession, string codAtivacao, string crt)
        {
            IntPtr resultado = _ComunicarCertificadoICPBRASIL(Convert.ToInt32(numberSession), codAtivacao, crt);
            return CopiaStringUtf8(resultado);
        }

        /// <summary>
        /// ConsultarSAT is the only export that takes no activation code, just the session number.
        /// </summary>
        public static string ConsultarSAT(string numberSession)
        {
            IntPtr resultado = _ConsultarSAT(Convert.ToInt32(numberSession));
            return CopiaStringUtf8(resultado);
        }

        public static string AssociarAssinatura(string numeroSessao, string codigoAtivacao, string cnpjValue, string assinaturaCnpj)
        {
            IntPtr resultado = _AssociarAssinatura(Convert.ToInt32(numeroSessao), codigoAtivacao, cnpjValue, assinaturaCnpj);
            return CopiaStringUtf8(resultado);
        }

        /// <summary>
        /// Both session values pass through Convert.ToInt32, so either one can raise the conversion
        /// exceptions.
        /// </summary>
        public static string ConsultarNumeroSessao(string numeroSessao, string codigoAtivacao, string cNumeroSessao)
        {
            IntPtr resultado = _ConsultarNumeroSessao(Convert.ToInt32(numeroSessao), codigoAtivacao, Convert.ToInt32(cNumeroSessao));
            return CopiaStringUtf8(resultado);
        }

        public static string ConsultarUltimaSessaoFiscal(string numeroSessao, string codigoAtivacao)
        {
            IntPtr resultado = _ConsultarUltimaSessaoFiscal(Convert.ToInt32(numeroSessao), codigoAtivacao);
            return CopiaStringUtf8(resultado);
        }

        /// <summary>
        /// opcao also arrives as text and is converted to int like the session number.
        /// </summary>
        public static string TrocarCodigoDeAtivacao(string numeroSessao, string codigoDeAtivacao, string opcao, string novoCodigoDeAtivacao, string confirmacaoDoCodigoDeAtivacao)
        {
            IntPtr resultado = _TrocarCodigoDeAtivacao(Convert.ToInt32(numeroSessao), codigoDeAtivacao, Convert.ToInt32(opcao), novoCodigoDeAtivacao, confirmacaoDoCodigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        public static string BloquearSAT(string numeroSessao, string codigoDeAtivacao)
        {
            IntPtr resultado = _BloquearSAT(Convert.ToInt32(numeroSessao), codigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        public static string DesbloquearSAT(string numeroSessao, string codigoDeAtivacao)
        {
            IntPtr resultado = _DesbloquearSAT(Convert.ToInt32(numeroSessao), codigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        public static string ExtrairLogs(string numeroSessao, string codigoDeAtivacao)
        {
            IntPtr resultado = _ExtrairLogs(Convert.ToInt32(numeroSessao), codigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        public static string AtualizarSoftwareSAT(string numeroSessao, string codigoDeAtivacao)
        {
            IntPtr resultado = _AtualizarSoftwareSAT(Convert.ToInt32(numeroSessao), codigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        public static string ConfigurarInterfaceDeRede(string numeroSessao, string codigoDeAtivacao, string dadosConfiguracaoXml)
        {
            IntPtr resultado = _ConfigurarInterfaceDeRede(Convert.ToInt32(numeroSessao), codigoDeAtivacao, dadosConfiguracaoXml);
            return CopiaStringUtf8(resultado);
        }

        public static string TesteFimAFim(string numeroSessao, string codigoDeAtivacao, string dadosConfiguracaoXml)
        {
            IntPtr resultado = _TesteFimAFim(Convert.ToInt32(numeroSessao), codigoDeAtivacao, dadosConfiguracaoXml);
            return CopiaStringUtf8(resultado);
        }

        public static string ConsultarStatusOperacional(string numeroSessao, string codigoDeAtivacao)
        {
            IntPtr resultado = _ConsultarStatusOperacional(Convert.ToInt32(numeroSessao), codigoDeAtivacao);
            return CopiaStringUtf8(resultado);
        }

        /// <summary>
        /// Reads the reply by hand instead of with Marshal.PtrToStringAnsi, so it is decoded as
        /// UTF-8 rather than in the system ANSI code page and characters such as 'ú' come out
        /// intact. A null pointer gives null, and a buffer that starts with a zero byte gives an
        /// empty string.
        /// </summary>
        private static string CopiaStringUtf8(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return null;

            // tamanho até o \0
            int len = 0;
            while (Marshal.ReadByte(ptr, len) != 0) len++;
            if (len == 0) return string.Empty;

            // len excludes the terminator; for example, the bytes 'O', 'K', 0 give len 2 and "OK".
            // UTF-8 never puts a zero byte inside a multi-byte character, so the first zero found
            // is the real end.
            byte[] bytes = new byte[len];
            Marshal.Copy(ptr, bytes, 0, len);
            return Encoding.UTF8.GetString(bytes);
        }
    }

    /// <summary>
    /// Key usually holds a display label and Value holds a reply field, though basicReturn's short
    /// forms take both from the reply.
    /// </summary>
    public class PelrizoPair
    {
        string key;
        string value;

        public PelrizoPair(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string Key { get => key; set => key = value; }
        /// <summary>
        /// The field shares its name with the setter's implicit value parameter, so the setter
        /// needs this.value, while in the getter value means the field.
        /// </summary>
        public string Value { get => value; set => this.value = value; }
    }
}
