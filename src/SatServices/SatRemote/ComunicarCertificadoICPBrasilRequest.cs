using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/comunicarCertificadoICPBrasilRequest")]
    public class ComunicarCertificadoICPBrasilRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        private string certificateField;

        public ComunicarCertificadoICPBrasilRequest()
        {
        }

        public ComunicarCertificadoICPBrasilRequest(string numberSession, string codAtivacao, string crt)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codAtivacao;
            this.certificate = crt;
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

        public string certificate
        {
            get
            {
                return this.certificateField;
            }
            set
            {
                this.certificateField = value;
            }
        }
    }
}
