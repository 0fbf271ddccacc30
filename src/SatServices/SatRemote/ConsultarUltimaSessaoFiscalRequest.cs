using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/consultarUltimaSessaoFiscalRequest")]
    public class ConsultarUltimaSessaoFiscalRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        public ConsultarUltimaSessaoFiscalRequest()
        {
        }

        public ConsultarUltimaSessaoFiscalRequest(string numberSession, string codigoAtivacao)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codigoAtivacao;
        }

        public string sessionNumber
        {
            get
            {
                return this.sessionNumberField;
            }
            set
            {
                this.sessionNumberField = value;
            }
        }

        public string activationCode
        {
            get
            {
                return this.activationCodeField;
            }
            set
            {
                this.activationCodeField = value;
            }
        }
    }
}
