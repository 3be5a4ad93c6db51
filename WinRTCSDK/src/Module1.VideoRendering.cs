/*
 * Helpers for Direct3D 9 video rendering that work on raw memory at fixed byte offsets, storing
 * pointers as 32-bit ints in 4-byte slots. Most of them manage one-word slots that each hold one
 * COM interface pointer: they empty, copy, reset, read, null-check, or hand out the slot's address
 * as an out-parameter. Around these sit destroy-then-maybe-free helpers, a 16:9 aspect fit, pixel
 * and row copies, a two-word pointer/control-block pair for DXVAVideoProcessor, bounded array
 * allocators, and begin/end range helpers. Many wrappers take an int named @null that must be 0;
 * any other value raises a COM error through _com_issue_error.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Runs jie on the object, then frees its memory only when bit 0 of flags is set. The same
    /// address is returned either way, so after a call with flags 1 the result must not be
    /// dereferenced. With flags 0 the object is only torn down, which suits an object living inside
    /// memory owned by something else.
    /// </summary>
    internal static void* jbf(global::WinRTCSDK.D3DPsVideoProcessor* self, uint flags)
    {
        jie(self);
        if ((flags & 1) != 0u)
        {
            delete(self);
        }
        void* result = self;
        return result;
    }

    /// <summary>
    /// Empties the slots at offsets 4, 8 and 12 by passing 0 to their reset helpers, then zeroes
    /// the int at offset 104, and returns 0. Offset 8 is the device slot that jbm tests, so until
    /// it is filled again jbm returns its failure code.
    /// </summary>
    internal static int jbg(global::WinRTCSDK.D3D9Video* self)
    {
        jdq((aew*)((nint)self + 4), 0);
        jcp((aep*)((nint)self + 8), 0);
        izv((adz*)((nint)self + 12), 0);
        *(int*)((nint)self + 104) = 0;
        int result = 0;
        return result;
    }

    /// <summary>
    /// Fits w by h to a 16:9 shape by keeping one side and deriving the other. Close-enough sizes
    /// pass through unchanged. A wider input keeps its width and gets height = width / (16/9). A
    /// narrower input keeps its height and gets width = height * 16/9. Casting back to uint
    /// truncates. Examples: 1920x800 (ratio 2.4) gives 1920x1080; 640x480 (ratio 1.33) gives
    /// 853x480.
    /// </summary>
    internal static void jbi(uint w, uint h, uint* ow, uint* oh)
    {
        double targetRatio, tolerance;
        // The ratio is computed in double, so there is no integer truncation. With h = 0 and w > 0
        // the ratio is +infinity, which takes the wider branch. With both sides 0 it is NaN, every
        // comparison is false, and the last branch writes 0x0.
        double ratio = (double)w * 1.0 / ((double)h * 1.0);
        targetRatio = 16.0 / 9.0; tolerance = 0.1;
        // Narrow inputs get a looser tolerance. For example, 320x200 has ratio 1.6, which is 0.178
        // from 16:9: under 0.2, so it is kept as is, but it would be reshaped at 0.1.
        if (w < 400U)
            tolerance = 0.2;
        if (abs(targetRatio - ratio) < tolerance)
        {
            *(int*)ow = (int)w;
            *(int*)oh = (int)h;
        }
        else if (ratio > targetRatio)
        {
            *(int*)ow = (int)w;
            *oh = (uint)(*ow / targetRatio);
        }
        else
        {
            *(int*)oh = (int)h;
            *ow = (uint)(*oh * targetRatio);
        }
    }

    /// <summary>
    /// Returns a failure HRESULT without reading the frame when the device slot at offset 8 is
    /// empty. Otherwise it dispatches on the frame's surface slot: jbl handles frames that hold a
    /// surface pointer and jbk handles the rest, and their HRESULT is returned unchanged.
    /// </summary>
    internal static int jbm(global::WinRTCSDK.D3D9Video* self, global::WinRTCSDK.VideoFrameInfo* frame)
    {
        int result, hr;
        if (jcu((aep*)((nint)self + 8), 0))
        {
            hr = -2147024809;
        }
        else
        {
            if (jdh((aev*)frame))
            {
                result = jbl(self, frame);
            }
            else
            {
                result = jbk(self, frame);
            }
            hr = result;
        }
        return hr;
    }

    /// <summary>
    /// Copies width (offset 16), height (offset 20) and format (offset 100) into the caller's
    /// outputs and always returns 0. The outputs are written without a null check, so all three
    /// must point to writable memory.
    /// </summary>
    internal static int jbn(global::WinRTCSDK.D3D9Video* self, int* w, int* h, _D3DFORMAT* d3dfmt)
    {
        *w = *(int*)((nint)self + 16);
        *h = *(int*)((nint)self + 20);
        *d3dfmt = *(_D3DFORMAT*)((nint)self + 100);
        int result = 0;
        return result;
    }

    /// <summary>
    /// Fills a two-word record: the address _Hr goes at offset 0 and _This at offset 4. It returns
    /// self so construction can be used inline.
    /// </summary>
    internal static global::WinRTCSDK.ac.__l16.aer* jbv(global::WinRTCSDK.ac.__l16.aer* self, int* _Hr, global::WinRTCSDK.D3D9Renderer* _This)
    {
        *(int*)self = (int)_Hr;
        *(int*)((nint)self + 4) = (int)_This;
        return self;
    }

    /// <summary>
    /// Same destroy-then-maybe-free shape as jbf, but runs jbe as the teardown step.
    /// </summary>
    internal static void* jby(global::WinRTCSDK.D3D9Video* self, uint flags)
    {
        jbe(self);
        if ((flags & 1) != 0u)
        {
            delete(self);
        }
        void* result = self;
        return result;
    }

    /// <summary>
    /// Fills a five-word record. _Hr and _This are kept as addresses, but width, height and format
    /// are read through their pointers now and stored as values (offsets 8, 12, 16). Later changes
    /// to the caller's width, height or format variables therefore do not reach the record.
    /// </summary>
    internal static global::WinRTCSDK.bw.__l6.aes* jca(global::WinRTCSDK.bw.__l6.aes* self, int* _Hr, global::WinRTCSDK.D3D9Renderer* _This, int* _Width, int* _Height, _D3DFORMAT* _Fmt)
    {
        *(int*)self = (int)_Hr;
        *(int*)((nint)self + 4) = (int)_This;
        *(int*)((nint)self + 8) = *(int*)_Width;
        *(int*)((nint)self + 12) = *(int*)_Height;
        *(int*)((nint)self + 16) = *(int*)_Fmt;
        return self;
    }

    /// <summary>
    /// Forwards the colour to jbp only when the device pointer at offset 12 is set. With no device
    /// the call does nothing and reports nothing.
    /// </summary>
    internal static void jce(global::WinRTCSDK.D3D9Renderer* self, byte r, byte g, byte b)
    {
        if (*(IDirect3DDevice9Ex**)((nint)self + 12) != null)
        {
            jbp(*(IDirect3DDevice9Ex**)((nint)self + 12), r, g, b);
        }
    }

    /// <summary>
    /// Stores the flag as a single byte at offset 32. The U1 marshalling keeps the managed bool the
    /// same one-byte size on both sides.
    /// </summary>
    internal static void jcf(global::WinRTCSDK.D3D9Renderer* self, [MarshalAs(UnmanagedType.U1)] bool isMute)
    {
        *(bool*)((nint)self + 32) = isMute;
    }

    /// <summary>
    /// Returns 0 without reading or changing the renderer.
    /// </summary>
    internal static int jch(global::WinRTCSDK.D3D9Renderer* self)
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// Reads the window handle stored at offset 4 of the renderer.
    /// </summary>
    internal static HWND__* jci(global::WinRTCSDK.D3D9Renderer* self)
    {
        HWND__* result = *(HWND__**)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Treats the frame's first word as a surface slot and clears it through jdd.
    /// </summary>
    internal static void jck(global::WinRTCSDK.VideoFrameInfo* self)
    {
        jdd((aev*)self);
    }

    /// <summary>
    /// Plain pass-through to jce, so the same null-device guard applies.
    /// </summary>
    internal static void jcl(global::WinRTCSDK.D3D9Renderer* self, byte r, byte g, byte b)
    {
        jce(self, r, g, b);
    }

    /// <summary>
    /// Returns the address 4 bytes past the IUnknown pointer held at offset 36, or null when none
    /// is stored. For example, a pointer at 0x1000 yields 0x1004. The explicit null branch keeps an
    /// empty slot from turning into address 4.
    /// </summary>
    internal static void* jcn(global::WinRTCSDK.D3D9Renderer* self)
    {
        IUnknown* inner = *(IUnknown**)((nint)self + 36);
        int address;
        if (inner != null)
        {
            address = (int)inner + 4;
        }
        else
        {
            address = 0;
        }
        void* result = (void*)address;
        return result;
    }

    /// <summary>
    /// Makes an empty device slot by zeroing its only word.
    /// </summary>
    internal static aep* jco(aep* self)
    {
        *(int*)self = (int)0;
        return self;
    }

    /// <summary>
    /// Copies the raw pointer from cp, then calls jdz on the new slot, so both slots end up naming
    /// the same device.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static aep* jco(aep* self, aep* cp)
    {
        *(int*)self = *(int*)cp;
        jdz(self);
        return self;
    }

    internal static aep* jcp(aep* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        aep* result = jdx(self, null);
        return result;
    }

    internal static void jcq(aep* self)
    {
        jdy(self);
    }

    /// <summary>
    /// Returns the stored pointer unchecked; jct is the variant that raises on null.
    /// </summary>
    internal static IDirect3DDevice9Ex* jcr(aep* self)
    {
        IDirect3DDevice9Ex* result = *(IDirect3DDevice9Ex**)self;
        return result;
    }

    /// <summary>
    /// Calls jdy while the old pointer is still in place, clears the slot, and returns the slot's
    /// address. A creation call can then write a fresh pointer straight into it.
    /// </summary>
    internal static IDirect3DDevice9Ex** jcs(aep* self)
    {
        jdy(self);
        *(IDirect3DDevice9Ex**)self = null;
        IDirect3DDevice9Ex** result = (IDirect3DDevice9Ex**)self;
        return result;
    }

    /// <summary>
    /// Raises a COM error instead of returning null, for callers that require a device.
    /// </summary>
    internal static IDirect3DDevice9Ex* jct(aep* self)
    {
        if (*(IDirect3DDevice9Ex**)self == null)
            _com_issue_error(-2147467261);
        IDirect3DDevice9Ex* result = *(IDirect3DDevice9Ex**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jcu(aep* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        int isNull;
        if (*(IDirect3DDevice9Ex**)self == null)
        {
            isNull = 1;
        }
        else
        {
            isNull = 0;
        }
        bool result = isNull != 0;
        return result;
    }

    /// <summary>
    /// Empty-texture-slot constructor, mirroring jco for aeq.
    /// </summary>
    internal static aeq* jcv(aeq* self)
    {
        *(int*)self = (int)0;
        return self;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static aeq* jcv(aeq* self, aeq* cp)
    {
        *(int*)self = *(int*)cp;
        jec(self);
        return self;
    }

    internal static void jcw(aeq* self)
    {
        jeb(self);
    }

    /// <summary>
    /// Out-parameter access for a texture slot: calls jeb, then nulls the slot before exposing its
    /// address.
    /// </summary>
    internal static IDirect3DTexture9** jcx(aeq* self)
    {
        jeb(self);
        *(IDirect3DTexture9**)self = null;
        IDirect3DTexture9** result = (IDirect3DTexture9**)self;
        return result;
    }

    /// <summary>
    /// Reading through this raises a COM error when the texture slot is empty.
    /// </summary>
    internal static IDirect3DTexture9* jcy(aeq* self)
    {
        if (*(IDirect3DTexture9**)self == null)
            _com_issue_error(-2147467261);
        IDirect3DTexture9* result = *(IDirect3DTexture9**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jcz(aeq* self, int @null)
    {
        int hasValue;
        if (!jea(self, @null))
        {
            hasValue = 1;
        }
        else
        {
            hasValue = 0;
        }
        bool result = hasValue != 0;
        return result;
    }

    internal static adz* izt(adz* self)
    {
        *(int*)self = (int)0;
        return self;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static adz* izt(adz* self, adz* cp)
    {
        *(int*)self = *(int*)cp;
        jam(self);
        return self;
    }

    /// <summary>
    /// Calls jal, nulls the slot and returns its address for an out-parameter write.
    /// </summary>
    internal static IDirect3DDeviceManager9** jda(adz* self)
    {
        jal(self);
        *(IDirect3DDeviceManager9**)self = null;
        IDirect3DDeviceManager9** result = (IDirect3DDeviceManager9**)self;
        return result;
    }

    internal static aev* jdb(aev* self, int @null)
    {
        *(int*)self = (int)0;
        if (@null != 0)
            _com_issue_error(-2147467261);
        aev* result = self;
        return result;
    }

    internal static void jdd(aev* self)
    {
        jed(self);
    }

    /// <summary>
    /// Unchecked read of the surface pointer; jdg raises on null instead.
    /// </summary>
    internal static IDirect3DSurface9* jde(aev* self)
    {
        IDirect3DSurface9* result = *(IDirect3DSurface9**)self;
        return result;
    }

    /// <summary>
    /// Calls jed, then nulls the slot before returning its address, so a call that fails to write
    /// leaves it empty.
    /// </summary>
    internal static IDirect3DSurface9** jdf(aev* self)
    {
        jed(self);
        *(IDirect3DSurface9**)self = null;
        IDirect3DSurface9** result = (IDirect3DSurface9**)self;
        return result;
    }

    internal static IDirect3DSurface9* jdg(aev* self)
    {
        if (*(IDirect3DSurface9**)self == null)
            _com_issue_error(-2147467261);
        IDirect3DSurface9* result = *(IDirect3DSurface9**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jdh(aev* self)
    {
        int hasValue;
        if (*(IDirect3DSurface9**)self != null)
        {
            hasValue = 1;
        }
        else
        {
            hasValue = 0;
        }
        bool result = hasValue != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jdi(aev* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        int isNull;
        if (*(IDirect3DSurface9**)self == null)
        {
            isNull = 1;
        }
        else
        {
            isNull = 0;
        }
        bool result = isNull != 0;
        return result;
    }

    internal static aeo* jdj(aeo* self)
    {
        *(int*)self = (int)0;
        return self;
    }

    internal static aeo* jdj(aeo* self, int @null)
    {
        *(int*)self = (int)0;
        if (@null != 0)
            _com_issue_error(-2147467261);
        aeo* result = self;
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static aeo* jdj(aeo* self, aeo* cp)
    {
        *(int*)self = *(int*)cp;
        jeh(self);
        return self;
    }

    /// <summary>
    /// Assignment form: passes cp's raw pointer to jef rather than copying the word directly.
    /// </summary>
    internal static aeo* jdk(aeo* self, aeo* cp)
    {
        aeo* result = jef(self, *(IDirect3D9Ex**)cp);
        return result;
    }

    internal static void jdl(aeo* self)
    {
        jeg(self);
    }

    /// <summary>
    /// Calls jeg, clears the slot and returns its address for an out-parameter.
    /// </summary>
    internal static IDirect3D9Ex** jdm(aeo* self)
    {
        jeg(self);
        *(IDirect3D9Ex**)self = null;
        IDirect3D9Ex** result = (IDirect3D9Ex**)self;
        return result;
    }

    /// <summary>
    /// Raises a COM error when the slot is empty instead of returning null.
    /// </summary>
    internal static IDirect3D9Ex* jdn(aeo* self)
    {
        if (*(IDirect3D9Ex**)self == null)
            _com_issue_error(-2147467261);
        IDirect3D9Ex* result = *(IDirect3D9Ex**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jdo(aeo* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        int isNull;
        if (*(IDirect3D9Ex**)self == null)
        {
            isNull = 1;
        }
        else
        {
            isNull = 0;
        }
        bool result = isNull != 0;
        return result;
    }

    internal static aew* jdp(aew* self)
    {
        *(int*)self = (int)0;
        return self;
    }

    internal static aew* jdq(aew* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        aew* result = jei(self, null);
        return result;
    }

    internal static void jdr(aew* self)
    {
        jej(self);
    }

    /// <summary>
    /// Calls jej, nulls the slot and hands out its address.
    /// </summary>
    internal static IDirect3DSwapChain9** jds(aew* self)
    {
        jej(self);
        *(IDirect3DSwapChain9**)self = null;
        IDirect3DSwapChain9** result = (IDirect3DSwapChain9**)self;
        return result;
    }

    internal static IDirect3DSwapChain9* jdt(aew* self)
    {
        if (*(IDirect3DSwapChain9**)self == null)
            _com_issue_error(-2147467261);
        IDirect3DSwapChain9* result = *(IDirect3DSwapChain9**)self;
        return result;
    }

    /// <summary>
    /// Builds an empty two-word pair with jel, then passes null to jet. The nullValue argument is
    /// never read.
    /// </summary>
    internal static std.aex* jdu(std.aex* self, void* nullValue)
    {
        jel((std.aez*)self);
        jet(self, null);
        return self;
    }

    /// <summary>
    /// Teardown of a pair: jem acts only on the control-block word.
    /// </summary>
    internal static void jdw(std.aex* self)
    {
        jem((std.aez*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jea(aeq* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        int isNull;
        if (*(IDirect3DTexture9**)self == null)
        {
            isNull = 1;
        }
        else
        {
            isNull = 0;
        }
        bool result = isNull != 0;
        return result;
    }

    /// <summary>
    /// Copy-constructs a pair: starts empty, then takes _Right's contents through jep.
    /// </summary>
    internal static std.aex* jdu(std.aex* self, std.aex* _Right)
    {
        jel((std.aez*)self, (std.aez*)jev(_Right));
        return self;
    }

    internal static void jek(std.aex* self, std.aex* _Other)
    {
        jeo((std.aez*)self, (std.aez*)_Other);
    }

    /// <summary>
    /// Layout of the pair: offset 0 holds the DXVAVideoProcessor pointer and offset 4 the
    /// control-block word. Both start at 0.
    /// </summary>
    internal static std.aez* jel(std.aez* self)
    {
        *(int*)self = (int)0;
        *(int*)((nint)self + 4) = (int)0;
        return self;
    }

    /// <summary>
    /// Calls hzy only when the control-block word is non-zero, so an empty pair is skipped. The
    /// pointer word is left untouched.
    /// </summary>
    internal static void jem(std.aez* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            hzy(*(int*)((nint)self + 4));
        }
    }

    /// <summary>
    /// Starts self empty before jep, so no earlier garbage can reach hzy.
    /// </summary>
    internal static std.aez* jel(std.aez* self, std.aez* _Right)
    {
        *(int*)self = (int)0;
        *(int*)((nint)self + 4) = (int)0;
        jep(self, jew(_Right));
        return self;
    }

    /// <summary>
    /// Pairs the words one to one: gme works on both control-block words at offset 4, then jex on
    /// both pointer words at offset 0.
    /// </summary>
    internal static void jeo(std.aez* self, std.aez* _Right)
    {
        gme((std._Ref_count_base**)((nint)self + 4), (std._Ref_count_base**)((nint)_Right + 4));
        jex((global::WinRTCSDK.DXVAVideoProcessor**)self, (global::WinRTCSDK.DXVAVideoProcessor**)_Right);
    }

    /// <summary>
    /// Does nothing when self and _Right are the same object, so jeo never pairs a slot with
    /// itself.
    /// </summary>
    internal static void jep(std.aez* self, std.aez* _Right)
    {
        if (self != _Right)
        {
            jeo(self, _Right);
        }
    }

    /// <summary>
    /// Returns its argument unchanged; jev and jew below have the same shape.
    /// </summary>
    internal static std.aex* jeu(std.aex* _Arg)
    {
        std.aex* value = _Arg;
        std.aex* result = value;
        return result;
    }

    internal static std.aex* jev(std.aex* _Arg)
    {
        std.aex* value = _Arg;
        std.aex* result = value;
        return result;
    }

    internal static std.aez* jew(std.aez* _Arg)
    {
        std.aez* value = _Arg;
        std.aez* result = value;
        return result;
    }

    /// <summary>
    /// Destroy-then-maybe-free for DXVAVideoProcessor, with kjq as the teardown step.
    /// </summary>
    internal static void* jey(global::WinRTCSDK.DXVAVideoProcessor* self, uint flags)
    {
        kjq(self);
        if ((flags & 1) != 0u)
        {
            delete(self);
        }
        void* result = self;
        return result;
    }

    internal static std.aex* jdu(std.aex* self)
    {
        jel((std.aez*)self);
        return self;
    }

    /// <summary>
    /// The processor lives inline in the afk block, 12 bytes after its start, rather than being
    /// pointed to.
    /// </summary>
    internal static global::WinRTCSDK.DXVAVideoProcessor* jez(std.afk* self)
    {
        global::WinRTCSDK.DXVAVideoProcessor* result = (global::WinRTCSDK.DXVAVideoProcessor*)((nint)self + 12);
        return result;
    }

    /// <summary>
    /// Destroys the inline processor with flags 0. Its memory belongs to the enclosing block, so it
    /// must not be freed on its own.
    /// </summary>
    internal static void jfa(std.afk* self)
    {
        jey(jez(self), 0u);
    }

    /// <summary>
    /// The afl block stores a pointer to the processor at offset 12 instead. A non-null one is
    /// destroyed and freed (flags 1); null is ignored. The returned value is not used.
    /// </summary>
    internal static void jfd(std.afl* self)
    {
        global::WinRTCSDK.DXVAVideoProcessor* _Fr = *(global::WinRTCSDK.DXVAVideoProcessor**)((nint)self + 12);
        void* released;
        if (_Fr != null)
        {
            released = jey(_Fr, 1u);
        }
        else
        {
            released = null;
        }
    }

    internal static void jfg(std.afl* self)
    {
        hze((std._Ref_count_base*)self);
    }

    internal static adz* jfh(adz* _Arg)
    {
        adz* value = _Arg;
        adz* result = value;
        return result;
    }

    /// <summary>
    /// Installs _Px with its control block _Rx through jfr, then passes the same pair to hzc.
    /// </summary>
    internal static void jfj(std.aex* self, global::WinRTCSDK.DXVAVideoProcessor* _Px, std._Ref_count_base* _Rx)
    {
        jfr((std.aez*)self, _Px, _Rx);
        hzc(_Px, _Rx);
    }

    internal static global::WinRTCSDK.ac.__l16.aer* jfk(global::WinRTCSDK.ac.__l16.aer* _Arg)
    {
        global::WinRTCSDK.ac.__l16.aer* value = _Arg;
        global::WinRTCSDK.ac.__l16.aer* result = value;
        return result;
    }

    internal static global::WinRTCSDK.bw.__l6.aes* jfm(global::WinRTCSDK.bw.__l6.aes* _Arg)
    {
        global::WinRTCSDK.bw.__l6.aes* value = _Arg;
        global::WinRTCSDK.bw.__l6.aes* result = value;
        return result;
    }

    internal static global::WinRTCSDK.DXVAVideoProcessor** jfo(global::WinRTCSDK.DXVAVideoProcessor** _Arg)
    {
        global::WinRTCSDK.DXVAVideoProcessor** value = _Arg;
        global::WinRTCSDK.DXVAVideoProcessor** result = value;
        return result;
    }

    internal static void jfq(std.afk* self)
    {
        hze((std._Ref_count_base*)self);
    }

    /// <summary>
    /// The old control block is handed to hzy before the new words are written, so it is not lost.
    /// An empty old word skips that step.
    /// </summary>
    internal static void jfr(std.aez* self, global::WinRTCSDK.DXVAVideoProcessor* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            hzy(*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = (int)_Other_rep;
        *(global::WinRTCSDK.DXVAVideoProcessor**)self = _Other_ptr;
    }

    internal static void jga(std.afo* self)
    {
        // Runs jhc on the record stored 4 bytes into the afo block.
        jhc((std.afu*)((nint)self + 4));
    }

    /// <summary>
    /// Returns the address of the record that starts at offset 4 of the afo block.
    /// </summary>
    internal static void* jgc(std.afo* self)
    {
        global::WinRTCSDK.ac.__l16.aer* _Range = jgs((std.afs*)((nint)self + 4));
        void* _Dest = _Range;
        return _Dest;
    }

    internal static std.afp* jge(std.afp* self)
    {
        return self;
    }

    /// <summary>
    /// Ignores self and allocates _Count 16-byte elements through jhe.
    /// </summary>
    internal static std.afo* jgf(std.afp* self, uint _Count)
    {
        std.afo* result = jhe(_Count, null);
        return result;
    }

    internal static void jgk(std.afq* self)
    {
        jhj((std.afv*)((nint)self + 4));
    }

    internal static void* jgm(std.afq* self)
    {
        // Same as jgc for the afq block: the 20-byte record starts at offset 4.
        global::WinRTCSDK.bw.__l6.aes* _Range = jgu((std.aft*)((nint)self + 4));
        void* _Dest = _Range;
        return _Dest;
    }

    internal static std.afr* jgo(std.afr* self)
    {
        return self;
    }

    /// <summary>
    /// Ignores self and allocates _Count 28-byte elements through jhl.
    /// </summary>
    internal static std.afq* jgp(std.afr* self, uint _Count)
    {
        std.afq* result = jhl(_Count, null);
        return result;
    }

    internal static global::WinRTCSDK.ac.__l16.aer* jgs(std.afs* self)
    {
        global::WinRTCSDK.ac.__l16.aer* result = (global::WinRTCSDK.ac.__l16.aer*)self;
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static std.afp* jge(std.afp* self, std.afp* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the block with delete. The element count is ignored.
    /// </summary>
    internal static void jgt(std.afp* self, std.afo* _Ptr, uint unused)
    {
        delete(_Ptr);
    }

    internal static global::WinRTCSDK.bw.__l6.aes* jgu(std.aft* self)
    {
        global::WinRTCSDK.bw.__l6.aes* result = (global::WinRTCSDK.bw.__l6.aes*)self;
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static std.afr* jgo(std.afr* self, std.afr* other)
    {
        return self;
    }

    internal static void jgv(std.afr* self, std.afq* _Ptr, uint unused)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Converting constructors from std.ps keep no state, so there is nothing to copy.
    /// </summary>
    internal static std.afp* jgw(std.afp* self, std.ps* other)
    {
        return self;
    }

    internal static std.afr* jgx(std.afr* self, std.ps* other)
    {
        return self;
    }

    /// <summary>
    /// Stores _Val into the holder through jho.
    /// </summary>
    internal static std.afu* jgy(std.afu* self, global::WinRTCSDK.ac.__l16.aer* _Val)
    {
        jho((std.afs*)self, jfk(_Val));
        return self;
    }

    internal static std.afu* jha(std.afu* _Arg)
    {
        std.afu* value = _Arg;
        std.afu* result = value;
        return result;
    }

    /// <summary>
    /// Hands the held record to jbw.
    /// </summary>
    internal static void jhc(std.afu* self)
    {
        jbw(rhq((std.afs*)self));
    }

    internal static std.afo* jhe(uint _Count, std.afo* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count <= 268435455u)
            {
                memory = @new(_Count * 16u);
            }
            if (memory == null)
            {
                rbd();
            }
        }
        std.afo* result = (std.afo*)memory;
        return result;
    }

    internal static std.afv* jhf(std.afv* self, global::WinRTCSDK.bw.__l6.aes* _Val)
    {
        jhr((std.aft*)self, jfm(_Val));
        return self;
    }

    internal static std.afv* jhh(std.afv* _Arg)
    {
        std.afv* value = _Arg;
        std.afv* result = value;
        return result;
    }

    internal static void jhj(std.afv* self)
    {
        jcb(rhr((std.aft*)self));
    }

    /// <summary>
    /// Same scheme with 28-byte elements. 153391689*28 = 4294967292 is the last product under 2^32;
    /// 153391690*28 would wrap.
    /// </summary>
    internal static std.afq* jhl(uint _Count, std.afq* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count <= 153391689u)
            {
                memory = @new(_Count * 28u);
            }
            if (memory == null)
            {
                rbd();
            }
        }
        std.afq* result = (std.afq*)memory;
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static std.afu* jhm(std.afu* self, std.afu* _Right)
    {
        // Assignment form: passes _Right's stored record to jhu.
        jhu((std.afs*)self, rhq((std.afs*)_Right));
        return self;
    }

    internal static std.afu* rhs(std.afu* self, std.afu* _Right)
    {
        // Constructor form: builds from _Right's stored record through jho.
        jho((std.afs*)self, jfk(rhq((std.afs*)_Right)));
        return self;
    }

    internal static global::WinRTCSDK.ac.__l16.aer* rhq(std.afs* self)
    {
        global::WinRTCSDK.ac.__l16.aer* result = (global::WinRTCSDK.ac.__l16.aer*)self;
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static std.afv* jhn(std.afv* self, std.afv* _Right)
    {
        jhv((std.aft*)self, rhr((std.aft*)_Right));
        return self;
    }

    internal static std.afv* rht(std.afv* self, std.afv* _Right)
    {
        jhr((std.aft*)self, jfm(rhr((std.aft*)_Right)));
        return self;
    }

    internal static global::WinRTCSDK.bw.__l6.aes* rhr(std.aft* self)
    {
        global::WinRTCSDK.bw.__l6.aes* result = (global::WinRTCSDK.bw.__l6.aes*)self;
        return result;
    }

    internal static std.afu* jhp(std.afu* _Arg)
    {
        std.afu* value = _Arg;
        std.afu* result = value;
        return result;
    }

    internal static std.afu* jhq(std.afu* _Arg)
    {
        std.afu* value = _Arg;
        std.afu* result = value;
        return result;
    }

    internal static std.afv* jhs(std.afv* _Arg)
    {
        std.afv* value = _Arg;
        std.afv* result = value;
        return result;
    }

    internal static std.afv* jht(std.afv* _Arg)
    {
        std.afv* value = _Arg;
        std.afv* result = value;
        return result;
    }

    internal static global::WinRTCSDK.ac.__l16.aer* jhw(global::WinRTCSDK.ac.__l16.aer* _Arg)
    {
        global::WinRTCSDK.ac.__l16.aer* value = _Arg;
        global::WinRTCSDK.ac.__l16.aer* result = value;
        return result;
    }

    internal static global::WinRTCSDK.bw.__l6.aes* jhx(global::WinRTCSDK.bw.__l6.aes* _Arg)
    {
        global::WinRTCSDK.bw.__l6.aes* value = _Arg;
        global::WinRTCSDK.bw.__l6.aes* result = value;
        return result;
    }

    /// <summary>
    /// Double absolute value through fabs, used by jbi's tolerance test.
    /// </summary>
    internal static double abs(double _X)
    {
        double result = fabs(_X);
        return result;
    }

    internal static void jhz(global::WinRTCSDK.PixelShaderLoader* self)
    {
        // The buffer at offset 0 is released with free, so it must come from the C allocator. jia
        // reads the same pointer.
        free(*(void**)self);
    }

    internal static uint* jia(global::WinRTCSDK.PixelShaderLoader* self)
    {
        uint* result = *(uint**)self;
        return result;
    }

    internal static void jif(global::WinRTCSDK.D3DPsVideoProcessor* self)
    {
        // Empties each resource slot in layout order: the device at offset 0, textures at 4, 8 and
        // 12, vertex buffers at 16 and 20, and the pixel shader at 24.
        jcp((aep*)self, 0);
        jir((aeq*)((nint)self + 4), 0);
        jir((aeq*)((nint)self + 8), 0);
        jir((aeq*)((nint)self + 12), 0);
        jiu((afy*)((nint)self + 16), 0);
        jiu((afy*)((nint)self + 20), 0);
        jjb((afz*)((nint)self + 24), 0);
    }

    /// <summary>
    /// Widens packed 3-byte pixels to 4 bytes. The byte order is kept and the fourth byte is set to
    /// 255. For example, 10,20,30 becomes 10,20,30,255. The source needs 3*pixelCount bytes and the
    /// target 4*pixelCount. A count of 0 or less copies nothing.
    /// </summary>
    internal static void jii(byte* rgb24, byte* rgb32, int pixelCount)
    {
        int i = 0;
        for (i = 0; i < pixelCount; ++i)
        {
            *rgb32 = *rgb24;
            ++rgb32;
            ++rgb24;
            *rgb32 = *rgb24;
            ++rgb32;
            ++rgb24;
            *rgb32 = *rgb24;
            ++rgb32;
            ++rgb24;
            *rgb32 = 255;
            ++rgb32;
        }
    }

    /// <summary>
    /// Each row copies src_stride bytes and then advances each pointer by its own stride.
    /// dest_stride must be at least src_stride. For example, 7680-byte rows into a 7936-byte pitch
    /// leave 256 padding bytes per row untouched.
    /// </summary>
    internal static void jij(byte* destp, int dest_stride, byte* srcp, int src_stride, int height)
    {
        int j;
        for (j = 0; j < height; ++j)
        {
            memcpy(destp, srcp, (uint)(src_stride));
            destp += dest_stride;
            srcp += src_stride;
        }
    }

    internal static aep* jcp(aep* self, aep* cp)
    {
        // Assigns from another slot by handing cp's raw pointer to jdx.
        aep* result = jdx(self, *(IDirect3DDevice9Ex**)cp);
        return result;
    }

    internal static aeq* jir(aeq* self, int @null)
    {
        // A non-zero @null raises; otherwise jjf receives null to empty the texture slot.
        if (@null != 0)
            _com_issue_error(-2147467261);
        aeq* result = jjf(self, null);
        return result;
    }

    internal static IDirect3DTexture9* jis(aeq* self)
    {
        IDirect3DTexture9* result = *(IDirect3DTexture9**)self;
        return result;
    }

    internal static afy* jit(afy* self)
    {
        *(int*)self = 0;
        afy* result = self;
        return result;
    }

    internal static afy* jiu(afy* self, int @null)
    {
        // Guarded reset of a vertex-buffer slot through jjg with null.
        if (@null != 0)
            _com_issue_error(-2147467261);
        afy* result = jjg(self, null);
        return result;
    }

    internal static void jiv(afy* self)
    {
        jjh(self);
    }

    internal static IDirect3DVertexBuffer9* jiw(afy* self)
    {
        IDirect3DVertexBuffer9* result = *(IDirect3DVertexBuffer9**)self;
        return result;
    }

    /// <summary>
    /// Calls jjh, clears the slot and returns its address for an out-parameter.
    /// </summary>
    internal static IDirect3DVertexBuffer9** jix(afy* self)
    {
        jjh(self);
        *(IDirect3DVertexBuffer9**)self = null;
        IDirect3DVertexBuffer9** result = (IDirect3DVertexBuffer9**)self;
        return result;
    }

    internal static IDirect3DVertexBuffer9* jiy(afy* self)
    {
        // Raises a COM error when no vertex buffer is stored.
        if (*(IDirect3DVertexBuffer9**)self == null)
            _com_issue_error(-2147467261);
        IDirect3DVertexBuffer9* result = *(IDirect3DVertexBuffer9**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jiz(afy* self, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);
        int isNull;
        if (*(IDirect3DVertexBuffer9**)self == null)
        {
            isNull = 1;
        }
        else
        {
            isNull = 0;
        }
        bool result = isNull != 0;
        return result;
    }

    internal static afz* jja(afz* self)
    {
        *(int*)self = 0;
        afz* result = self;
        return result;
    }

    internal static afz* jjb(afz* self, int @null)
    {
        // Guarded reset of the pixel-shader slot through jji with null.
        if (@null != 0)
            _com_issue_error(-2147467261);
        afz* result = jji(self, null);
        return result;
    }

    internal static void jjc(afz* self)
    {
        jjj(self);
    }

    internal static IDirect3DPixelShader9* jjd(afz* self)
    {
        IDirect3DPixelShader9* result = *(IDirect3DPixelShader9**)self;
        return result;
    }

    /// <summary>
    /// Calls jjj, nulls the slot and returns its address.
    /// </summary>
    internal static IDirect3DPixelShader9** jje(afz* self)
    {
        jjj(self);
        *(IDirect3DPixelShader9**)self = null;
        IDirect3DPixelShader9** result = (IDirect3DPixelShader9**)self;
        return result;
    }

    internal static HWND__* jjn(global::WinRTCSDK.BaseWnd* self)
    {
        // Reads the handle stored at offset 4, the same offset jci uses on the renderer.
        HWND__* result = *(HWND__**)((nint)self + 4);
        return result;
    }

    internal static uint jjr(global::WinRTCSDK.Looper* self)
    {
        // Reads the uint at offset 28; jkf uses it as a thread id.
        uint result = *(uint*)((nint)self + 28);
        return result;
    }

    internal static global::WinRTCSDK.bp.__l3.agg* jkd(global::WinRTCSDK.bp.__l3.agg* self, global::WinRTCSDK.DeviceEvents* _This)
    {
        *(int*)self = (int)_This;
        return self;
    }

    internal static void jke(global::WinRTCSDK.bp.__l3.agg* self)
    {
        jkk(*(global::WinRTCSDK.DeviceEvents**)self);
    }

    /// <summary>
    /// Posts message 18 with zero parameters to the thread id read from the Looper at offset 40,
    /// then calls fve on that same Looper. The posting comes first. PostThreadMessageW's result is
    /// not checked.
    /// </summary>
    internal static void jkf(global::WinRTCSDK.DeviceEvents* self)
    {
        uint _Userdata = jjr((global::WinRTCSDK.Looper*)((nint)self + 40));
        PostThreadMessageW(_Userdata, 18u, 0u, 0);
        fve((global::WinRTCSDK.Looper*)((nint)self + 40));
    }

    internal static void jkl(global::WinRTCSDK.DeviceEvents.DummyWnd* self)
    {
        jjo((global::WinRTCSDK.BaseWnd*)self);
    }

    internal static agh* jkm(agh* self)
    {
        *(int*)self = 0;
        agh* result = self;
        return result;
    }

    internal static void jkn(agh* self)
    {
        jlg(self);
    }

    internal static agi* jko(agi* self)
    {
        *(int*)self = 0;
        agi* result = self;
        return result;
    }

    internal static void jkp(agi* self)
    {
        jlh(self);
    }

    internal static void jkr(std.agj* self)
    {
        jll(self);
    }

    internal static std.agk* jks(std.agj* self, std.agk* iterator)
    {
        // Builds an iterator from the first word of the container (offset 0); jkt uses the second
        // word (offset 4).
        jlv(iterator, *(std.agl**)self, (std._Container_base0*)self);
        std.agk* result = iterator;
        return result;
    }

    internal static std.agk* jkt(std.agj* self, std.agk* iterator)
    {
        jlv(iterator, *(std.agl**)((nint)self + 4), (std._Container_base0*)self);
        std.agk* result = iterator;
        return result;
    }

    /// <summary>
    /// Calls raw, then runs jli over the range between the first and second words, and finally sets
    /// the second word equal to the first. The range ends up empty while the storage is kept.
    /// </summary>
    internal static void jkv(std.agj* self)
    {
        raw((std._Container_base0*)self);
        jli(self, *(std.agl**)self, *(std.agl**)((nint)self + 4));
        *(std.agl**)((nint)self + 4) = *(std.agl**)self;
    }

    internal static std.agm* jkw(std.gd* self, std.agm* iterator)
    {
        // Same begin/end pattern for std.gd: jkw uses offset 0 and jkx offset 4.
        jlq(iterator, *(std.agk**)self, (std._Container_base0*)self);
        std.agm* result = iterator;
        return result;
    }

    internal static std.agm* jkx(std.gd* self, std.agm* iterator)
    {
        jlq(iterator, *(std.agk**)((nint)self + 4), (std._Container_base0*)self);
        std.agm* result = iterator;
        return result;
    }

    internal static global::WinRTCSDK.MediaDevInfo* jky(std.agm* self)
    {
        // Follows the iterator through jlr, then jly, to reach the MediaDevInfo it refers to.
        global::WinRTCSDK.MediaDevInfo* result = jly(jlr(self));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jla(std.agn* self, std.agn* _Right)
    {
        int notEqual;
        if (!jls(self, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }

    internal static void jlb(std.agl* self)
    {
        jlu((std.agu*)self);
    }

    internal static global::WinRTCSDK.PCICardState* jlc(std.agl* self)
    {
        global::WinRTCSDK.PCICardState* result = jlt((std.agu*)self);
        return result;
    }

    internal static std.agl* jld(std.agk* self)
    {
        std.agl* result = jlw((std.ago*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jlf(std.ago* self, std.ago* _Right)
    {
        int notEqual;
        if (!jlx(self, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        bool result = notEqual != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool jlj(std.agj* self, std.agl* _Ptr)
    {
        int inside;
        // True when _Ptr lies at or after the first word and before the second, compared as
        // unsigned. For example, with 0x100..0x140, the pointer 0x120 is inside and 0x140 is
        // outside.
        if (!((uint)_Ptr >= (uint)(*(std.agl**)((nint)self + 4)) || (uint)(*(std.agl**)self) > (uint)_Ptr))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        bool result = inside != 0;
        return result;
    }

    /// <summary>
    /// Does nothing when jlz already covers _Count. Otherwise, when jmb minus jma is less than
    /// _Count, it calls jme first. Whenever jmb minus jma is at least _Count (with jmb not below
    /// jma), the sum jma + _Count cannot exceed jmb. jmc is given that sum, and its result goes to
    /// jmd.
    /// </summary>
    internal static void jlk(std.agj* self, uint _Count)
    {
        if (jlz(self) < _Count)
        {
            if (jmb(self) - jma(self) < _Count)
            {
                jme(self);
            }
            jmd(self, jmc(self, jma(self) + _Count));
        }
    }
}
