/*
 * Generates interleaved 16-bit sine audio, forwards capture mute and availability queries to the
 * microphone control, and keeps interlocked reference counts for capture and renderer objects. It
 * also maps between a slider fraction and a volume level with two inverse curves, frees WAV
 * buffers, and handles window close by ending the message loop. Frame-allocator helpers compare
 * responses and screen request types. The sine generator carries its phase across calls through
 * the caller's theta pointer.
 */
using System;
using WinRTCSDK;

internal partial class Module1
{
    internal static unsafe void GenerateSineWave(byte* buffer, uint bufferLength, uint frequency, ushort channelCount, uint samplesPerSecond, double* initialTheta)
    {
        // Phase advance per frame in radians is 2πf divided by the sample rate; 440 Hz at 48000
        // samples per second gives about 0.0576.
        double step = frequency * 6.283185307179586 / samplesPerSecond;
        short* samples = (short*)buffer;
        double theta = initialTheta != null ? *initialTheta : 0d;

        // bufferLength is in bytes, so half of it is the count of 16-bit samples; each pass writes
        // one frame of channelCount identical samples and advances the phase once.
        for (uint frame = 0u; frame < bufferLength / 2u; frame += channelCount)
        {
            double value = Math.Sin(theta);
            for (uint channel = 0u; channel < channelCount; channel++)
            {
                samples[frame + channel] = ConvertToPcm16(value);
            }
            theta += step;
        }

        // Saving the final phase lets the next buffer continue the wave without a jump.
        if (initialTheta != null)
        {
            *initialTheta = theta;
        }
    }

    internal static unsafe void CaptureSetMute(WASAPICapture* capture, bool mute)
    {
        MicSetMute(capture->_micControl, mute);
    }

    internal static unsafe bool CaptureIsMuted(WASAPICapture* capture)
    {
        return MicIsMuted(capture->_micControl);
    }

    internal static unsafe bool CaptureIsAvailable(WASAPICapture* capture)
    {
        return MicIsAvailable(capture->_micControl);
    }

    internal static unsafe bool CaptureIsEnabled(WASAPICapture* capture)
    {
        return MicIsEnabled(capture->_micControl);
    }

    internal static unsafe uint CaptureAddRef(WASAPICapture* capture)
    {
        return InterlockedIncrement(&capture->_refCount);
    }

    internal static unsafe uint CaptureRelease(WASAPICapture* capture)
    {
        return InterlockedDecrement(&capture->_refCount);
    }

    internal static unsafe _PCMFormat* GetRendererFormat(WASAPIRenderer* renderer)
    {
        return &renderer->_format;
    }

    // Below the tangent point of the exponential curve the mapping is linear.
    internal static double PercentToVolume(double percent)
    {
        double volume;
        if (percent <= 0d)
        {
            volume = 0d;
        }
        else if (percent >= 1d)
        {
            volume = 1d;
        }
        else
        {
            // The knee is 1/ln10 ≈ 0.434 and the slope is about 0.626, the gradient of 0.1·10^p
            // there, so the line from the origin meets the exponential curve smoothly; 0.2 maps to
            // about 0.125 and 1 maps to 1.
            double knee = 1d / Math.Log(10d);
            double slope = Math.Log(10d) * Math.Pow(10, knee) / 10d;
            if (percent < knee)
            {
                volume = slope * percent;
            }
            else
            {
                volume = 0.1 * Math.Pow(10, percent);
            }
        }
        return volume;
    }

    internal static double VolumeToPercent(double perceived)
    {
        double percent;
        if (perceived <= 0d)
        {
            percent = 0d;
        }
        else if (perceived >= 1d)
        {
            percent = 1d;
        }
        else
        {
            double knee = 1d / Math.Log(10d);
            double slope = Math.Log(10d) * Math.Pow(10, knee) / 10d;
            // At the knee both branches give about 0.272, so this threshold splits the inverse at
            // the same point; above it, log10(10v) undoes 0.1·10^p.
            double kneeVolume = slope * knee;
            if (perceived < kneeVolume)
            {
                percent = perceived / slope;
            }
            else
            {
                percent = Math.Log10(perceived * 10d);
            }
        }
        return percent;
    }

    internal static unsafe uint RendererAddRef(WASAPIRenderer* renderer)
    {
        return InterlockedIncrement(&renderer->_refCount);
    }

    internal static unsafe uint RendererRelease(WASAPIRenderer* renderer)
    {
        return InterlockedDecrement(&renderer->_refCount);
    }

    internal static unsafe void FreeWavFileContent(WavFileContent* content)
    {
        if (content != null)
        {
            // Both buffers are freed before the struct because their pointers are read from it; a
            // null content is a no-op.
            free(content->_formatData);
            free(content->_sampleData);
            free(content);
        }
    }

    internal static unsafe int BaseWndWindowProc(BaseWnd* window, HWND__* hWnd, uint msg, uint wParam, int lParam)
    {
        // 0x0010 is WM_CLOSE.
        if (msg == 0x0010u && window->_quitOnClose != 0)
        {
            PostQuitMessage(0);
            return 0;
        }
        return DefWindowProcW(hWnd, msg, wParam, lParam);
    }

    internal static unsafe bool UniqueResponseEquals(BaseFrameAllocator.UniqueResponse* self, BaseFrameAllocator.UniqueResponse* response)
    {
        // Only width and height are compared, so responses differing in other fields count as
        // equal.
        return self->Width == response->Width && self->Height == response->Height;
    }

    internal static unsafe mfxStatus CheckRequestType(BaseFrameAllocator* allocator, mfxFrameAllocRequest* request)
    {
        if (request == null)
        {
            return mfxStatus.MFX_ERR_NULL_PTR;
        }
        // Null requests get MFX_ERR_NULL_PTR; any bit set under this mask is accepted, otherwise
        // the type is unsupported.
        if ((request->Type & 0x0F00) != 0)
        {
            return mfxStatus.MFX_ERR_NONE;
        }
        return mfxStatus.MFX_ERR_UNSUPPORTED;
    }
}
