internal partial class Module1
{
    /// <summary>
    /// Treats hr as a COM status code. Zero and positive values return quietly, and any negative
    /// value goes to _com_issue_error, so a failing call such as the VariantCopy in fuj is turned
    /// into an error at once.
    /// </summary>
    internal static void fuf(int hr)
    {
        if (hr < 0) _com_issue_error(hr);
    }

    /// <summary>
    /// Makes b share s's data block by copying the first 32-bit word, the block pointer. It then
    /// calls fuh to add a reference and returns b. The copy must come first, since fuh reads the
    /// pointer from b.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _bstr_t* fug(_bstr_t* b, _bstr_t* s) {
        *((int*)b) = *((int*)s);
    
        fuh(b);
    
        return b;
    }

    /// <summary>
    /// Adds a reference only when b holds a nonzero block pointer. An empty value (zero) is left as
    /// it is, and no memory behind it is touched.
    /// </summary>
    internal static unsafe void fuh(_bstr_t* b) {
        if (*((int*)b) != 0) {
            fui(*((int*)b));
        }
    }

    /// <summary>
    /// Atomically increments the 32-bit counter stored 8 bytes into the data block. It then reads
    /// that word again and returns it as unsigned.
    /// </summary>
    internal static unsafe uint fui(_bstr_t.Data_t* b) {
        InterlockedIncrement((int*)(checked(unchecked((nint)b + 8))));

        return *((uint*)(checked(unchecked((nint)b + 8))));
    }

    /// <summary>
    /// Builds b as a copy of varSrc. VariantInit first puts b into a valid empty state, so
    /// VariantCopy never works on raw memory in b. A negative result from the copy is passed to
    /// fuf.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* fuj(_variant_t* b, _variant_t* varSrc) {
        VariantInit((tagVARIANT*)b);
        fuf(VariantCopy((tagVARIANT*)b, (tagVARIANT*)varSrc));
        
        return b;
    }

    /// <summary>
    /// Sets up the critical section that sits at the start of the Mutex. This must run before fum,
    /// fun or ful use it.
    /// </summary>
    internal static unsafe WinRTCSDK.Mutex* fuk(WinRTCSDK.Mutex* b) {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)b);

        return b;
    }

    /// <summary>
    /// Destroys the critical section. After this, fum must not be called on b until fuk has run
    /// again.
    /// </summary>
    internal static unsafe void ful(WinRTCSDK.Mutex* b) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)b);
    }

    /// <summary>
    /// Blocks until the calling thread owns the section. Each call must be matched by one fun on
    /// the same thread.
    /// </summary>
    internal static unsafe void fum(WinRTCSDK.Mutex* b) {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)b);
    }

    internal static unsafe void fun(WinRTCSDK.Mutex* b) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)b);
    }

    /// <summary>
    /// Does no work and returns b unchanged. fuu below does the same and ignores A_0.
    /// </summary>
    internal static unsafe std._Ignore* fur(std._Ignore* b) {
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fm* fuu(std.fm* b, std.fm* A_0) {
        return b;
    }

    internal static unsafe WinRTCSDK.NoCopy* fuv(WinRTCSDK.NoCopy* b) {
        return b;
    }

    /// <summary>
    /// Fills a Win32Event: the word at offset 0 keeps the manualRest flag, and the word at offset 4
    /// keeps the handle from CreateEventExW. fux, fuy and fuz use only the handle at offset 4.
    /// </summary>
    internal static unsafe WinRTCSDK.Win32Event* fuw(WinRTCSDK.Win32Event* b, int manualRest)
    {
        // The NoCopy step does no work here and only returns its pointer.
        fuv((WinRTCSDK.NoCopy*)b);
        *(int*)b = manualRest;
        *(int*)((nint)b + 4) = CreateEventExW(0, 0, (manualRest != 0 ? 1u : 0u), 1048578u);
        return b;
    }

    /// <summary>
    /// Closes the handle at offset 4. The event must not be waited on or set after this.
    /// </summary>
    internal static unsafe void fux(WinRTCSDK.Win32Event* b) {
        CloseHandle(*(int*)(checked(unchecked((nint)b + 4))));
    }

    internal static unsafe void fuy(WinRTCSDK.Win32Event* b) {
        // uint.MaxValue is the largest timeout value, so the wait has no time limit and returns
        // only once the event is signaled.
        WaitForSingleObject(*(int*)(checked(unchecked((nint)b + 4))), uint.MaxValue);
    }

    internal static unsafe void fuz(WinRTCSDK.Win32Event* b) {
        SetEvent(*(int*)(checked(unchecked((nint)b + 4))));
    }

    /// <summary>
    /// Takes an opaque context pointer, treats it as a Looper and returns whatever fvi returns for
    /// it.
    /// </summary>
    internal static unsafe uint fvh(void* pContext) {
        WinRTCSDK.Looper* pLooper = (WinRTCSDK.Looper*)pContext;

        return fvi(pLooper);
    }

    internal static unsafe void fwb(std.fu* b) {
        gcg((std.ig*)b);
    }

    /// <summary>
    /// The parameter block keeps a std.du member at offset 4. Only that member is destroyed, and
    /// the word at offset 0 needs no cleanup.
    /// </summary>
    internal static unsafe void fwe(WinRTCSDK.SessionEventParams* b) {
        ieb((std.du*)(checked(unchecked((nint)b + 4))));
    }

    /// <summary>
    /// Here the std.du member sits at offset 0, so the whole block is handed to ieb.
    /// </summary>
    internal static unsafe void fwg(WinRTCSDK.MMNotificationParams* b) {
        ieb((std.du*)b);
    }

    /// <summary>
    /// Packs a notification into a block. Offset 0 holds the AudioManager pointer, offset 4 a
    /// by-value copy of the notification type, and offset 8 a copy of the parameters made by fwl.
    /// fwm is the matching cleanup for the offset 8 copy.
    /// </summary>
    internal static unsafe WinRTCSDK.au.__l3.fv* fwj(WinRTCSDK.au.__l3.fv* b, WinRTCSDK.AudioManager* _This, WinRTCSDK.MMNotificationType* _Notif, WinRTCSDK.MMNotificationParams* _Param)
    {
        *(int*)b = _This;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_Notif;
        fwl((WinRTCSDK.MMNotificationParams*)(checked(unchecked((nint)b + 8))), _Param);
        return b;
    }

    internal static unsafe void fwm(WinRTCSDK.au.__l3.fv* b) {
        fwg((WinRTCSDK.MMNotificationParams*)(checked(unchecked((nint)b + 8))));
    }

    /// <summary>
    /// Same layout as fwj, for session events. fwq copies the parameters to offset 8 and fwr
    /// releases them through fwe.
    /// </summary>
    internal static unsafe WinRTCSDK.aq.__l3.fw* fwo(WinRTCSDK.aq.__l3.fw* b, WinRTCSDK.AudioManager* _This, WinRTCSDK.SessionEventType* _Evt, WinRTCSDK.SessionEventParams* _Param)
    {
        *(int*)b = _This;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_Evt;
        fwq((WinRTCSDK.SessionEventParams*)(checked(unchecked((nint)b + 8))), _Param);
        return b;
    }

    internal static unsafe void fwr(WinRTCSDK.aq.__l3.fw* b) {
        fwe((WinRTCSDK.SessionEventParams*)(checked(unchecked((nint)b + 8))));
    }

    /// <summary>
    /// Copies the channel and status by value into offsets 0 and 4, and keeps the AudioManager
    /// pointer at offset 8. fwu later reads all three back.
    /// </summary>
    internal static unsafe WinRTCSDK.aw.__l3.fx* fwt(WinRTCSDK.aw.__l3.fx* b, int* _Channel, int* _Status, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = *(int*)_Channel;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_Status;
        *(int*)(checked(unchecked((nint)b + 8))) = _This;
        return b;
    }

    /// <summary>
    /// Turns the stored channel and status into a managed MicConnectionStatusManaged object. It
    /// then hands that object to the managed callback object owned by the AudioManager.
    /// </summary>
    internal static unsafe void fwu(WinRTCSDK.aw.__l3.fx* b) {
        WinRTCSDK.MicConnectionStatusManaged connectionStatus = null;
        connectionStatus = new WinRTCSDK.MicConnectionStatusManaged();
        connectionStatus.channel = *(int*)b;
        connectionStatus.status = *(int*)(checked(unchecked((nint)b + 4)));
        // Reads the AudioManager pointer from offset 8 and adds 728 to reach its ik slot, which
        // holds a GCHandle. gcx turns that handle back into the INativeMediaCallbacks instance.
        gcx((ik*)(checked(unchecked((nint)(*((int*)(checked(unchecked((nint)b + 8))))) + 728)))).onMicConnectionStatusChanged(connectionStatus);
    }

    /// <summary>
    /// Keeps four 4-byte slots: the manager, the data flow, the event and the loopback flag. fxa
    /// reads them back in the same order as the arguments to fxb.
    /// </summary>
    internal static unsafe WinRTCSDK.ap.__l3.fy* fwz(WinRTCSDK.ap.__l3.fy* b, WinRTCSDK.AudioManager* _This, __MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001* _DataFlow, WinRTCSDK.AudioClientEvent* _Evt, int* _IsLoopbackCap)
    {
        *(int*)b = _This;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_DataFlow;
        *(int*)(checked(unchecked((nint)b + 8))) = *(int*)_Evt;
        *(int*)(checked(unchecked((nint)b + 12))) = *(int*)_IsLoopbackCap;
        return b;
    }

    internal static unsafe void fxa(WinRTCSDK.ap.__l3.fy* b) {
        fxb(*(int*)b, *(__MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001*)(checked(unchecked((nint)b + 4))), *(WinRTCSDK.AudioClientEvent*)(checked(unchecked((nint)b + 8))), *(int*)(checked(unchecked((nint)b + 12))));
    }

    /// <summary>
    /// Keeps the manager pointer and a by-value copy of the data flow. fxe passes both to fxf.
    /// </summary>
    internal static unsafe WinRTCSDK.at.__l3.fz* fxd(WinRTCSDK.at.__l3.fz* b, WinRTCSDK.AudioManager* _This, __MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001* _DataFlow)
    {
        *(int*)b = _This;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_DataFlow;
        return b;
    }

    internal static unsafe void fxe(WinRTCSDK.at.__l3.fz* b) {
        fxf(*(int*)b, *(__MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001*)(checked(unchecked((nint)b + 4))));
    }

    /// <summary>
    /// Maps a data-flow value to a managed device type: 1 gives eAudioCapture, 0 gives
    /// eAudioRender, and any other value leaves mediaDevType at its default. It then reports a
    /// volume change with false as the second argument.
    /// </summary>
    internal static unsafe void fxf(WinRTCSDK.AudioManager* b, __MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001 dataFlow)
    {
        WinRTCSDK.MediaDevTypeManaged mediaDevType = default;
        if (dataFlow == (__MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001)1)
            mediaDevType = WinRTCSDK.MediaDevTypeManaged.eAudioCapture;
        else if (dataFlow == (__MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001)0)
            mediaDevType = WinRTCSDK.MediaDevTypeManaged.eAudioRender;
        // The callbacks are reached the same way as in fwu, through the GCHandle slot 728 bytes
        // into the AudioManager.
        gcx((ik*)(checked(unchecked((nint)b + 728)))).onAudioVolumeChanged(mediaDevType, false);
    }

    /// <summary>
    /// Stores the address _Hr itself, not the value it points to. Writes made through the block
    /// therefore land in the caller's variable, which must outlive the block.
    /// </summary>
    internal static unsafe WinRTCSDK.an.__l12.ga* fxh(WinRTCSDK.an.__l12.ga* b, int* _Hr, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _Hr;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        return b;
    }

    internal static unsafe WinRTCSDK.bu.__l3.gb* fxk(WinRTCSDK.bu.__l3.gb* b, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _This;
        return b;
    }

    /// <summary>
    /// Destroys the object with ihi and then frees its memory only when bit 0 of A_0 is set. For
    /// example, A_0 = 1 destroys and frees it, while A_0 = 0 only destroys it. b is returned in
    /// both cases.
    /// </summary>
    internal static unsafe void* fxm(WinRTCSDK.MMNotificationClient* b, uint A_0) {
        ihi(b);
    
        if ((A_0 & 1u) != 0u) delete(b);
        
        return b;
    }

    /// <summary>
    /// _Hr and _List are stored as addresses, so results flow back to the caller's objects. The
    /// data flow, by contrast, is copied by value into offset 12.
    /// </summary>
    internal static unsafe WinRTCSDK.ai.__l5.ge* fxu(WinRTCSDK.ai.__l5.ge* b, int* _Hr, std.gd* _List, WinRTCSDK.AudioManager* _This, __MIDL___MIDL_itf_mmdeviceapi_0000_0000_0001* _DataFlow)
    {
        *(int*)b = _Hr;
        *(int*)(checked(unchecked((nint)b + 4))) = _List;
        *(int*)(checked(unchecked((nint)b + 8))) = _This;
        *(int*)(checked(unchecked((nint)b + 12))) = *(int*)_DataFlow;
        return b;
    }

    /// <summary>
    /// Same destroy-then-maybe-free rule as fxm, using ijb to destroy a WASAPICapture.
    /// </summary>
    internal static unsafe void* fxy(WinRTCSDK.WASAPICapture* b, uint A_0) {
        ijb(b);
    
        if ((A_0 & 1u) != 0u) delete(b);
        
        return b;
    }

    /// <summary>
    /// Same rule again, using ilu to destroy a WASAPIRenderer.
    /// </summary>
    internal static unsafe void* fya(WinRTCSDK.WASAPIRenderer* b, uint A_0) {
        ilu(b);
    
        if ((A_0 & 1u) != 0u) delete(b);
        
        return b;
    }

    /// <summary>
    /// Keeps the manager at offset 0 and a copy of the endpoint id, made by gaz, at offset 4. fyi
    /// must run to release that copy.
    /// </summary>
    internal static unsafe WinRTCSDK.z.__l3.gf* fyg(WinRTCSDK.z.__l3.gf* b, WinRTCSDK.AudioManager* _This, std.du* _EndpointId)
    {
        *(int*)b = _This;
        gaz((std.du*)(checked(unchecked((nint)b + 4))), _EndpointId);
        return b;
    }

    internal static unsafe void fyi(WinRTCSDK.z.__l3.gf* b) {
        ieb((std.du*)(checked(unchecked((nint)b + 4))));
    }

    /// <summary>
    /// Same layout as fyg. The copy it makes at offset 4 is released by fym.
    /// </summary>
    internal static unsafe WinRTCSDK.v.__l3.gg* fyk(WinRTCSDK.v.__l3.gg* b, WinRTCSDK.AudioManager* _This, std.du* _EndpointId)
    {
        *(int*)b = _This;
        gaz((std.du*)(checked(unchecked((nint)b + 4))), _EndpointId);
        return b;
    }

    internal static unsafe void fym(WinRTCSDK.v.__l3.gg* b) {
        ieb((std.du*)(checked(unchecked((nint)b + 4))));
    }

    internal static unsafe WinRTCSDK.bl.__l19.gh* fyo(WinRTCSDK.bl.__l19.gh* b, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _This;
        return b;
    }

    internal static unsafe WinRTCSDK.br.__l17.gi* fyr(WinRTCSDK.br.__l17.gi* b, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _This;
        return b;
    }

    /// <summary>
    /// The bool takes one byte at offset 0, but the manager pointer still starts at offset 4. The
    /// source id is copied by gax into offset 8, and fyw releases it through ifc.
    /// </summary>
    internal static unsafe WinRTCSDK.bm.__l21.gj* fyu(WinRTCSDK.bm.__l21.gj* b, bool* _IsContent, WinRTCSDK.AudioManager* _This, std.dt* _SourceID)
    {
        *(byte*)b = *(byte*)_IsContent;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        gax((std.dt*)(checked(unchecked((nint)b + 8))), _SourceID);
        return b;
    }

    internal static unsafe void fyw(WinRTCSDK.bm.__l21.gj* b) {
        ifc((std.dt*)(checked(unchecked((nint)b + 8))));
    }

    /// <summary>
    /// Same layout as fyu. The copy it makes at offset 8 is released by fza.
    /// </summary>
    internal static unsafe WinRTCSDK.bs.__l22.gk* fyy(WinRTCSDK.bs.__l22.gk* b, bool* _IsContent, WinRTCSDK.AudioManager* _This, std.dt* _SourceID)
    {
        *(byte*)b = *(byte*)_IsContent;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        gax((std.dt*)(checked(unchecked((nint)b + 8))), _SourceID);
        return b;
    }

    internal static unsafe void fza(WinRTCSDK.bs.__l22.gk* b) {
        ifc((std.dt*)(checked(unchecked((nint)b + 8))));
    }

    internal static unsafe WinRTCSDK.bn.__l3.gl* fzc(WinRTCSDK.bn.__l3.gl* b, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _This;
        return b;
    }

    /// <summary>
    /// Calls fye with the manager pointer stored at offset 0.
    /// </summary>
    internal static unsafe void fzd(WinRTCSDK.bn.__l3.gl* b) {
        fye(*(int*)b);
    }

    /// <summary>
    /// Releases the std.dt member, which sits at offset 4 of this block.
    /// </summary>
    internal static unsafe void fzh(WinRTCSDK.bo.__l15.gm* b) {
        ifc((std.dt*)(checked(unchecked((nint)b + 4))));
    }

    internal static unsafe WinRTCSDK.bt.__l3.gn* fzj(WinRTCSDK.bt.__l3.gn* b, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _This;
        return b;
    }

    /// <summary>
    /// Stores the address of the caller's float result, so a value written later through offset 0
    /// reaches the caller.
    /// </summary>
    internal static unsafe WinRTCSDK.ah.__l6.go* fzo(WinRTCSDK.ah.__l6.go* b, float* _Ret, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _Ret;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        return b;
    }

    /// <summary>
    /// _Ret is stored as an address, but for _PPeakMeters only the pointer it holds is copied.
    /// Later reassignment of the caller's pointer variable is therefore not seen.
    /// </summary>
    internal static unsafe WinRTCSDK.ag.__l6.gp* fzr(WinRTCSDK.ag.__l6.gp* b, uint* _Ret, WinRTCSDK.AudioManager* _This, float** _PPeakMeters)
    {
        *(int*)b = _Ret;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        *(int*)(checked(unchecked((nint)b + 8))) = *(int*)_PPeakMeters;
        return b;
    }

    internal static unsafe WinRTCSDK.aj.__l6.gq* fzu(WinRTCSDK.aj.__l6.gq* b, float* _Ret, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _Ret;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        return b;
    }

    /// <summary>
    /// Stores _Vol as an address rather than copying the value it points to.
    /// </summary>
    internal static unsafe WinRTCSDK.al.__l6.gr* fzx(WinRTCSDK.al.__l6.gr* b, int* _Vol, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _Vol;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        return b;
    }

    /// <summary>
    /// Copies the level by value into offset 4, so later changes to the caller's variable have no
    /// effect.
    /// </summary>
    internal static unsafe WinRTCSDK.bk.__l5.gs* gaa(WinRTCSDK.bk.__l5.gs* b, WinRTCSDK.AudioManager* _This, int* _Level)
    {
        *(int*)b = _This;
        *(int*)(checked(unchecked((nint)b + 4))) = *(int*)_Level;
        return b;
    }

    /// <summary>
    /// Copies the mute flag as a single byte at offset 4.
    /// </summary>
    internal static unsafe WinRTCSDK.bj.__l5.gt* gad(WinRTCSDK.bj.__l5.gt* b, WinRTCSDK.AudioManager* _This, bool* _BMute)
    {
        *(int*)b = _This;
        *(byte*)(checked(unchecked((nint)b + 4))) = *(byte*)_BMute;
        return b;
    }

    /// <summary>
    /// Unlike gaj, this stores the address of the float, not its value.
    /// </summary>
    internal static unsafe WinRTCSDK.ak.__l7.gu* gag(WinRTCSDK.ak.__l7.gu* b, float* _Vol, WinRTCSDK.AudioManager* _This)
    {
        *(int*)b = _Vol;
        *(int*)(checked(unchecked((nint)b + 4))) = _This;
        return b;
    }

    /// <summary>
    /// Copies the float level by value into offset 4.
    /// </summary>
    internal static unsafe WinRTCSDK.bi.__l7.gv* gaj(WinRTCSDK.bi.__l7.gv* b, WinRTCSDK.AudioManager* _This, float* _Level)
    {
        *(int*)b = _This;
        *(float*)(checked(unchecked((nint)b + 4))) = *(float*)_Level;
        return b;
    }

    internal static unsafe WinRTCSDK.bh.__l6.gw* gam(WinRTCSDK.bh.__l6.gw* b, WinRTCSDK.AudioManager* _This, bool* _BMute)
    {
        *(int*)b = _This;
        *(byte*)(checked(unchecked((nint)b + 4))) = *(byte*)_BMute;
        return b;
    }

    internal static unsafe WinRTCSDK.bf.__l8.gx* gap(WinRTCSDK.bf.__l8.gx* b, WinRTCSDK.AudioManager* _This, float* _DbVal)
    {
        *(int*)b = _This;
        *(float*)(checked(unchecked((nint)b + 4))) = *(float*)_DbVal;
        return b;
    }

    /// <summary>
    /// The two flags share one word: people is at offset 4 and content at offset 5.
    /// </summary>
    internal static unsafe WinRTCSDK.ae.__l3.gy* gav(WinRTCSDK.ae.__l3.gy* b, WinRTCSDK.AudioManager* _This, bool* _ExternalPeople, bool* _ExternalContent)
    {
        *(int*)b = _This;
        *(byte*)(checked(unchecked((nint)b + 4))) = *(byte*)_ExternalPeople;
        *(byte*)(checked(unchecked((nint)b + 5))) = *(byte*)_ExternalContent;
        return b;
    }

    internal static unsafe std.dt* gay(std.dt* b, sbyte* _Ptr) {
        std.dt* return_value = idb(b, _Ptr);
        return return_value;
    }

    internal static unsafe std.du* gba(std.du* b, char* _Ptr) {
        std.du* return_value = ica(b, _Ptr);
        return return_value;
    }

    /// <summary>
    /// If b and _Right are the same object, nothing happens. Otherwise ged clears b and gec fills
    /// it from _Right. Without this check, clearing b first would destroy the source before it is
    /// copied.
    /// </summary>
    internal static unsafe std.fn* gbd(std.fn* b, std.fn* _Right) {
        if (b != _Right) {
            ged((std.ha*)b);
            gec((std.ha*)b, (std.ha*)_Right);
        }
    
        std.fn* return_value = b;
        return return_value;
    }

    internal static unsafe std.hc* gbf(std.hc* b) {
        gef((std.jl*)b);
        return b;
    }

    /// <summary>
    /// Zeroes b through gef and then copies _Other in with glo. The zeroing step means glo never
    /// sees leftover words in b.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hc* gbf(std.hc* b, std.hc* _Other) {
        gef((std.jl*)b);
        glo((std.jl*)b, (std.jl*)_Other);
        return b;
    }

    /// <summary>
    /// Releases through geh, which calls hzy only when the word at offset 4 is nonzero.
    /// </summary>
    internal static unsafe void gbh(std.hc* b) {
        geh((std.jl*)b);
    }

    /// <summary>
    /// Returns the Win32Event pointer kept in the first word of the holder.
    /// </summary>
    internal static unsafe WinRTCSDK.Win32Event* gbi(std.hc* b) {
        WinRTCSDK.Win32Event* return_value = geg((std.jl*)b);
        return return_value;
    }

    /// <summary>
    /// Waits with no time limit on the event handle at offset 20, then takes the critical section
    /// at offset 24 that guards the queue at offset 0. The wait happens before the lock, so the
    /// queue can be empty once the lock is taken. In that case the method returns false and m is
    /// left untouched.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gbn(WinRTCSDK.hd* b, WinRTCSDK.Looper.LooperMsg* m) {
        WaitForSingleObject(*(int*)(checked(unchecked((nint)b + 20))), uint.MaxValue);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)(checked(unchecked((nint)b + 24))));
        bool hasMessage = (!gej((std.ir*)b));
        bool nonEmpty = hasMessage;
        if (nonEmpty) {
            // gek returns a pointer into the queue, so the front message is copied into m with gdv
            // before gem removes it.
            gdv(m, gek((std.ir*)b));
            gem((std.ir*)b);
        }
    
        // The section is left on both paths, whether or not a message was taken.
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(checked(unchecked((nint)b + 24))));
        return nonEmpty;
    }

    /// <summary>
    /// Creates an empty holder by zeroing its pointer word.
    /// </summary>
    internal static unsafe gc* gbo(gc* b) {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Accepts only a literal zero. Any nonzero integer raises the fixed error code after the slot
    /// has been zeroed.
    /// </summary>
    internal static unsafe gc* gbo(gc* b, int @null) {
        *(int*)b = 0;
        if (@null != 0) _com_issue_error(-2147467261);
        
        gc* return_value = b;
        return return_value;
    }

    /// <summary>
    /// Copies the raw pointer from cp and then runs gep on b.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe gc* gbo(gc* b, gc* cp) {
        *(int*)b = *(int*)cp;
        gep(b);
        return b;
    }

    internal static unsafe void gbp(gc* b) {
        geo(b);
    }

    /// <summary>
    /// Runs geo on the current pointer, zeroes the slot and returns its address, so a routine can
    /// write a new interface pointer into it. geo must run before the zeroing, or the old pointer
    /// would be dropped without it.
    /// </summary>
    internal static unsafe IMMDevice** gbq(gc* b) {
        geo(b);
        *(int*)b = 0;
        IMMDevice** return_value = (IMMDevice**)b;
        return return_value;
    }

    /// <summary>
    /// Raises the fixed error code when the slot is empty. Otherwise it returns the stored pointer.
    /// gbv, gcb, gcp, gcu, gde, gdi, gdm and gdq follow the same rule.
    /// </summary>
    internal static unsafe IMMDevice* gbr(gc* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IMMDevice* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe ez* gbs(ez* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe ez* gbs(ez* b, int @null) {
        *(int*)b = 0;
        if (@null != 0) _com_issue_error(-2147467261);
        
        ez* return_value = b;
        return return_value;
    }

    /// <summary>
    /// Assigns through geq, passing the raw pointer word taken from cp.
    /// </summary>
    internal static unsafe ez* gbt(ez* b, ez* cp) {
        ez* return_value = geq(b, *((int*)cp));
        return return_value;
    }

    internal static unsafe void gbu(ez* b) {
        ger(b);
    }

    internal static unsafe IAudioEndpointVolume* gbv(ez* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IAudioEndpointVolume* return_value = *((int*)b);
        return return_value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gbw(ez* b) {
        bool return_value = (*(int*)b != 0);
        return return_value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gbx(ez* b, int @null) {
        if (@null != 0) _com_issue_error(-2147467261);
        
        bool return_value = (*(int*)b == 0);
        return return_value;
    }

    internal static unsafe hg* gby(hg* b) {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Assigns through ges, using the raw pointer word from cp.
    /// </summary>
    internal static unsafe hg* gbz(hg* b, hg* cp) {
        hg* return_value = ges(b, *((int*)cp));
        return return_value;
    }

    internal static unsafe void gca(hg* b) {
        geu(b);
    }

    internal static unsafe ISimpleAudioVolume* gcb(hg* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        ISimpleAudioVolume* return_value = *((int*)b);
        return return_value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gcc(hg* b) {
        bool return_value = (*(int*)b != 0);
        return return_value;
    }

    /// <summary>
    /// Builds iterator g from the position gez derives from b's first word, with b as its
    /// container. gci differs only in passing that first word directly.
    /// </summary>
    internal static unsafe std.ih* gch(std.ig* b, std.ih* g) {
        gfx((std.ih*)g, *((int*)gez(b)), (std.kt*)b);
    
        std.ih* return_value = g;
        return return_value;
    }

    internal static unsafe std.ih* gci(std.ig* b, std.ih* g) {
        gfx((std.ih*)g, *((int*)b), (std.kt*)b);
    
        std.ih* return_value = g;
        return return_value;
    }

    internal static unsafe ii* gcl(ii* b, int @null) {
        *(int*)b = 0;
        if (@null != 0) _com_issue_error(-2147467261);
        
        ii* return_value = b;
        return return_value;
    }

    /// <summary>
    /// Rejects any nonzero argument, then clears the holder through gft with a zero pointer.
    /// </summary>
    internal static unsafe ii* gcm(ii* b, int @null) {
        if (@null != 0) _com_issue_error(-2147467261);
        
        ii* return_value = gft(b, 0);
        return return_value;
    }

    internal static unsafe void gcn(ii* b) {
        gfu(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using gfu.
    /// </summary>
    internal static unsafe IMMDeviceEnumerator** gco(ii* b) {
        gfu(b);
        *(int*)b = 0;
        IMMDeviceEnumerator** return_value = (IMMDeviceEnumerator**)b;
        return return_value;
    }

    internal static unsafe IMMDeviceEnumerator* gcp(ii* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IMMDeviceEnumerator* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe ij* gcq(ij* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe ij* gcq(ij* b, int @null) {
        *(int*)b = 0;
        if (@null != 0) _com_issue_error(-2147467261);
        
        ij* return_value = b;
        return return_value;
    }

    internal static unsafe ij* gcr(ij* b, ij* cp) {
        ij* return_value = gfv(b, *((int*)cp));
        return return_value;
    }

    /// <summary>
    /// Assigning null only accepts zero, and it clears the slot through gfv with a zero pointer.
    /// </summary>
    internal static unsafe ij* gcr(ij* b, int @null) {
        if (@null != 0) _com_issue_error(-2147467261);
        
        ij* return_value = gfv(b, 0);
        return return_value;
    }

    internal static unsafe void gcs(ij* b) {
        gfw(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using gfw.
    /// </summary>
    internal static unsafe IMMDeviceCollection** gct(ij* b) {
        gfw(b);
        *(int*)b = 0;
        IMMDeviceCollection** return_value = (IMMDeviceCollection**)b;
        return return_value;
    }

    internal static unsafe IMMDeviceCollection* gcu(ij* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IMMDeviceCollection* return_value = *((int*)b);
        return return_value;
    }

    /// <summary>
    /// Allocates a GCHandle for t and keeps its value in the slot. This keeps t alive and reachable
    /// from native memory until gcw frees the handle.
    /// </summary>
    internal static unsafe ik* gcv(ik* b, WinRTCSDK.INativeMediaCallbacks t) {
        System.IntPtr integerValue = (System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(t));
        *(int*)b = ((void*)integerValue);
        return b;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. The slot must have been filled by gcv, and gcx must
    /// not be used afterwards until gcv runs again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void gcw(ik* b) {
        System.IntPtr integerValue = new System.IntPtr(*(void**)b);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)integerValue;
        handle.Free();
        *(void**)b = null;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe WinRTCSDK.INativeMediaCallbacks gcx(ik* b) {
        WinRTCSDK.INativeMediaCallbacks return_value;
        System.IntPtr integerValue = new System.IntPtr(*((void**)b));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)integerValue;
        return_value = (WinRTCSDK.INativeMediaCallbacks)handle.Target;
        return return_value;
    }

    internal static unsafe std.il* gcy(std.ih* b) {
        std.il* return_value = ggl(gfy(b));
        return return_value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gda(std.ea* b, std.ea* _Right) {
        bool return_value = (!gga(b, _Right));
        return return_value;
    }

    internal static unsafe im* gdb(im* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe void gdc(im* b) {
        ggc(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using ggc.
    /// </summary>
    internal static unsafe IMMEndpoint** gdd(im* b) {
        ggc(b);
        *(int*)b = 0;
        IMMEndpoint** return_value = (IMMEndpoint**)b;
        return return_value;
    }

    internal static unsafe IMMEndpoint* gde(im* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IMMEndpoint* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe io* gdf(io* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe void gdg(io* b) {
        ggd(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using ggd.
    /// </summary>
    internal static unsafe IDeviceTopology** gdh(io* b) {
        ggd(b);
        *(int*)b = 0;
        IDeviceTopology** return_value = (IDeviceTopology**)b;
        return return_value;
    }

    internal static unsafe IDeviceTopology* gdi(io* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IDeviceTopology* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe ip* gdj(ip* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe void gdk(ip* b) {
        gge(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using gge.
    /// </summary>
    internal static unsafe IConnector** gdl(ip* b) {
        gge(b);
        *(int*)b = 0;
        IConnector** return_value = (IConnector**)b;
        return return_value;
    }

    internal static unsafe IConnector* gdm(ip* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IConnector* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe iq* gdn(iq* b) {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe void gdo(iq* b) {
        ggf(b);
    }

    /// <summary>
    /// Same release-zero-address order as gbq, using ggf.
    /// </summary>
    internal static unsafe IPropertyStore** gdp(iq* b) {
        ggf(b);
        *(int*)b = 0;
        IPropertyStore** return_value = (IPropertyStore**)b;
        return return_value;
    }

    internal static unsafe IPropertyStore* gdq(iq* b) {
        if (*(int*)b == 0) _com_issue_error(-2147467261);
        
        IPropertyStore* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe uint gdr(std.gd* b) {
        // Counts MediaDevInfo elements as (end word at offset 4 − begin word at offset 0) / 188.
        // For example, begin 1000 and end 1376 give 376 / 188 = 2.
        uint return_value = (uint)((*(int*)(checked(unchecked((nint)b + 4))) - *((int*)b)) / 188);
        return return_value;
    }

    internal static unsafe WinRTCSDK.MediaDevInfo* gds(std.gd* b, uint _Pos) {
        // Returns the address begin + _Pos × 188; for example, _Pos = 2 gives begin + 376. Callers
        // must keep _Pos below the count from gdr.
        WinRTCSDK.MediaDevInfo* return_value = *((int*)b) + (int)(_Pos * 188u);
        return return_value;
    }

    internal static unsafe void gdu(std.ir* b) {
        gen((std.jm*)b);
    }

    /// <summary>
    /// A LooperMsg keeps a byte at offset 0, a std.fn member at offset 8 and a std.hc member at
    /// offset 32. Each member is copied with its own assignment routine instead of as raw bytes.
    /// </summary>
    internal static unsafe WinRTCSDK.Looper.LooperMsg* gdv(WinRTCSDK.Looper.LooperMsg* b, WinRTCSDK.Looper.LooperMsg* A_0) {
        unsafe {
            *((byte*)b) = *((byte*)A_0);
            rff((std.fn*)(checked(unchecked((nint)b + 8))), (std.fn*)(checked(unchecked((nint)A_0 + 8))));
            rfh((std.hc*)(checked(unchecked((nint)b + 32))), (std.hc*)(checked(unchecked((nint)A_0 + 32))));
            WinRTCSDK.Looper.LooperMsg* return_value = b;
            return return_value;
        }
    }

    internal static unsafe void gdw(std.ix* b) {
        ifc((std.dt*)b);
    }

    internal static unsafe void gdx(std.iy* b) {
        gdy((std.ja*)b);
    }

    internal static unsafe void gdy(std.ja* b) {
        gfi((std.kr*)b);
    }

    /// <summary>
    /// Same self-assignment check as gbd: it clears and refills b only when b and _Right are
    /// different objects.
    /// </summary>
    internal static unsafe std.fn* rff(std.fn* b, std.fn* _Right) {
        if (b != _Right) {
            ged((std.ha*)b);
            gec((std.ha*)b, (std.ha*)_Right);
        }
    
        std.fn* return_value = b;
        return return_value;
    }

    internal static unsafe void geb(std.ha* b) {
        ged(b);
    }

    /// <summary>
    /// The one-argument form calls ggr with zero as the second argument.
    /// </summary>
    internal static unsafe void gec(std.ha* b) {
        ggr(b, 0);
    }

    /// <summary>
    /// Assigns by passing the result of gmb on _Right to the two-argument gef.
    /// </summary>
    internal static unsafe std.hc* rfg(std.hc* b, std.hc* _Right) {
        gef((std.jl*)b, (std.jl*)gmb(_Right));
        return b;
    }

    internal static unsafe void gee(std.hc* b, std.hc* _Other) {
        ggt((std.jl*)b, (std.jl*)_Other);
    }

    /// <summary>
    /// Zeroes both words: the object pointer at offset 0 and the word at offset 4 that geh checks.
    /// Releasing a holder in this state does nothing.
    /// </summary>
    internal static unsafe std.jl* gef(std.jl* b) {
        *(int*)b = 0;
        *(int*)(checked(unchecked((nint)b + 4))) = 0;
    
        return b;
    }

    internal static unsafe WinRTCSDK.Win32Event* geg(std.jl* b) {
        WinRTCSDK.Win32Event* return_value = *((int*)b);
        return return_value;
    }

    internal static unsafe void geh(std.jl* b) {
        // hzy is called only when offset 4 is nonzero, so an empty or zeroed holder is skipped.
        if (*(int*)(checked(unchecked((nint)b + 4))) != 0) hzy(*(int*)(checked(unchecked((nint)b + 4))));
    }

    /// <summary>
    /// Sets up the queue through ggu before gel, gej, gek or gem use it.
    /// </summary>
    internal static unsafe std.ir* gei(std.ir* b) {
        ggu((std.jm*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gej(std.ir* b) {
        bool return_value = ggv((std.jm*)b);
        return return_value;
    }

    /// <summary>
    /// Returns a pointer to the front element, which is valid only until gem removes it.
    /// </summary>
    internal static unsafe WinRTCSDK.Looper.LooperMsg* gek(std.ir* b) {
        WinRTCSDK.Looper.LooperMsg* return_value = ggw((std.jm*)b);
        return return_value;
    }

    /// <summary>
    /// Adds _Val to the queue through ggy. gbn takes elements out under the critical section at
    /// offset 24 of its object.
    /// </summary>
    internal static unsafe void gel(std.ir* b, WinRTCSDK.Looper.LooperMsg* _Val) {
        ggy((std.jm*)b, _Val);
    }

    internal static unsafe void gem(std.ir* b) {
        ggx((std.jm*)b);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool gev(std.ke* b, std.dt* _Left, std.dt* _Right) {
        // The result is whatever gmc returns for the two keys.
        bool return_value = gmc(_Left, _Right);
        return return_value;
    }

    internal static unsafe std.ig* gew(std.ig* b, std.ke* _Parg, std.ko* _Al) {
        ghg((std.iy*)b, _Parg, _Al);
        return b;
    }

    internal static unsafe std.ih* gex(std.ig* b, std.ih* g, std.dt* _Keyval) {
        // Builds iterator g at the position that ghe finds for _Keyval in b.
        gfx((std.ih*)g, ghe(b, _Keyval), (std.kt*)b);
    
        std.ih* return_value = g;
        return return_value;
    }

    internal static unsafe std.kq** gez(std.ig* b) {
        // Passes b's first word to gfn and returns its result.
        std.kq** return_value = gfn(*((int*)b));
        return return_value;
    }
}
