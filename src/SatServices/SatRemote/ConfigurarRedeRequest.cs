using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/configurarRedeRequest")]
    public class ConfigurarRedeRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        private string configurationDataXMLField;
        public ConfigurarRedeRequest()
        {
        }

        public ConfigurarRedeRequest(string numberSession, string codAct, string config)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codAct;
            this.configurationDataXML = config;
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

        public string configurationDataXML
        {
            get
            {
                return this.configurationDataXMLField;
            }
            set
            {
                this.configurationDataXMLField = value;
            }
        }
    }
}
