/*
 * Adds to SatService the state and listener plumbing shared by remote transports: three listener
 * lists with add, remove and notify methods, a running flag and a SAT-connection flag for
 * subclasses to maintain, and abstract lifecycle, publish and connect methods. Notification loops
 * call each listener synchronously in registration order.
 */
using ActivationSoftware.Utils;
using System;
using System.Collections.Generic;

namespace ActivationSoftware.SatServices
{
    abstract class RemoteService  : SatService
    {
        List<PririroMessageServiceListener> listeners;
        List<RemoteServiceListener> remoteServiceListeners;
        List<RemoteSATConnection> remoteSATConnectionListeners;
        /// <summary>
        /// Set by subclasses; isRunning returns it.
        /// </summary>
        protected bool remoteServiceRunning = false;

        public enum ClientType : int
        {
            Jeremias = 0,
            ActivationSoftware =1,
            Unkown = 2
        }

        /// <summary>
        /// Only subclasses can change it; it is false until a subclass sets it.
        /// </summary>
        public bool isConnectedToSAT { get; protected set; }
        
        /// <summary>
        /// Matches str against the enum member names exactly and case-sensitively:
        /// "ActivationSoftware" gives ActivationSoftware, while "activationsoftware", null or any
        /// unknown text gives Unkown.
        /// </summary>
        public static ClientType getClientTypeFromString(string str)
        {
            foreach (ClientType ct in Enum.GetValues(typeof(ClientType)))
                if (ct.ToString() == str)
                    return ct;
            return ClientType.Unkown;
        }

        public RemoteService(string serviceName)
            : base(serviceName)
        {
            listeners = new List<PririroMessageServiceListener>();
            remoteServiceListeners = new List<RemoteServiceListener>();
            remoteSATConnectionListeners = new List<RemoteSATConnection>();
        }

        public void addPririroMessageListener(PririroMessageServiceListener rsl)
        {
            listeners.Add(rsl);
        }

        public void removePririroMessageListener(PririroMessageServiceListener rsl)
        {
            listeners.Remove(rsl);

        }

        public void addRemoteServiceListener(RemoteServiceListener rsl)
        {
            remoteServiceListeners.Add(rsl);
        }

        public void removeRemoteServiceListener(RemoteServiceListener rsl)
        {
            remoteServiceListeners.Remove(rsl);
        }

        protected void notifyStartService(string networkName)
        {
            foreach (RemoteServiceListener rsl in remoteServiceListeners)
                rsl.onRemoteServiceStart(networkName);
        }

        protected void notifyStopService()
        {
            foreach (RemoteServiceListener rsl in remoteServiceListeners)
                rsl.onRemoteServiceStop();
        }

        /// <summary>
        /// A listener receives the message only if its own acceptMessage returns true for it, so
        /// each listener filters independently.
        /// </summary>
        protected void notifyPririroMessageListeners(SatRemote.PririroMessage msg)
        {
            foreach (PririroMessageServiceListener rsl in listeners)
            {
                if (rsl.acceptMessage(msg))
                    rsl.receiveMessage(msg);
            }
        }

        public void addRemoteSATConnectionListener(RemoteSATConnection rsc)
        {
            remoteSATConnectionListeners.Add(rsc);
        }

        public void removeRemoteSATConnectionListener(RemoteSATConnection rsc)
        {
            remoteSATConnectionListeners.Remove(rsc);
        }

        /// <summary>
        /// Listeners are called inside the foreach, so a listener must not add or remove itself
        /// during notification: changing a List while enumerating it throws
        /// InvalidOperationException.
        /// </summary>
        public void notifyOnRemoteSATConnect(string networkName, string localName, string satRemote)
        {
            foreach (RemoteSATConnection rsc in remoteSATConnectionListeners)
                rsc.onRemoteSATConnect(networkName, localName, satRemote);
        }
        public void notifyOnRemoteSATDisonnect(string networkName, string localName, string satRemote)
        {
            foreach (RemoteSATConnection rsc in remoteSATConnectionListeners)
                rsc.onRemoteSATDisconnect(networkName, localName, satRemote);
        }

        public bool isRunning()
        {
            return remoteServiceRunning;
        }

        public abstract void startService();

        public abstract void stopService();

        public abstract void publish(SatRemote.PririroMessage msg);

        public abstract void connectToSat(string localName, string satRemote);
        public abstract void disconnectFromSat();
    }
}
