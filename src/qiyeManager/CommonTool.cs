using System;
using System.Collections.Generic;
using System.Reflection;

namespace qiyeManager
{
    /// <summary>
    /// Small static helpers with no state, shared across the application.
    /// </summary>
    internal class CommonTool
    {
        /// <summary>
        /// 获取以太网的ip
        /// </summary>
        public static Queue<string> IPAddress()
        {
            // The queue is returned even when empty, so callers get an empty queue, never null,
            // when no adapter matches.
            Queue<string> ips= new Queue<string>(); 
            foreach (System.Net.NetworkInformation.NetworkInterface netInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // Registry path of the adapter's connection settings under the network adapter
                // class key, built from the interface GUID; virtual or removed interfaces may have
                // no such key.
                string key = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\" + netInterface.Id + @"\Connection";

                // Opened read-only, so this needs no administrative rights; closed once its value
                // is read.
                Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key, false);

                // A missing key just skips this interface instead of throwing.
                if (RegKey != null)
                {
                    // The default of an empty string keeps ToString from failing when the value is
                    // absent.
                    string pnpInstanceID = RegKey.GetValue("PnpInstanceID", "").ToString();
                    RegKey.Close();

                    // Only adapters whose PnP instance ID starts with PCI count as the wired card;
                    // USB or software adapters are excluded.
                    if (pnpInstanceID.Length > 3 && pnpInstanceID.Substring(0, 3) == "PCI")// Ethernet  
                    {
                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation ip in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            // Only IPv4 addresses are kept; IPv6 entries on the same adapter are
                            // skipped.
                            if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                ips.Enqueue(ip.Address.ToString());
                            }
                        }
                        // Stops after the first matching PCI adapter, so a machine with two wired
                        // cards only reports the addresses of whichever one is enumerated first.
                        break;
                    }
                }
            }

            return ips;
        }
      
        /// <summary>
        /// 把任意对象转换成map对象
        /// </summary>
        /// <param name="obj"></param>
        public static Dictionary<string, Object> ObjectToMap(Object obj)
        {
            // A property whose getter returns null is left out instead of being stored as a null
            // value, so a missing key and a null property look the same.
            Dictionary<string, Object> map = new Dictionary<string, Object>();
            // A null obj throws NullReferenceException here.
            PropertyInfo[] proInfo = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);// 只拿公用的实例属性
            foreach (PropertyInfo pro in proInfo)
            {
                MethodInfo get = pro.GetGetMethod();
                if (get == null || !get.IsPublic) continue; // 只拿可供公用访问的属性
                if (pro.GetIndexParameters().Length > 0) continue; // 索引器没有可取的值
                // The getter is invoked twice, once for the null check and once for the value, so
                // a getter with side effects or a changing value runs twice.
                if (get!=null && get.Invoke(obj, null)!=null)
                {
                    // Add throws on a duplicate name, which can happen when a derived type hides a
                    // base property with new, since both appear in GetProperties.
                    map.Add(pro.Name, get.Invoke(obj, null));
                }
            }
            return map;
        }


    }
}
