/*
 * Lazily creates one shared instance that holds a local and a remote SAT service, keyed by
 * SATServiceType, and returns whichever is selected. Switching type stops a running remote
 * service, starts the remote one if it is chosen, stores the new type, then notifies the
 * registered listeners. In remote mode, getService returns a RemoteNotReady object unless the
 * remote service is running and connected.
 */
using System.Collections.Generic;

namespace ActivationSoftware.SatServices
{
    internal class SatServiceLocator
    {
        
        private SATServiceType serviceType = SATServiceType.LOCAL;
        private List<SatServiceListener> listeners;

        private static SatServiceLocator instance;

        public static SatServiceLocator getInstance()
        {
            if (instance == null)
                instance = new SatServiceLocator();
            return instance;
        }
        private Dictionary<SATServiceType, SatService> services;

        private SatServiceLocator()
        {
            services = new Dictionary<SATServiceType, SatService>();
            services.Add(SATServiceType.LOCAL, new DllSatService());
            services.Add(SATServiceType.REMOTE, new MqttSatService());
            listeners = new List<SatServiceListener>();
            
        }       
        public void setSatServiceType(SATServiceType type)
        {
            // The remote service is stopped only when it is the current type and is running, so
            // selecting REMOTE while already on REMOTE stops it and then starts it again.
            if((serviceType == SATServiceType.REMOTE) && (services[serviceType] as RemoteService).isRunning())
                (services[serviceType] as RemoteService).stopService();
            if(type == SATServiceType.REMOTE)
                (services[SATServiceType.REMOTE] as RemoteService).startService();
            serviceType = type;
            notifyListeners(type);
        }

        private void notifyListeners(SATServiceType newService)
        {
            foreach (SatServiceListener s in listeners)
                s.serviceChanged(newService);
        }

        public SatService getService()
        {
            if(serviceType == SATServiceType.REMOTE )
            {
                RemoteService mqtt = (services[serviceType] as RemoteService);
                // Callers get a fresh RemoteNotReady object on each call until both checks pass,
                // never null.
                return (mqtt.isRunning() && mqtt.isConnectedToSAT)?(mqtt as SatService):new RemoteNotReady();
            }
            return services[serviceType];
        }

        public void addListener(SatServiceListener listener)
        {
            listeners.Add(listener);
        }
        public MqttSatService getMqttSatService()
        {
            return (MqttSatService)services[SATServiceType.REMOTE];
        }
    }
}
