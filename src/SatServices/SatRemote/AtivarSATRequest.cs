using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/ativarSATRequest")]
    public class AtivarSATRequest : RequestMessage
    {
        private string sessionNumberField;

        private int subCommandField;

        private string activationCodeField;

        private string cnpjContribuinteField;

        private int cUFField;
        private ActivationCertificateTypeGUI certTypeGUIField;

        public AtivarSATRequest()
        {
        }
        
        public AtivarSATRequest(
            string numberSession, 
            int subCommand, 
            string codAtivacao,
            string cnpj, 
            int cuf,
            ActivationCertificateTypeGUI certTypeGUI)
        {
            this.sessionNumber = numberSession;
            this.subCommand = subCommand;
            this.activationCode = codAtivacao;
            this.cnpjContribuinte = cnpj;
            this.cUF = cuf;
            this.certTypeGUI = certTypeGUI;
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

        public int subCommand
        {
            get
            {
                return this.subCommandField;
            }
            set
            {
                this.subCommandField = value;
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

        public string cnpjContribuinte
        {
            get
            {
                return this.cnpjContribuinteField;
            }
            set
            {
                this.cnpjContribuinteField = value;
            }
        }

        public int cUF
        {
            get
            {
                return this.cUFField;
            }
            set
            {
                this.cUFField = value;
            }
        }

        public ActivationCertificateTypeGUI certTypeGUI
        {
            get
            {
                return this.certTypeGUIField;
            }
            set
            {
                this.certTypeGUIField = value;
            }
        }
    }
}
