internal unsafe partial class Module1
{
    /// <summary>
    /// Gets the address 4 bytes past the start of self. hio only reinterprets that pointer, so the
    /// caller receives the struct stored at byte offset 4 inside the std.so object, not self
    /// itself.
    /// </summary>
    static internal void* har(std.so* self)
    {
        // The 4-byte offset is hard-coded. If the layout of std.so changes, this offset and the
        // matching offsets in the sibling methods below must change with it.
        void* result = (void*)hio((std.un*)((byte*)self + 4));
        return result;
    }

    /// <summary>
    /// Returns self unchanged and reads no state. A caller that takes the result gets the same
    /// object it passed in.
    /// </summary>
    static internal std.sp* hat(std.sp* self)
    {
        return self;
    }

    /// <summary>
    /// Does not read self. The count is forwarded to hoz together with a fixed 0U, so any
    /// zero-count or oversized-count handling rests entirely with hoz.
    /// </summary>
    static internal std.so* hau(std.sp* self, uint _Count)
    {
        std.so* result = hoz(_Count, 0U);
        return result;
    }

    /// <summary>
    /// Hands the member at byte offset 4 of self to hpe. The cast is a plain reinterpretation, so
    /// hpe works on whatever bytes sit at that offset.
    /// </summary>
    static internal void haz(std.sq* self)
    {
        hpe((std.tx*)((byte*)self + 4));
    }

    static internal void* hbb(std.sq* self)
    {
        // This is the same offset-4 pattern as har: hiq only recasts the pointer, so the void*
        // result aliases memory owned by self and stays valid only as long as self does.
        void* result = (void*)hiq((std.ue*)((byte*)self + 4));
        return result;
    }

    static internal std.sr* hbd(std.sr* self)
    {
        return self;
    }

    /// <summary>
    /// Does not read self. _Count goes to hpg with a fixed second argument of 0U, and the pointer
    /// hpg produces is returned as is.
    /// </summary>
    static internal std.sq* hbe(std.sr* self, uint _Count)
    {
        std.sq* result = hpg(_Count, 0U);
        return result;
    }

    static internal void hbj(std.ss* self)
    {
        // This pairs with hbl below: both reach the same offset-4 member of std.ss, one passing it
        // to hpl and the other returning its address through his.
        hpl((std.vj*)((byte*)self + 4));
    }

    static internal void* hbl(std.ss* self)
    {
        void* result = (void*)his((std.uo*)((byte*)self + 4));
        return result;
    }

    static internal std.st* hbn(std.st* self)
    {
        return self;
    }

    /// <summary>
    /// Like hau and hbe, this only delegates to hpn with the count and 0U and ignores self.
    /// </summary>
    static internal std.ss* hbo(std.st* self, uint _Count)
    {
        std.ss* result = hpn(_Count, 0U);
        return result;
    }

    static internal void hbt(std.su* self)
    {
        // Calls hps on the member at byte offset 4. Any work done there lands inside self, because
        // no copy is made.
        hps((std.vk*)((byte*)self + 4));
    }

    static internal void* hbv(std.su* self)
    {
        // hiu returns its argument recast, so the result equals (byte*)self + 4.
        void* result = (void*)hiu((std.up*)((byte*)self + 4));
        return result;
    }

    static internal std.sv* hbx(std.sv* self)
    {
        return self;
    }

    static internal std.su* hby(std.sv* self, uint _Count)
    {
        // Delegates straight to hpu. A zero or very large _Count is passed on unchanged.
        std.su* result = hpu(_Count, 0U);
        return result;
    }

    static internal void hcd(std.sw* self)
    {
        // This follows the same offset-4 pattern as the methods above, for std.sw and the hpz
        // call.
        hpz((std.vl*)((byte*)self + 4));
    }

    static internal void* hcf(std.sw* self)
    {
        void* result = (void*)hiw((std.uq*)((byte*)self + 4));
        return result;
    }

    static internal std.sx* hch(std.sx* self)
    {
        return self;
    }

    static internal std.sw* hci(std.sx* self, uint _Count)
    {
        // hqb receives the count and 0U. The std.sx argument is only used to pick this overload
        // and is not read.
        std.sw* result = hqb(_Count, 0U);
        return result;
    }

    static internal void hcn(std.sy* self)
    {
        hqg((std.vm*)((byte*)self + 4));
    }

    static internal void* hcp(std.sy* self)
    {
        // The pointer comes from hiy, which only recasts, so no memory is allocated here.
        void* result = (void*)hiy((std.ur*)((byte*)self + 4));
        return result;
    }

    static internal std.sz* hcr(std.sz* self)
    {
        return self;
    }

    static internal std.sy* hcs(std.sz* self, uint _Count)
    {
        std.sy* result = hqi(_Count, 0U);
        return result;
    }

    static internal void hcx(std.ta* self)
    {
        hqn((std.vn*)((byte*)self + 4));
    }

    static internal void* hcz(std.ta* self)
    {
        // hja is a pure cast, so the result aliases self at byte offset 4.
        void* result = (void*)hja((std.us*)((byte*)self + 4));
        return result;
    }

    static internal std.tb* hdb(std.tb* self)
    {
        return self;
    }

    static internal std.ta* hdc(std.tb* self, uint _Count)
    {
        std.ta* result = hqp(_Count, 0U);
        return result;
    }

    static internal void hdh(std.tc* self)
    {
        hqu((std.vo*)((byte*)self + 4));
    }

    static internal void* hdj(std.tc* self)
    {
        void* result = (void*)hjc((std.ut*)((byte*)self + 4));
        return result;
    }

    static internal std.td* hdl(std.td* self)
    {
        return self;
    }

    static internal std.tc* hdm(std.td* self, uint _Count)
    {
        // hqw does the work here: this method forwards the count and 0U and returns the result
        // untouched.
        std.tc* result = hqw(_Count, 0U);
        return result;
    }

    static internal void hdr(std.te* self)
    {
        hrb((std.vp*)((byte*)self + 4));
    }

    static internal void* hdt(std.te* self)
    {
        void* result = (void*)hje((std.uu*)((byte*)self + 4));
        return result;
    }

    static internal std.tf* hdv(std.tf* self)
    {
        return self;
    }

    static internal std.te* hdw(std.tf* self, uint _Count)
    {
        std.te* result = hrd(_Count, 0U);
        return result;
    }

    static internal void heb(std.tg* self)
    {
        // Passes hri the member at offset 4 of self.
        hri((std.vq*)((byte*)self + 4));
    }

    static internal void* hed(std.tg* self)
    {
        void* result = (void*)hjg((std.uv*)((byte*)self + 4));
        return result;
    }

    static internal std.th* hef(std.th* self)
    {
        return self;
    }

    static internal std.tg* heg(std.th* self, uint _Count)
    {
        std.tg* result = hrk(_Count, 0U);
        return result;
    }

    static internal void hel(std.ti* self)
    {
        hrp((std.vr*)((byte*)self + 4));
    }

    static internal void* hen(std.ti* self)
    {
        void* result = (void*)hji((std.uw*)((byte*)self + 4));
        return result;
    }

    static internal std.tj* hep(std.tj* self)
    {
        return self;
    }

    static internal std.ti* heq(std.tj* self, uint _Count)
    {
        // hrr gets the count and 0U. Self is never read.
        std.ti* result = hrr(_Count, 0U);
        return result;
    }

    static internal void hev(std.tk* self)
    {
        hrw((std.vs*)((byte*)self + 4));
    }

    static internal void* hex(std.tk* self)
    {
        void* result = (void*)hjk((std.ux*)((byte*)self + 4));
        return result;
    }

    static internal std.tl* hez(std.tl* self)
    {
        return self;
    }

    static internal std.tk* hfa(std.tl* self, uint _Count)
    {
        std.tk* result = hry(_Count, 0U);
        return result;
    }

    static internal void hff(std.tn* self)
    {
        hsd((std.vt*)((byte*)self + 4));
    }

    static internal void* hfh(std.tn* self)
    {
        void* result = (void*)hjm((std.uy*)((byte*)self + 4));
        return result;
    }

    static internal std.to* hfj(std.to* self)
    {
        return self;
    }

    static internal std.tn* hfk(std.to* self, uint _Count)
    {
        // This is the same forwarding shape as hau: hsf does the work with the count and 0U.
        std.tn* result = hsf(_Count, 0U);
        return result;
    }

    static internal void hfp(std.tp* self)
    {
        hsk((std.vu*)((byte*)self + 4));
    }

    static internal void* hfr(std.tp* self)
    {
        void* result = (void*)hjo((std.uz*)((byte*)self + 4));
        return result;
    }

    static internal std.tq* hft(std.tq* self)
    {
        return self;
    }

    static internal std.tp* hfu(std.tq* self, uint _Count)
    {
        // The last of these count-forwarding methods. It passes the count to hsm and returns its
        // result unchanged.
        std.tp* result = hsm(_Count, 0U);
        return result;
    }

    /// <summary>
    /// Unlike the methods above, this casts self with no offset. hhf recasts again and calls fwm,
    /// so fwm ends up working on the exact address passed in here.
    /// </summary>
    static internal void hfx(std.tr* self)
    {
        hhf((std.ty*)self);
    }

    static internal void hfz(std.ts* self)
    {
        hhg((std.tz*)self);
    }

    /// <summary>
    /// hhh recasts to gf and calls fyi, so this chain is two casts deep before any work happens.
    /// </summary>
    static internal void hgh(std.tt* self)
    {
        hhh((std.ua*)self);
    }

    static internal void hgj(std.tu* self)
    {
        hhi((std.ub*)self);
    }

    static internal void hgn(std.tv* self)
    {
        hhj((std.uc*)self);
    }

    static internal void hgp(std.tw* self)
    {
        hhk((std.ud*)self);
    }

    static internal void hgs(std.tx* self)
    {
        hhl((std.ue*)self);
    }

    /// <summary>
    /// The final hop of the hfx chain: self is recast to fv and handed to fwm. Neither this method
    /// nor hfx adds any logic of its own.
    /// </summary>
    static internal void hhf(std.ty* self)
    {
        fwm((WinRTCSDK.au.__l3.fv*)self);
    }

    static internal void hhg(std.tz* self)
    {
        fwr((WinRTCSDK.aq.__l3.fw*)self);
    }

    static internal void hhh(std.ua* self)
    {
        fyi((WinRTCSDK.z.__l3.gf*)self);
    }

    static internal void hhi(std.ub* self)
    {
        fym((WinRTCSDK.v.__l3.gg*)self);
    }

    static internal void hhj(std.uc* self)
    {
        fyw((WinRTCSDK.bm.__l21.gj*)self);
    }

    static internal void hhk(std.ud* self)
    {
        fza((WinRTCSDK.bs.__l22.gk*)self);
    }

    /// <summary>
    /// This closes the chain that starts at hgs, passing the same address to fzh as bo.__l15.gm.
    /// </summary>
    static internal void hhl(std.ue* self)
    {
        fzh((WinRTCSDK.bo.__l15.gm*)self);
    }

    /// <summary>
    /// Only reinterprets the pointer and allocates nothing. This is only correct if fv's layout
    /// matches what std.ty points at.
    /// </summary>
    static internal WinRTCSDK.au.__l3.fv* hhm(std.ty* self)
    {
        WinRTCSDK.au.__l3.fv* result = (WinRTCSDK.au.__l3.fv*)self;
        return result;
    }

    /// <summary>
    /// other is never read, so this returns the left operand without copying anything from the
    /// right one.
    /// </summary>
    static internal std.rn* gvj(std.rn* self, std.rn* other)
    {
        return self;
    }

    static internal void hhn(std.rn* self, std.rm* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.aq.__l3.fw* hho(std.tz* self)
    {
        WinRTCSDK.aq.__l3.fw* result = (WinRTCSDK.aq.__l3.fw*)self;
        return result;
    }

    static internal std.rp* gvt(std.rp* self, std.rp* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the std.ro block through delete. The count argument plays no part, so a wrong count
    /// has no effect here.
    /// </summary>
    static internal void hhp(std.rp* self, std.ro* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.aw.__l3.fx* hhq(std.uf* self)
    {
        WinRTCSDK.aw.__l3.fx* result = (WinRTCSDK.aw.__l3.fx*)self;
        return result;
    }

    static internal std.rr* gwd(std.rr* self, std.rr* other)
    {
        return self;
    }

    /// <summary>
    /// Frees std.rq memory, the type hlt allocates, through delete.
    /// </summary>
    static internal void hhr(std.rr* self, std.rq* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ap.__l3.fy* hhs(std.ug* self)
    {
        WinRTCSDK.ap.__l3.fy* result = (WinRTCSDK.ap.__l3.fy*)self;
        return result;
    }

    static internal std.rt* gwn(std.rt* self, std.rt* other)
    {
        return self;
    }

    static internal void hht(std.rt* self, std.rs* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.at.__l3.fz* hhu(std.uh* self)
    {
        WinRTCSDK.at.__l3.fz* result = (WinRTCSDK.at.__l3.fz*)self;
        return result;
    }

    static internal std.rv* gwx(std.rv* self, std.rv* other)
    {
        return self;
    }

    static internal void hhv(std.rv* self, std.ru* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.an.__l12.ga* hhw(std.ui* self)
    {
        WinRTCSDK.an.__l12.ga* result = (WinRTCSDK.an.__l12.ga*)self;
        return result;
    }

    static internal std.rx* gxh(std.rx* self, std.rx* other)
    {
        return self;
    }

    static internal void hhx(std.rx* self, std.rw* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bu.__l3.gb* hhy(std.uj* self)
    {
        WinRTCSDK.bu.__l3.gb* result = (WinRTCSDK.bu.__l3.gb*)self;
        return result;
    }

    static internal std.rz* gxr(std.rz* self, std.rz* other)
    {
        return self;
    }

    static internal void hhz(std.rz* self, std.ry* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ai.__l5.ge* hia(std.uk* self)
    {
        WinRTCSDK.ai.__l5.ge* result = (WinRTCSDK.ai.__l5.ge*)self;
        return result;
    }

    static internal std.sb* gyb(std.sb* self, std.sb* other)
    {
        return self;
    }

    static internal void hib(std.sb* self, std.sa* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.z.__l3.gf* hic(std.ua* self)
    {
        WinRTCSDK.z.__l3.gf* result = (WinRTCSDK.z.__l3.gf*)self;
        return result;
    }

    static internal std.sd* gyl(std.sd* self, std.sd* other)
    {
        return self;
    }

    static internal void hid(std.sd* self, std.sc* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.v.__l3.gg* hie(std.ub* self)
    {
        WinRTCSDK.v.__l3.gg* result = (WinRTCSDK.v.__l3.gg*)self;
        return result;
    }

    static internal std.sf* gyv(std.sf* self, std.sf* other)
    {
        return self;
    }

    static internal void hif(std.sf* self, std.se* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bl.__l19.gh* hig(std.ul* self)
    {
        WinRTCSDK.bl.__l19.gh* result = (WinRTCSDK.bl.__l19.gh*)self;
        return result;
    }

    static internal std.sh* gzf(std.sh* self, std.sh* other)
    {
        return self;
    }

    static internal void hih(std.sh* self, std.sg* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.br.__l17.gi* hii(std.um* self)
    {
        WinRTCSDK.br.__l17.gi* result = (WinRTCSDK.br.__l17.gi*)self;
        return result;
    }

    static internal std.sj* gzp(std.sj* self, std.sj* other)
    {
        return self;
    }

    static internal void hij(std.sj* self, std.si* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bm.__l21.gj* hik(std.uc* self)
    {
        WinRTCSDK.bm.__l21.gj* result = (WinRTCSDK.bm.__l21.gj*)self;
        return result;
    }

    static internal std.sl* gzz(std.sl* self, std.sl* other)
    {
        return self;
    }

    static internal void hil(std.sl* self, std.sk* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bs.__l22.gk* him(std.ud* self)
    {
        WinRTCSDK.bs.__l22.gk* result = (WinRTCSDK.bs.__l22.gk*)self;
        return result;
    }

    static internal std.sn* haj(std.sn* self, std.sn* other)
    {
        return self;
    }

    static internal void hin(std.sn* self, std.sm* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// har goes through this cast. The offset has already been applied by the caller, so this
    /// method does no arithmetic.
    /// </summary>
    static internal WinRTCSDK.bn.__l3.gl* hio(std.un* self)
    {
        WinRTCSDK.bn.__l3.gl* result = (WinRTCSDK.bn.__l3.gl*)self;
        return result;
    }

    /// <summary>
    /// This overload of hat takes a second std.sp that is never read. Both overloads of hat return
    /// self.
    /// </summary>
    static internal std.sp* hat(std.sp* self, std.sp* other)
    {
        return self;
    }

    /// <summary>
    /// Frees through delete and drops the count, like every other method of this shape in this
    /// file.
    /// </summary>
    static internal void hip(std.sp* self, std.so* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bo.__l15.gm* hiq(std.ue* self)
    {
        WinRTCSDK.bo.__l15.gm* result = (WinRTCSDK.bo.__l15.gm*)self;
        return result;
    }

    static internal std.sr* hbd(std.sr* self, std.sr* other)
    {
        return self;
    }

    static internal void hir(std.sr* self, std.sq* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bt.__l3.gn* his(std.uo* self)
    {
        WinRTCSDK.bt.__l3.gn* result = (WinRTCSDK.bt.__l3.gn*)self;
        return result;
    }

    static internal std.st* hbn(std.st* self, std.st* other)
    {
        return self;
    }

    static internal void hit(std.st* self, std.ss* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ah.__l6.go* hiu(std.up* self)
    {
        WinRTCSDK.ah.__l6.go* result = (WinRTCSDK.ah.__l6.go*)self;
        return result;
    }

    static internal std.sv* hbx(std.sv* self, std.sv* other)
    {
        return self;
    }

    static internal void hiv(std.sv* self, std.su* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ag.__l6.gp* hiw(std.uq* self)
    {
        WinRTCSDK.ag.__l6.gp* result = (WinRTCSDK.ag.__l6.gp*)self;
        return result;
    }

    static internal std.sx* hch(std.sx* self, std.sx* other)
    {
        return self;
    }

    static internal void hix(std.sx* self, std.sw* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.aj.__l6.gq* hiy(std.ur* self)
    {
        WinRTCSDK.aj.__l6.gq* result = (WinRTCSDK.aj.__l6.gq*)self;
        return result;
    }

    static internal std.sz* hcr(std.sz* self, std.sz* other)
    {
        return self;
    }

    static internal void hiz(std.sz* self, std.sy* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.al.__l6.gr* hja(std.us* self)
    {
        WinRTCSDK.al.__l6.gr* result = (WinRTCSDK.al.__l6.gr*)self;
        return result;
    }

    static internal std.tb* hdb(std.tb* self, std.tb* other)
    {
        return self;
    }

    static internal void hjb(std.tb* self, std.ta* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bk.__l5.gs* hjc(std.ut* self)
    {
        WinRTCSDK.bk.__l5.gs* result = (WinRTCSDK.bk.__l5.gs*)self;
        return result;
    }

    static internal std.td* hdl(std.td* self, std.td* other)
    {
        return self;
    }

    static internal void hjd(std.td* self, std.tc* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bj.__l5.gt* hje(std.uu* self)
    {
        WinRTCSDK.bj.__l5.gt* result = (WinRTCSDK.bj.__l5.gt*)self;
        return result;
    }

    static internal std.tf* hdv(std.tf* self, std.tf* other)
    {
        return self;
    }

    static internal void hjf(std.tf* self, std.te* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ak.__l7.gu* hjg(std.uv* self)
    {
        WinRTCSDK.ak.__l7.gu* result = (WinRTCSDK.ak.__l7.gu*)self;
        return result;
    }

    static internal std.th* hef(std.th* self, std.th* other)
    {
        return self;
    }

    static internal void hjh(std.th* self, std.tg* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bi.__l7.gv* hji(std.uw* self)
    {
        WinRTCSDK.bi.__l7.gv* result = (WinRTCSDK.bi.__l7.gv*)self;
        return result;
    }

    static internal std.tj* hep(std.tj* self, std.tj* other)
    {
        return self;
    }

    static internal void hjj(std.tj* self, std.ti* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bh.__l6.gw* hjk(std.ux* self)
    {
        WinRTCSDK.bh.__l6.gw* result = (WinRTCSDK.bh.__l6.gw*)self;
        return result;
    }

    static internal std.tl* hez(std.tl* self, std.tl* other)
    {
        return self;
    }

    static internal void hjl(std.tl* self, std.tk* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.bf.__l8.gx* hjm(std.uy* self)
    {
        WinRTCSDK.bf.__l8.gx* result = (WinRTCSDK.bf.__l8.gx*)self;
        return result;
    }

    static internal std.to* hfj(std.to* self, std.to* other)
    {
        return self;
    }

    static internal void hjn(std.to* self, std.tn* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    static internal WinRTCSDK.ae.__l3.gy* hjo(std.uz* self)
    {
        WinRTCSDK.ae.__l3.gy* result = (WinRTCSDK.ae.__l3.gy*)self;
        return result;
    }

    static internal std.tq* hft(std.tq* self, std.tq* other)
    {
        return self;
    }

    static internal void hjp(std.tq* self, std.tp* _Ptr, uint unused)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// A conversion-style overload from std.ps that ignores its source and returns self. The same
    /// applies to each method from here down to hkr.
    /// </summary>
    static internal std.rn* hjq(std.rn* self, std.ps* other)
    {
        return self;
    }

    static internal std.rp* hjr(std.rp* self, std.ps* other)
    {
        return self;
    }

    static internal std.rr* hjs(std.rr* self, std.ps* other)
    {
        return self;
    }

    static internal std.rt* hjt(std.rt* self, std.ps* other)
    {
        return self;
    }

    static internal std.rv* hju(std.rv* self, std.ps* other)
    {
        return self;
    }

    static internal std.rx* hjv(std.rx* self, std.ps* other)
    {
        return self;
    }

    static internal std.rz* hjw(std.rz* self, std.ps* other)
    {
        return self;
    }

    static internal std.sb* hjx(std.sb* self, std.ps* other)
    {
        return self;
    }

    static internal std.sd* hjy(std.sd* self, std.ps* other)
    {
        return self;
    }

    static internal std.sf* hjz(std.sf* self, std.ps* other)
    {
        return self;
    }

    static internal std.sh* hka(std.sh* self, std.ps* other)
    {
        return self;
    }

    static internal std.sj* hkb(std.sj* self, std.ps* other)
    {
        return self;
    }

    static internal std.sl* hkc(std.sl* self, std.ps* other)
    {
        return self;
    }

    static internal std.sn* hkd(std.sn* self, std.ps* other)
    {
        return self;
    }

    /// <summary>
    /// Returns self. The std.ps argument adds no state to it.
    /// </summary>
    static internal std.sp* hke(std.sp* self, std.ps* other)
    {
        return self;
    }

    static internal std.sr* hkf(std.sr* self, std.ps* other)
    {
        return self;
    }

    static internal std.st* hkg(std.st* self, std.ps* other)
    {
        return self;
    }

    static internal std.sv* hkh(std.sv* self, std.ps* other)
    {
        return self;
    }

    static internal std.sx* hki(std.sx* self, std.ps* other)
    {
        return self;
    }

    static internal std.sz* hkj(std.sz* self, std.ps* other)
    {
        return self;
    }

    static internal std.tb* hkk(std.tb* self, std.ps* other)
    {
        return self;
    }

    static internal std.td* hkl(std.td* self, std.ps* other)
    {
        return self;
    }

    static internal std.tf* hkm(std.tf* self, std.ps* other)
    {
        return self;
    }

    static internal std.th* hkn(std.th* self, std.ps* other)
    {
        return self;
    }

    static internal std.tj* hko(std.tj* self, std.ps* other)
    {
        return self;
    }

    static internal std.tl* hkp(std.tl* self, std.ps* other)
    {
        return self;
    }

    static internal std.to* hkq(std.to* self, std.ps* other)
    {
        return self;
    }

    /// <summary>
    /// The last of the std.ps overloads. It returns self unchanged.
    /// </summary>
    static internal std.tq* hkr(std.tq* self, std.ps* other)
    {
        return self;
    }

    /// <summary>
    /// An identity pass-through for an std.ih pointer. hkv below is the same.
    /// </summary>
    static internal std.ih* hkt(std.ih* _Arg)
    {
        std.ih* result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns the bool pointer unchanged. The bool is not read or dereferenced.
    /// </summary>
    static internal bool* hku(bool* _Arg)
    {
        bool* result = _Arg;
        return result;
    }

    static internal std.ih* hkv(std.ih* _Arg)
    {
        std.ih* result = _Arg;
        return result;
    }

    static internal WinRTCSDK.MediaDevInfo* hkw(WinRTCSDK.MediaDevInfo* _Arg)
    {
        WinRTCSDK.MediaDevInfo* result = _Arg;
        return result;
    }

    /// <summary>
    /// Forwards to htr. _V0 goes through hkw, which returns its argument, so htr gets _Al, _Ptr and
    /// _V0 exactly as passed.
    /// </summary>
    static internal void hkx(std.ol* _Al, WinRTCSDK.MediaDevInfo* _Ptr, WinRTCSDK.MediaDevInfo* _V0)
    {
        htr(_Al, _Ptr, hkw(_V0));
    }

    /// <summary>
    /// Ignores self and calls hsn on _Ptr with 0U.
    /// </summary>
    static internal void hky(std.ol* self, WinRTCSDK.MediaDevInfo* _Ptr)
    {
        hsn(_Ptr, 0U);
    }

    /// <summary>
    /// Passes _Val through gny, then stores it into self viewed as std.ty through hts. self is
    /// returned so calls can be chained.
    /// </summary>
    static internal std.tr* hkz(std.tr* self, WinRTCSDK.au.__l3.fv* _Val)
    {
        hts((std.ty*)self, gny(_Val));
        return self;
    }

    static internal std.tr* hlb(std.tr* _Arg)
    {
        std.tr* result = _Arg;
        return result;
    }

    /// <summary>
    /// Hands the result of rfi on self to fwk. Because rfi runs first, fwk always sees the value
    /// rfi derives from self, not self itself.
    /// </summary>
    static internal void hld(std.tr* self)
    {
        fwk(rfi((std.ty*)self));
    }

    /// <summary>
    /// Allocates _Count elements of 72 bytes each. The second parameter is never read.
    /// </summary>
    static internal std.rm* hlf(uint _Count, std.rm* unused)
    {
        void* memory = null;
        // A zero count skips both @new and rbd and returns null.
        if (_Count != 0U)
        {
            // 59652323 is the largest count whose byte size fits in a uint: 59652323 × 72 =
            // 4294967256, while 59652324 × 72 = 4294967328 would wrap past 4294967295 and allocate
            // a far smaller block than requested.
            if (_Count <= 59652323U)
            {
                memory = @new(_Count * 72U);
            }

            // memory is still null either when the count exceeded the limit or when @new returned
            // null, so both cases go to rbd.
            if (memory == null)
            {
                rbd();
            }
        }

        // The block is returned uninitialized. If rbd returns, the result is null.
        std.rm* result = (std.rm*)memory;
        return result;
    }

    /// <summary>
    /// Same shape as hkz: _Val is passed through goa, stored into self viewed as std.tz by htv, and
    /// self is returned.
    /// </summary>
    static internal std.ts* hlg(std.ts* self, WinRTCSDK.aq.__l3.fw* _Val)
    {
        htv((std.tz*)self, goa(_Val));
        return self;
    }

    static internal std.ts* hli(std.ts* _Arg)
    {
        std.ts* result = _Arg;
        return result;
    }

    /// <summary>
    /// Calls fwp on rfj's view of self.
    /// </summary>
    static internal void hlk(std.ts* self)
    {
        fwp(rfj((std.tz*)self));
    }

    static internal std.ro* hlm(uint _Count, std.ro* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // 56512727 × 76 = 4294967252 still fits in a uint, while one more element gives
            // 4294967328 and would wrap, so larger counts go to rbd instead.
            if (_Count <= 56512727U)
            {
                memory = @new(_Count * 76U);
            }

            if (memory == null)
            {
                rbd();
            }
        }

        std.ro* result = (std.ro*)memory;
        return result;
    }

    /// <summary>
    /// Passes _Val through goc and stores it into self as std.uf through hty.
    /// </summary>
    static internal std.va* hln(std.va* self, WinRTCSDK.aw.__l3.fx* _Val)
    {
        hty((std.uf*)self, goc(_Val));
        return self;
    }

    static internal std.va* hlp(std.va* _Arg)
    {
        std.va* result = _Arg;
        return result;
    }

    /// <summary>
    /// fwu receives what rfk derives from self.
    /// </summary>
    static internal void hlr(std.va* self)
    {
        fwu(rfk((std.uf*)self));
    }

    /// <summary>
    /// Uses 20-byte elements. The unused pointer parameter only selects the return type.
    /// </summary>
    static internal std.rq* hlt(uint _Count, std.rq* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // 214748364 × 20 = 4294967280 fits in a uint. 214748365 × 20 = 4294967300 would wrap.
            if (_Count <= 214748364U)
            {
                memory = @new(_Count * 20U);
            }

            // This catches both an over-limit count and a failed @new.
            if (memory == null)
            {
                rbd();
            }
        }

        std.rq* result = (std.rq*)memory;
        return result;
    }

    /// <summary>
    /// Passes _Val through goe, then stores it into self as std.ug through hub.
    /// </summary>
    static internal std.vb* hlu(std.vb* self, WinRTCSDK.ap.__l3.fy* _Val)
    {
        hub((std.ug*)self, goe(_Val));
        return self;
    }

    static internal std.vb* hlw(std.vb* _Arg)
    {
        std.vb* result = _Arg;
        return result;
    }

    /// <summary>
    /// Calls fxa on the value rfl derives from self.
    /// </summary>
    static internal void hly(std.vb* self)
    {
        fxa(rfl((std.ug*)self));
    }

    /// <summary>
    /// Uses 24-byte elements, with the same zero and failure handling as hlf.
    /// </summary>
    static internal std.rs* hma(uint _Count, std.rs* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // 178956970 × 24 = 4294967280 fits in a uint, while 178956971 × 24 = 4294967304 would
            // wrap.
            if (_Count <= 178956970U)
            {
                memory = @new(_Count * 24U);
            }

            if (memory == null)
            {
                rbd();
            }
        }

        std.rs* result = (std.rs*)memory;
        return result;
    }

    /// <summary>
    /// Stores _Val, passed through gog, into self as std.uh via hue, and returns self.
    /// </summary>
    static internal std.vc* hmb(std.vc* self, WinRTCSDK.at.__l3.fz* _Val)
    {
        hue((std.uh*)self, gog(_Val));
        return self;
    }

    static internal std.vc* hmd(std.vc* _Arg)
    {
        std.vc* result = _Arg;
        return result;
    }

    /// <summary>
    /// Calls fxe on rfm's view of self.
    /// </summary>
    static internal void hmf(std.vc* self)
    {
        fxe(rfm((std.uh*)self));
    }

    /// <summary>
    /// Uses 16-byte elements. hmo below uses the same limit and size.
    /// </summary>
    static internal std.ru* hmh(uint _Count, std.ru* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // 268435455 × 16 = 4294967280 fits in a uint, while 268435456 × 16 = 2^32 would wrap
            // to 0.
            if (_Count <= 268435455U)
            {
                memory = @new(_Count * 16U);
            }

            if (memory == null)
            {
                rbd();
            }
        }

        std.ru* result = (std.ru*)memory;
        return result;
    }

    /// <summary>
    /// Passes _Val through goi and stores it into self as std.ui via huh.
    /// </summary>
    static internal std.vd* hmi(std.vd* self, WinRTCSDK.an.__l12.ga* _Val)
    {
        huh((std.ui*)self, goi(_Val));
        return self;
    }

    static internal std.vd* hmk(std.vd* _Arg)
    {
        std.vd* result = _Arg;
        return result;
    }

    /// <summary>
    /// Calls fxi on what rfn derives from self.
    /// </summary>
    static internal void hmm(std.vd* self)
    {
        fxi(rfn((std.ui*)self));
    }

    static internal std.rw* hmo(uint _Count, std.rw* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // This is the same 16-byte bound as hmh: counts above 268435455 skip @new and reach
            // rbd.
            if (_Count <= 268435455U)
            {
                memory = @new(_Count * 16U);
            }

            if (memory == null)
            {
                rbd();
            }
        }

        std.rw* result = (std.rw*)memory;
        return result;
    }

    /// <summary>
    /// Passes _Val through gok and stores it into self as std.uj via huk.
    /// </summary>
    static internal std.ve* hmp(std.ve* self, WinRTCSDK.bu.__l3.gb* _Val)
    {
        huk((std.uj*)self, gok(_Val));
        return self;
    }

    static internal std.ve* hmr(std.ve* _Arg)
    {
        std.ve* result = _Arg;
        return result;
    }

    /// <summary>
    /// Calls fxl on rfo's view of self.
    /// </summary>
    static internal void hmt(std.ve* self)
    {
        fxl(rfo((std.uj*)self));
    }

    /// <summary>
    /// Uses 12-byte elements. A zero count returns null.
    /// </summary>
    static internal std.ry* hmv(uint _Count, std.ry* unused)
    {
        void* memory = null;
        if (_Count != 0U)
        {
            // 357913941 × 12 = 4294967292 fits in a uint, while 357913942 × 12 = 4294967304 would
            // wrap.
            if (_Count <= 357913941U)
            {
                memory = @new(_Count * 12U);
            }

            // A count over the limit or a null from @new both lead to rbd.
            if (memory == null)
            {
                rbd();
            }
        }

        // The result is uninitialized memory for _Count elements, or null when the count is zero.
        std.ry* result = (std.ry*)memory;
        return result;
    }
}
