/*
 * Network diagnostics: hop lists built from ICMP echoes with a rising TTL, and reachability checks
 * for a host and port, returned as PelrizoPair entries holding an address or label plus status
 * text. Ports 80 and 443 are probed with an HTTP(S) GET that goes through cachedProxy once
 * setCachedProxy has stored one. Other ports are probed by connecting a TCP or UDP socket. The
 * recursive GetTraceRoute and the loop in TracerouteList return lists, while Traceroute returns a
 * text report; all of them block the calling thread while waiting on each hop.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace ActivationSoftware.Utils
{
    public class TraceRoute
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const int DEFAULT_PROXY_PORT = 3128;
        private const string DATA_TO_SEND = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

        /// <summary>
        /// Static, so once set it applies to every later web probe; null leaves each request on its
        /// default proxy.
        /// </summary>
        private static WebProxy cachedProxy = null;

        private static string[] serverProbingWhiteList = {
            "(403)",
            // Qualquer servidor que retorne erro de acesso 403 (forbidden)
            // é um servidor adicional probing-whitelist
        };

        public static void setCachedProxy(WebProxy webProxy)
        {
            cachedProxy = webProxy;
        }
        public static List<PelrizoPair> GetTraceRoute(string hostNameOrAddress)
        {
            // Starts at TTL 10, so hops 1 to 9 are never listed.
            return GetTraceRoute(hostNameOrAddress, 10);
        }
        /// <summary>
        /// Recursive. TtlExpired records that hop and retries with ttl + 1, while TimedOut retries
        /// without recording, up to TTL 30. Success, or any other status, ends the chain. Each
        /// attempt waits up to 10 s, and hops come out nearest first.
        /// </summary>
        private static List<PelrizoPair> GetTraceRoute(string hostNameOrAddress, int ttl)
        {
            Ping ping = new Ping();

            // The second argument sets DontFragment.
            PingOptions pingOptions = new PingOptions(ttl, true);
            int timeout = 10000;

            // 32-byte ASCII payload, the same size as the zeroed buffers the loop-based traces
            // send.
            byte[] buffer = Encoding.ASCII.GetBytes(DATA_TO_SEND);

            PingReply pingReply = ping.Send(hostNameOrAddress, timeout, buffer, pingOptions);
            // Disposed before recursing, so only one Ping exists at a time across up to 21 nested
            // calls (TTL 10 to 30).
            ping.Dispose();

            List<PelrizoPair> route = new List<PelrizoPair>();
            if (pingReply.Status == IPStatus.Success)
                route.Add(new PelrizoPair(pingReply.Address.ToString(), pingReply.Status.ToString()));
            else if ((pingReply.Status == IPStatus.TtlExpired || pingReply.Status == IPStatus.TimedOut) && ttl < 30)
            {
                if (pingReply.Status == IPStatus.TtlExpired) // Preciso re-enviar um pacote, se a resposta for TTlExpired
                    route.Add(new PelrizoPair(pingReply.Address.ToString(), pingReply.Status.ToString()));
                // Example: expiry at TTL 10 and 11, then success at 12, gives three entries, two
                // TtlExpired then Success.
                route.AddRange(GetTraceRoute(hostNameOrAddress, ttl + 1));

            } else
            {
                // Failure
            }
            return route;
        }

        public static PelrizoPair makeRegisterOnAccess(string ipAddressOrHostName, int port, ProtocolType protocol)
        {
            String strLog = ipAddressOrHostName + ":" + port + " - (" + protocol.ToString().ToUpper() + ") ";
            if (tryToAccess(ipAddressOrHostName, port, protocol))
            {
                return new PelrizoPair(strLog, "Sucesso");
            }
            else
            {
                return new PelrizoPair(strLog, "Falha");
            }
        }

        public static bool tryToAccess(string ipAddressOrHostName, int port, ProtocolType protocol)
        {
            // The port alone picks the method; for 80 and 443 the protocol argument is ignored.
            if (port == 80 || port == 443)
                return probeUsingWebRequest(ipAddressOrHostName, port);
            else
                return probeUsingSocket(ipAddressOrHostName, port, protocol);
        }

        private static bool probeUsingSocket(string ipAddressOrHostName, int port, ProtocolType protocol)
        {
            Socket socket = null;
            try
            {
                // Both socket kinds are IPv4 only.
                if (protocol == ProtocolType.Udp)
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                }
                else if (protocol == ProtocolType.Tcp)
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    log.Warn("Protocolo inválido: " + protocol.ToString());
                    return false;
                }

                socket.ExclusiveAddressUse = false;
                socket.Blocking = true;
                // For UDP, Connect sends nothing and only fixes the remote endpoint, so Connected
                // turns true without any reply; for TCP it completes the handshake or throws.
                socket.Connect(ipAddressOrHostName, port);

                return socket.Connected;
            } catch (Exception ex)
            {
                log.Warn("Protocolo inválido: " + ex.Message);
                return false;
            } finally
            {
                // Runs on every path; after the early return for an unsupported protocol, socket
                // is still null.
                if (socket != null)
                    socket.Close();
            }
            

        }

        private static bool probeUsingWebRequest(string ipAddressOrHostName, int port)
        {
            string portPrefix;
            switch (port)
            {
                case 80:
                    portPrefix = "http://";
                    break;
                case 443:
                    portPrefix = "https://";
                    break;
                default:
                    portPrefix = "";
                    break;
            }

            string webSite = portPrefix + ipAddressOrHostName;
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(webSite);

            // cachedProxy, when set, replaces the default proxy; its credentials go to the proxy
            // only.
            if (webRequest.Proxy != null)
                webRequest.Proxy.Credentials = null;

            webRequest.Credentials = null;
            if (cachedProxy != null)
            {
                webRequest.Proxy = cachedProxy;
            }

            // Applies to the whole request; when it elapses GetResponse throws and the probe
            // fails.
            webRequest.Timeout = 10000;
            webRequest.Method = "GET";

            try
            {
                // Any response GetResponse returns counts as reachable; HTTP error statuses throw
                // WebException and land in the catch.
                using (webRequest.GetResponse() as HttpWebResponse) { } // Just close response without content.
                return true; // Only ACCESS is guaranteed, don't knows if returned data is correct
            }
            catch (Exception ex)
            {
                // Example: a 403 answer gives a message containing "(403)", which matches and
                // returns true; a 404 or a timeout returns false.
                foreach(string probingResponse in serverProbingWhiteList)
                    if (ex.Message.Contains(probingResponse)) return true;
                
                return false;
            }

        }

        /// <summary>
        /// Resolves the host, then sends echoes with TTL 1 to 20 and a 1 s timeout each, listing
        /// each reply that carries an address, and ends with the host paired with "Sucesso" or
        /// "Falha". A SocketException while resolving returns a single failure entry; other
        /// exceptions propagate.
        /// </summary>
        public static List<PelrizoPair> TracerouteList(string ipAddressOrHostName)
        {
            Socket socket = null;
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                socket.Blocking = false;
                // The socket is closed right away and an error only reaches the log; the trace
                // below runs either way.
                socket.Connect(ipAddressOrHostName, 123);

            }
            catch (Exception ex)
            {
                log.Warn("Erro ao realizar TraceRoute: " + ex.Message);
            }
            finally
            {
                if (socket != null)
                    socket.Close();
            }

            List<PelrizoPair> traceList = new List<PelrizoPair>();
            // Resolve the host name to an IP address.
            IPAddress ipLocal = null;
            try
            {
                IPAddress[] ipLocalArray = Dns.GetHostEntry(ipAddressOrHostName).AddressList;
                // The first resolved address is used, whatever its address family.
                ipLocal = ipLocalArray[0];
            }
            catch (SocketException)
            {
                traceList.Add(new PelrizoPair(ipAddressOrHostName, "Falha ao traduzir endereço"));
                return traceList;
            }

            Boolean foundRoute = false;

            using (Ping ping = new Ping())
            {
                PingOptions pingOptions = new PingOptions();
                byte[] buffer = new byte[32];

                pingOptions.DontFragment = true;
                pingOptions.Ttl = 1;

                int maximumHops = 20;

                for (int hops = 1; hops < maximumHops + 1; hops++)
                {
                    PingReply pingReply = ping.Send(ipLocal, 1000, buffer, pingOptions);

                    // Replies without an address are left out, so list positions need not equal
                    // hop numbers.
                    if (pingReply.Address != null)
                    {
                            traceList.Add(new PelrizoPair(pingReply.Address.ToString(), pingReply.Status.ToString()));
                    }

                    // Ping successful, stop the ping process
                    if (pingReply.Status == IPStatus.Success)
                    {
                        foundRoute = true;
                        break;
                    }

                    pingOptions.Ttl++;
                }

            }
            traceList.Add(new PelrizoPair(ipAddressOrHostName, foundRoute ? "Sucesso": "Falha"));

            return traceList;
        }

        /// <summary>
        /// The hop column counts attempts from 1 while the TTL starts at 10, so row 1 is sent with
        /// TTL 10; up to 30 attempts wait 5 s each. DNS failures are not caught.
        /// </summary>
        public string Traceroute(string ipAddressOrHostName)
        {
            
            IPAddress ipLocal = Dns.GetHostEntry(ipAddressOrHostName).AddressList[0];

            StringBuilder traceRouteBuilder = new StringBuilder();

            using (Ping ping = new Ping())
            {
                PingOptions pingOptions = new PingOptions();
                Stopwatch stopWatch = new Stopwatch();
                byte[] buffer = new byte[32];

                pingOptions.DontFragment = true;
                pingOptions.Ttl = 10;

                int maximumHops = 30;

                traceRouteBuilder.AppendLine(string.Format("Tracing route to {0} over a maximum of {1} hops:", ipLocal, maximumHops));
                traceRouteBuilder.AppendLine();

                for (int hops = 1; hops < maximumHops + 1; hops++)
                {
                    stopWatch.Reset();
                    stopWatch.Start();

                    // The stopwatch brackets Send, so a timed-out hop reports roughly the full
                    // timeout.
                    PingReply pingReply = ping.Send(ipLocal, 5000, buffer, pingOptions);

                    stopWatch.Stop();

                    // A null Address formats as an empty field.
                    traceRouteBuilder.AppendLine(string.Format("{0}\t{1} ms\t{2}", hops, stopWatch.ElapsedMilliseconds, pingReply.Address));

                    // Ping successful, stop the ping process
                    if (pingReply.Status == IPStatus.Success)
                    {
                        traceRouteBuilder.AppendLine();
                        traceRouteBuilder.AppendLine("Trace complete.");
                        break;
                    }

                    pingOptions.Ttl++;
                }

            }

            return traceRouteBuilder.ToString();
        }
    }
}
