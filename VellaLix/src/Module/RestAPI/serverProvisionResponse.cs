/*
 * Carries one public flag, enableDoubleStream, which starts out true.
 */
namespace VellaLix.Module.RestAPI
{
    public class ServerProvisionResponse
    {
        /// <summary>
        /// The empty constructor leaves this initializer's true in place.
        /// </summary>
        public bool enableDoubleStream = true;
        public ServerProvisionResponse()
        {

        }
    }
}
