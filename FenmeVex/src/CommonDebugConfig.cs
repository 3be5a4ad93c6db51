/*
 * Plain settings data: separate TCP and UDP proxy switches, each with a host and port, plus an
 * upgrade flag that defaults to true.
 */
using System.Xml.Serialization;

namespace FenmeVex
{
    class ProxyConfig
    {
        public bool enable; 
        public string host;
        public int port;
    }

    class CommonDebugConfig
    {
        public ProxyConfig tcpProxyConfig;
        public ProxyConfig udpProxyConfig;
        public bool upgradeEnable = true;
    }
}
