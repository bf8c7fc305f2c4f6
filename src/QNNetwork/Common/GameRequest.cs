/*
 * Reports a MAC address of this machine: the first interface, in the order the OS lists them, that
 * is up and is not loopback.
 */
using System.Net.NetworkInformation;

namespace QNNetwork.Common
{
    public class GameRequest
    {
        /// <summary>
        /// 本机第一个可用网卡的MAC地址，没有时为空串
        /// </summary>
        public static string GetNetworkMAC()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    // PhysicalAddress.ToString gives uppercase hex with no separators, for example
                    // 001A2B3C4D5E.
                    return ni.GetPhysicalAddress().ToString();
                }
            }
            return string.Empty;
        }
    }
}
