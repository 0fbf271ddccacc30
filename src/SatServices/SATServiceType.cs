/*
 * Declares the two kinds of SAT service, local and remote, and the callback interfaces that
 * observers implement. Through them they learn of service changes, remote service start and stop,
 * remote SAT connections, new client connections and Pririro messages, each carrying the names
 * involved.
 */
namespace ActivationSoftware.SatServices
{
    public enum SATServiceType
    {
        LOCAL,
        REMOTE
    }

    interface SatServiceListener
    {
        void serviceChanged(SATServiceType newService);
    }

    interface RemoteServiceListener
    {
        void onRemoteServiceStart(string networkName);
        void onRemoteServiceStop();
    }

    interface RemoteSATConnection
    {
        void onRemoteSATConnect(string networkName, string localName, string satRemote);
        void onRemoteSATDisconnect(string networkName, string localName, string satRemote);
    }

    interface MqttNewClientConnection
    {
        void onNewClientConnect(RemoteService.ClientType clientType, string localName);
        void onNewClientDisconnect(RemoteService.ClientType clientType, string localName);
    }

    interface PririroMessageServiceListener
    {
        bool acceptMessage(SatRemote.PririroMessage msg);
        void receiveMessage(SatRemote.PririroMessage msg);
    }
}
