using System;
using System.Xml.Serialization;
using System.Xml;
using log4net;

namespace ActivationSoftware.SatServices.SatRemote {
    class PririroMessageBuilder {
        private PririroMessage pririroMessage;
        public PririroMessageBuilder() {
            pririroMessage = new PririroMessage();
        }

        public PririroMessageBuilder randomMessageId() {
            return this;
        }

        public PririroMessageBuilder action(Action action) {
            pririroMessage.action = action;
            return this;
        }

        public PririroMessage build() {
            var mqttSettings = MqttConnectionSettings.getInstance();

            Emitter emitter = new Emitter();
            emitter.localName = mqttSettings.localName;
            emitter.networkName = mqttSettings.networkName;
            emitter.serialNumber = mqttSettings.serialNumber;

            Software emitterSoftware = new Software();
            emitterSoftware.name = SoftwareInformation.SOFTWARE_NAME;
            emitterSoftware.version = SoftwareInformation.SOFTWARE_VERSION;
            emitter.software = emitterSoftware;

            pririroMessage.date = DateTime.Now;
            pririroMessage.emitter = emitter;
            pririroMessage.environmentType = EnvironmentType.test;
            pririroMessage.version = PririroMessage.PRIRIRO_MESSAGE_VERSION;
            return pririroMessage;
        }

    }

    class ActionBuilder {
        Action newAction;
        public ActionBuilder() {
            newAction = new Action();
            newAction.generateRandomId();
        }

        public ActionBuilder ID(string id) {
            this.newAction.messageID = id;
            return this;
        }

        public ActionBuilder request(RequestMessage request) {
            this.newAction.Item = request;
            return this;
        }

        public Action build() {
            if (newAction.messageID == null)
                newAction.generateRandomId();
            return newAction;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("pririroMessage", Namespace = "http://pririro.com.br/dataType/message", IsNullable = false)]
    public class PririroMessage {

        public const String PRIRIRO_MESSAGE_VERSION = "00.01.00";

        private EnvironmentType environmentTypeField;

        private System.DateTime dateField;

        private Emitter emitterField;

        private Action actionField;

        private string versionField;

        public EnvironmentType environmentType {
            get {
                return this.environmentTypeField;
            }
            set {
                this.environmentTypeField = value;
            }
        }

        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        public Emitter emitter {
            get {
                return this.emitterField;
            }
            set {
                this.emitterField = value;
            }
        }

        public Action action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message/bilbao/consultarSATRequest")]
    public class ConsultarSATRequest : RequestMessage
    {

        private string sessionNumberField;

        public ConsultarSATRequest()
        {
        }

        public ConsultarSATRequest(string numberSession)
        {
            this.sessionNumberField = numberSession;
        }

        public string sessionNumber {
            get
            {
                return this.sessionNumberField;
            }
            set
            {
                this.sessionNumberField = value;
            }
        }
    }
}
