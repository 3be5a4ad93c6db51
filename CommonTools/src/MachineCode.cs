/*
 * Builds a machine identity string from WMI hardware queries: CPU id, motherboard details and disk
 * serial, joined with no separator. Each query method catches any failure, logs it and returns its
 * own fixed fallback string. GetMachineCode therefore gets a string from each part even where WMI
 * cannot be queried.
 */
using System.Management;
using System.Text;
using Log4 = MyLog.Log4;

namespace CommonTools
{
    public static class MachineCode
    {
        public static string GetCpuInfo()
        {
            try
            {
                string cpuInfo = "";

                // 获取CPU序列号代码
                using (var mc = new ManagementClass("Win32_Processor"))
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    // Every processor instance overwrites cpuInfo, so on a machine with several
                    // processors the last one's ProcessorId is kept. With no instances the result
                    // is empty.
                    foreach (ManagementObject mo in moc)
                    {
                        // A null ProcessorId throws here and sends the method to the fallback.
                        cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                        mo.Dispose();
                    }
                }
                return cpuInfo.ToString();
            }
            catch
            {
                Log4.Log.Error(typeof(MachineCode), "未正确获取第一个函数");
                return "BFEBFBFF000306C3";
            }
        }

        public static string GetMainBoardInfo()
        {
            try
            {
                // 获取主板序列号
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard"))
                {
                    var strbr = new StringBuilder();
                    ManagementObjectCollection blds = searcher.Get();
                    // Each board adds Manufacturer;Product;SerialNumber with nothing between
                    // boards. With two boards, the first board's serial runs straight into the
                    // second board's manufacturer.
                    foreach (ManagementObject board in blds)
                    {
                        strbr.Append(board["Manufacturer"]).Append(";").
                            Append(board["Product"]).Append(";").
                            Append(board["SerialNumber"]);
                    }
                    return strbr.ToString();
                }
            }
            catch
            {
                Log4.Log.Error(typeof(MachineCode), "未正确获取第二个函数");
                return "Hewlett-Packard;0A54h;CNG7200QDG";
            }

        }

        public static string GetHdInfo()
        {
            // 获取硬盘序列号
            try
            {
                var mcSearch = new ManagementClass("Win32_PhysicalMedia");
                ManagementObjectCollection blds = mcSearch.GetInstances();
                var strHdId = "";
                // Only the first physical medium is read because break ends the loop. With no
                // media, the empty string is returned.
                foreach (ManagementObject board in blds)
                {
                    strHdId = board.Properties["SerialNumber"].Value.ToString();
                    break;
                }
                return strHdId;
            }
            catch
            {
                Log4.Log.Error(typeof(MachineCode), "未正确获取第三个函数");
                return "BFSHDCKHGKSAH";
            }

        }

        public static string GetMachineCode()
        {
            // No delimiter is added, so the three parts cannot be split back out of the result.
            string str = GetCpuInfo() + GetMainBoardInfo() + GetHdInfo();
            return str;
        }
    }
}
