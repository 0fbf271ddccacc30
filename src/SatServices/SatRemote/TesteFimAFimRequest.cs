using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/testeFimAFimRequest")]
    public class TesteFimAFimRequest : RequestMessage
    {
        private string sessionNumberField;

        private string activationCodeField;

        private string saleDataField;

        public TesteFimAFimRequest()
        {
        }

        public TesteFimAFimRequest(string numberSession, string codAtivacao, string dadosVenda)
        {
            this.sessionNumber = numberSession;
            this.activationCode = codAtivacao;
            this.SaleData = dadosVenda;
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

        public string SaleData
        {
            get
            {
                return this.saleDataField;
            }
            set
            {
                this.saleDataField = value;
            }
        }
    }
}
