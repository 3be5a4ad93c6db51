using VellaLix.Service.Types;

namespace VellaLix.Service
{
    /// <summary>
    /// Makes the program's one service object and hands it out.
    /// </summary>
    public class NemoServiceFactory
    {
        private static NemoService service;

        public static NemoService createNemoService(INemoServiceObserver observer, string appDataPath, bool debugMode, WinDeviceType deviceType)
        {
            service = new NemoService(observer, appDataPath, debugMode, deviceType);
            return service;
        }

        public static NemoService getNemoService()
        {
            return service;
        }
    }
}
