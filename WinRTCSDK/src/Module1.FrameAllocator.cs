/*
 * Supports the frame allocators with two hand-built doubly linked lists, Direct3D format helpers,
 * and small COM pointer, string and icon helpers. Each list keeps its sentinel node pointer at
 * offset 0 and its element count at offset 4. Each node holds its next pointer at offset 0, its
 * previous pointer at offset 4 and its payload at offset 8. One list carries UniqueResponse
 * payloads and the other carries mfxFrameAllocResponse payloads. An iterator is a single node
 * pointer: begin is the sentinel's next node, end is the sentinel itself, increment follows next,
 * and equality compares node pointers. A list must be constructed, which allocates its sentinel,
 * before any iterator or clear call reads that sentinel.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// FourCC codes that izg and izq compare against when choosing a surface format or a buffer
    /// size.
    /// </summary>
    private const uint MfxFourccNv12 = 842094158u;
    private const uint MfxFourccYv12 = 842094169u;
    private const uint MfxFourccYuy2 = 844715353u;
    private const uint MfxFourccRgb3 = 859981650u;
    private const uint MfxFourccRgb4 = 876758866u;
    private const uint MfxFourccP8 = 41u;
    private const uint MfxFourccP010 = 808530000u;
    private const uint MfxFourccA2Rgb10 = 808535890u;

    /// <summary>
    /// Builds the begin iterator in g from the sentinel's next node. On an empty list the sentinel
    /// points to itself, so begin equals the end iterator from itd.
    /// </summary>
    internal static unsafe std.acg* itc(std.acw* b, std.acg* g)
    {
        itg(g, *iuh(*(std.adf**)b), (std.adh*)b);
        return g;
    }

    /// <summary>
    /// Builds the end iterator in g from the sentinel itself, so a walk that starts at itc stops
    /// here after the last real node.
    /// </summary>
    internal static unsafe std.acg* itd(std.acw* b, std.acg* g)
    {
        itg(g, *(std.adf**)b, (std.adh*)b);
        return g;
    }

    internal static unsafe void itf(std.acw* b)
    {
        // Detaches the whole chain first. The first real node is saved, the sentinel is linked to
        // itself both ways, and the count at offset 4 is zeroed. The list is therefore valid and
        // empty before any node is freed.
        std.adf* head = *(std.adf**)b;
        std.adf* node = *iuh(head);
        *iuh(head) = head;
        *iui(head) = head;
        *(int*)((nint)b + 4) = 0;
        // Walks the detached chain until it comes back round to the sentinel. Next is read before
        // iue frees the node, because the node cannot be read after that. Example: with nodes A
        // and B, node is A, then B, then the sentinel, which ends the loop.
        while (node != head)
        {
            std.adf* next = *iuh(node);
            iue((std.acy*)b, node);
            node = next;
        }
    }

    /// <summary>
    /// Default iterator: iuj leaves the node pointer null, so it must be given a node before it is
    /// dereferenced or compared with a real position.
    /// </summary>
    internal static unsafe std.acg* itg(std.acg* b)
    {
        iuj((std.aci*)b);
        return b;
    }

    /// <summary>
    /// Dereference: the result is the UniqueResponse payload, which ivf finds 8 bytes into the
    /// current node.
    /// </summary>
    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* ith(std.acg* b)
    {
        return iuk((std.aci*)b);
    }

    /// <summary>
    /// Arrow access: the same payload pointer as ith, passed through an identity step.
    /// </summary>
    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iti(std.acg* b)
    {
        return iuu(ith(b));
    }

    /// <summary>
    /// Inequality is the negation of ium, which compares only the node pointers. Two iterators on
    /// the same node are equal wherever they were built.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool itk(std.aci* b, std.aci* _Right)
    {
        return !ium(b, _Right);
    }

    /// <summary>
    /// Default iterator for the mfxFrameAllocResponse list, with a null node pointer.
    /// </summary>
    internal static unsafe std.acj* itl(std.acj* b)
    {
        iup((std.ack*)b);
        return b;
    }

    /// <summary>
    /// Dereference for the mfxFrameAllocResponse list: payload at node + 8.
    /// </summary>
    internal static unsafe mfxFrameAllocResponse* itm(std.acj* b)
    {
        return iuq((std.ack*)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ito(std.ack* b, std.ack* _Right)
    {
        return !ius(b, _Right);
    }

    /// <summary>
    /// List destructor: itx hands the sentinel to iux. It expects itt to have emptied the list
    /// already.
    /// </summary>
    internal static unsafe void itp(std.acx* b)
    {
        itx((std.adb*)b);
    }

    internal static unsafe void itq(std.acy* b)
    {
        iug((std.adg*)b);
    }

    /// <summary>
    /// End iterator of the mfxFrameAllocResponse list, positioned on the sentinel.
    /// </summary>
    internal static unsafe std.aco* itr(std.acv* b, std.aco* g)
    {
        ivj(g, *(std.ada**)b, (std.adc*)b);
        return g;
    }

    /// <summary>
    /// Clears the mfxFrameAllocResponse list through iuv, leaving the sentinel in place.
    /// </summary>
    internal static unsafe void itt(std.acv* b)
    {
        iuv(b);
    }

    /// <summary>
    /// List constructor: iuw zeroes both fields and allocates the sentinel. _Al is passed on but
    /// never read.
    /// </summary>
    internal static unsafe std.acx* itu(std.acx* b, std.acz* _Al)
    {
        iuw((std.adb*)b, _Al);
        return b;
    }

    internal static unsafe std.acz* itw(std.acz* b)
    {
        return b;
    }

    internal static unsafe void itx(std.adb* b)
    {
        // Reads the sentinel pointer stored at offset 0 of the list and releases it.
        iux(b, *(std.ada**)b);
    }

    internal static unsafe std.ada** ity(std.ada* _Pnode)
    {
        // A node's next pointer sits at offset 0, so the node address is also the address of that
        // slot.
        return (std.ada**)_Pnode;
    }

    internal static unsafe std.ada** itz(std.ada* _Pnode)
    {
        // The previous pointer follows at offset 4, one 32-bit pointer after next.
        return (std.ada**)((nint)_Pnode + 4);
    }

    internal static unsafe std.acn* iua(std.acw* b, std.acn* g)
    {
        // Builds an iterator on the sentinel, which is the end position of the UniqueResponse
        // list.
        ivk(g, *(std.adf**)b, (std.adh*)b);
        return g;
    }

    internal static unsafe void iuc(std.acw* b)
    {
        itf(b);
    }

    /// <summary>
    /// Same construction as itu, for the UniqueResponse list: zeroed fields, then a fresh sentinel.
    /// </summary>
    internal static unsafe std.acy* iud(std.acy* b, std.ade* _Al)
    {
        ivb((std.adg*)b, _Al);
        return b;
    }

    internal static unsafe std.ade* iuf(std.ade* b)
    {
        return b;
    }

    internal static unsafe void iug(std.adg* b)
    {
        // Releases the sentinel of the UniqueResponse list. Remaining nodes must already be
        // cleared by itf.
        ivc(b, *(std.adf**)b);
    }

    internal static unsafe std.adf** iuh(std.adf* _Pnode)
    {
        return (std.adf**)_Pnode;
    }

    internal static unsafe std.adf** iui(std.adf* _Pnode)
    {
        return (std.adf**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// Iterator on a given node of a given list. ivg stores the node and lets ibr record the list.
    /// </summary>
    internal static unsafe std.acg* itg(std.acg* b, std.adf* _Pnode, std.adh* _Plist)
    {
        iuj((std.aci*)b, _Pnode, _Plist);
        return b;
    }

    /// <summary>
    /// Pre-increment: moves to the next node and returns the same iterator.
    /// </summary>
    internal static unsafe std.acg* itj(std.acg* b)
    {
        iul((std.aci*)b);
        return b;
    }

    internal static unsafe std.aci* iuj(std.aci* b)
    {
        ivg((std.acm*)b);
        return b;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iuk(std.aci* b)
    {
        // The payload is 8 bytes past the node pointer that the iterator holds.
        return ivf(*(std.adf**)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ium(std.aci* b, std.aci* _Right)
    {
        // Equal only when both iterators hold the same node address.
        return *(std.adf**)b == *(std.adf**)_Right;
    }

    internal static unsafe std.adf* iun(std.acm* b)
    {
        return *(std.adf**)b;
    }

    internal static unsafe std.acj* itl(std.acj* b, std.ada* _Pnode, std.adc* _Plist)
    {
        iup((std.ack*)b, _Pnode, _Plist);
        return b;
    }

    /// <summary>
    /// Pre-increment for the mfxFrameAllocResponse list.
    /// </summary>
    internal static unsafe std.acj* itn(std.acj* b)
    {
        iur((std.ack*)b);
        return b;
    }

    /// <summary>
    /// Pre-decrement follows the previous link. From the end iterator this reaches the last node.
    /// </summary>
    internal static unsafe std.acj* iuo(std.acj* b)
    {
        ivh((std.ack*)b);
        return b;
    }

    internal static unsafe std.ack* iup(std.ack* b)
    {
        ivi((std.acl*)b);
        return b;
    }

    internal static unsafe mfxFrameAllocResponse* iuq(std.ack* b)
    {
        return iva(*(std.ada**)b);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ius(std.ack* b, std.ack* _Right)
    {
        return *(std.ada**)b == *(std.ada**)_Right;
    }

    internal static unsafe std.ada* iut(std.acl* b)
    {
        return *(std.ada**)b;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iuu(WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Val)
    {
        return iwp(_Val);
    }

    internal static unsafe void iuv(std.acv* b)
    {
        // Same detach-then-free scheme as itf, for the mfxFrameAllocResponse list, freeing each
        // node through itv.
        std.ada* head = *(std.ada**)b;
        std.ada* node = *ity(head);
        *ity(head) = head;
        *itz(head) = head;
        *(int*)((nint)b + 4) = 0;
        // The next pointer is saved before itv releases the node, because the node is not read
        // afterwards.
        while (node != head)
        {
            std.ada* next = *ity(node);
            itv((std.acx*)b, node);
            node = next;
        }
    }

    internal static unsafe std.adb* iuw(std.adb* b, std.acz* A_0)
    {
        // Head and count are zeroed first, so the object holds defined values while ivl allocates
        // the sentinel.
        ivo((std.adc*)b);
        *(std.ada**)b = ivl(b);
        return b;
    }

    internal static unsafe std.adj* iuy(std.adb* b, std.adj* g)
    {
        // Builds the node allocator in g. The list b is not used.
        ivm(g);
        return g;
    }

    internal static unsafe void iuz(std.adj* b, std.ada* _Ptr, uint _Count)
    {
        ivn((std.adl*)b, _Ptr, _Count);
    }

    internal static unsafe mfxFrameAllocResponse* iva(std.ada* _Pnode)
    {
        // Payload lies after the two 4-byte link fields, 8 bytes into the node.
        return (mfxFrameAllocResponse*)((nint)_Pnode + 8);
    }

    internal static unsafe std.adg* ivb(std.adg* b, std.ade* A_0)
    {
        // Zeroes head and count, then stores a freshly allocated sentinel for the UniqueResponse
        // list.
        ivs((std.adh*)b);
        *(std.adf**)b = ivp(b);
        return b;
    }

    internal static unsafe std.adk* ivd(std.adg* b, std.adk* g)
    {
        ivq(g);
        return g;
    }

    internal static unsafe void ive(std.adk* b, std.adf* _Ptr, uint _Count)
    {
        ivr((std.adm*)b, _Ptr, _Count);
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* ivf(std.adf* _Pnode)
    {
        // UniqueResponse payload, 8 bytes after the start of the node.
        return (WinRTCSDK.BaseFrameAllocator.UniqueResponse*)((nint)_Pnode + 8);
    }

    internal static unsafe std.aci* iuj(std.aci* b, std.adf* _Pnode, std.adh* _Plist)
    {
        ivg((std.acm*)b, _Pnode, _Plist);
        return b;
    }

    internal static unsafe std.aci* iul(std.aci* b)
    {
        *(std.adf**)b = *iuh(*(std.adf**)b);
        return b;
    }

    internal static unsafe std.acm* ivg(std.acm* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe std.ack* iup(std.ack* b, std.ada* _Pnode, std.adc* _Plist)
    {
        ivi((std.acl*)b, _Pnode, _Plist);
        return b;
    }

    internal static unsafe std.ack* iur(std.ack* b)
    {
        *(std.ada**)b = *ity(*(std.ada**)b);
        return b;
    }

    internal static unsafe std.ack* ivh(std.ack* b)
    {
        *(std.ada**)b = *itz(*(std.ada**)b);
        return b;
    }

    internal static unsafe std.acl* ivi(std.acl* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe std.aco* ivj(std.aco* b, std.ada* _Pnode, std.adc* _Plist)
    {
        ivi((std.acl*)b, _Pnode, _Plist);
        return b;
    }

    internal static unsafe std.acn* ivk(std.acn* b, std.adf* _Pnode, std.adh* _Plist)
    {
        ivg((std.acm*)b, _Pnode, _Plist);
        return b;
    }

    internal static unsafe std.ada* ivl(std.adb* b)
    {
        // Sentinel allocation: ivt is called with count 0 and a null hint.
        return ivt(b, 0, null);
    }

    internal static unsafe std.adj* ivm(std.adj* b)
    {
        ivu((std.adl*)b);
        return b;
    }

    internal static unsafe void ivn(std.adl* b, std.ada* _Ptr, uint __unnamed001)
    {
        // The count argument is ignored; the node block is freed with delete whatever count it was
        // allocated for.
        delete((void*)_Ptr);
    }

    internal static unsafe std.adc* ivo(std.adc* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        return b;
    }

    internal static unsafe std.adf* ivp(std.adg* b)
    {
        return ivv(b, 0, null);
    }

    internal static unsafe std.adk* ivq(std.adk* b)
    {
        ivw((std.adm*)b);
        return b;
    }

    internal static unsafe void ivr(std.adm* b, std.adf* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.adh* ivs(std.adh* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        return b;
    }

    internal static unsafe std.acm* ivg(std.acm* b, std.adf* _Pnode, std.adh* _Plist)
    {
        *(std.adf**)b = _Pnode;
        ibr((std._Iterator_base0*)b, (void*)_Plist);
        return b;
    }

    internal static unsafe std.acl* ivi(std.acl* b, std.ada* _Pnode, std.adc* _Plist)
    {
        *(std.ada**)b = _Pnode;
        ibr((std._Iterator_base0*)b, (void*)_Plist);
        return b;
    }

    internal static unsafe std.adl* ivu(std.adl* b)
    {
        return b;
    }

    internal static unsafe std.adm* ivw(std.adm* b)
    {
        return b;
    }

    internal static unsafe std.ada* ivx(std.adj* b, uint _Count)
    {
        return ivz((std.adl*)b, _Count);
    }

    internal static unsafe std.adf* ivy(std.adk* b, uint _Count)
    {
        return iwa((std.adm*)b, _Count);
    }

    internal static unsafe std.ada* ivz(std.adl* b, uint _Count)
    {
        // Allocates room for _Count mfxFrameAllocResponse nodes through iwt.
        return iwt(_Count, null);
    }

    internal static unsafe std.adf* iwa(std.adm* b, uint _Count)
    {
        return iwu(_Count, null);
    }

    internal static unsafe mfxFrameAllocResponse* iwf(mfxFrameAllocResponse* _Arg)
    {
        return _Arg;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iwh(WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ada** iwj(std.ada** _Val)
    {
        return _Val;
    }

    internal static unsafe void iwk(std.adj* b, std.ada** _Ptr)
    {
        ixp((std.adl*)b, _Ptr);
    }

    internal static unsafe mfxFrameAllocResponse* iwl(mfxFrameAllocResponse* _Val)
    {
        return _Val;
    }

    internal static unsafe void iwm(std.adj* b, mfxFrameAllocResponse* _Ptr)
    {
        ixq((std.adl*)b, _Ptr);
    }

    internal static unsafe std.adf** iwn(std.adf** _Val)
    {
        return _Val;
    }

    internal static unsafe void iwo(std.adk* b, std.adf** _Ptr)
    {
        ixr((std.adm*)b, _Ptr);
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iwp(WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Val)
    {
        return _Val;
    }

    internal static unsafe void iwq(std.adk* b, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Ptr)
    {
        ixs((std.adm*)b, _Ptr);
    }

    internal static unsafe void iwr(std.adj* b, std.ada** _Ptr, std.ada** _V0)
    {
        ixu((std.adl*)b, _Ptr, ixt(_V0));
    }

    internal static unsafe void iws(std.adk* b, std.adf** _Ptr, std.adf** _V0)
    {
        ixw((std.adm*)b, _Ptr, ixv(_V0));
    }

    internal static unsafe std.ada* iwt(uint _Count, std.ada* __unnamed001)
    {
        // Allocates _Count nodes of 32 bytes each. A zero count returns null without allocating.
        // 134217727 is the largest count whose byte size fits a uint: 134217727 × 32 = 4294967264.
        // A larger count skips @new and, like a failed @new, reaches rbd with memory still null.
        void* memory = null;
        if (_Count != 0u)
        {
            if (134217727u >= _Count)
            {
                memory = @new(_Count * 32u);
            }
            if (memory == null)
            {
                rbd();
            }
        }
        return (std.ada*)memory;
    }

    internal static unsafe std.adf* iwu(uint _Count, std.adf* __unnamed001)
    {
        // Same scheme with 44-byte UniqueResponse nodes. The limit 97612893 gives 97612893 × 44 =
        // 4294967292, still below the uint range, while one more would overflow the
        // multiplication.
        void* memory = null;
        if (_Count != 0u)
        {
            if (97612893u >= _Count)
            {
                memory = @new(_Count * 44u);
            }
            if (memory == null)
            {
                rbd();
            }
        }
        return (std.adf*)memory;
    }

    internal static unsafe uint ixa(std.adj* b)
    {
        return ixc((std.adl*)b);
    }

    internal static unsafe uint ixb(std.adk* b)
    {
        return ixd((std.adm*)b);
    }

    internal static unsafe uint ixc(std.adl* _Al)
    {
        return ixe(_Al);
    }

    internal static unsafe uint ixd(std.adm* _Al)
    {
        return ixf(_Al);
    }

    internal static unsafe uint ixe(std.adl* b)
    {
        // Matches the bound tested in iwt, so the reported maximum size and the allocation guard
        // agree.
        return 134217727u;
    }

    internal static unsafe uint ixf(std.adm* b)
    {
        // Matches the bound tested in iwu.
        return 97612893u;
    }

    internal static unsafe std.acg* ixi(std.acg* _Iter, std.acn _Right)
    {
        return ixx(_Iter, _Right);
    }

    internal static unsafe std.acj* ixm(std.acj* _Iter, std.aco _Right)
    {
        return iyb(_Iter, _Right);
    }

    internal static unsafe void ixp(std.adl* _Al, std.ada** _Ptr)
    {
        iyq(_Al, _Ptr);
    }

    internal static unsafe void ixq(std.adl* _Al, mfxFrameAllocResponse* _Ptr)
    {
        iyr(_Al, _Ptr);
    }

    internal static unsafe void ixr(std.adm* _Al, std.adf** _Ptr)
    {
        iys(_Al, _Ptr);
    }

    internal static unsafe void ixs(std.adm* _Al, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Ptr)
    {
        iyt(_Al, _Ptr);
    }

    internal static unsafe std.ada** ixt(std.ada** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ixu(std.adl* _Al, std.ada** _Ptr, std.ada** _V0)
    {
        iyu(_Al, _Ptr, ixt(_V0));
    }

    internal static unsafe std.adf** ixv(std.adf** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ixw(std.adm* _Al, std.adf** _Ptr, std.adf** _V0)
    {
        iyv(_Al, _Ptr, ixv(_V0));
    }

    internal static unsafe std.acn* ixy(std.acg* b, std.acn* g)
    {
        // Converts a mutable iterator into a const one on the same node. iza always yields null,
        // so the const iterator records no list.
        ivk(g, *(std.adf**)b, (std.adh*)iza((std._Iterator_base0*)b));
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ixz(std.acm* b, std.acm* _Right)
    {
        return !iyk(b, _Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iya(std.ach* b, mfxFrameAllocResponse* _Right)
    {
        // Predicate object: it holds an mfxFrameAllocResponse at offset 4 and asks isb whether
        // _Right matches it.
        return isb((WinRTCSDK.BaseFrameAllocator.IsSame*)b, (mfxFrameAllocResponse*)((nint)b + 4), _Right);
    }

    internal static unsafe std.aco* iyc(std.acj* b, std.aco* g)
    {
        ivj(g, *(std.ada**)b, (std.adc*)iza((std._Iterator_base0*)b));
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iyd(std.acl* b, std.acl* _Right)
    {
        return !iyn(b, _Right);
    }

    internal static unsafe mfxFrameAllocResponse* iye(std.aco* b)
    {
        return iyl((std.acl*)b);
    }

    internal static unsafe std.aco* iyf(std.aco* b)
    {
        iym((std.acl*)b);
        return b;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iyg(std.acn* b)
    {
        return iyi((std.acm*)b);
    }

    internal static unsafe std.acn* iyh(std.acn* b)
    {
        iyj((std.acm*)b);
        return b;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.UniqueResponse* iyi(std.acm* b)
    {
        return ivf(*(std.adf**)b);
    }

    internal static unsafe std.acm* iyj(std.acm* b)
    {
        *(std.adf**)b = *iuh(*(std.adf**)b);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iyk(std.acm* b, std.acm* _Right)
    {
        return *(std.adf**)b == *(std.adf**)_Right;
    }

    internal static unsafe mfxFrameAllocResponse* iyl(std.acl* b)
    {
        return iva(*(std.ada**)b);
    }

    internal static unsafe std.acl* iym(std.acl* b)
    {
        *(std.ada**)b = *ity(*(std.ada**)b);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iyn(std.acl* b, std.acl* _Right)
    {
        return *(std.ada**)b == *(std.ada**)_Right;
    }

    internal static unsafe void iyo(std.adj* b, mfxFrameAllocResponse* _Ptr, mfxFrameAllocResponse* _V0)
    {
        iyw((std.adl*)b, _Ptr, iwf(_V0));
    }

    internal static unsafe void iyp(std.adk* b, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Ptr, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _V0)
    {
        iyx((std.adm*)b, _Ptr, iwh(_V0));
    }

    /// <summary>
    /// Element destruction for these node and payload types does nothing, so destroying list
    /// elements runs no code before deallocation.
    /// </summary>
    internal static unsafe void iyq(std.adl* b, std.ada** _Ptr)
    {
    }

    internal static unsafe void iyr(std.adl* b, mfxFrameAllocResponse* _Ptr)
    {
    }

    internal static unsafe void iys(std.adm* b, std.adf** _Ptr)
    {
    }

    internal static unsafe void iyt(std.adm* b, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Ptr)
    {
    }

    internal static unsafe void iyw(std.adl* _Al, mfxFrameAllocResponse* _Ptr, mfxFrameAllocResponse* _V0)
    {
        iyy(_Al, _Ptr, iwf(_V0));
    }

    internal static unsafe void iyx(std.adm* _Al, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _Ptr, WinRTCSDK.BaseFrameAllocator.UniqueResponse* _V0)
    {
        iyz(_Al, _Ptr, iwh(_V0));
    }

    internal static unsafe std._Container_base0* iza(std._Iterator_base0* b)
    {
        // Always null, so iterators built through ixy or iyc carry no container.
        return null;
    }

    internal static unsafe IDirect3DDeviceManager9* izd(WinRTCSDK.D3DFrameAllocator* b)
    {
        // Reads the device manager held at offset 60 of the allocator without a null check; izy is
        // the checked reader.
        return izx((adz*)((nint)b + 60));
    }

    internal static _D3DFORMAT izg(uint fourcc)
    {
        // NV12, YV12 and P010 have no named member in the enum here, so the FourCC value itself is
        // cast to the format. The others map to named formats, and any unlisted code gives
        // D3DFMT_UNKNOWN.
        switch (fourcc)
        {
            case MfxFourccNv12:
                return (_D3DFORMAT)MfxFourccNv12;
            case MfxFourccYv12:
                return (_D3DFORMAT)MfxFourccYv12;
            case MfxFourccYuy2:
                return _D3DFORMAT.D3DFMT_YUY2;
            case MfxFourccRgb3:
                return _D3DFORMAT.D3DFMT_R8G8B8;
            case MfxFourccRgb4:
                return _D3DFORMAT.D3DFMT_A8R8G8B8;
            case MfxFourccP8:
                return _D3DFORMAT.D3DFMT_P8;
            case MfxFourccP010:
                return (_D3DFORMAT)MfxFourccP010;
            case MfxFourccA2Rgb10:
                return _D3DFORMAT.D3DFMT_A2R10G10B10;
            default:
                return _D3DFORMAT.D3DFMT_UNKNOWN;
        }
    }

    internal static unsafe mfxStatus izk(WinRTCSDK.D3DFrameAllocator* b, IDirect3DDeviceManager9* pManager)
    {
        // Stores the manager in the field at offset 60 through izu and reports success
        // unconditionally.
        izu((adz*)((nint)b + 60), pManager);
        return mfxStatus.MFX_ERR_NONE;
    }

    internal static unsafe mfxStatus izo(WinRTCSDK.D3DFrameAllocator* b, void* mid, void** handle)
    {
        // Both pointers are checked before anything is written. On success the handle is copied
        // from the first pointer-sized field of the memory id.
        if (mid == null || handle == null)
        {
            return mfxStatus.MFX_ERR_NULL_PTR;
        }
        WinRTCSDK.directxMemId* memId = (WinRTCSDK.directxMemId*)mid;
        *handle = *(void**)memId;
        return mfxStatus.MFX_ERR_NONE;
    }

    internal static unsafe mfxStatus izp(WinRTCSDK.D3DFrameAllocator* b, mfxFrameAllocRequest* request)
    {
        // The base check runs first and its error is returned unchanged.
        mfxStatus sts = isn((WinRTCSDK.BaseFrameAllocator*)b, request);
        if (sts != mfxStatus.MFX_ERR_NONE)
        {
            return sts;
        }
        // After that, only a request whose 16-bit field at offset 84 has a bit of mask 48 set is
        // accepted; every other request yields MFX_ERR_UNSUPPORTED.
        if ((*(ushort*)((nint)request + 84) & 48) != 0)
        {
            return mfxStatus.MFX_ERR_NONE;
        }
        return mfxStatus.MFX_ERR_UNSUPPORTED;
    }

    internal static int izq(int w, int h, _D3DFORMAT fmt)
    {
        // Byte size of one frame. Example: 640×480 NV12 gives 640 × 480 × 3 / 2 = 460800. The
        // multiply happens before the divide, in int, so large sizes can exceed the int range.
        if (fmt == (_D3DFORMAT)MfxFourccNv12 || fmt == (_D3DFORMAT)MfxFourccYv12)
        {
            return w * h * 3 / 2;
        }
        if (fmt == _D3DFORMAT.D3DFMT_YUY2)
        {
            // YUY2 uses 2 bytes per pixel: 640×480 gives 614400.
            return w * h * 2;
        }
        // Every other format, P8 included, is sized at 4 bytes per pixel: 640×480 gives 1228800.
        return w * h * 4;
    }

    internal static unsafe adz* izt(adz* b, int @null)
    {
        *(int*)b = 0;
        // The pointer is cleared first. Any nonzero argument raises the COM error, so only a zero
        // or null value constructs an empty holder.
        if (@null != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return b;
    }

    internal static unsafe adz* izv(adz* b, int @null)
    {
        // Assigning from an integer is accepted only for zero; the slot is then reset through izu
        // with null.
        if (@null != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return izu(b, null);
    }

    internal static unsafe void izw(adz* b)
    {
        jal(b);
    }

    internal static unsafe IDirect3DDeviceManager9* izx(adz* b)
    {
        return *(IDirect3DDeviceManager9**)b;
    }

    internal static unsafe IDirect3DDeviceManager9* izy(adz* b)
    {
        // Checked access: an empty holder raises the COM error instead of returning null.
        if (*(IDirect3DDeviceManager9**)b == null)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return *(IDirect3DDeviceManager9**)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool izz(adz* b)
    {
        return *(IDirect3DDeviceManager9**)b != null;
    }

    internal static unsafe aea* jaa(aea* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return b;
    }

    internal static unsafe void jab(aea* b)
    {
        jan(b);
    }

    internal static unsafe IDirectXVideoDecoderService* jac(aea* b)
    {
        return *(IDirectXVideoDecoderService**)b;
    }

    internal static unsafe IDirectXVideoDecoderService** jad(aea* b)
    {
        // Calls jan on the held pointer, then zeroes the slot before returning its address.
        // Whatever is written through that address lands in an empty slot.
        jan(b);
        *(int*)b = 0;
        return (IDirectXVideoDecoderService**)b;
    }

    internal static unsafe aeb* jae(aeb* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(unchecked((int)0x80004003));
        }
        return b;
    }

    internal static unsafe void jaf(aeb* b)
    {
        jao(b);
    }

    internal static unsafe IDirectXVideoProcessorService* jag(aeb* b)
    {
        return *(IDirectXVideoProcessorService**)b;
    }

    internal static unsafe IDirectXVideoProcessorService** jah(aeb* b)
    {
        // Same out-parameter pattern as jad, for the video processor service.
        jao(b);
        *(int*)b = 0;
        return (IDirectXVideoProcessorService**)b;
    }

    internal static unsafe WinRTCSDK.BaseFrameAllocator.aec* jai(WinRTCSDK.BaseFrameAllocator.aec* b, IDirect3DSurface9** ptr)
    {
        *(IDirect3DSurface9***)b = ptr;
        return b;
    }

    internal static unsafe void jaj(WinRTCSDK.BaseFrameAllocator.aec* b)
    {
        // Resetting with null hands the current array to rbg and leaves the holder empty.
        jap(b, null);
    }

    internal static unsafe IDirect3DSurface9** jak(WinRTCSDK.BaseFrameAllocator.aec* b)
    {
        return *(IDirect3DSurface9***)b;
    }

    internal static unsafe void jap(WinRTCSDK.BaseFrameAllocator.aec* b, IDirect3DSurface9** ptr)
    {
        // The old array is passed to rbg only when one is held, then the new pointer replaces it.
        if (*(IDirect3DSurface9***)b != null)
        {
            rbg(*(IDirect3DSurface9***)b);
        }
        *(IDirect3DSurface9***)b = ptr;
    }

    internal static unsafe int jaq(a.aed* _Dest, sbyte* _Format, sbyte* _Args)
    {
        // The destination is written as a 1024-byte buffer, so _Dest must be at least that large.
        return vsprintf_s((sbyte*)_Dest, 1024u, _Format, _Args);
    }

    internal static unsafe uint InterlockedExchangeSubtract(uint* Addend, uint Value)
    {
        // Subtracts by adding the negated value, which wraps the same way in two's complement.
        // Example: Addend 5 and Value 2 add -2, leaving 3 and returning the previous value, 5.
        return (uint)InterlockedExchangeAdd((int*)Addend, -(int)Value);
    }

    internal static unsafe uint InterlockedExchangeAdd(uint* Addend, uint Value)
    {
        return (uint)InterlockedExchangeAdd((int*)Addend, (int)Value);
    }

    internal static unsafe int jau(_EXCEPTION_POINTERS* pExceptionPtrs)
    {
        // Calls jat with the exception data, then returns 1, the SEH filter result that runs the
        // associated handler.
        jat(pExceptionPtrs);
        return 1;
    }

    internal static unsafe int jav(a.aej* _Dest, char* _Source)
    {
        // The destination is treated as 260 wide characters.
        return wcscpy_s((char*)_Dest, 260u, _Source);
    }

    internal static unsafe int jaw(a.aej* _Dest, char* _Source)
    {
        // Appends within the same 260-character capacity used by jav.
        return wcscat_s((char*)_Dest, 260u, _Source);
    }

    internal static unsafe char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        return rhp(_Str, _Ch);
    }

    internal static unsafe WinRTCSDK.IconData* jba(WinRTCSDK.IconData* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    internal static unsafe void jbb(WinRTCSDK.IconData* b)
    {
        // Frees the pixel buffer only when one was allocated.
        if (*(void**)b != null)
        {
            free(*(void**)b);
        }
    }

    internal static unsafe void jbc(WinRTCSDK.IconData* b, byte* icon, int w, int h)
    {
        // Any previous buffer is freed before the new size is stored, so repeated calls do not
        // keep old pixel buffers.
        if (*(void**)b != null)
        {
            free(*(void**)b);
        }
        *(int*)((nint)b + 4) = w;
        *(int*)((nint)b + 8) = h;
        *(void**)b = malloc((uint)(w * h * 4));
        // Copies 4 bytes per pixel: a 16×16 icon takes 16 × 16 × 4 = 1024 bytes. The same product,
        // computed in int, sizes both the allocation and the copy.
        memcpy(*(void**)b, (void*)icon, (uint)(w * h * 4));
    }
}
