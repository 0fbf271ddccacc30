// Stand-in for the remote SAT agent (MQTT client type "Jeremias"): the host program that sits beside
// a SAT on another computer. It announces itself on the status topic of its network, takes the
// requests addressed to it, runs each one on the device library beside it (libPelrizoSAT.so) and
// answers the sender with the same messageID and the device's reply fields.
// Usage: mono RemoteAgent.exe [network] [localName] [brokerHost] [brokerPort]
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using ActivationSoftware.SatServices.SatRemote;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

static class RemoteAgent
{
    const string PREFIX = "pririro/sat/";

    static string network, localName;
    static MqttClient client;
    static readonly XmlSerializer serializer = new XmlSerializer(typeof(PririroMessage));

    static int Main(string[] args)
    {
        network = args.Length > 0 ? args[0] : "ASNetwork17";
        localName = args.Length > 1 ? args[1] : "SAT-REMOTO";
        string host = args.Length > 2 ? args[2] : "127.0.0.1";
        int port = args.Length > 3 ? int.Parse(args[3]) : 1883;

        string statusTopic = PREFIX + "status/" + network + "/Jeremias/" + localName;
        client = new MqttClient(host, port, false, null, null, MqttSslProtocols.None);
        client.MqttMsgPublishReceived += onMessage;
        client.Connect("Jeremias-" + network + "-" + localName, null, null, true, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, true, statusTopic, "IAmDead", true, 10);
        client.Subscribe(new[] { PREFIX + "commands/" + network + "/ActivationSoftware/" + localName + "/+" }, new[] { MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE });
        client.Publish(statusTopic, Encoding.UTF8.GetBytes("IAmAlive"), MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, true);
        Console.WriteLine("Agente " + localName + " na rede " + network + " (" + host + ":" + port + ")");

        using (ManualResetEvent stop = new ManualResetEvent(false))
        {
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.WaitOne();
        }
        client.Publish(statusTopic, Encoding.UTF8.GetBytes("IAmDead"), MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, true);
        client.Disconnect();
        return 0;
    }

    static void onMessage(object sender, MqttMsgPublishEventArgs e)
    {
        string senderName = e.Topic.Substring(e.Topic.LastIndexOf('/') + 1);
        PririroMessage request;
        try
        {
            request = (PririroMessage)serializer.Deserialize(new StringReader(Encoding.UTF8.GetString(e.Message)));
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("Mensagem ignorada: " + ex.Message);
            return;
        }

        ResponseMessage response = new ResponseMessage();
        response.parameter = run(request.action.Item).Split('|');
        response.description = "OK";

        PririroMessage answer = new PririroMessage();
        answer.action = new ActivationSoftware.SatServices.SatRemote.Action();
        answer.action.messageID = request.action.messageID;
        answer.action.Item = response;
        answer.date = DateTime.Now;
        answer.version = PririroMessage.PRIRIRO_MESSAGE_VERSION;
        answer.environmentType = request.environmentType;
        answer.emitter = new Emitter();
        answer.emitter.localName = localName;
        answer.emitter.networkName = network;

        StringWriter sw = new StringWriter();
        serializer.Serialize(sw, answer);
        client.Publish(PREFIX + "commands/" + network + "/Jeremias/" + senderName + "/" + localName, Encoding.UTF8.GetBytes(sw.ToString()), MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, false);
    }

    static int n(string sessionNumber)
    {
        return Convert.ToInt32(sessionNumber);
    }

    /// <summary>
    /// The device's reply to a request's fields.
    /// </summary>
    static string run(object item)
    {
        IntPtr r;
        if (item is AtivarSATRequest a) r = Device.AtivarSAT(n(a.sessionNumber), a.subCommand, a.activationCode, a.cnpjContribuinte, a.cUF);
        else if (item is ComunicarCertificadoICPBrasilRequest c) r = Device.ComunicarCertificadoICPBRASIL(n(c.sessionNumber), c.activationCode, c.certificate);
        else if (item is ConsultarSATRequest s) r = Device.ConsultarSAT(n(s.sessionNumber));
        else if (item is AssociarAssinaturaRequest aa) r = Device.AssociarAssinatura(n(aa.sessionNumber), aa.activationCode, aa.cnpjs, aa.sign);
        else if (item is ConsultarNumeroSessaoRequest ns) r = Device.ConsultarNumeroSessao(n(ns.sessionNumber), ns.activationCode, n(ns.targetSessionNumber));
        else if (item is ConsultarUltimaSessaoFiscalRequest uf) r = Device.ConsultarUltimaSessaoFiscal(n(uf.sessionNumber), uf.activationCode);
        else if (item is TrocarCodigoDeAtivacaoRequest t) r = Device.TrocarCodigoDeAtivacao(n(t.sessionNumber), t.activationCode, t.activationCodeType == ChangeActivationCodeType.Custom ? 1 : 2, t.newActivationCode, t.confirmNewActivationCode);
        else if (item is BloquearSATRequest b) r = Device.BloquearSAT(n(b.sessionNumber), b.activationCode);
        else if (item is DesbloquearSATRequest d) r = Device.DesbloquearSAT(n(d.sessionNumber), d.activationCode);
        else if (item is ExtrairLogRequest l) r = Device.ExtrairLogs(n(l.sessionNumber), l.activationCode);
        else if (item is AtualizarSATRequest u) r = Device.AtualizarSoftwareSAT(n(u.sessionNumber), u.activationCode);
        else if (item is ConfigurarRedeRequest cr) r = Device.ConfigurarInterfaceDeRede(n(cr.sessionNumber), cr.activationCode, cr.configurationDataXML);
        else if (item is TesteFimAFimRequest f) r = Device.TesteFimAFim(n(f.sessionNumber), f.activationCode, f.SaleData);
        else if (item is ConsultarStatusRequest st) r = Device.ConsultarStatusOperacional(n(st.sessionNumber), st.activationCode);
        else return "Requisição não suportada pelo agente";

        int len = 0;
        while (Marshal.ReadByte(r, len) != 0) len++;
        byte[] bytes = new byte[len];
        Marshal.Copy(r, bytes, 0, len);
        return Encoding.UTF8.GetString(bytes);
    }

    static class Device
    {
        const string LIB = "PelrizoSAT.dll";
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr AtivarSAT(int s, int sub, string cod, string cnpj, int cuf);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ComunicarCertificadoICPBRASIL(int s, string cod, string crt);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ConsultarSAT(int s);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr AssociarAssinatura(int s, string cod, string cnpjs, string sign);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ConsultarNumeroSessao(int s, string cod, int target);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ConsultarUltimaSessaoFiscal(int s, string cod);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr TrocarCodigoDeAtivacao(int s, string cod, int opcao, string novo, string conf);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr BloquearSAT(int s, string cod);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr DesbloquearSAT(int s, string cod);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ExtrairLogs(int s, string cod);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr AtualizarSoftwareSAT(int s, string cod);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ConfigurarInterfaceDeRede(int s, string cod, string xml);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr TesteFimAFim(int s, string cod, string dados);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr ConsultarStatusOperacional(int s, string cod);
    }
}
