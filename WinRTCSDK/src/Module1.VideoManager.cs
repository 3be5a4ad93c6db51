/*
 * Sorting and copy helpers for 80-byte VideoCaptureFormat records, element allocators with a
 * size-overflow guard, and small closure objects that hold a VideoManager pointer plus copied
 * arguments at fixed byte offsets. Several closures forward device and capture notifications to
 * the managed callback object reached through offset 512 of the VideoManager. Release helpers pass
 * stored pointers on to their owners' cleanup routines. A renderer list of 4-byte pointers at
 * VideoManager offset 64 is counted, indexed and emptied here as well.
 */
using std;
using WinRTCSDK;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Picks sample positions for a pivot. Small spans use a single triple through nbz; wider spans
    /// use nbz on three spaced triples and then on their three middle positions.
    /// </summary>
    internal unsafe static void nao(VideoCaptureFormat* _First, VideoCaptureFormat* _Mid, VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred)
    {
        // The distance is measured in whole 80-byte records. The spread-out sampling applies only
        // when First and Last are more than 40 records apart.
        if (40 < ((byte*)_Last - (byte*)_First) / 80)
        {
            // The step is one eighth of the span, rounded down. For example, a distance of 100
            // records gives (100 + 1) / 8 = 12, so the triples sit at First+0/12/24,
            // Mid-12/Mid/Mid+12 and Last-24/Last-12/Last.
            uint _Step = (uint)(int)((((byte*)_Last - (byte*)_First) / 80 + 1) / 8);
            nbz(_First, (VideoCaptureFormat*)((byte*)_First + (nint)_Step * (nint)80), (VideoCaptureFormat*)((byte*)_First + (nint)(_Step * 2u) * (nint)80), _Pred);
            nbz((VideoCaptureFormat*)((byte*)_Mid - (nint)_Step * (nint)80), _Mid, (VideoCaptureFormat*)((byte*)_Mid + (nint)_Step * (nint)80), _Pred);
            nbz((VideoCaptureFormat*)((byte*)_Last - (nint)(_Step * 2u) * (nint)80), (VideoCaptureFormat*)((byte*)_Last - (nint)_Step * (nint)80), _Last, _Pred);
            // The last call works on the centre positions of the three triples, so its result
            // reflects all nine samples.
            nbz((VideoCaptureFormat*)((byte*)_First + (nint)_Step * (nint)80), _Mid, (VideoCaptureFormat*)((byte*)_Last - (nint)_Step * (nint)80), _Pred);
        }
        else
        {
            nbz(_First, _Mid, _Last, _Pred);
        }
    }

    internal unsafe static void nap(VideoCaptureFormat* _Left, VideoCaptureFormat* _Right)
    {
        nca(_Left, _Right);
    }

    /// <summary>
    /// Fills a two-slot result with the pointer values held in _Val1 and _Val2. The slots are 4
    /// bytes wide because pointers take 4 bytes in this layout. The last parameter is ignored.
    /// </summary>
    internal unsafe static std.bbo* naq(std.bbo* _Unnamed, VideoCaptureFormat** _Val1, VideoCaptureFormat** _Val2, void** __unnamed002)
    {
        *(int*)_Unnamed = *(int*)ncb(_Val1);
        *(int*)((byte*)_Unnamed + 4) = *(int*)ncb(_Val2);
        return _Unnamed;
    }

    /// <summary>
    /// Returns its argument unchanged. nas, ncb, ncc, ndh, ndi and ndj follow the same pass-through
    /// pattern for their own pointer types.
    /// </summary>
    internal unsafe static VideoCaptureFormat** nar(VideoCaptureFormat** _Arg)
    {
        VideoCaptureFormat** result = _Arg;
        return result;
    }

    internal unsafe static VideoCaptureFormat* nas(VideoCaptureFormat* _Src)
    {
        VideoCaptureFormat* result = _Src;
        return result;
    }

    internal unsafe static int* nat(VideoCaptureFormat* _Format)
    {
        int* result = null;
        return result;
    }

    /// <summary>
    /// Repeats nce on a range that shrinks by one record from the back on each pass. It stops once
    /// fewer than two records lie between First and Last, so empty and single-record ranges return
    /// at once.
    /// </summary>
    internal unsafe static void nav(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred)
    {
        while (1 < ((byte*)_Last - (byte*)_First) / 80)
        {
            nce(_First, _Last, _Pred);
            // Pulling Last in by one record keeps the record that nce just handled out of later
            // passes.
            _Last = (VideoCaptureFormat*)((byte*)_Last - 80);
        }
    }

    /// <summary>
    /// The object at offset 8 is released through nck, which hands its stored pointer to mvo.
    /// </summary>
    internal unsafe static void nbb(std.bbp* _This)
    {
        nck((std.bbv*)((byte*)_This + 8));
    }

    /// <summary>
    /// Returns the object at offset 8, reinterpreted through nbt.
    /// </summary>
    internal unsafe static void* nbd(std.bbp* _This)
    {
        void* result = nbt((std.bbt*)((byte*)_This + 8));
        return result;
    }

    internal unsafe static std.bbq* nbf(std.bbq* _This)
    {
        return _This;
    }

    /// <summary>
    /// Allocates storage for _Count 48-byte elements through ncm. The instance itself plays no part
    /// in the allocation.
    /// </summary>
    internal unsafe static std.bbp* nbg(std.bbq* _This, uint _Count)
    {
        std.bbp* result = ncm(_Count, null);
        return result;
    }

    /// <summary>
    /// The same release pattern as nbb, but the member sits at offset 4 and the release goes
    /// through ncr.
    /// </summary>
    internal unsafe static void nbl(std.bbr* _This)
    {
        ncr((std.bbw*)((byte*)_This + 4));
    }

    internal unsafe static void* nbn(std.bbr* _This)
    {
        void* result = nbv((std.bbu*)((byte*)_This + 4));
        return result;
    }

    internal unsafe static std.bbs* nbp(std.bbs* _This)
    {
        return _This;
    }

    /// <summary>
    /// Allocates storage for _Count 20-byte elements through nct.
    /// </summary>
    internal unsafe static std.bbr* nbq(std.bbs* _This, uint _Count)
    {
        std.bbr* result = nct(_Count, null);
        return result;
    }

    internal unsafe static WinRTCSDK.ay.__l6.bbg* nbt(std.bbt* _Mypair)
    {
        WinRTCSDK.ay.__l6.bbg* result = (WinRTCSDK.ay.__l6.bbg*)_Mypair;
        return result;
    }

    [SpecialName]
    internal unsafe static std.bbq* nbf(std.bbq* _This, std.bbq* _Right)
    {
        return _This;
    }

    /// <summary>
    /// Frees the block with delete. The count is not needed for that.
    /// </summary>
    internal unsafe static void nbu(std.bbq* _This, std.bbp* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal unsafe static WinRTCSDK.av.__l5.bbh* nbv(std.bbu* _Mypair)
    {
        WinRTCSDK.av.__l5.bbh* result = (WinRTCSDK.av.__l5.bbh*)_Mypair;
        return result;
    }

    [SpecialName]
    internal unsafe static std.bbs* nbp(std.bbs* _This, std.bbs* _Right)
    {
        return _This;
    }

    internal unsafe static void nbw(std.bbs* _This, std.bbr* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal unsafe static std.bbq* nbx(std.bbq* _This, std.ps* _Al)
    {
        return _This;
    }

    internal unsafe static std.bbs* nby(std.bbs* _This, std.ps* _Al)
    {
        return _This;
    }

    /// <summary>
    /// Pass-through for a pointer-to-pointer. naq reads the stored pointer value through it.
    /// </summary>
    internal unsafe static VideoCaptureFormat** ncb(VideoCaptureFormat** _Arg)
    {
        VideoCaptureFormat** result = _Arg;
        return result;
    }

    internal unsafe static VideoCaptureFormat* ncc(VideoCaptureFormat* _Arg)
    {
        VideoCaptureFormat* result = _Arg;
        return result;
    }

    /// <summary>
    /// Passes the range and predicate on to ncx, together with the value kck derives from the first
    /// record.
    /// </summary>
    internal unsafe static void nce(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, WinRTCSDK.bz.__l23.bbd _Pred)
    {
        ncx(nas(_First), nas(_Last), _Pred, kck(_First));
    }

    /// <summary>
    /// Backward copy. kbe picks the iterator-tag overload, and the result is the start of the
    /// written destination block.
    /// </summary>
    internal unsafe static VideoCaptureFormat* ncf(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, VideoCaptureFormat* _Dest)
    {
        VideoCaptureFormat* result;
        result = ncf(_First, _Last, _Dest, kbe(_First, _Dest));
        return result;
    }

    /// <summary>
    /// Stores _Val into this holder through ncy, after first passing it through mzw.
    /// </summary>
    internal unsafe static std.bbv* ncg(std.bbv* _This, WinRTCSDK.ay.__l6.bbg* _Val)
    {
        ncy((std.bbt*)_This, mzw(_Val));
        return _This;
    }

    internal unsafe static std.bbv* nci(std.bbv* _This)
    {
        std.bbv* result = _This;
        return result;
    }

    internal unsafe static void nck(std.bbv* _This)
    {
        mvo(rih((std.bbt*)_This));
    }

    /// <summary>
    /// A zero count returns null without allocating. Any count up to 89478485 is allocated as
    /// _Count * 48 bytes. That limit is the largest count whose byte size still fits in a uint,
    /// since 89478485 * 48 = 4294967280.
    /// </summary>
    internal unsafe static std.bbp* ncm(uint _Count, std.bbp* _Hint)
    {
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (89478485u >= _Count)
            {
                _Ptr = @new(_Count * 48u);
            }
            // This branch is reached when the count exceeds the limit, because no allocation was
            // attempted and _Ptr stayed null. It is also reached when @new itself returns null.
            if (_Ptr == null)
            {
                rbd();
            }
        }
        std.bbp* result = (std.bbp*)_Ptr;
        return result;
    }

    internal unsafe static std.bbw* ncn(std.bbw* _This, WinRTCSDK.av.__l5.bbh* _Val)
    {
        ndb((std.bbu*)_This, mzy(_Val));
        return _This;
    }

    internal unsafe static std.bbw* ncp(std.bbw* _This)
    {
        std.bbw* result = _This;
        return result;
    }

    internal unsafe static void ncr(std.bbw* _This)
    {
        mvv(rii((std.bbu*)_This));
    }

    /// <summary>
    /// Follows the same rules as ncm but for 20-byte elements. The limit 214748364 keeps _Count *
    /// 20 within uint range, since 214748364 * 20 = 4294967280.
    /// </summary>
    internal unsafe static std.bbr* nct(uint _Count, std.bbr* _Hint)
    {
        void* _Ptr = null;
        if (_Count != 0)
        {
            if (214748364u >= _Count)
            {
                _Ptr = @new(_Count * 20u);
            }
            if (_Ptr == null)
            {
                rbd();
            }
        }
        std.bbr* result = (std.bbr*)_Ptr;
        return result;
    }

    /// <summary>
    /// Assignment form: hands _Right's stored pointer to nde on this holder.
    /// </summary>
    [SpecialName]
    internal unsafe static std.bbv* ncu(std.bbv* _This, std.bbv* _Right)
    {
        nde((std.bbt*)_This, rih((std.bbt*)_Right));
        return _This;
    }

    /// <summary>
    /// Like ncu, but the pointer from _Right first goes through mzw and is then stored with ncy,
    /// matching how ncg stores a raw value.
    /// </summary>
    internal unsafe static std.bbv* rij(std.bbv* _This, std.bbv* _Right)
    {
        ncy((std.bbt*)_This, mzw(rih((std.bbt*)_Right)));
        return _This;
    }

    internal unsafe static WinRTCSDK.ay.__l6.bbg* rih(std.bbt* _Mypair)
    {
        WinRTCSDK.ay.__l6.bbg* result = (WinRTCSDK.ay.__l6.bbg*)_Mypair;
        return result;
    }

    /// <summary>
    /// The bbw counterpart of ncu. It passes the pointer read from _Right to ndf.
    /// </summary>
    [SpecialName]
    internal unsafe static std.bbw* ncv(std.bbw* _This, std.bbw* _Right)
    {
        ndf((std.bbu*)_This, rii((std.bbu*)_Right));
        return _This;
    }

    /// <summary>
    /// The bbw counterpart of rij, using mzy and ndb.
    /// </summary>
    internal unsafe static std.bbw* rik(std.bbw* _This, std.bbw* _Right)
    {
        ndb((std.bbu*)_This, mzy(rii((std.bbu*)_Right)));
        return _This;
    }

    internal unsafe static WinRTCSDK.av.__l5.bbh* rii(std.bbu* _Mypair)
    {
        WinRTCSDK.av.__l5.bbh* result = (WinRTCSDK.av.__l5.bbh*)_Mypair;
        return result;
    }

    /// <summary>
    /// Walks both ranges backward one 80-byte record at a time and copies each record with koz.
    /// When the destination overlaps the source further to the right, each source record is read
    /// before its slot is overwritten. Equal First and Last copy nothing and return _Dest
    /// unchanged.
    /// </summary>
    internal unsafe static VideoCaptureFormat* ncf(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, VideoCaptureFormat* _Dest, std._Nonscalar_ptr_iterator_tag _Tag)
    {
        while (_First != _Last)
        {
            _Last = (VideoCaptureFormat*)((byte*)_Last - 80);
            _Dest = (VideoCaptureFormat*)((byte*)_Dest - 80);
            koz(_Dest, ndh(_Last));
        }
        VideoCaptureFormat* result = _Dest;
        return result;
    }

    internal unsafe static std.bbv* ncz(std.bbv* _This)
    {
        std.bbv* result = _This;
        return result;
    }

    internal unsafe static std.bbv* nda(std.bbv* _This)
    {
        std.bbv* result = _This;
        return result;
    }

    internal unsafe static std.bbw* ndc(std.bbw* _This)
    {
        std.bbw* result = _This;
        return result;
    }

    internal unsafe static std.bbw* ndd(std.bbw* _This)
    {
        std.bbw* result = _This;
        return result;
    }

    /// <summary>
    /// Writes the first record into _Dest and then calls ncd over the whole range, starting from
    /// hole index 0, to place _Val. The count passed is the record distance from First to Last.
    /// </summary>
    internal unsafe static void ndg(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, VideoCaptureFormat* _Dest, VideoCaptureFormat* _Val, WinRTCSDK.bz.__l23.bbd _Pred, int* _Diff)
    {
        koz(_Dest, ncc(_First));
        ncd(_First, 0, (int)(((byte*)_Last - (byte*)_First) / 80), ncc(_Val), _Pred);
    }

    internal unsafe static VideoCaptureFormat* ndh(VideoCaptureFormat* _Arg)
    {
        VideoCaptureFormat* result = _Arg;
        return result;
    }

    internal unsafe static WinRTCSDK.ay.__l6.bbg* ndi(WinRTCSDK.ay.__l6.bbg* _Arg)
    {
        WinRTCSDK.ay.__l6.bbg* result = _Arg;
        return result;
    }

    internal unsafe static WinRTCSDK.av.__l5.bbh* ndj(WinRTCSDK.av.__l5.bbh* _Arg)
    {
        WinRTCSDK.av.__l5.bbh* result = _Arg;
        return result;
    }

    /// <summary>
    /// Computes the absolute value in double precision through fabs and then narrows it back to
    /// float.
    /// </summary>
    internal static float fabsf(float _X)
    {
        float result = (float)fabs(_X);
        return result;
    }

    internal static float abs(float _X)
    {
        float result = fabsf(_X);
        return result;
    }

    internal unsafe static void ndn(IVideoCaptureCallback* _This, int hr, VideoCaptureOrdinal ordinal)
    {
    }

    internal unsafe static VideoCapture.Deleter* ndo(VideoCapture.Deleter* _This)
    {
        return _This;
    }

    /// <summary>
    /// Initialises the render parameter: the int at offset 0 is set to 0 and the byte at offset 4
    /// is set to 0.
    /// </summary>
    internal unsafe static VideoRenderParam* ndt(VideoRenderParam* _This)
    {
        *(int*)_This = 0;
        *(sbyte*)((byte*)_This + 4) = 0;
        return _This;
    }

    /// <summary>
    /// Holds a single VideoBlitter pointer at offset 0. ndz later hands it to krb.
    /// </summary>
    internal unsafe static WinRTCSDK.bq.__l3.bcl* ndy(WinRTCSDK.bq.__l3.bcl* _This, VideoBlitter* _That)
    {
        *(VideoBlitter**)_This = _That;
        return _This;
    }

    internal unsafe static void ndz(WinRTCSDK.bq.__l3.bcl* _This)
    {
        krb(*(VideoBlitter**)_This);
    }

    internal unsafe static void nea(VideoManager* _This, HWND__* hwnd, int bAppCovered)
    {
    }

    /// <summary>
    /// Holds the VideoManager pointer that ned later passes to ngj.
    /// </summary>
    internal unsafe static VideoManager.bcm* nec(VideoManager.bcm* _This, VideoManager* _That)
    {
        *(VideoManager**)_This = _That;
        return _This;
    }

    internal unsafe static void ned(VideoManager.bcm* _This)
    {
        ngj(*(VideoManager**)_This);
    }

    internal unsafe static void neh(std.bcn* _This)
    {
        niv((std.bdr*)_This);
    }

    internal unsafe static void nei(std.bco* _This)
    {
        njc((std.bdt*)_This);
    }

    internal unsafe static void nej(std.bcp* _This)
    {
        njg((std.bdu*)_This);
    }

    internal unsafe static void nek(std.bcq* _This)
    {
        njk((std.bdv*)_This);
    }

    internal unsafe static void nep(WinRTCSDK.i.__l8.bcr* _This)
    {
        ifc((std.dt*)((byte*)_This + 8));
    }

    /// <summary>
    /// Capture layout: manager pointer at 0, content flag at 4, and a copy of the source ID string
    /// made by gax at 8. net releases that string.
    /// </summary>
    internal unsafe static WinRTCSDK.bd.__l8.bcs* ner(WinRTCSDK.bd.__l8.bcs* _This, VideoManager* _This0, bool* _IsContent, std.dt* _SourceID)
    {
        *(VideoManager**)_This = _This0;
        *(bool*)((byte*)_This + 4) = *_IsContent;
        gax((std.dt*)((byte*)_This + 8), _SourceID);
        return _This;
    }

    internal unsafe static void net(WinRTCSDK.bd.__l8.bcs* _This)
    {
        ifc((std.dt*)((byte*)_This + 8));
    }

    internal unsafe static WinRTCSDK.bx.__l25.bct* nev(WinRTCSDK.bx.__l25.bct* _This, VideoManager* _That)
    {
        *(VideoManager**)_This = _That;
        return _This;
    }

    /// <summary>
    /// Capture layout: manager pointer at 0 and ordinal at 4. nfa replays both into nfq.
    /// </summary>
    internal unsafe static WinRTCSDK.az.__l29.bcu* nez(WinRTCSDK.az.__l29.bcu* _This, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal)
    {
        *(VideoManager**)_This = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 4) = *_Ordinal;
        return _This;
    }

    internal unsafe static void nfa(WinRTCSDK.az.__l29.bcu* _This)
    {
        nfq(*(VideoManager**)_This, *(VideoCaptureOrdinal*)((byte*)_This + 4));
    }

    /// <summary>
    /// Captures the manager, the event type copied at offset 4, and a copy of the name at offset 8
    /// made by gaz. nfi releases the name.
    /// </summary>
    internal unsafe static WinRTCSDK.ar.__l8.bcv* nfc(WinRTCSDK.ar.__l8.bcv* _This, VideoManager* _This0, uint* _NEventType, std.du* _Name)
    {
        *(VideoManager**)_This = _This0;
        *(uint*)((byte*)_This + 4) = *_NEventType;
        gaz((std.du*)((byte*)_This + 8), _Name);
        return _This;
    }

    /// <summary>
    /// Captures the manager and event type. nff later passes them to nft, the USB-volume handler.
    /// </summary>
    internal unsafe static WinRTCSDK.ar.__l13.bcw* nfe(WinRTCSDK.ar.__l13.bcw* _This, VideoManager* _This0, uint* _NEventType)
    {
        *(VideoManager**)_This = _This0;
        *(uint*)((byte*)_This + 4) = *_NEventType;
        return _This;
    }

    internal unsafe static void nff(WinRTCSDK.ar.__l13.bcw* _This)
    {
        nft(*(VideoManager**)_This, *(uint*)((byte*)_This + 4));
    }

    /// <summary>
    /// Captures the manager and event type. nfh later passes them to nfs, the serial-port handler.
    /// </summary>
    internal unsafe static WinRTCSDK.ar.__l18.bcx* nfg(WinRTCSDK.ar.__l18.bcx* _This, VideoManager* _This0, uint* _NEventType)
    {
        *(VideoManager**)_This = _This0;
        *(uint*)((byte*)_This + 4) = *_NEventType;
        return _This;
    }

    internal unsafe static void nfh(WinRTCSDK.ar.__l18.bcx* _This)
    {
        nfs(*(VideoManager**)_This, *(uint*)((byte*)_This + 4));
    }

    internal unsafe static void nfi(WinRTCSDK.ar.__l8.bcv* _This)
    {
        ieb((std.du*)((byte*)_This + 8));
    }

    /// <summary>
    /// Captures the manager at 0, the result code at 4 and the ordinal at 8, all by value. nfl
    /// later passes them to nfr.
    /// </summary>
    internal unsafe static WinRTCSDK.ba.__l3.bcy* nfk(WinRTCSDK.ba.__l3.bcy* _This, VideoManager* _This0, int* _Hr, VideoCaptureOrdinal* _Ordinal)
    {
        *(VideoManager**)_This = _This0;
        *(int*)((byte*)_This + 4) = *_Hr;
        *(VideoCaptureOrdinal*)((byte*)_This + 8) = *_Ordinal;
        return _This;
    }

    internal unsafe static void nfl(WinRTCSDK.ba.__l3.bcy* _This)
    {
        nfr(*(VideoManager**)_This, *(int*)((byte*)_This + 4), *(VideoCaptureOrdinal*)((byte*)_This + 8));
    }

    /// <summary>
    /// Reads the closure fields: the byte at 0 becomes videoInputLocked, and the string at 4
    /// becomes symbolicLink through idd. The manager pointer at 28 is used to reach the callback
    /// object at offset 512, which receives a VideoInputChanged event.
    /// </summary>
    internal unsafe static void nfo(WinRTCSDK.ax.__l3.bcz* _This)
    {
        VideoCaptureDevEventParamManaged videoCaptureDevEventParamManaged = null;
        videoCaptureDevEventParamManaged = new VideoCaptureDevEventParamManaged();
        videoCaptureDevEventParamManaged.videoInputLocked = *(byte*)_This != 0;
        videoCaptureDevEventParamManaged.symbolicLink = new string(idd((std.du*)((byte*)_This + 4)));
        gcx((std.ik*)(*(byte**)((byte*)_This + 28) + 512)).onVideoCaptureEvent(VideoCaptureDevEventManaged.VideoInputChanged, videoCaptureDevEventParamManaged);
    }

    internal unsafe static void nfp(WinRTCSDK.ax.__l3.bcz* _This)
    {
        ieb((std.du*)((byte*)_This + 4));
    }

    /// <summary>
    /// Wraps the native ordinal in a managed parameter by a direct enum cast. It then raises
    /// FirstFrameCaptured on the callback object at offset 512.
    /// </summary>
    internal unsafe static void nfq(VideoManager* _This, VideoCaptureOrdinal ordinal)
    {
        VideoCaptureDevEventParamManaged videoCaptureDevEventParamManaged = null;
        videoCaptureDevEventParamManaged = new VideoCaptureDevEventParamManaged();
        videoCaptureDevEventParamManaged.videoCaptureOrdinal = (VideoCaptureOrdinalManaged)ordinal;
        gcx((std.ik*)((byte*)_This + 512)).onVideoCaptureEvent(VideoCaptureDevEventManaged.FirstFrameCaptured, videoCaptureDevEventParamManaged);
    }

    /// <summary>
    /// Builds a serial-port device event. Code 32772 maps to eDevRemoved and code 32768 to
    /// eNewDevArrived. Any other code returns without notifying the callback.
    /// </summary>
    internal unsafe static void nfs(VideoManager* _This, uint nEventType)
    {
        MediaDevEventParamManaged mediaDevEventParamManaged = null;
        mediaDevEventParamManaged = new MediaDevEventParamManaged();
        mediaDevEventParamManaged.devType = MediaDevTypeManaged.eSerialPort;

        uint _SwitchCond = nEventType;
        if (_SwitchCond == 32772)
        {
            mediaDevEventParamManaged.devEvent = MediaDevEventManaged.eDevRemoved;
        }
        else if (_SwitchCond == 32768)
        {
            mediaDevEventParamManaged.devEvent = MediaDevEventManaged.eNewDevArrived;
        }
        else
        {
            return;
        }
        gcx((std.ik*)((byte*)_This + 512)).onMediaDeviceChanged(mediaDevEventParamManaged);
    }

    /// <summary>
    /// Follows the same mapping as nfs but for USB volumes. The eUnknown value is always replaced
    /// or abandoned, because codes other than 32768 and 32772 return before the callback runs.
    /// </summary>
    internal unsafe static void nft(VideoManager* _This, uint nEventType)
    {
        MediaDevEventParamManaged mediaDevEventParamManaged = null;
        mediaDevEventParamManaged = new MediaDevEventParamManaged();
        mediaDevEventParamManaged.devEvent = MediaDevEventManaged.eUnknown;
        mediaDevEventParamManaged.devType = MediaDevTypeManaged.eUsbVolume;

        uint _SwitchCond = nEventType;
        if (_SwitchCond == 32772)
        {
            mediaDevEventParamManaged.devEvent = MediaDevEventManaged.eDevRemoved;
        }
        else if (_SwitchCond == 32768)
        {
            mediaDevEventParamManaged.devEvent = MediaDevEventManaged.eNewDevArrived;
        }
        else
        {
            return;
        }
        gcx((std.ik*)((byte*)_This + 512)).onMediaDeviceChanged(mediaDevEventParamManaged);
    }

    /// <summary>
    /// The result code is captured as a pointer, not a copy. The manager, the flag and the four
    /// window handles are copied by value at offsets 4 to 24.
    /// </summary>
    internal unsafe static WinRTCSDK.ao.__l8.bda* nfy(WinRTCSDK.ao.__l8.bda* _This, int* _Hr, VideoManager* _This0, HWND__** _FirstPreview, bool* _HwEncoding, HWND__** _SecondPreview, HWND__** _ThirdPreview, HWND__** _MediafilePreview)
    {
        *(int**)_This = _Hr;
        *(VideoManager**)((byte*)_This + 4) = _This0;
        *(HWND__**)((byte*)_This + 8) = *_FirstPreview;
        *(bool*)((byte*)_This + 12) = *_HwEncoding;
        *(HWND__**)((byte*)_This + 16) = *_SecondPreview;
        *(HWND__**)((byte*)_This + 20) = *_ThirdPreview;
        *(HWND__**)((byte*)_This + 24) = *_MediafilePreview;
        return _This;
    }

    internal unsafe static WinRTCSDK.bv.__l3.bdb* ngb(WinRTCSDK.bv.__l3.bdb* _This, VideoManager* _That)
    {
        *(VideoManager**)_This = _That;
        return _This;
    }

    /// <summary>
    /// Calls jkb on the object and frees its memory only when bit 0 of _Flags is set. Either way it
    /// returns the same pointer.
    /// </summary>
    internal unsafe static void* ngd(DeviceEvents* _This, uint _Flags)
    {
        jkb(_This);
        if ((_Flags & 1) != 0)
        {
            delete(_This);
        }
        void* result = _This;
        return result;
    }

    /// <summary>
    /// Follows the same flag rule as ngd, but uses lbc on a ScreenCapture object.
    /// </summary>
    internal unsafe static void* nge(ScreenCapture* _This, uint _Flags)
    {
        lbc(_This);
        if ((_Flags & 1) != 0)
        {
            delete(_This);
        }
        void* result = _This;
        return result;
    }

    /// <summary>
    /// Disposes of the renderer list at offset 64 and then the container at offset 76. It returns 0
    /// in all cases.
    /// </summary>
    internal unsafe static int ngg(VideoManager* _This)
    {
        // The count is read again through nip on each pass. Null entries are skipped, and each
        // non-null renderer is passed to mal with flag 1.
        for (int Idx = 0; (uint)Idx < nip((std.bdq*)((byte*)_This + 64)); ++Idx)
        {
            D3D9Renderer* renderer = *niq((std.bdq*)((byte*)_This + 64), (uint)Idx);
            if (renderer != null)
            {
                mal(renderer, 1u);
            }
        }
        // Empties the list only after every renderer has been handled, so the loop never reads
        // entries from a cleared list.
        nis((std.bdq*)((byte*)_This + 64));
        niy((std.bdr*)((byte*)_This + 76));
        int result = 0;
        return result;
    }

    /// <summary>
    /// Forwards the pool to the object held at offset 516, but only when njs reports a non-null
    /// pointer there. It returns 0 whether or not a forward happened.
    /// </summary>
    internal unsafe static int ngi(VideoManager* _This, std.anw* pool)
    {
        if (njs((std.bdw*)((byte*)_This + 516)) != null)
        {
            mbc(njr((std.bdw*)((byte*)_This + 516)), pool);
        }
        int result = 0;
        return result;
    }

    internal unsafe static void ngk(std.bdc* _This)
    {
        nkc((std.bdz*)_This);
    }

    internal unsafe static WinRTCSDK.am.__l5.bdd* ngm(WinRTCSDK.am.__l5.bdd* _This, std.gd* _List)
    {
        *(std.gd**)_This = _List;
        return _This;
    }

    internal unsafe static WinRTCSDK.aa.__l8.bde* ngp(WinRTCSDK.aa.__l8.bde* _This, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, std.du* _SymbolicLink)
    {
        *(VideoManager**)_This = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 4) = *_Ordinal;
        gaz((std.du*)((byte*)_This + 8), _SymbolicLink);
        return _This;
    }

    internal unsafe static void ngr(WinRTCSDK.aa.__l8.bde* _This)
    {
        ieb((std.du*)((byte*)_This + 8));
    }

    internal unsafe static WinRTCSDK.bc.__l8.bdf* ngt(WinRTCSDK.bc.__l8.bdf* _This, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal)
    {
        *(VideoManager**)_This = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 4) = *_Ordinal;
        return _This;
    }

    internal unsafe static WinRTCSDK.ab.__l5.bdg* ngw(WinRTCSDK.ab.__l5.bdg* _This, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal)
    {
        *(VideoManager**)_This = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 4) = *_Ordinal;
        return _This;
    }

    /// <summary>
    /// Capture layout: manager at 0, ordinal at 4 and flipping flag at 8.
    /// </summary>
    internal unsafe static WinRTCSDK.bg.__l5.bdh* ngz(WinRTCSDK.bg.__l5.bdh* _This, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, bool* _Flipping)
    {
        *(VideoManager**)_This = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 4) = *_Ordinal;
        *(bool*)((byte*)_This + 8) = *_Flipping;
        return _This;
    }

    /// <summary>
    /// Passes the ARGB buffer and its width and height to the icon data stored at VideoManager
    /// offset 84.
    /// </summary>
    internal unsafe static void nhb(VideoManager* _This, byte* argb, int w, int h)
    {
        jbc((IconData*)((byte*)_This + 84), argb, w, h);
    }

    /// <summary>
    /// The output locations (result, min, max, step, default and auto-support) are stored as
    /// pointers so that results can be written back through them. The ordinal and camera-control
    /// property are copied by value at offsets 28 and 32.
    /// </summary>
    internal unsafe static WinRTCSDK.j.__l6.bdi* nhd(WinRTCSDK.j.__l6.bdi* _This, bool* _Ret, int* _MinVal, int* _MaxVal, int* _Step, int* _DefaultVal, bool* _SupportAuto, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _CamCtrlProperty)
    {
        *(bool**)_This = _Ret;
        *(int**)((byte*)_This + 4) = _MinVal;
        *(int**)((byte*)_This + 8) = _MaxVal;
        *(int**)((byte*)_This + 12) = _Step;
        *(int**)((byte*)_This + 16) = _DefaultVal;
        *(bool**)((byte*)_This + 20) = _SupportAuto;
        *(VideoManager**)((byte*)_This + 24) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 28) = *_Ordinal;
        *(int*)((byte*)_This + 32) = *_CamCtrlProperty;
        return _This;
    }

    /// <summary>
    /// The result, value and auto flag are kept as pointers for output. The manager, ordinal and
    /// property follow at offsets 12 to 20.
    /// </summary>
    internal unsafe static WinRTCSDK.k.__l6.bdj* nhg(WinRTCSDK.k.__l6.bdj* _This, bool* _Ret, int* _Val, bool* _IsAuto, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _CamCtrlProperty)
    {
        *(bool**)_This = _Ret;
        *(int**)((byte*)_This + 4) = _Val;
        *(bool**)((byte*)_This + 8) = _IsAuto;
        *(VideoManager**)((byte*)_This + 12) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 16) = *_Ordinal;
        *(int*)((byte*)_This + 20) = *_CamCtrlProperty;
        return _This;
    }

    /// <summary>
    /// Only the result is kept as a pointer. The property, value and auto flag are inputs and are
    /// copied by value.
    /// </summary>
    internal unsafe static WinRTCSDK.n.__l6.bdk* nhj(WinRTCSDK.n.__l6.bdk* _This, bool* _Ret, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _CamCtrlProperty, int* _Val, bool* _IsAuto)
    {
        *(bool**)_This = _Ret;
        *(VideoManager**)((byte*)_This + 4) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 8) = *_Ordinal;
        *(int*)((byte*)_This + 12) = *_CamCtrlProperty;
        *(int*)((byte*)_This + 16) = *_Val;
        *(bool*)((byte*)_This + 20) = *_IsAuto;
        return _This;
    }

    /// <summary>
    /// The proc-amp counterpart of nhd, with the same offsets.
    /// </summary>
    internal unsafe static WinRTCSDK.o.__l6.bdl* nhm(WinRTCSDK.o.__l6.bdl* _This, bool* _Ret, int* _MinVal, int* _MaxVal, int* _Step, int* _DefaultVal, bool* _SupportAuto, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _ProcAmpProperty)
    {
        *(bool**)_This = _Ret;
        *(int**)((byte*)_This + 4) = _MinVal;
        *(int**)((byte*)_This + 8) = _MaxVal;
        *(int**)((byte*)_This + 12) = _Step;
        *(int**)((byte*)_This + 16) = _DefaultVal;
        *(bool**)((byte*)_This + 20) = _SupportAuto;
        *(VideoManager**)((byte*)_This + 24) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 28) = *_Ordinal;
        *(int*)((byte*)_This + 32) = *_ProcAmpProperty;
        return _This;
    }

    /// <summary>
    /// The proc-amp counterpart of nhg.
    /// </summary>
    internal unsafe static WinRTCSDK.q.__l6.bdm* nhp(WinRTCSDK.q.__l6.bdm* _This, bool* _Ret, int* _Val, bool* _IsAuto, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _ProcAmpProperty)
    {
        *(bool**)_This = _Ret;
        *(int**)((byte*)_This + 4) = _Val;
        *(bool**)((byte*)_This + 8) = _IsAuto;
        *(VideoManager**)((byte*)_This + 12) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 16) = *_Ordinal;
        *(int*)((byte*)_This + 20) = *_ProcAmpProperty;
        return _This;
    }

    /// <summary>
    /// The proc-amp counterpart of nhj.
    /// </summary>
    internal unsafe static WinRTCSDK.u.__l6.bdn* nhs(WinRTCSDK.u.__l6.bdn* _This, bool* _Ret, VideoManager* _This0, VideoCaptureOrdinal* _Ordinal, int* _ProcAmpProperty, int* _Val, bool* _IsAuto)
    {
        *(bool**)_This = _Ret;
        *(VideoManager**)((byte*)_This + 4) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 8) = *_Ordinal;
        *(int*)((byte*)_This + 12) = *_ProcAmpProperty;
        *(int*)((byte*)_This + 16) = *_Val;
        *(bool*)((byte*)_This + 20) = *_IsAuto;
        return _This;
    }

    internal unsafe static WinRTCSDK.be.__l5.bdo* nic(WinRTCSDK.be.__l5.bdo* _This, VideoStreamType* _StreamType, VideoManager* _This0, VideoCaptureOrdinal* _VideoInput)
    {
        *(VideoStreamType*)_This = *_StreamType;
        *(VideoManager**)((byte*)_This + 4) = _This0;
        *(VideoCaptureOrdinal*)((byte*)_This + 8) = *_VideoInput;
        return _This;
    }

    /// <summary>
    /// The two booleans sit in adjacent bytes at offsets 4 and 5 after the manager pointer.
    /// </summary>
    internal unsafe static WinRTCSDK.af.__l3.bdp* nif(WinRTCSDK.af.__l3.bdp* _This, VideoManager* _This0, bool* _ExternalPeople, bool* _ExternalContent)
    {
        *(VideoManager**)_This = _This0;
        *(bool*)((byte*)_This + 4) = *_ExternalPeople;
        *(bool*)((byte*)_This + 5) = *_ExternalContent;
        return _This;
    }

    /// <summary>
    /// Releases whatever this holder owns through nkz before taking over _Other through nxk. The
    /// release happens first so that the previous object is not left behind once the new one is
    /// stored.
    /// </summary>
    [SpecialName]
    internal unsafe static std.anr* nii(std.anr* _This, std.anr* _Other)
    {
        nkz((std.aob*)_This);
        nxk((std.aob*)_This, (std.aob*)_Other);
        return _This;
    }

    internal unsafe static void nik(std.anr* _This)
    {
        nlb((std.aob*)_This);
    }

    internal unsafe static VideoCapture* nil(std.anr* _This)
    {
        VideoCapture* result = nla((std.aob*)_This);
        return result;
    }

    internal unsafe static void nio(std.bdq* _This)
    {
        nlf(_This);
    }

    internal unsafe static uint nip(std.bdq* _This)
    {
        // Element count is the byte gap between the end pointer at offset 4 and the begin pointer
        // at offset 0, divided by 4 through the shift by 2. For example, a gap of 12 bytes gives 3
        // renderers.
        uint result = (uint)((*(byte**)((byte*)_This + 4) - *(byte**)_This) >> 2);
        return result;
    }

    /// <summary>
    /// Returns the address of slot _Pos as begin + _Pos * 4. _Pos is not checked, so callers keep
    /// it below nip.
    /// </summary>
    internal unsafe static D3D9Renderer** niq(std.bdq* _This, uint _Pos)
    {
        D3D9Renderer** result = (D3D9Renderer**)(*(byte**)_This + (int)(_Pos * 4u));
        return result;
    }

    /// <summary>
    /// nlc is called over every element, and then end is reset to begin, which makes the count 0.
    /// The buffer pointer at offset 0 is left in place.
    /// </summary>
    internal unsafe static void nis(std.bdq* _This)
    {
        raw((std._Container_base0*)_This);
        nlc(_This, *(D3D9Renderer***)_This, *(D3D9Renderer***)((byte*)_This + 4));
        *(D3D9Renderer***)((byte*)_This + 4) = *(D3D9Renderer***)_This;
    }
}
