using System;

namespace Evmenia.DranoNo.Windows
{
    public class HardwareInfo
    {
        /// <summary>
        /// CPU ID
        /// </summary>
        /// <returns>cpu 序列号</returns>
        public static string GetCPUId()
        {
            // Reads only the first processor instance. Stays null if that one has no id or WMI
            // fails.
            string cpuInfo = null;
            try
            {
                using (System.Management.ManagementClass cimobject =
                           new System.Management.ManagementClass("win32_Processor"))
                {
                    System.Management.ManagementObjectCollection moc =
                        cimobject.GetInstances();

                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        if (mo.Properties["Processorid"].Value != null)
                        {
                            cpuInfo = mo.Properties["Processorid"].Value.ToString();
                        }
                        mo.Dispose();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return cpuInfo;
        }

        /// <summary>
        /// 硬盘ID
        /// </summary>
        /// <returns>硬盘序列号</returns>
        public static string GetHDId()
        {
            string HDInfo = null;
            try
            {
                using (System.Management.ManagementClass cimobject =
                           new System.Management.ManagementClass("Win32_DiskDrive"))
                {
                    System.Management.ManagementObjectCollection moc =
                        cimobject.GetInstances();
                    // Only the first disk is checked, even when its serial is null.
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        if (mo.Properties["SerialNumber"].Value != null)
                        {
                            HDInfo = mo.Properties["SerialNumber"].Value.ToString();
                        }
                        mo.Dispose();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return HDInfo;
        }

        /// <summary>
        /// 获取网卡硬件地址 
        /// </summary>
        /// <returns>网卡硬件地址</returns>
        public static string GetMacAddress()
        {
            string MacAddress = null;
            try
            {
                using (System.Management.ManagementClass cimobject =
                    new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration"))
                {
                    System.Management.ManagementObjectCollection moc =
                        cimobject.GetInstances();

                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        // Takes the first IP-enabled adapter. Disabled ones are skipped until one
                        // yields an address.
                        if ((bool)mo["IPEnabled"])
                        {
                            MacAddress = mo["MacAddress"].ToString();
                        }
                        mo.Dispose();

                        if (MacAddress != null)
                        {
                            break;
                        }
                        
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return MacAddress;
        }

        private static volatile string sid = null;
        private static readonly object sidLock = new object();
        /// <summary>
        /// Cached after the first call. The fallback order is CPU id, then disk serial, then MAC,
        /// then a persisted GUID. The result is MD5-hashed, so the raw hardware value is never
        /// returned.
        /// </summary>
        public static string GetSID()
        {
            if (sid == null)
            {
                lock (sidLock)
                {
                    if (sid == null)
                    {
                        string id = GetCPUId();
                        if (id == null)
                        {
                            id = GetHDId();
                        }
                        if (id == null)
                        {
                            id = GetMacAddress();
                        }
                        if (id == null)
                        {
                            id = UserSetting.SID;
                            if (String.IsNullOrEmpty(id))
                            {
                                // A new GUID is saved so the identifier stays the same across runs on this
                                // machine.
                                Guid guid = Guid.NewGuid();
                                UserSetting.SID = guid.ToString("N");
                                UserSetting.SaveSettingValue("SID", UserSetting.SID);
                                id = UserSetting.SID;
                            }
                        }
                        if (id == null)
                        {
                            id = "no";
                        }

                        // Every source is hashed, so all identifiers share one format.
                        sid = Utility.EncryptString(id, "MD5");
                    }
                }
            }
            return sid;
        }
    }
}
