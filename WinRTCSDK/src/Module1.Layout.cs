internal partial class Module1 {
    /// <summary>
    /// Copies the structure at _Val into b field by field, using the copy routine nfc, and returns
    /// b so calls can be chained; pph hands _Val through unchanged. poj and pon below follow the
    /// same pattern with nfn and ngp.
    /// </summary>
    internal static unsafe std.bkx* pof(std.bkx* b, WinRTCSDK.ar.__l8.bcv* _Val) {
        nfc((WinRTCSDK.ar.__l8.bcv*)(b), pph(_Val));
        return (b);
    }
    internal static unsafe std.bky* poj(std.bky* b, WinRTCSDK.ax.__l3.bcz* _Val) {
        nfn((WinRTCSDK.ax.__l3.bcz*)(b), ppl(_Val));
        return (b);
    }
    internal static unsafe std.bkz* pon(std.bkz* b, WinRTCSDK.aa.__l8.bde* _Val) {
        ngp((WinRTCSDK.aa.__l8.bde*)(b), ppp(_Val));
        return (b);
    }
    /// <summary>
    /// Copy-assigns A_0 into b and returns b: the int at offset 0 and the byte at offset 4 are
    /// copied directly, while the object at offset 8 goes through gax so that it is copied by its
    /// own routine rather than as raw bytes. Offsets 5 to 7 are not touched.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe WinRTCSDK.bd.__l8.bcs* ner(WinRTCSDK.bd.__l8.bcs* b, WinRTCSDK.bd.__l8.bcs* A_0) {
        *(int*)(b) = *(int*)(A_0);
        *(byte*)((nint)(b) + 4) = *(byte*)((nint)(A_0) + 4);
        gax((std.dt*)((nint)(b) + 8), (std.dt*)((nint)(A_0) + 8));
        return (b);
    }
    /// <summary>
    /// Same copy scheme as ner, except that offset 4 holds a full int. The member at offset 8 is
    /// copied through gaz, the routine ngp also uses, so the two types share that member's layout.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe WinRTCSDK.ar.__l8.bcv* nfc(WinRTCSDK.ar.__l8.bcv* b, WinRTCSDK.ar.__l8.bcv* A_0) {
        *(int*)(b) = *(int*)(A_0);
        *(int*)((nint)(b) + 4) = *(int*)((nint)(A_0) + 4);
        gaz((std.du*)((nint)(b) + 8), (std.du*)((nint)(A_0) + 8));
        return (b);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe WinRTCSDK.aa.__l8.bde* ngp(WinRTCSDK.aa.__l8.bde* b, WinRTCSDK.aa.__l8.bde* A_0) {
        *(int*)(b) = *(int*)(A_0);
        *(int*)((nint)(b) + 4) = *(int*)((nint)(A_0) + 4);
        gaz((std.du*)((nint)(b) + 8), (std.du*)((nint)(A_0) + 8));
        return (b);
    }
    /// <summary>
    /// Returns its argument unchanged. Each of the one-line pp* and pq* helpers from here to pqb
    /// does the same for its own pointer type, so pof, poj and pon can pass their source straight
    /// to the copy routines.
    /// </summary>
    internal static unsafe WinRTCSDK.bq.__l3.bcl* ppb(WinRTCSDK.bq.__l3.bcl* _Arg) {
        WinRTCSDK.bq.__l3.bcl* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.VideoManager.bcm* ppc(WinRTCSDK.VideoManager.bcm* _Arg) {
        WinRTCSDK.VideoManager.bcm* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.i.__l8.bcr* ppd(WinRTCSDK.i.__l8.bcr* _Arg) {
        WinRTCSDK.i.__l8.bcr* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.bd.__l8.bcs* ppe(WinRTCSDK.bd.__l8.bcs* _Arg) {
        WinRTCSDK.bd.__l8.bcs* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.bx.__l25.bct* ppf(WinRTCSDK.bx.__l25.bct* _Arg) {
        WinRTCSDK.bx.__l25.bct* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.az.__l29.bcu* ppg(WinRTCSDK.az.__l29.bcu* _Arg) {
        WinRTCSDK.az.__l29.bcu* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ar.__l8.bcv* pph(WinRTCSDK.ar.__l8.bcv* _Arg) {
        WinRTCSDK.ar.__l8.bcv* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ar.__l13.bcw* ppi(WinRTCSDK.ar.__l13.bcw* _Arg) {
        WinRTCSDK.ar.__l13.bcw* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ar.__l18.bcx* ppj(WinRTCSDK.ar.__l18.bcx* _Arg) {
        WinRTCSDK.ar.__l18.bcx* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ba.__l3.bcy* ppk(WinRTCSDK.ba.__l3.bcy* _Arg) {
        WinRTCSDK.ba.__l3.bcy* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ax.__l3.bcz* ppl(WinRTCSDK.ax.__l3.bcz* _Arg) {
        WinRTCSDK.ax.__l3.bcz* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ao.__l8.bda* ppm(WinRTCSDK.ao.__l8.bda* _Arg) {
        WinRTCSDK.ao.__l8.bda* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.bv.__l3.bdb* ppn(WinRTCSDK.bv.__l3.bdb* _Arg) {
        WinRTCSDK.bv.__l3.bdb* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.am.__l5.bdd* ppo(WinRTCSDK.am.__l5.bdd* _Arg) {
        WinRTCSDK.am.__l5.bdd* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.aa.__l8.bde* ppp(WinRTCSDK.aa.__l8.bde* _Arg) {
        WinRTCSDK.aa.__l8.bde* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.bc.__l8.bdf* ppq(WinRTCSDK.bc.__l8.bdf* _Arg) {
        WinRTCSDK.bc.__l8.bdf* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.ab.__l5.bdg* ppr(WinRTCSDK.ab.__l5.bdg* _Arg) {
        WinRTCSDK.ab.__l5.bdg* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.bg.__l5.bdh* pps(WinRTCSDK.bg.__l5.bdh* _Arg) {
        WinRTCSDK.bg.__l5.bdh* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.j.__l6.bdi* ppt(WinRTCSDK.j.__l6.bdi* _Arg) {
        WinRTCSDK.j.__l6.bdi* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.k.__l6.bdj* ppu(WinRTCSDK.k.__l6.bdj* _Arg) {
        WinRTCSDK.k.__l6.bdj* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.n.__l6.bdk* ppw(WinRTCSDK.n.__l6.bdk* _Arg) {
        WinRTCSDK.n.__l6.bdk* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.o.__l6.bdl* ppx(WinRTCSDK.o.__l6.bdl* _Arg) {
        WinRTCSDK.o.__l6.bdl* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.q.__l6.bdm* ppy(WinRTCSDK.q.__l6.bdm* _Arg) {
        WinRTCSDK.q.__l6.bdm* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.u.__l6.bdn* ppz(WinRTCSDK.u.__l6.bdn* _Arg) {
        WinRTCSDK.u.__l6.bdn* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.be.__l5.bdo* pqa(WinRTCSDK.be.__l5.bdo* _Arg) {
        WinRTCSDK.be.__l5.bdo* b = _Arg;
        
        return (b);
    }
    internal static unsafe WinRTCSDK.af.__l3.bdp* pqb(WinRTCSDK.af.__l3.bdp* _Arg) {
        WinRTCSDK.af.__l3.bdp* b = _Arg;
        
        return (b);
    }
    /// <summary>
    /// Acts only on the member at offset 8 through psa, which forwards to ptg. The leading 8 bytes
    /// are left as they are.
    /// </summary>
    internal static unsafe void pqk(MP.VideoEncParam* b) {
        psa((std.hy*)((nint)(b) + 8));
    }
    /// <summary>
    /// Sets the first int to zero and returns the same pointer so it can be used in an initializing
    /// expression.
    /// </summary>
    internal static unsafe RTCSDK.UILaoyoutResource* pql(RTCSDK.UILaoyoutResource* b) {
        *(int*)(b) = (int)(0);
        return (b);
    }
    /// <summary>
    /// Returns 1 for every input; the argument is not read.
    /// </summary>
    internal static int pqx(uint A_0) {
        int b = 1;
        
        return (b);
    }
    /// <summary>
    /// Stores the monitor pointer as a 32-bit int in the first slot. prc later passes that stored
    /// value to pra, so prb must run before prc.
    /// </summary>
    internal static unsafe WinRTCSDK.f.__l3.bnf* prb(WinRTCSDK.f.__l3.bnf* b, WinRTCSDK.SdkMainLoopMonitor* _This) {
        *(int*)(b) = (int)(_This);
        return (b);
    }
    internal static unsafe void prc(WinRTCSDK.f.__l3.bnf* b) {
        pra(*(int*)(b));
    }
    internal static unsafe WinRTCSDK.cd.__l3.bng* prd(WinRTCSDK.cd.__l3.bng* b, WinRTCSDK.SdkMainLoopMonitor* _This) {
        *(int*)(b) = (int)(_This);
        return (b);
    }
    /// <summary>
    /// Calls pqz on the object first. Bit 0 of A_0 then decides whether the memory is also freed:
    /// with A_0 = 1 the object is deleted, with A_0 = 0 it is only processed by pqz. The original
    /// address is returned in both cases and must not be dereferenced after a delete.
    /// </summary>
    internal static unsafe void* prg(WinRTCSDK.SdkMainLoopMonitor* b, uint A_0) {
        pqz(b);
        if (((A_0 & 1u) != 0u)) {
            delete((void*)(b));
        }
        void* g = (void*)(b);
        
        return (g);
    }
    /// <summary>
    /// Applies ifc only to the member at offset 8. The byte and int in front of it need no handling
    /// here.
    /// </summary>
    internal static unsafe void prj(RTCSDK.SignalStatistics* b) {
        ifc((std.dt*)((nint)(b) + 8));
    }
    internal static unsafe void prl(std.bnh* b) {
        psi((std.bnk*)(b));
    }
    /// <summary>
    /// Copy-assigns a byte at offset 0 and an int at offset 4, then copies the offset-8 member with
    /// gax, the same routine ner uses for its third field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe RTCSDK.SignalStatistics* prm(RTCSDK.SignalStatistics* b, RTCSDK.SignalStatistics* A_0) {
        *(byte*)(b) = *(byte*)(A_0);
        *(int*)((nint)(b) + 4) = *(int*)((nint)(A_0) + 4);
        gax((std.dt*)((nint)(b) + 8), (std.dt*)((nint)(A_0) + 8));
        return (b);
    }
    internal static unsafe void prw(std.ho* b) {
        psw(b);
    }
    internal static unsafe void prz(std.hw* b) {
        ptb(b);
    }
    internal static unsafe void psa(std.hy* b) {
        ptg(b);
    }
    /// <summary>
    /// Calls raw on the container base, then passes the range from the first pointer (offset 0) to
    /// the second pointer (offset 4) to ltb. Finally the second pointer is set equal to the first,
    /// so the computed size becomes zero while the third pointer, and with it the capacity, stays
    /// as it was.
    /// </summary>
    internal static unsafe void psd(std.ic* b) {
        raw((std._Container_base0*)(b));
        ltb(b, *(int*)(b), *(int*)((nint)(b) + 4));
        *(int*)((nint)(b) + 4) = *(int*)(b);
    }
    internal static unsafe void psf(std.bnj* b) {
        pts(b);
    }
    /// <summary>
    /// Builds the position object g with puf, from the node whose address sits in the first slot of
    /// b together with b itself. The caller owns g and gets it back.
    /// </summary>
    internal static unsafe std.bnl* psj(std.bnk* b, std.bnl* g) {
        puf(g, (std.bnw*)(*(int*)(b)), (std.bnz*)(b));
        std.bnl* h = g;
        
        return (h);
    }
    /// <summary>
    /// Allocates a GCHandle with no target and stores its value as a 32-bit int at b. A default
    /// GCHandle keeps whatever it later refers to from being collected, which matters once psn puts
    /// a delegate into it. The code assumes the handle value fits in 32 bits.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe bnm* psl(bnm* b) {
        System.IntPtr g = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(b) = (int)(g.ToPointer());
        return (b);
    }
    /// <summary>
    /// Rebuilds the GCHandle from the stored int, frees it, and zeroes the slot. The handle must
    /// have come from psl; calling this twice on the same handle would free it twice, because the
    /// handle is rebuilt before the slot is checked.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void psm(bnm* b) {
        nint g = (nint)new System.IntPtr(*(int*)(b));
        System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)g;
        h.Free();
        *(int*)(b) = (int)(0);
    }
    /// <summary>
    /// Rebuilds the handle that psl created and sets its Target to the delegate, so the handle
    /// keeps the delegate alive. It must be called between psl and psm, and it returns b.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe bnm* psn(bnm* b, WinRTCSDK.LoggerDelegate t) {
        bnm* g;
        nint h = (nint)new System.IntPtr(*(int*)(b));
        System.Runtime.InteropServices.GCHandle l = (System.Runtime.InteropServices.GCHandle)h;
        l.Target = (object)t;
        g = b;
        
        return (g);
    }
    /// <summary>
    /// Reads the delegate back from the handle's Target. The result is null if psn has not yet
    /// stored a delegate after psl.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe WinRTCSDK.LoggerDelegate pso(bnm* b) {
        WinRTCSDK.LoggerDelegate g;
        nint h = (nint)new System.IntPtr(*(int*)(b));
        System.Runtime.InteropServices.GCHandle l = (System.Runtime.InteropServices.GCHandle)h;
        g = (WinRTCSDK.LoggerDelegate)l.Target;
        
        return (g);
    }
    /// <summary>
    /// Returns the value area of the node the position b refers to: pug finds offset 16 of that
    /// node, and puv passes the result through qae.
    /// </summary>
    internal static unsafe std.bnn* psp(std.bnl* b) {
        std.bnn* g = puv(pug(b));
        
        return (g);
    }
    /// <summary>
    /// Returns true when puh reports that the two positions differ, that is, when their first slots
    /// hold different addresses.
    /// </summary>
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool psq(std.bmx* b, std.bmx* _Right) {
        int h;
        if (!puh(b, _Right)) {
            h = 1;
        }
        else {
            h = 0;
        }
        bool g = h != 0;
        
        return (g);
    }
    internal static unsafe void pss(std.bni* b) {
        pup(b);
    }
    internal static unsafe void psu(std.bno* b) {
        psv((std.bnp*)(b));
    }
    internal static unsafe void psv(std.bnp* b) {
        puc((std.bnx*)(b));
    }
    internal static unsafe std.jx* psx(std.jx* b) {
        
        return (b);
    }
    internal static unsafe std.jy* psy(std.jy* b, std.jx* A_0) {
        puz((std.mf*)(b));
        
        return (b);
    }
    /// <summary>
    /// Tests whether _Ptr lies in the half-open range from the first pointer up to, but not
    /// including, the second. For example, with first = 0x1000 and second = 0x1010, an address of
    /// 0x100C gives true and 0x1010 gives false. The same test appears in pth, ptp and pun.
    /// </summary>
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool psz(std.hw* b, void** _Ptr) {
        int g;
        if ((((nuint)((nint)(_Ptr)) < (uint)(*(int*)((nint)(b) + 4))) && ((uint)(*(int*)(b)) <= (nuint)((nint)(_Ptr))))) {
            g = 1;
        }
        else {
            g = 0;
        }
        bool h = g != 0;
        
        return (h);
    }
    /// <summary>
    /// Makes room for _Count more 4-byte elements. Nothing happens if the unused capacity (pva)
    /// already covers them. Otherwise pvg is called when the limit from pvc minus the current size
    /// is below _Count, and then pvf receives the capacity that pve computes for size + _Count.
    /// </summary>
    internal static unsafe void pta(std.hw* b, uint _Count) {
        if (pva(b) < _Count) {
            if (((pvc(b) - pvb(b)) < _Count)) {
                pvg(b);
            }
            pvf(b, pve(b, (pvb(b) + _Count)));
        }
    }
    /// <summary>
    /// Has no effect; both range arguments are ignored. ptj, ptt and puq below are empty in the
    /// same way.
    /// </summary>
    internal static unsafe void ptc(std.hw* b, void** A_0, void** A_1) {
    }
    internal static unsafe std.kf* ptd(std.kf* b) {
        
        return (b);
    }
    /// <summary>
    /// Ignores A_0 and sets all three pointer slots of b to zero through pvj, which leaves it in
    /// the empty state where size and capacity both compute to 0.
    /// </summary>
    internal static unsafe std.kg* pte(std.kg* b, std.kf* A_0) {
        pvj((std.mv*)(b));
        
        return (b);
    }
    /// <summary>
    /// Initializes g through pvh and returns it. b is not read.
    /// </summary>
    internal static unsafe std.mr* ptf(std.kg* b, std.mr* g) {
        pvh(g);
        std.mr* h = g;
        
        return (h);
    }
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool pth(std.ic* b, std.dt* _Ptr) {
        int g;
        if ((((nuint)((nint)(_Ptr)) < (uint)(*(int*)((nint)(b) + 4))) && ((uint)(*(int*)(b)) <= (nuint)((nint)(_Ptr))))) {
            g = 1;
        }
        else {
            g = 0;
        }
        bool h = g != 0;
        
        return (h);
    }
    /// <summary>
    /// Same growth procedure as pta, for 24-byte elements, using pvn, pvp, pvo, pvs, pvr and pvq.
    /// </summary>
    internal static unsafe void pti(std.ic* b, uint _Count) {
        if (pvn(b) < _Count) {
            if (((pvp(b) - pvo(b)) < _Count)) {
                pvs(b);
            }
            pvr(b, pvq(b, (pvo(b) + _Count)));
        }
    }
    internal static unsafe void ptj(std.ic* b, std.dt* A_0, std.dt* A_1) {
    }
    internal static unsafe std.kn* ptk(std.kn* b, std.km* A_0) {
        pvt((std.nf*)(b));
        
        return (b);
    }
    /// <summary>
    /// Returns in g a position at the first 20-byte element, pointing at the address in the first
    /// slot of b. ptm does the same for the second slot, which is the end of the used range.
    /// </summary>
    internal static unsafe std.bmv* ptl(std.bnj* b, std.bmv* g) {
        pxc(g, (RTCSDK.CustomLayoutElement*)(*(int*)(b)), (std._Container_base0*)(b));
        std.bmv* h = g;
        
        return (h);
    }
    internal static unsafe std.bmv* ptm(std.bnj* b, std.bmv* g) {
        pxc(g, (RTCSDK.CustomLayoutElement*)(*(int*)((nint)(b) + 4)), (std._Container_base0*)(b));
        std.bmv* h = g;
        
        return (h);
    }
    /// <summary>
    /// Element count for the 20-byte layout: the distance from the first to the second pointer
    /// divided by 20. A distance of 60 bytes gives 3.
    /// </summary>
    internal static unsafe uint ptn(std.bnj* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 4) - *(int*)(b)) / 20));
        
        return (g);
    }
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ptp(std.bnj* b, RTCSDK.CustomLayoutElement* _Ptr) {
        int g;
        if ((((nuint)((nint)(_Ptr)) < (uint)(*(int*)((nint)(b) + 4))) && ((uint)(*(int*)(b)) <= (nuint)((nint)(_Ptr))))) {
            g = 1;
        }
        else {
            g = 0;
        }
        bool h = g != 0;
        
        return (h);
    }
    /// <summary>
    /// Same growth procedure as pta, for 20-byte elements. Here ptn provides both the current size
    /// and the base for the requested capacity.
    /// </summary>
    internal static unsafe void ptq(std.bnj* b, uint _Count) {
        if (pvu(b) < _Count) {
            if (((pvv(b) - ptn(b)) < _Count)) {
                pvz(b);
            }
            pvy(b, pvx(b, (ptn(b) + _Count)));
        }
    }
    internal static unsafe void ptt(std.bnj* b, RTCSDK.CustomLayoutElement* A_0, RTCSDK.CustomLayoutElement* A_1) {
    }
    internal static unsafe std.bnq* ptu(std.bnq* b, std.bnr* A_0) {
        pwe((std.bok*)(b));
        
        return (b);
    }
    internal static unsafe std.bns* ptv(std.bnq* b, std.bns* g) {
        pwa(g);
        std.bns* h = g;
        
        return (h);
    }
    /// <summary>
    /// Like psj, but builds the position from the node that pwi returns for _Keyval instead of from
    /// the node in the first slot.
    /// </summary>
    internal static unsafe std.bnl* pty(std.bnk* b, std.bnl* g, std.dt* _Keyval) {
        puf(g, pwi(b, _Keyval), (std.bnz*)(b));
        std.bnl* h = g;
        
        return (h);
    }
    /// <summary>
    /// Returns the data at offset 16 of _Pnode (through pwo), passed through pwj and qam.
    /// </summary>
    internal static unsafe std.dt* pua(std.bnk* b, std.bnw* _Pnode) {
        std.dt* g = pwj(b, pwo(_Pnode));
        
        return (g);
    }
    internal static unsafe std.ke* pub(std.bno* b, std.ke* g) {
        std.ke* h = g;
        
        return (h);
    }
    /// <summary>
    /// Passes the first slot of b to pwl.
    /// </summary>
    internal static unsafe void puc(std.bnx* b) {
        pwl(b, *(int*)(b));
    }
    internal static unsafe std.bny* pud(std.bnx* b, std.bny* g) {
        pwm(g);
        std.bny* h = g;
        
        return (h);
    }
    /// <summary>
    /// Fills b through pwp and pyh with the node and the list it belongs to, then returns b. psj,
    /// pty and pwf all build their positions this way.
    /// </summary>
    internal static unsafe std.bnl* puf(std.bnl* b, std.bnw* _Pnode, std.bnz* _Plist) {
        pwp((std.bmx*)(b), _Pnode, _Plist);
        
        return (b);
    }
    internal static unsafe std.bnn* pug(std.bnl* b) {
        std.bnn* g = pwq((std.bmx*)(b));
        
        return (g);
    }
    /// <summary>
    /// Two positions are equal exactly when their first slots hold the same address; no other part
    /// of them is compared.
    /// </summary>
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool puh(std.bmx* b, std.bmx* _Right) {
        int h;
        if ((*(int*)(b) == *(int*)(_Right))) {
            h = 1;
        }
        else {
            h = 0;
        }
        bool g = h != 0;
        
        return (g);
    }
    internal static unsafe std.bnw* pui(std.boa* b) {
        std.bnw* g = (std.bnw*)(*(int*)(b));
        
        return (g);
    }
    /// <summary>
    /// Returns in g a position at the first 4-byte element; puk does the same at the end of the
    /// used range. Both register the container through pxd.
    /// </summary>
    internal static unsafe std.bmw* puj(std.bni* b, std.bmw* g) {
        pxd(g, (RTCSDK.UILaoyoutResource*)(*(int*)(b)), (std._Container_base0*)(b));
        std.bmw* h = g;
        
        return (h);
    }
    internal static unsafe std.bmw* puk(std.bni* b, std.bmw* g) {
        pxd(g, (RTCSDK.UILaoyoutResource*)(*(int*)((nint)(b) + 4)), (std._Container_base0*)(b));
        std.bmw* h = g;
        
        return (h);
    }
    /// <summary>
    /// Element count for the 4-byte layout; shifting right by 2 divides the byte distance by 4, so
    /// 12 bytes give 3.
    /// </summary>
    internal static unsafe uint pul(std.bni* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 4) - *(int*)(b)) >> 2));
        
        return (g);
    }
    [return:
        System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool pun(std.bni* b, RTCSDK.UILaoyoutResource* _Ptr) {
        int g;
        if ((((nuint)((nint)(_Ptr)) < (uint)(*(int*)((nint)(b) + 4))) && ((uint)(*(int*)(b)) <= (nuint)((nint)(_Ptr))))) {
            g = 1;
        }
        else {
            g = 0;
        }
        bool h = g != 0;
        
        return (h);
    }
    /// <summary>
    /// Same growth procedure as pta, with pwr as the unused capacity and pul as the size.
    /// </summary>
    internal static unsafe void puo(std.bni* b, uint _Count) {
        if (pwr(b) < _Count) {
            if (((pws(b) - pul(b)) < _Count)) {
                pww(b);
            }
            pwv(b, pwu(b, (pul(b) + _Count)));
        }
    }
    internal static unsafe void puq(std.bni* b, RTCSDK.UILaoyoutResource* A_0, RTCSDK.UILaoyoutResource* A_1) {
    }
    internal static unsafe std.bob* pur(std.bob* b) {
        
        return (b);
    }
    /// <summary>
    /// Ignores A_0 and empties b by zeroing its three pointer slots through pxb.
    /// </summary>
    internal static unsafe std.boc* pus(std.boc* b, std.bob* A_0) {
        pxb((std.boq*)(b));
        
        return (b);
    }
    internal static unsafe std.bod* put(std.boc* b, std.bod* g) {
        pwx(g);
        std.bod* h = g;
        
        return (h);
    }
    internal static unsafe std.bnn* puv(std.bnn* _Val) {
        std.bnn* b = qae(_Val);
        
        return (b);
    }
    internal static unsafe std.mc* pux(std.jy* b, std.mc* g) {
        pxf(g);
        std.mc* h = g;
        
        return (h);
    }
    /// <summary>
    /// Releases _Ptr through pxe, which deletes it without looking at _Count.
    /// </summary>
    internal static unsafe void puy(std.mc* b, byte* _Ptr, uint _Count) {
        pxe((std.jx*)(b), _Ptr, _Count);
    }
    /// <summary>
    /// Zeroes the first, second and third pointer slots. All three being equal makes both size and
    /// capacity compute to 0.
    /// </summary>
    internal static unsafe std.mf* puz(std.mf* b) {
        *(int*)(b) = (int)(0);
        *(int*)((nint)(b) + 4) = (int)(0);
        *(int*)((nint)(b) + 8) = (int)(0);
        return (b);
    }
    /// <summary>
    /// Unused capacity in 4-byte elements: the third pointer minus the second, shifted right by 2.
    /// With second = 0x2008 and third = 0x2010 the result is 2.
    /// </summary>
    internal static unsafe uint pva(std.hw* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)((nint)(b) + 4)) >> 2));
        
        return (g);
    }
    /// <summary>
    /// Current size in 4-byte elements: the second pointer minus the first, divided by 4.
    /// </summary>
    internal static unsafe uint pvb(std.hw* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 4) - *(int*)(b)) >> 2));
        
        return (g);
    }
    /// <summary>
    /// Computes the new capacity. Starting from the current capacity c (pxg), it grows by half as
    /// long as that stays within the limit from pvc; otherwise the grown value is 0. The result is
    /// then raised to at least _Count. Example: c = 10 gives 15; if 20 are needed, 20 is returned.
    /// When c is 0 the grown value is 0, so the result is exactly _Count.
    /// </summary>
    internal static unsafe uint pve(std.hw* b, uint _Count) {
        uint g = pxg(b);
        int l;
        if (((pvc(b) - (g / 2u)) < g)) {
            l = 0;
        }
        else {
            l = (int)(g + (g / 2u));
        }
        g = (uint)(l);
        if ((g < _Count)) {
            g = _Count;
        }
        uint h = g;
        
        return (h);
    }
    internal static unsafe std.mr* pvh(std.mr* b) {
        ptd((std.kf*)(b));
        
        return (b);
    }
    /// <summary>
    /// Releases _Ptr through pxh; the count is ignored.
    /// </summary>
    internal static unsafe void pvi(std.mr* b, void** _Ptr, uint _Count) {
        pxh((std.kf*)(b), _Ptr, _Count);
    }
    internal static unsafe std.mv* pvj(std.mv* b) {
        *(int*)(b) = (int)(0);
        *(int*)((nint)(b) + 4) = (int)(0);
        *(int*)((nint)(b) + 8) = (int)(0);
        return (b);
    }
    internal static unsafe std.my* pvl(std.mx* b, std.my* g) {
        pxl(g);
        std.my* h = g;
        
        return (h);
    }
    /// <summary>
    /// Releases _Ptr through pxk, which deletes it and ignores _Count.
    /// </summary>
    internal static unsafe void pvm(std.my* b, MP.VideoEncGroupParam* _Ptr, uint _Count) {
        pxk((std.og*)(b), _Ptr, _Count);
    }
    /// <summary>
    /// Unused capacity for 24-byte elements, found as the bytes between the second and third
    /// pointers divided by 24.
    /// </summary>
    internal static unsafe uint pvn(std.ic* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)((nint)(b) + 4)) / 24));
        
        return (g);
    }
    internal static unsafe uint pvo(std.ic* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 4) - *(int*)(b)) / 24));
        
        return (g);
    }
    /// <summary>
    /// Same one-and-a-half growth rule as pve, applied to 24-byte elements. It starts from the
    /// capacity given by pxm and compares against the limit from pvp.
    /// </summary>
    internal static unsafe uint pvq(std.ic* b, uint _Count) {
        uint g = pxm(b);
        int l;
        if (((pvp(b) - (g / 2u)) < g)) {
            l = 0;
        }
        else {
            l = (int)(g + (g / 2u));
        }
        g = (uint)(l);
        if ((g < _Count)) {
            g = _Count;
        }
        uint h = g;
        
        return (h);
    }
    internal static unsafe std.nf* pvt(std.nf* b) {
        *(int*)(b) = (int)(0);
        *(int*)((nint)(b) + 4) = (int)(0);
        *(int*)((nint)(b) + 8) = (int)(0);
        return (b);
    }
    /// <summary>
    /// Unused capacity for 20-byte elements, from the bytes between the second and third pointers.
    /// </summary>
    internal static unsafe uint pvu(std.bnj* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)((nint)(b) + 4)) / 20));
        
        return (g);
    }
    /// <summary>
    /// Same growth rule as pve, starting from the capacity given by pxp and checking the limit from
    /// pvv. With a capacity of 4 it gives 6, unless _Count is larger.
    /// </summary>
    internal static unsafe uint pvx(std.bnj* b, uint _Count) {
        uint g = pxp(b);
        int l;
        if (((pvv(b) - (g / 2u)) < g)) {
            l = 0;
        }
        else {
            l = (int)(g + (g / 2u));
        }
        g = (uint)(l);
        if ((g < _Count)) {
            g = _Count;
        }
        uint h = g;
        
        return (h);
    }
    internal static unsafe std.bns* pwa(std.bns* b) {
        pxr((std.bnr*)(b));
        
        return (b);
    }
    internal static unsafe std.bns* pwa(std.bns* b, std.bnr* _Right) {
        pxr((std.bnr*)(b), _Right);
        
        return (b);
    }
    /// <summary>
    /// Gets storage for _Count 20-byte elements through pxt, which calls qar(_Count, 0).
    /// </summary>
    internal static unsafe RTCSDK.CustomLayoutElement* pwb(std.bns* b, uint _Count) {
        RTCSDK.CustomLayoutElement* g = pxt((std.bnr*)(b), _Count);
        
        return (g);
    }
    internal static unsafe void pwc(std.bns* b, RTCSDK.CustomLayoutElement* _Ptr, uint _Count) {
        pxs((std.bnr*)(b), _Ptr, _Count);
    }
    /// <summary>
    /// Routes through pxq, whose second-argument form of pxr leaves both objects as they were. It
    /// returns b.
    /// </summary>
    internal static unsafe std.bnr* pwd(std.bnr* b, std.bnr* _Al) {
        pxq(_Al, b);
        std.bnr* g = b;
        
        return (g);
    }
    internal static unsafe std.bok* pwe(std.bok* b) {
        *(int*)(b) = (int)(0);
        *(int*)((nint)(b) + 4) = (int)(0);
        *(int*)((nint)(b) + 8) = (int)(0);
        return (b);
    }
    /// <summary>
    /// Builds a position from the node that pxw finds through the first slot of b.
    /// </summary>
    internal static unsafe std.bnl* pwf(std.bnk* b, std.bnl* g) {
        puf(g, *pxw(b), (std.bnz*)(b));
        std.bnl* h = g;
        
        return (h);
    }
    internal static unsafe std.ke* pwg(std.bnk* b, std.ke* g) {
        pub((std.bno*)(b), g);
        std.ke* h = g;
        
        return (h);
    }
    internal static unsafe std.dt* pwj(std.bnk* b, std.bnn* _Val) {
        std.dt* g = qam(_Val);
        
        return (g);
    }
    /// <summary>
    /// Only _Al is used, passed to pxy on b; the second parameter is ignored.
    /// </summary>
    internal static unsafe std.bno* pwk(std.bno* b, std.ke* __unnamed000, std.bnv* _Al) {
        pxy((std.bnp*)(b), _Al);
        
        return (b);
    }
    internal static unsafe std.bny* pwm(std.bny* b) {
        pyb((std.bol*)(b));
        
        return (b);
    }
    internal static unsafe std.bny* pwm(std.bny* b, std.bol* _Right) {
        pyb((std.bol*)(b), _Right);
        
        return (b);
    }
    internal static unsafe std.bol* pwn(std.bol* b, std.bol* _Al) {
        pya(_Al, b);
        std.bol* g = b;
        
        return (g);
    }
    /// <summary>
    /// The value stored in a node starts 16 bytes after the node's address; every value lookup in
    /// this group relies on that offset.
    /// </summary>
    internal static unsafe std.bnn* pwo(std.bnw* _Pnode) {
        std.bnn* b = (std.bnn*)((nint)((nint)(_Pnode) + 16));
        
        return (b);
    }
    internal static unsafe std.bmx* pwp(std.bmx* b, std.bnw* _Pnode, std.bnz* _Plist) {
        pyh((std.boa*)(b), _Pnode, _Plist);
        
        return (b);
    }
    /// <summary>
    /// Follows the node address held by the position b and returns that node's value area.
    /// </summary>
    internal static unsafe std.bnn* pwq(std.bmx* b) {
        std.bnn* g = pwo((std.bnw*)(*(int*)(b)));
        
        return (g);
    }
    internal static unsafe uint pwr(std.bni* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)((nint)(b) + 4)) >> 2));
        
        return (g);
    }
    /// <summary>
    /// Same growth rule as pve for the 4-byte layout, starting from the value of pyi and checking
    /// the limit from pws.
    /// </summary>
    internal static unsafe uint pwu(std.bni* b, uint _Count) {
        uint g = pyi(b);
        int l;
        if (((pws(b) - (g / 2u)) < g)) {
            l = 0;
        }
        else {
            l = (int)(g + (g / 2u));
        }
        g = (uint)(l);
        if ((g < _Count)) {
            g = _Count;
        }
        uint h = g;
        
        return (h);
    }
    internal static unsafe std.bod* pwx(std.bod* b) {
        pur((std.bob*)(b));
        
        return (b);
    }
    internal static unsafe std.bod* pwx(std.bod* b, std.bob* _Right) {
        pur((std.bob*)(b), _Right);
        
        return (b);
    }
    /// <summary>
    /// Gets storage for _Count elements through pyl; the matching release is pwz, which goes to
    /// pyk.
    /// </summary>
    internal static unsafe RTCSDK.UILaoyoutResource* pwy(std.bod* b, uint _Count) {
        RTCSDK.UILaoyoutResource* g = pyl((std.bob*)(b), _Count);
        
        return (g);
    }
    internal static unsafe void pwz(std.bod* b, RTCSDK.UILaoyoutResource* _Ptr, uint _Count) {
        pyk((std.bob*)(b), _Ptr, _Count);
    }
    internal static unsafe std.bob* pxa(std.bob* b, std.bob* _Al) {
        pyj(_Al, b);
        std.bob* g = b;
        
        return (g);
    }
    internal static unsafe std.boq* pxb(std.boq* b) {
        *(int*)(b) = (int)(0);
        *(int*)((nint)(b) + 4) = (int)(0);
        *(int*)((nint)(b) + 8) = (int)(0);
        return (b);
    }
    /// <summary>
    /// Stores the element address in the first slot of b, then registers the owning container with
    /// ibr. pxd does the same for 4-byte elements.
    /// </summary>
    internal static unsafe std.bmv* pxc(std.bmv* b, RTCSDK.CustomLayoutElement* _Parg, std._Container_base0* _Pvector) {
        *(int*)(b) = (int)(_Parg);
        ibr((std._Iterator_base0*)(b), (void*)(_Pvector));
        
        return (b);
    }
    internal static unsafe std.bmw* pxd(std.bmw* b, RTCSDK.UILaoyoutResource* _Parg, std._Container_base0* _Pvector) {
        *(int*)(b) = (int)(_Parg);
        ibr((std._Iterator_base0*)(b), (void*)(_Pvector));
        
        return (b);
    }
    /// <summary>
    /// Frees _Ptr with delete; the count is not needed for the release.
    /// </summary>
    internal static unsafe void pxe(std.jx* b, byte* _Ptr, uint __unnamed001) {
        delete((void*)(_Ptr));
    }
    internal static unsafe std.mc* pxf(std.mc* b) {
        psx((std.jx*)(b));
        
        return (b);
    }
    /// <summary>
    /// Capacity in 4-byte elements: the third pointer minus the first, divided by 4. pve grows from
    /// this value.
    /// </summary>
    internal static unsafe uint pxg(std.hw* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)(b)) >> 2));
        
        return (g);
    }
    internal static unsafe void pxh(std.kf* b, void** _Ptr, uint __unnamed001) {
        delete((void*)(_Ptr));
    }
    internal static unsafe void** pxi(std.mr* b, uint _Count) {
        void** g = pyn((std.kf*)(b), _Count);
        
        return (g);
    }
    internal static unsafe uint pxj(std.mr* b) {
        uint g = pyo((std.kf*)(b));
        
        return (g);
    }
    internal static unsafe void pxk(std.og* b, MP.VideoEncGroupParam* _Ptr, uint __unnamed001) {
        delete((void*)(_Ptr));
    }
    internal static unsafe std.my* pxl(std.my* b) {
        pyp((std.og*)(b));
        
        return (b);
    }
    /// <summary>
    /// Capacity for 24-byte elements: the bytes from the first to the third pointer divided by 24.
    /// With 0x48 bytes that gives 3.
    /// </summary>
    internal static unsafe uint pxm(std.ic* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)(b)) / 24));
        
        return (g);
    }
    internal static unsafe std.dt* pxn(std.nc* b, uint _Count) {
        std.dt* g = pyq((std.km*)(b), _Count);
        
        return (g);
    }
    internal static unsafe uint pxo(std.nc* b) {
        uint g = pyr((std.km*)(b));
        
        return (g);
    }
    /// <summary>
    /// Capacity for 20-byte elements: the bytes from the first to the third pointer divided by 20,
    /// so 100 bytes give 5.
    /// </summary>
    internal static unsafe uint pxp(std.bnj* b) {
        uint g = (uint)(((*(int*)((nint)(b) + 8) - *(int*)(b)) / 20));
        
        return (g);
    }
    /// <summary>
    /// Calls the second-argument form of pxr, which changes nothing, and returns g.
    /// </summary>
    internal static unsafe std.bnr* pxq(std.bnr* b, std.bnr* g) {
        pxr(g, b);
        std.bnr* h = g;
        
        return (h);
    }
    /// <summary>
    /// Returns b unchanged; this form holds no state to set up.
    /// </summary>
    internal static unsafe std.bnr* pxr(std.bnr* b) {
        
        return (b);
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.bnr* pxr(std.bnr* b, std.bnr* A_0) {
        
        return (b);
    }
    internal static unsafe void pxs(std.bnr* b, RTCSDK.CustomLayoutElement* _Ptr, uint __unnamed001) {
        delete((void*)(_Ptr));
    }
    /// <summary>
    /// Returns storage for _Count elements from qar, called with a second argument of 0.
    /// </summary>
    internal static unsafe RTCSDK.CustomLayoutElement* pxt(std.bnr* b, uint _Count) {
        RTCSDK.CustomLayoutElement* g = qar(_Count, 0);
        
        return (g);
    }
    internal static unsafe uint pxu(std.bns* b) {
        uint g = pys((std.bnr*)(b));
        
        return (g);
    }
    /// <summary>
    /// Passes the node in the slot found by pxx to pyt first, while that link still exists. It then
    /// makes the slots from pxx, pxw and pyv all refer back to the node at the first slot of b, and
    /// sets the count at offset 4 to 0, leaving the structure empty but still holding that node.
    /// </summary>
    internal static unsafe void pxv(std.bnk* b) {
        pyt(b, *(int*)(pxx(b)));
        *(int*)(pxx(b)) = *(int*)(b);
        *(int*)(pxw(b)) = *(int*)(b);
        *(int*)(pyv(b)) = *(int*)(b);
        *(int*)((nint)(b) + 4) = (int)(0);
    }
    /// <summary>
    /// Returns the address of a link slot that pyd locates from the node stored in the first slot
    /// of b. pxv writes through this address and pwf reads through it.
    /// </summary>
    internal static unsafe std.bnw** pxw(std.bnk* b) {
        std.bnw** g = pyd(*(int*)(b));
        
        return (g);
    }
}
