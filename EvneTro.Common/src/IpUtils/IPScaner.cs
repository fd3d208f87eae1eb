/*
 * Classifies an IP address string as loopback, private network or unknown, without any lookup
 * table.
 */
using System.Net;
using System.Net.Sockets;

namespace EvneTro.Common.IpUtils
{
    /// <summary>
    /// IP 所在地。站点不带 IP 库，只回答能确定的：本机、局域网，其余为“未知”。从不抛出异常。
    /// </summary>
    public class IPScaner
    {
        public string IPLocation(string ip)
        {
            IPAddress addr;
            if (string.IsNullOrEmpty(ip) || !IPAddress.TryParse(ip.Trim(), out addr))
                return "未知";
            if (addr.IsIPv4MappedToIPv6)
                addr = addr.MapToIPv4();
            if (IPAddress.IsLoopback(addr))
                return "本机";
            byte[] b = addr.GetAddressBytes();
            // For IPv4 this covers 10/8, 172.16/12, 192.168/16 and 169.254/16; for IPv6 it covers
            // link-local, site-local and fc00::/7 unique local addresses.
            bool lan = addr.AddressFamily == AddressFamily.InterNetwork
                ? b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254)
                : addr.IsIPv6LinkLocal || addr.IsIPv6SiteLocal || (b[0] & 0xFE) == 0xFC;
            return lan ? "局域网" : "未知";
        }

        public string IPCity(string ip)
        {
            return IPLocation(ip);
        }
    }
}
