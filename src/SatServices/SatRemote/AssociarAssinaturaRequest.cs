using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/associarAssinaturaRequest")]
    public class AssociarAssinaturaRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        private string cnpjsField;

        private string signField;
        private AssociateCertificateGUI associateCertificateGUIField;

        public AssociarAssinaturaRequest()
        {
        }

        public AssociarAssinaturaRequest(
            string sessionNumber, 
            string activationCode, 
            string cnpjs, 
            string sign, 
            AssociateCertificateGUI certificateType)
        {
            this.sessionNumber = sessionNumber;
            this.activationCode = activationCode;
            this.cnpjs = cnpjs;
            this.sign = sign;
            this.associateCertificateGUI = certificateType;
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

        public string cnpjs
        {
            get
            {
                return this.cnpjsField;
            }
            set
            {
                this.cnpjsField = value;
            }
        }

        public string sign
        {
            get
            {
                return this.signField;
            }
            set
            {
                this.signField = value;
            }
        }

        public AssociateCertificateGUI associateCertificateGUI
        {
            get
            {
                return this.associateCertificateGUIField;
            }
            set
            {
                this.associateCertificateGUIField = value;
            }
        }
    }
}
