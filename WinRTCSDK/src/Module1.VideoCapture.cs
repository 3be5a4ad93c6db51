/*
 * Provides the native-layout helpers behind video capture, written as static functions over raw
 * pointers and fixed byte offsets into 32-bit structures. A VideoCapture object is reference
 * counted and destroyed on its last release. Its current format, camera-control pair and flip flag
 * sit at fixed offsets. Capture formats live in vectors of 80-byte records that are walked by
 * pointer-stepping iterators and ranked by frame rate times pixel count. Read-sample and
 * media-sample calls are packed into small argument blocks and replayed later. Thin wrappers
 * around COM interface pointers hold one raw pointer each and raise a COM error when given a
 * non-null construction argument or when dereferenced while empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

internal partial class Module1 {
    /// <summary>
    /// The value sits 8 bytes into the node, after the node's link fields, so the destructor is
    /// pointed past them.
    /// </summary>
    internal unsafe static void DestroyNodeValue(std.azk* b) {
        jdw((std.aex*)((byte*)b + 8));
    }

    /// <summary>
    /// Same layout as DestroyNodeValue: the COM-pointer value starts 8 bytes into the node.
    /// </summary>
    internal unsafe static void DestroyComPtrNodeValue(std.azn* b) {
        jdd((aev*)((byte*)b + 8));
    }

    internal unsafe static std.axq* ConstructContainerA(std.axq* b) {
        mpn((std.axp*)b);
        return b;
    }

    internal unsafe static std.axt* ConstructContainerB(std.axt* b) {
        mpp((std.axs*)b);
        return b;
    }

    internal unsafe static std.ayc* ConstructContainerC(std.ayc* b) {
        mpq((std.axr*)b);
        return b;
    }

    internal unsafe static uint ContainerMaxSize48(std.azt* b) {
        return AllocatorMaxSize48((std.azz*)b);
    }

    internal unsafe static uint ContainerMaxSize28(std.azu* b) {
        return AllocatorMaxSize28((std.baa*)b);
    }

    internal unsafe static uint ContainerMaxSize32(std.azv* b) {
        return AllocatorMaxSize32((std.bab*)b);
    }

    /// <summary>
    /// Each allocator limit below is the largest element count whose byte total still fits in an
    /// unsigned 32-bit size.
    /// </summary>
    internal unsafe static uint AllocatorMaxSize48(std.azz* _Al) {
        return MaxNodes48(_Al);
    }

    internal unsafe static uint AllocatorMaxSize28(std.baa* _Al) {
        return MaxNodes28(_Al);
    }

    internal unsafe static uint AllocatorMaxSize32(std.bab* _Al) {
        return MaxNodes32(_Al);
    }

    /// <summary>
    /// 89478485 * 48 = 4294967280, which is the largest multiple of 48 not above 2^32-1.
    /// </summary>
    internal unsafe static uint MaxNodes48(std.azz* b) {
        return 89478485u;
    }

    /// <summary>
    /// 153391689 * 28 = 4294967292, the largest multiple of 28 that fits in 32 bits.
    /// </summary>
    internal unsafe static uint MaxNodes28(std.baa* b) {
        return 153391689u;
    }

    /// <summary>
    /// 134217727 * 32 = 4294967264. One more element would reach 2^32 and wrap.
    /// </summary>
    internal unsafe static uint MaxNodes32(std.bab* b) {
        return 134217727u;
    }

    internal unsafe static void ConstructNode48(std.azz* _Al, std.ayf* _Ptr, std.ayg* _V0) {
        mst(_Al, _Ptr, mnq(_V0));
    }

    /// <summary>
    /// The iterator argument is ignored; the node pointer passes straight through.
    /// </summary>
    internal unsafe static std.ayw* NodeFromIterator48(std.aya* b, std.ayw* _Node, std.ayf* __unnamed001) {
        return _Node;
    }

    internal unsafe static void ConstructNode28(std.baa* _Al, std.azn* _Ptr, std.ayi* _V0) {
        msu(_Al, _Ptr, mny(_V0));
    }

    internal unsafe static std.aza* NodeFromIterator28(std.ayb* b, std.aza* _Node, std.azn* __unnamed001) {
        return _Node;
    }

    internal unsafe static void ConstructNode32(std.bab* _Al, std.azk* _Ptr, std.ayk* _V0) {
        msx(_Al, _Ptr, mob(_V0));
    }

    internal unsafe static std.aze* NodeFromIterator32(std.ayd* b, std.aze* _Node, std.azk* __unnamed001) {
        return _Node;
    }

    /// <summary>
    /// The callable object is stored 4 bytes into the holder block, so destroy and access both
    /// offset by 4.
    /// </summary>
    internal unsafe static void DestroyStoredFunctor(std.baq* b) {
        DestroyFunctorHolder((std.bat*)((byte*)b + 4));
    }

    internal unsafe static void* GetStoredFunctor(std.baq* b) {
        return (void*)FunctorAddress((std.bas*)((byte*)b + 4));
    }

    internal unsafe static std.bar* FunctorAllocatorCtor(std.bar* b) {
        return b;
    }

    /// <summary>
    /// Forwards to AllocateBlockArray, which works in 12-byte blocks.
    /// </summary>
    internal unsafe static std.baq* AllocateFunctorBlocks(std.bar* b, uint _Count) {
        return AllocateBlockArray(_Count, null);
    }

    internal unsafe static WinRTCSDK.ca.__l13.axy* FunctorAddress(std.bas* b) {
        return (WinRTCSDK.ca.__l13.axy*)b;
    }

    [SpecialName]
    internal unsafe static std.bar* FunctorAllocatorCtor(std.bar* b, std.bar* A_0) {
        return b;
    }

    /// <summary>
    /// The count is ignored; one delete releases the whole array allocated by AllocateBlockArray.
    /// </summary>
    internal unsafe static void DeallocateFunctorBlocks(std.bar* b, std.baq* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    internal unsafe static std.bar* FunctorAllocatorRebind(std.bar* b, std.ps* A_0) {
        return b;
    }

    internal unsafe static std.ayc* ForwardContainerC(std.ayc* _Arg) {
        return _Arg;
    }

    internal unsafe static std.ayc* MoveContainerC(std.ayc* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Builds the holder in place from the callable object after passing it through mnj.
    /// </summary>
    internal unsafe static std.bat* ConstructFunctorHolder(std.bat* b, WinRTCSDK.ca.__l13.axy* _Val) {
        mtj((std.bas*)b, mnj(_Val));
        return b;
    }

    internal unsafe static std.bat* ForwardFunctorHolder(std.bat* _Arg) {
        return _Arg;
    }

    internal unsafe static void DestroyFunctorHolder(std.bat* b) {
        mbg(GetHeldFunctor((std.bas*)b));
    }

    /// <summary>
    /// Allocates _Count blocks of 12 bytes. A zero count returns null without error. 357913941 * 12
    /// = 4294967292 is the largest size that fits in 32 bits, so a larger count skips allocation
    /// and, like an allocation failure, ends in rbd.
    /// </summary>
    internal unsafe static std.baq* AllocateBlockArray(uint _Count, std.baq* __unnamed001) {
        void* block = null;
        if (_Count != 0u) {
            if (_Count <= 357913941u) {
                block = @new(_Count * 12u);
            }
            if (block == null) {
                rbd();
            }
        }
        return (std.baq*)block;
    }

    [SpecialName]
    internal unsafe static std.bat* CopyFunctorHolder(std.bat* b, std.bat* _Right) {
        // Copy construction passes the held functor directly. MoveFunctorHolder below first wraps
        // it with mnj.
        mtm((std.bas*)b, GetHeldFunctor((std.bas*)_Right));
        return b;
    }

    internal unsafe static std.bat* MoveFunctorHolder(std.bat* b, std.bat* _Right) {
        mtj((std.bas*)b, mnj(GetHeldFunctor((std.bas*)_Right)));
        return b;
    }

    internal unsafe static WinRTCSDK.ca.__l13.axy* GetHeldFunctor(std.bas* b) {
        return (WinRTCSDK.ca.__l13.axy*)b;
    }

    internal unsafe static std.bat* MoveFunctorHolderRef(std.bat* _Arg) {
        return _Arg;
    }

    internal unsafe static std.bat* ForwardFunctorHolderRef(std.bat* _Arg) {
        return _Arg;
    }

    internal unsafe static WinRTCSDK.ca.__l13.axy* ForwardFunctor(WinRTCSDK.ca.__l13.axy* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// The device-manager holder starts 12 bytes into the processor; its first word is the
    /// interface pointer.
    /// </summary>
    internal unsafe static void* GetDeviceManager(WinRTCSDK.VidCapProcessor* b) {
        return (void*)*DeviceManagerSlot((adz*)((byte*)b + 12));
    }

    /// <summary>
    /// The field at offset 16 points to an object whose callback interface starts 4 bytes in. A
    /// null field yields null rather than the pointer value 4.
    /// </summary>
    internal unsafe static void* GetCallbackInterface(WinRTCSDK.VidCapProcessor* b) {
        byte* target = *(byte**)((byte*)b + 16);
        if (target != null) {
            return target + 4;
        }
        return null;
    }

    /// <summary>
    /// Only the first word of the source holder, its raw pointer, is handed to izu for assignment.
    /// </summary>
    internal unsafe static adz* AssignDeviceManagerPtr(adz* b, adz* cp) {
        return izu(b, *(int*)cp);
    }

    internal unsafe static IDirect3DDeviceManager9** DeviceManagerSlot(adz* b) {
        return (IDirect3DDeviceManager9**)b;
    }

    /// <summary>
    /// On a tie the left pointer is returned, so equal values keep the first argument.
    /// </summary>
    internal unsafe static int* MinByValue(int* _Left, int* _Right) {
        if (*_Right < *_Left) {
            return _Right;
        }
        return _Left;
    }

    /// <summary>
    /// Layout is width at 0, height at 4, frame rate at 8, and an interlaced byte at 12 that is
    /// normalised to 0 or 1 from any int.
    /// </summary>
    internal unsafe static WinRTCSDK.VideoCaptureCapbaility* InitCapability(WinRTCSDK.VideoCaptureCapbaility* b, int w, int h, float fr, int isInterlaced) {
        *(int*)b = w;
        *(int*)((byte*)b + 4) = h;
        *(float*)((byte*)b + 8) = fr;
        *((byte*)b + 12) = (byte)(isInterlaced != 0 ? 1 : 0);
        return b;
    }

    /// <summary>
    /// A CameraControl is two consecutive pointer holders: camera control at offset 0 and video
    /// proc amp at offset 4, both started empty.
    /// </summary>
    internal unsafe static void InitCameraControl(WinRTCSDK.CameraControl* b) {
        InitCameraControlPtrFromNull((aia*)b, 0);
        InitProcAmpPtrFromNull((aib*)((byte*)b + 4), 0);
    }

    /// <summary>
    /// The reference count is the int at offset 28 and is updated atomically so AddRef and Release
    /// can race across threads.
    /// </summary>
    internal unsafe static uint AddRefCapture(WinRTCSDK.VideoCapture* b) {
        return (uint)InterlockedIncrement((int*)((byte*)b + 28));
    }

    /// <summary>
    /// Only the call that takes the count to zero destroys the object. The caller must not touch b
    /// after receiving 0.
    /// </summary>
    internal unsafe static uint ReleaseCapture(WinRTCSDK.VideoCapture* b) {
        uint count = (uint)InterlockedDecrement((int*)((byte*)b + 28));
        if (count == 0u && b != null) {
            DestroyCapture(b, 1u);
        }
        return count;
    }

    /// <summary>
    /// Bit 0 of A_0 decides whether the memory is freed after muz tears the object down.
    /// ReleaseCapture passes 1.
    /// </summary>
    internal unsafe static void* DestroyCapture(WinRTCSDK.VideoCapture* b, uint A_0) {
        muz(b);
        if ((A_0 & 1u) != 0u) {
            delete((void*)b);
        }
        return (void*)b;
    }

    internal unsafe static IMFSourceReaderCallback* InitSourceReaderCallback(IMFSourceReaderCallback* b) {
        ihh((IUnknown*)b);
        return b;
    }

    /// <summary>
    /// The flag at offset 292 is read through krp. If it is clear nothing is done and 0 is
    /// returned. Otherwise mvg runs before mvd, and mvd's result is returned.
    /// </summary>
    internal unsafe static int ShutdownIfActive(WinRTCSDK.VideoCapture* b) {
        if (*(byte*)krp((WinRTCSDK.anq*)((byte*)b + 292)) == 0) {
            return 0;
        }
        mvg(b);
        return mvd(b);
    }

    /// <summary>
    /// Captures only the VideoCapture pointer, which MatchesDevice later reads back.
    /// </summary>
    internal unsafe static WinRTCSDK.bb.__l5.bay* InitDeviceMatcher(WinRTCSDK.bb.__l5.bay* b, WinRTCSDK.VideoCapture* _This) {
        *(WinRTCSDK.VideoCapture**)b = _This;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool MatchesDevice(WinRTCSDK.bb.__l5.bay* b, WinRTCSDK.MediaDevInfo* info) {
        return gkh((std.du*)info, *(int*)b + 52);
    }

    /// <summary>
    /// The flip setting is a plain int at offset 320; any non-zero value is stored as is.
    /// </summary>
    internal unsafe static void SetFlip(WinRTCSDK.VideoCapture* b, int bFlip) {
        *(int*)((byte*)b + 320) = bFlip;
    }

    /// <summary>
    /// Snapshots the read-sample arguments by value so they can be replayed later: this at 0,
    /// status at 4, stream index at 8, flags at 12, timestamp at 16 (8 bytes) and sample pointer at
    /// 24.
    /// </summary>
    internal unsafe static WinRTCSDK.ay.__l6.bbg* InitReadSampleCall(WinRTCSDK.ay.__l6.bbg* b, WinRTCSDK.VideoCapture* _This, int* _HrStatus, uint* _DwStreamIndex, uint* _DwStreamFlags, long* _LlTimestamp, IMFSample** _PSample) {
        *(WinRTCSDK.VideoCapture**)b = _This;
        *(int*)((byte*)b + 4) = *_HrStatus;
        *(uint*)((byte*)b + 8) = *_DwStreamIndex;
        *(uint*)((byte*)b + 12) = *_DwStreamFlags;
        *(long*)((byte*)b + 16) = *_LlTimestamp;
        *(IMFSample**)((byte*)b + 24) = *_PSample;
        return b;
    }

    internal unsafe static void InvokeReadSampleCall(WinRTCSDK.ay.__l6.bbg* b) {
        // Replays the saved arguments in the same order. Pointers are passed as 32-bit ints,
        // matching the layout written by InitReadSampleCall.
        mvl(*(int*)b, *(int*)((byte*)b + 4), (uint)*(int*)((byte*)b + 8), (uint)*(int*)((byte*)b + 12), *(long*)((byte*)b + 16), *(int*)((byte*)b + 24));
    }

    /// <summary>
    /// Media events are accepted and ignored; 0 is returned without reading the arguments.
    /// </summary>
    internal unsafe static int OnEvent(WinRTCSDK.VideoCapture* b, uint A_0, IMFMediaEvent* A_1) {
        return 0;
    }

    internal unsafe static int OnFlush(WinRTCSDK.VideoCapture* b, uint A_0) {
        return 0;
    }

    /// <summary>
    /// Same capture pattern for the media-sample path: this at 0, sample at 4, media type at 8.
    /// </summary>
    internal unsafe static WinRTCSDK.av.__l5.bbh* InitMediaSampleCall(WinRTCSDK.av.__l5.bbh* b, WinRTCSDK.VideoCapture* _This, IMediaSample** _PSample, CMediaType** _PMediaType) {
        *(WinRTCSDK.VideoCapture**)b = _This;
        *(IMediaSample**)((byte*)b + 4) = *_PSample;
        *(CMediaType**)((byte*)b + 8) = *_PMediaType;
        return b;
    }

    internal unsafe static void InvokeMediaSampleCall(WinRTCSDK.av.__l5.bbh* b) {
        mvs(*(int*)b, *(int*)((byte*)b + 4), *(int*)((byte*)b + 8));
    }

    /// <summary>
    /// The frame rate is stored as a ratio, numerator at 64 and denominator at 68, both read as
    /// unsigned. For example 30000/1001 gives about 29.97. A zero denominator yields 0 instead of
    /// dividing.
    /// </summary>
    internal unsafe static float GetFrameRate(WinRTCSDK.VideoCaptureFormat* fmt) {
        int denominator = *(int*)((byte*)fmt + 68);
        if (denominator == 0) {
            return 0F;
        }
        double numeratorValue = (float)(double)(uint)*(int*)((byte*)fmt + 64);
        double denominatorValue = (float)(double)(uint)denominator;
        return (float)(numeratorValue * 1.0 / (denominatorValue * 1.0));
    }

    internal unsafe static void DestroyFormatVector(std.ahz* b) {
        mxr((std.ait*)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBetterFormat(WinRTCSDK.bz.__l23.bbd* b, WinRTCSDK.VideoCaptureFormat* l, WinRTCSDK.VideoCaptureFormat* r) {
        uint leftWidth = (uint)*(int*)((byte*)l + 72);
        uint leftHeight = (uint)*(int*)((byte*)l + 76);
        uint rightWidth = (uint)*(int*)((byte*)r + 72);
        uint rightHeight = (uint)*(int*)((byte*)r + 76);
        float leftScore = (float)((double)GetFrameRate(l) * (double)(float)(double)leftWidth * (float)(double)leftHeight);
        float rightScore = (float)((double)GetFrameRate(r) * (double)(float)(double)rightWidth * (float)(double)rightHeight);
        if ((double)leftScore > (double)rightScore) {
            return true;
        }
        if (Math.Abs((float)((double)leftScore - (double)rightScore)) < 0.10000000149011612 && leftWidth > rightWidth && leftHeight > rightHeight) {
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PrefersFormatA(WinRTCSDK.VideoCaptureFormat* l, WinRTCSDK.VideoCaptureFormat* r) {
        return IsBetterFormat(null, l, r);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PrefersFormatB(WinRTCSDK.VideoCaptureFormat* l, WinRTCSDK.VideoCaptureFormat* r) {
        return IsBetterFormat(null, l, r);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PrefersFormatC(WinRTCSDK.VideoCaptureFormat* l, WinRTCSDK.VideoCaptureFormat* r) {
        return IsBetterFormat(null, l, r);
    }

    /// <summary>
    /// The current format is the 80-byte record at offset 104 of the capture object, copied out
    /// through koz.
    /// </summary>
    internal unsafe static void GetCurrentFormat(WinRTCSDK.VideoCapture* b, WinRTCSDK.VideoCaptureFormat* fmt) {
        koz(fmt, (WinRTCSDK.VideoCaptureFormat*)((byte*)b + 104));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetCameraControlRange(WinRTCSDK.VideoCapture* b, int camCtrlProperty, int* minVal, int* maxVal, int* Step, int* defaultVal, bool* supportAuto) {
        return muh((WinRTCSDK.CameraControl*)((byte*)b + 304), camCtrlProperty, minVal, maxVal, Step, defaultVal, supportAuto);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetCameraControl(WinRTCSDK.VideoCapture* b, int camCtrlProperty, int* val, bool* isAuto) {
        return mui((WinRTCSDK.CameraControl*)((byte*)b + 304), camCtrlProperty, val, isAuto);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetCameraControl(WinRTCSDK.VideoCapture* b, int camCtrlProperty, int val, [MarshalAs(UnmanagedType.U1)] bool isAuto) {
        return muj((WinRTCSDK.CameraControl*)((byte*)b + 304), camCtrlProperty, val, isAuto);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetProcAmpRange(WinRTCSDK.VideoCapture* b, int procAmpProperty, int* minVal, int* maxVal, int* Step, int* defaultVal, bool* supportAuto) {
        return muk((WinRTCSDK.CameraControl*)((byte*)b + 304), procAmpProperty, minVal, maxVal, Step, defaultVal, supportAuto);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetProcAmp(WinRTCSDK.VideoCapture* b, int procAmpProperty, int* val, bool* isAuto) {
        return mul((WinRTCSDK.CameraControl*)((byte*)b + 304), procAmpProperty, val, isAuto);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetProcAmp(WinRTCSDK.VideoCapture* b, int procAmpProperty, int val, [MarshalAs(UnmanagedType.U1)] bool isAuto) {
        return mum((WinRTCSDK.CameraControl*)((byte*)b + 304), procAmpProperty, val, isAuto);
    }

    /// <summary>
    /// Only a null argument is allowed; any non-zero value raises a COM error before the pointer is
    /// set to empty.
    /// </summary>
    internal unsafe static aev* InitComPtrFromNull(aev* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return jdc(b, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ComPtrIsEmpty(aev* b, int @null) {
        // True when jdi reports no match, i.e. the holder does not compare equal to the given
        // value.
        return !jdi(b, @null);
    }

    internal unsafe static aia* InitCameraControlPtr(aia* b) {
        *(void**)b = null;
        return b;
    }

    internal unsafe static aia* InitCameraControlPtrFromNull(aia* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return mye(b, 0);
    }

    internal unsafe static void DestroyCameraControlPtr(aia* b) {
        jxd(b);
    }

    /// <summary>
    /// Dereferencing an empty holder raises a COM error instead of returning null.
    /// </summary>
    internal unsafe static IAMCameraControl* GetCameraControlInterface(aia* b) {
        if (*(void**)b == null) {
            _com_issue_error(-2147467261);
        }
        return *(IAMCameraControl**)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCameraControlPtrNull(aia* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return *(void**)b == null;
    }

    internal unsafe static aib* InitProcAmpPtr(aib* b) {
        *(void**)b = null;
        return b;
    }

    internal unsafe static aib* InitProcAmpPtrFromNull(aib* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return myf(b, 0);
    }

    internal unsafe static void DestroyProcAmpPtr(aib* b) {
        jxe(b);
    }

    internal unsafe static IAMVideoProcAmp* GetProcAmpInterface(aib* b) {
        if (*(void**)b == null) {
            _com_issue_error(-2147467261);
        }
        return *(IAMVideoProcAmp**)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsProcAmpPtrNull(aib* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return *(void**)b == null;
    }

    internal unsafe static anp* InitHolderFromNull(anp* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return myg(b, 0);
    }

    /// <summary>
    /// The renderer pointer is the first word of the owning holder.
    /// </summary>
    internal unsafe static WinRTCSDK.D3D9Renderer* GetRenderer(std.anl* b) {
        return RendererPointer((std.aoa*)b);
    }

    internal unsafe static WinRTCSDK.anq* InitFlag(WinRTCSDK.anq* b, bool* t) {
        ((byte*)b)[4] = ((byte*)t)[0];
        return b;
    }

    internal unsafe static bbf* InitMediaBufferPtr(bbf* b) {
        *(void**)b = null;
        return b;
    }

    /// <summary>
    /// The holder is cleared before the argument is checked, so it is empty even if the COM error
    /// is raised.
    /// </summary>
    internal unsafe static bbf* InitMediaBufferPtr(bbf* b, int @null) {
        *(void**)b = null;
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    [SpecialName]
    internal unsafe static bbf* InitMediaBufferPtr(bbf* b, bbf* cp) {
        *(void**)b = *(void**)cp;
        myk(b);
        return b;
    }

    internal unsafe static bbf* AssignMediaBufferPtr(bbf* b, bbf* cp) {
        return myi(b, *(int*)cp);
    }

    internal unsafe static bbf* AssignMediaBufferPtr(bbf* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return myi(b, 0);
    }

    internal unsafe static void DestroyMediaBufferPtr(bbf* b) {
        myj(b);
    }

    internal unsafe static IMFMediaBuffer* GetMediaBuffer(bbf* b) {
        return *(IMFMediaBuffer**)b;
    }

    /// <summary>
    /// Releases any current buffer through myj and clears the slot, then returns the slot address
    /// for use as an output parameter.
    /// </summary>
    internal unsafe static IMFMediaBuffer** ReleaseAndGetMediaBufferAddress(bbf* b) {
        myj(b);
        *(void**)b = null;
        return (IMFMediaBuffer**)b;
    }

    /// <summary>
    /// Unlike GetMediaBuffer, this checked accessor raises a COM error when the holder is empty.
    /// </summary>
    internal unsafe static IMFMediaBuffer* GetMediaBufferInterface(bbf* b) {
        if (*(void**)b == null) {
            _com_issue_error(-2147467261);
        }
        return *(IMFMediaBuffer**)b;
    }

    /// <summary>
    /// Clears first and then validates, the same order as InitMediaBufferPtr.
    /// </summary>
    internal unsafe static bbi* Init2DBufferPtr(bbi* b, int @null) {
        *(void**)b = null;
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    internal unsafe static bbi* Assign2DBufferPtr(bbi* b, int @null) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return myl(b, 0);
    }

    internal unsafe static void Destroy2DBufferPtr(bbi* b) {
        mym(b);
    }

    /// <summary>
    /// Same release-then-expose pattern as ReleaseAndGetMediaBufferAddress, for the 2D buffer
    /// holder.
    /// </summary>
    internal unsafe static IMF2DBuffer** ReleaseAndGet2DBufferAddress(bbi* b) {
        mym(b);
        *(void**)b = null;
        return (IMF2DBuffer**)b;
    }

    internal unsafe static IMF2DBuffer* Get2DBufferInterface(bbi* b) {
        if (*(void**)b == null) {
            _com_issue_error(-2147467261);
        }
        return *(IMF2DBuffer**)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Has2DBuffer(bbi* b) {
        return *(void**)b != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NotEqual(std.ahw* b, std.ahw* _Right) {
        return !jyo(b, _Right);
    }

    /// <summary>
    /// The vector's first word is its begin pointer and its second word its end pointer. Both
    /// iterators remember the vector they came from.
    /// </summary>
    internal unsafe static std.bbe* FormatsBegin(std.aii* b, std.bbe* g) {
        InitFormatIterator(g, *(WinRTCSDK.VideoCaptureFormat**)b, (std._Container_base0*)b);
        return g;
    }

    internal unsafe static std.bbe* FormatsEnd(std.aii* b, std.bbe* g) {
        InitFormatIterator(g, *(WinRTCSDK.VideoCaptureFormat**)((byte*)b + 4), (std._Container_base0*)b);
        return g;
    }

    /// <summary>
    /// Elements are 80 bytes apart, so position 3 lies 240 bytes after the first element. No bounds
    /// check is made.
    /// </summary>
    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatAt(std.aii* b, uint _Pos) {
        return (WinRTCSDK.VideoCaptureFormat*)(*(byte**)b + _Pos * 80u);
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatIteratorDeref(std.bbe* b) {
        return FormatIteratorPointer((std.bbj*)b);
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatIteratorArrow(std.bbe* b) {
        return FormatAddressOf(FormatIteratorDeref(b));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FormatIteratorEquals(std.bbj* b, std.bbj* _Right) {
        CheckIteratorsCompatible(b, _Right);
        return *(void**)b == *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FormatIteratorNotEquals(std.bbj* b, std.bbj* _Right) {
        return !FormatIteratorEquals(b, _Right);
    }

    internal unsafe static void DestroyVectorValue(std.aix* b) {
        DestroyVectorAllocBase((std.ajm*)b);
    }

    internal unsafe static void DestroyVectorAllocBase(std.ajm* b) {
        FreeContainerProxy((std.ajn*)b);
    }

    internal unsafe static WinRTCSDK.D3D9Renderer* RendererPointer(std.aoa* b) {
        return *(WinRTCSDK.D3D9Renderer**)b;
    }

    internal unsafe static std.ait* ConstructFormatVector(std.ait* b, std.aiw* _Parg, std.bbk* _Al) {
        ConstructVectorValue((std.aix*)b, _Parg, _Al);
        return b;
    }

    internal unsafe static std.bbk* FormatAllocatorCtor(std.bbk* b) {
        return b;
    }

    /// <summary>
    /// Frees the proxy through mzb using the proxy's first word.
    /// </summary>
    internal unsafe static void FreeContainerProxy(std.ajn* b) {
        mzb(b, *(int*)b);
    }

    internal unsafe static std.bbe* InitFormatIterator(std.bbe* b, WinRTCSDK.VideoCaptureFormat* _Parg, std._Container_base0* _Pvector) {
        ConstructFormatIteratorBase((std.bbj*)b, _Parg, _Pvector);
        return b;
    }

    internal unsafe static std.bbe* IncrementFormatIterator(std.bbe* b) {
        AdvanceFormatIterator((std.bbj*)b);
        return b;
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatIteratorPointer(std.bbj* b) {
        return *(WinRTCSDK.VideoCaptureFormat**)b;
    }

    internal unsafe static void CheckIteratorsCompatible(std.bbj* b, std.bbj* A_0) {
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatAddressOf(WinRTCSDK.VideoCaptureFormat* _Val) {
        return FormatPointerOf(_Val);
    }

    internal unsafe static std.aix* ConstructVectorValue(std.aix* b, std.aiw* __unnamed000, std.bbk* _Al) {
        ConstructAllocBase((std.ajm*)b, _Al);
        return b;
    }

    internal unsafe static std.bbj* ConstructFormatIteratorBase(std.bbj* b, WinRTCSDK.VideoCaptureFormat* _Parg, std._Container_base0* _Pvector) {
        *(WinRTCSDK.VideoCaptureFormat**)b = _Parg;
        ibr((std._Iterator_base0*)b, (void*)_Pvector);
        return b;
    }

    /// <summary>
    /// Steps one 80-byte record forward with no end check.
    /// </summary>
    internal unsafe static std.bbj* AdvanceFormatIterator(std.bbj* b) {
        *(byte**)b = *(byte**)b + 80;
        return b;
    }

    /// <summary>
    /// Releases storage through mzg, then sets the three positions returned by jzk, kbt and kbk to
    /// the vector's first word and zeroes the word at offset 4.
    /// </summary>
    internal unsafe static void TidyVector(std.ait* b) {
        mzg(b, *(int*)jzk(b));
        *(int*)jzk(b) = *(int*)b;
        *(int*)kbt(b) = *(int*)b;
        *(int*)kbk(b) = *(int*)b;
        *(int*)((byte*)b + 4) = 0;
    }

    internal unsafe static std.ajm* ConstructAllocBase(std.ajm* b, std.bbk* _Al) {
        ConstructContainerProxy((std.ajn*)b, _Al);
        return b;
    }

    /// <summary>
    /// The base is zeroed first; its first word is then overwritten with the value from mzi.
    /// </summary>
    internal unsafe static std.ajn* ConstructContainerProxy(std.ajn* b, std.bbk* A_0) {
        ClearContainerBase((std.aje*)b);
        *(int*)b = mzi(b);
        return b;
    }

    internal unsafe static std.aje* ClearContainerBase(std.aje* b) {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        return b;
    }

    internal unsafe static void** As2DBufferVoidPointer(IMF2DBuffer** pp) {
        return (void**)pp;
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatPointerOf(WinRTCSDK.VideoCaptureFormat* _Val) {
        return _Val;
    }

    internal unsafe static int FormatIteratorDifference(std.bbe* b, std.bbj* _Right) {
        return FormatIteratorDistance((std.bbj*)b, _Right);
    }

    /// <summary>
    /// The byte difference is divided by the 80-byte record size: 240 bytes apart gives 3. The
    /// result is negative when b lies before _Right.
    /// </summary>
    internal unsafe static int FormatIteratorDistance(std.bbj* b, std.bbj* _Right) {
        CheckIteratorsCompatible(b, _Right);
        return (int)(*(byte**)b - *(byte**)_Right) / 80;
    }

    internal unsafe static std.agm* AssignDeviceIterator(std.agm* _Iter, WinRTCSDK.MediaDevInfo* _Right) {
        return InitDeviceIterator(_Iter, _Right);
    }

    internal unsafe static WinRTCSDK.ay.__l6.bbg* ForwardReadSampleCall(WinRTCSDK.ay.__l6.bbg* _Arg) {
        return _Arg;
    }

    internal unsafe static WinRTCSDK.av.__l5.bbh* ForwardMediaSampleCall(WinRTCSDK.av.__l5.bbh* _Arg) {
        return _Arg;
    }

    internal unsafe static std.agm* InitDeviceIterator(std.agm* b, WinRTCSDK.MediaDevInfo* _Right) {
        *(WinRTCSDK.MediaDevInfo**)b = _Right;
        return b;
    }

    internal unsafe static WinRTCSDK.MediaDevInfo* DeviceIteratorValue(std.agm* b) {
        return *(WinRTCSDK.MediaDevInfo**)b;
    }

    internal unsafe static WinRTCSDK.VideoCaptureFormat* FormatIteratorValue(std.bbe* b) {
        return *(WinRTCSDK.VideoCaptureFormat**)b;
    }

    /// <summary>
    /// Copies the two pointer words of the range, each passed through nar.
    /// </summary>
    internal unsafe static std.bbo* MoveFormatRange(std.bbo* b, std.bbo* _Right, void** __unnamed001) {
        *(int*)b = *(int*)nar((WinRTCSDK.VideoCaptureFormat**)_Right);
        *(int*)((byte*)b + 4) = *(int*)nar((WinRTCSDK.VideoCaptureFormat**)((byte*)_Right + 4));
        return b;
    }

    internal unsafe static void MakeFormatHeap(WinRTCSDK.VideoCaptureFormat* _First, WinRTCSDK.VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred) {
        // A heap is built only when the range holds more than one 80-byte record; with zero or one
        // element nothing is done.
        if (((byte*)_Last - (byte*)_First) / 80 > 1) {
            nau(nas(_First), nas(_Last), _Pred, nat(_First), kck(_First));
        }
    }

    /// <summary>
    /// Sorting is done by nav with the same format-ranking predicate, so better formats come first.
    /// </summary>
    internal unsafe static void SortFormatRange(WinRTCSDK.VideoCaptureFormat* _First, WinRTCSDK.VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred) {
        nav(nas(_First), nas(_Last), _Pred);
    }

    /// <summary>
    /// Works on raw element pointers directly, with kck(_First) supplying the extra argument naw
    /// takes.
    /// </summary>
    internal unsafe static void InsertionSortFormats(WinRTCSDK.VideoCaptureFormat* _First, WinRTCSDK.VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred) {
        naw(_First, _Last, _Pred, kck(_First));
    }
}
