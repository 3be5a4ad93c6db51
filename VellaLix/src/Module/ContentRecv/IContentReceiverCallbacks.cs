/*
 * Declares the one callback that hands a received content frame over as a BitmapSource.
 */
using System.Windows.Media.Imaging;

namespace VellaLix.Module.ContentRecv
{
    public interface IContentReceiverCallbacks
    {
        void onContentFrameReady(BitmapSource bs);
    }
}
