using System;
using System.Xml.Serialization;

namespace ActivationSoftware.SatServices.SatRemote
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pririro.com.br/dataType/message")]
    [XmlInclude(typeof(AssociarAssinaturaRequest))]
    [XmlInclude(typeof(AtivarSATRequest))]
    [XmlInclude(typeof(AtualizarSATRequest))]
    [XmlInclude(typeof(BloquearSATRequest))]
    [XmlInclude(typeof(CancelarUltimaVendaRequest))]
    [XmlInclude(typeof(ConfigurarRedeRequest))]
    [XmlInclude(typeof(ConsultarNumeroSessaoRequest))]
    [XmlInclude(typeof(ConsultarSATRequest))]
    [XmlInclude(typeof(ConsultarStatusRequest))]
    [XmlInclude(typeof(DesbloquearSATRequest))]
    [XmlInclude(typeof(EnviarDadosVendaRequest))]
    [XmlInclude(typeof(ExtrairLogRequest))]
    [XmlInclude(typeof(TesteFimAFimRequest))]
    [XmlInclude(typeof(TrocarCodigoDeAtivacaoRequest))]
    [XmlInclude(typeof(ComunicarCertificadoICPBrasilRequest))]
    public abstract class RequestMessage
    {
        protected RequestMessage()
        {}
    }
}
