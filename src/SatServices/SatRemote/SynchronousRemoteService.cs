using ActivationSoftware.Utils;
using System;
using System.Linq;

namespace ActivationSoftware.SatServices.SatRemote
{
    /// <summary>
    /// Turns the publish/subscribe transport into request/response: syncSend blocks until a message
    /// with the same messageID arrives or the timeout elapses.
    /// </summary>
    abstract class SynchronousRemoteService : RemoteService
    {
        SynchronizedQueue<PririroMessage> syncQ;
        private Object acceptorLockObj = new Object();
        private Func<PririroMessage, bool> acceptor = null;

        public SynchronousRemoteService(string serviceName) : base(serviceName)
        {
            syncQ = new SynchronizedQueue<PririroMessage>(10);
        }

        public PririroMessage syncSend(PririroMessage message, TimeSpan timeSpan)
        {
            // A reply left queued by an earlier request (delivered twice, or just after its wait
            // ended) is dropped, so it is not taken as the answer to this one.
            while (syncQ.Take(TimeSpan.Zero) != null) { }

            // Only one acceptor is held at a time, so concurrent syncSend calls on the same
            // instance would replace each other's matcher.
            acceptor = (mm) =>
            {
                return mm.action.messageID == message.action.messageID;
            };

            publish(message);
            PririroMessage ret = syncQ.Take(timeSpan);

            // Cleared under the lock so that a reply arriving after this point is not queued.
            lock(acceptorLockObj)
            {
                acceptor = null;
            }

            // A null result means the timeout elapsed; subclasses may override handleTimeout to
            // produce a substitute reply.
            if (ret == null)
                ret = handleTimeout(message, timeSpan);

            return ret;
        }

        protected virtual PririroMessage handleTimeout(PririroMessage message,TimeSpan timeSpan)
        {
            return null;
        }

        /// <summary>
        /// General listeners see every message; only a reply that matches the pending request also
        /// goes to the waiting queue.
        /// </summary>
        protected void notifyListeners(PririroMessage msg)
        {
            notifyPririroMessageListeners(msg);

            lock (acceptorLockObj)
            {
                if (acceptor != null && acceptor(msg))
                    syncQ.Put(msg);
            }
        }


    }
}
