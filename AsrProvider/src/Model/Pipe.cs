/*
 * Pair of pipe names given to the engine: SendPipe carries commands to it, and ReceivePipe carries
 * its results back.
 */
using Newtonsoft.Json;

namespace AsrProvider.Model 
{
    public class Pipe
    {

        public string  SendPipe { get; set; }
        public string  ReceivePipe { get; set; }

        public Pipe(string sendPipe, string receivePipe)
        {
            this.SendPipe = sendPipe;
            this.ReceivePipe = receivePipe;
        }
     

    }
}
