using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/consultarNumeroSessaoRequest")]
    public class ConsultarNumeroSessaoRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        private string targetSessionNumberField;

        public ConsultarNumeroSessaoRequest()
        {
        }

        public ConsultarNumeroSessaoRequest(string numberSession, string codigoAtivacao, string cNumeroSessao)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codigoAtivacao;
            this.targetSessionNumber = cNumeroSessao;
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

        public string targetSessionNumber
        {
            get
            {
                return this.targetSessionNumberField;
            }
            set
            {
                this.targetSessionNumberField = value;
            }
        }
    }
}
