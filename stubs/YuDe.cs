// Stand-in for the Android connectivity plug-in: the kind of network is read from this machine's
// network interfaces that are up, loopback aside.
using System.Net.NetworkInformation;

namespace YuDe
{
    public enum ConnectivityType
    {
        None,
        Wifi,
        Mobile,
        Ethernet
    }
}

namespace YuDe.NativePluginForAndroid
{
    public static class Basic
    {
        public static ConnectivityType GetConnectivityNetworkType()
        {
            foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (network.OperationalStatus != OperationalStatus.Up || network.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                switch (network.NetworkInterfaceType)
                {
                    case NetworkInterfaceType.Wireless80211:
                        return ConnectivityType.Wifi;
                    case NetworkInterfaceType.Ppp:
                    case NetworkInterfaceType.Wwanpp:
                    case NetworkInterfaceType.Wwanpp2:
                        return ConnectivityType.Mobile;
                    default:
                        return ConnectivityType.Ethernet;
                }
            }
            return ConnectivityType.None;
        }
    }
}
