using System;
using System.Linq;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/trocarCodigoDeAtivacao")]
    public class TrocarCodigoDeAtivacaoRequest : RequestMessage
    {
        private string sessionNumberField;

        private ChangeActivationCodeType activationCodeTypeField;

        private string activationCodeField;

        private string newActivationCodeField;

        private string confirmNewActivationCodeField;
        private ChangeActivationCodeTypeGUI activationCodeTypeGUIField;

        public TrocarCodigoDeAtivacaoRequest()
        {
        }

        public TrocarCodigoDeAtivacaoRequest(
            string numberSession, 
            string codAtivacao, 
            string opcao, 
            string novoCodigo,
            string confNovoCodigo, 
            ChangeActivationCodeTypeGUI codeTypeGUI)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codAtivacao;
            this.activationCodeType = (opcao=="1" ? ChangeActivationCodeType.Custom : ChangeActivationCodeType.Any);
            this.newActivationCode = novoCodigo;
            this.confirmNewActivationCode = confNovoCodigo;
            this.activationCodeTypeGUI = codeTypeGUI;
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

        public ChangeActivationCodeType activationCodeType
        {
            get
            {
                return this.activationCodeTypeField;
            }
            set
            {
                this.activationCodeTypeField = value;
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

        public string newActivationCode
        {
            get
            {
                return this.newActivationCodeField;
            }
            set
            {
                this.newActivationCodeField = value;
            }
        }

        public string confirmNewActivationCode
        {
            get
            {
                return this.confirmNewActivationCodeField;
            }
            set
            {
                this.confirmNewActivationCodeField = value;
            }
        }

        public ChangeActivationCodeTypeGUI activationCodeTypeGUI
        {
            get
            {
                return this.activationCodeTypeGUIField;
            }
            set
            {
                this.activationCodeTypeGUIField = value;
            }
        }
    }
}
