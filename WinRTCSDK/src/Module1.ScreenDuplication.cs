/*
 * Holds the low-level helpers behind a DXGI screen-duplication object: a linked node tree, a
 * vector of 96-byte DXGIOutputInfo records, single-slot COM pointer wrappers, and a routine that
 * paints the mouse pointer into a captured 32-bit desktop image. The DXGIScreenDup object is
 * reached only through raw byte offsets. ReleaseScreenDup empties its pointer slots and output
 * vector, and ResetScreenDup runs that release before calling kee, kei and kem in turn, stopping
 * at the first negative result. Each wrapper keeps one 32-bit slot that is zero when empty, and
 * the checked getters raise a COM error instead of returning zero. DrawPointer handles the three
 * DXGI pointer shape types and uses BlendColor for per-pixel alpha.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Moves the node pointer stored in *b back by one position in place and returns b. There are
    /// three cases. If the current node's jzl flag is set, it jumps through that node's jzn link.
    /// If the node reached through jzm has a clear flag, it takes TreeMax of that subtree.
    /// Otherwise it climbs jzw links while the node is the jzm entry of the node above it.
    /// </summary>
    internal static unsafe global::std.TreeIterator* TreeIteratorDecrement(global::std.TreeIterator* b)
    {
        // Holds the node above during the climb. It is read after the loop, which always runs at
        // least once, so it is set by then.
        global::std._Tree_node* g;
        // A node with a nonzero jzl flag is handled first. Its jzn link is taken directly, with no
        // subtree walk.
        if ((*jzl(*(global::std._Tree_node**)b)) != 0)
            *(global::std._Tree_node**)b = *(global::std._Tree_node**)(jzn(*(global::std._Tree_node**)b));
        else if ((*jzl(*(global::std._Tree_node**)(jzm(*(global::std._Tree_node**)b)))) == 0)
            *(global::std._Tree_node**)b = TreeMax(*(global::std._Tree_node**)(jzm(*(global::std._Tree_node**)b)));
        else {
            // Each pass reads the jzw link of the current node. The climb continues only while
            // that upper node has a clear flag and the current node sits in its jzm slot.
            while (true) {
                g = *(global::std._Tree_node**)(jzw(*(global::std._Tree_node**)b));
                if ((*jzl(g)) == 0 && *(global::std._Tree_node**)b == *(global::std._Tree_node**)(jzm(g)))
                    *(global::std._Tree_node**)b = g;
                else
                    break;
            }
            // The current node here has a clear flag, having come from either the starting node or
            // a climbed one. The result therefore becomes the upper node at which the climb
            // stopped.
            if ((*jzl(*(global::std._Tree_node**)b)) == 0)
                *(global::std._Tree_node**)b = g;
        }
        var h = b;
        return h;
    }

    internal static unsafe global::std.TreeNodeAllocator* GetTreeNodeAllocator(global::std.TreeNodeAllocator* b)
    {
        return b;
    }

    /// <summary>
    /// Releases node storage with delete. The count argument is ignored, and only _Ptr is passed
    /// on.
    /// </summary>
    internal static unsafe void DeallocateTreeNode(global::std.TreeNodeAllocator* b, global::std._Tree_node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Obtains raw storage for _Count nodes through NewTreeNodes. A zero count yields null, and
    /// nothing is constructed in the returned memory.
    /// </summary>
    internal static unsafe global::std._Tree_node* AllocateTreeNodes(global::std.TreeNodeAllocator* b, uint _Count)
    {
        var g = NewTreeNodes(_Count, null);
        return g;
    }

    /// <summary>
    /// Follows jzn links from _Pnode for as long as the next node has a clear jzl flag. It returns
    /// the last node before a flagged one, so _Pnode must itself have a valid jzn link.
    /// </summary>
    internal static unsafe global::std._Tree_node* TreeMax(global::std._Tree_node* _Pnode)
    {
        while ((*jzl(*(global::std._Tree_node**)jzn(_Pnode))) == 0)
            _Pnode = *(global::std._Tree_node**)jzn(_Pnode);
        var b = _Pnode;
        return b;
    }

    /// <summary>
    /// Mirror of TreeMax that follows jzm links instead. It returns the last node reached before a
    /// node whose jzl flag is nonzero.
    /// </summary>
    internal static unsafe global::std._Tree_node* TreeMin(global::std._Tree_node* _Pnode)
    {
        while ((*jzl(*(global::std._Tree_node**)jzm(_Pnode))) == 0)
            _Pnode = *(global::std._Tree_node**)jzm(_Pnode);
        var b = _Pnode;
        return b;
    }

    /// <summary>
    /// Reinterprets the wrapper as the plain allocator and passes the kaw result of the source on
    /// to TreeNodeTraitsConstructEntry, which performs the construction through kdj.
    /// </summary>
    internal static unsafe void ConstructFormatTagEntry(global::std.TreeNodeAllocatorWrapper* b, global::std.FormatTagEntry* _Ptr, global::std.FormatTagEntrySource* _V0)
    {
        TreeNodeTraitsConstructEntry((global::std.TreeNodeAllocator*)b, _Ptr, kaw(_V0));
    }

    internal static unsafe global::std.FormatTagEntry* ForwardFormatTagEntry(global::std.FormatTagEntry* _Arg)
    {
        var b = _Arg;
        return b;
    }

    /// <summary>
    /// Always returns null. The argument is never read.
    /// </summary>
    internal static unsafe global::WinRTCSDK.VideoCaptureFormat* GetNullCaptureFormat(global::WinRTCSDK.VideoCaptureFormat* A_0)
    {
        global::WinRTCSDK.VideoCaptureFormat* b = null;
        return b;
    }

    /// <summary>
    /// Destruction chain: the traits and allocator layers end in DeleteCaptureFormat with a flag of
    /// 0. Only jtn runs on the object, and its storage is not freed here.
    /// </summary>
    internal static unsafe void DestroyCaptureFormat(global::std.CaptureFormatAllocatorWrapper* b, global::WinRTCSDK.VideoCaptureFormat* _Ptr)
    {
        CaptureFormatTraitsDestroy((global::std.CaptureFormatAllocator*)b, _Ptr);
    }

    /// <summary>
    /// Same chain for format-tag entries. It ends in DestructFormatTagEntry with no delete, so the
    /// storage stays allocated.
    /// </summary>
    internal static unsafe void DestroyFormatTagEntry(global::std.TreeNodeAllocatorWrapper* b, global::std.FormatTagEntry* _Ptr)
    {
        FormatTagEntryTraitsDestroy((global::std.TreeNodeAllocator*)b, _Ptr);
    }

    internal static unsafe global::std._Tree_node** ForwardTreeNodeRef(global::std._Tree_node** _Val)
    {
        var b = _Val;
        return b;
    }

    /// <summary>
    /// Constructs a node-pointer slot through kdq after passing the source through the identity
    /// forwarder.
    /// </summary>
    internal static unsafe void ConstructTreeNodeRef(global::std.TreeNodeAllocatorWrapper* b, global::std._Tree_node** _Ptr, global::std._Tree_node** _V0)
    {
        TreeNodeTraitsConstructRef((global::std.TreeNodeAllocator*)b, _Ptr, ForwardTreeNodeRefArg(_V0));
    }

    /// <summary>
    /// Ends in TreeNodeAllocatorDestroyRef, which is empty, so destroying a node-pointer slot
    /// performs no work.
    /// </summary>
    internal static unsafe void DestroyTreeNodeRef(global::std.TreeNodeAllocatorWrapper* b, global::std._Tree_node** _Ptr)
    {
        TreeNodeTraitsDestroyRef((global::std.TreeNodeAllocator*)b, _Ptr);
    }

    /// <summary>
    /// Allocates raw storage for _Count nodes of 32 bytes each. A zero count skips allocation and
    /// returns null without any error call.
    /// </summary>
    internal static unsafe global::std._Tree_node* NewTreeNodes(uint _Count, global::std._Tree_node* __unnamed001)
    {
        void* b = null;
        if (_Count != 0u) {
            // The bound keeps the byte count inside 32 bits. For example, 134217727 times 32 is
            // 4294967264, but 134217728 times 32 would wrap to 0, so larger counts never reach
            // @new.
            if (134217727u >= _Count)
                b = @new(_Count * 32u);

            // Reached when the count was over the bound or @new returned null. rbd is called in
            // both cases.
            if (b == null)
                rbd();
        }

        var g = (global::std._Tree_node*)b;
        return g;
    }

    /// <summary>
    /// Rotates around _Wherenode using its jzn node g. _Wherenode takes over g's jzm subtree, g
    /// takes _Wherenode's place under its jzw node or as the stored top node at jzk(b), and
    /// _Wherenode becomes g's jzm entry.
    /// </summary>
    internal static unsafe void TreeRotateLeft(global::std.TreeVal* b, global::std._Tree_node* _Wherenode)
    {
        // g must be a real node, because its jzm and jzw links are rewritten below.
        var g = *(global::std._Tree_node**)jzn(_Wherenode);
        *(global::std._Tree_node**)jzn(_Wherenode) = *(global::std._Tree_node**)jzm(g);
        // A moved subtree whose jzl flag is set is not re-linked, so flagged nodes never get their
        // jzw link changed by the rotation.
        if (((*jzl(*(global::std._Tree_node**)jzm(g))) == 0))
            *(global::std._Tree_node**)jzw(*(global::std._Tree_node**)jzm(g)) = _Wherenode;

        *(global::std._Tree_node**)jzw(g) = *(global::std._Tree_node**)jzw(_Wherenode);
        // If _Wherenode was the node stored at jzk(b), g replaces it there. Otherwise g is written
        // into whichever of the upper node's jzm or jzn slots held _Wherenode.
        if (((global::std._Tree_node*)_Wherenode == (global::std._Tree_node*)*(global::std._Tree_node**)jzk(b)))
            *(global::std._Tree_node**)jzk(b) = g;
        else if (((global::std._Tree_node*)_Wherenode == (global::std._Tree_node*)*(global::std._Tree_node**)jzm(*(global::std._Tree_node**)jzw(_Wherenode))))
            *(global::std._Tree_node**)jzm(*(global::std._Tree_node**)jzw(_Wherenode)) = g;
        else
            *(global::std._Tree_node**)jzn(*(global::std._Tree_node**)jzw(_Wherenode)) = g;

        *(global::std._Tree_node**)jzm(g) = _Wherenode;
        *(global::std._Tree_node**)jzw(_Wherenode) = g;
    }

    /// <summary>
    /// Mirror image of TreeRotateLeft: jzm and jzn swap roles. g is taken from jzm, g's jzn subtree
    /// moves under _Wherenode, and _Wherenode becomes g's jzn entry.
    /// </summary>
    internal static unsafe void TreeRotateRight(global::std.TreeVal* b, global::std._Tree_node* _Wherenode)
    {
        var g = *(global::std._Tree_node**)jzm(_Wherenode);
        *(global::std._Tree_node**)jzm(_Wherenode) = *(global::std._Tree_node**)jzn(g);
        if (((*jzl(*(global::std._Tree_node**)jzn(g))) == 0))
            *(global::std._Tree_node**)jzw(*(global::std._Tree_node**)jzn(g)) = _Wherenode;

        *(global::std._Tree_node**)jzw(g) = *(global::std._Tree_node**)jzw(_Wherenode);
        // Updates the stored top node or the matching slot of the upper node, so that g ends up
        // wherever _Wherenode used to hang.
        if (((global::std._Tree_node*)_Wherenode == (global::std._Tree_node*)*(global::std._Tree_node**)jzk(b)))
            *(global::std._Tree_node**)jzk(b) = g;
        else if (((global::std._Tree_node*)_Wherenode == (global::std._Tree_node*)*(global::std._Tree_node**)jzn(*(global::std._Tree_node**)jzw(_Wherenode))))
            *(global::std._Tree_node**)jzn(*(global::std._Tree_node**)jzw(_Wherenode)) = g;
        else
            *(global::std._Tree_node**)jzm(*(global::std._Tree_node**)jzw(_Wherenode)) = g;

        *(global::std._Tree_node**)jzn(g) = _Wherenode;
        *(global::std._Tree_node**)jzw(_Wherenode) = g;
    }

    /// <summary>
    /// Initializes the storage by handing it to kbr as a pair and returns the same pointer.
    /// </summary>
    internal static unsafe global::std.TreeStorage* InitTreeStorage(global::std.TreeStorage* b)
    {
        kbr((global::std.TreeStoragePair*)b);
        var g = b;
        return g;
    }

    /// <summary>
    /// The max-size chain always returns 134217727. This is the same bound NewTreeNodes checks
    /// before multiplying by 32.
    /// </summary>
    internal static unsafe uint TreeNodeAllocatorWrapperMaxSize(global::std.TreeNodeAllocatorWrapper* b)
    {
        var g = TreeNodeTraitsMaxSize((global::std.TreeNodeAllocator*)b);
        return g;
    }

    internal static unsafe uint TreeNodeTraitsMaxSize(global::std.TreeNodeAllocator* _Al)
    {
        var b = TreeNodeAllocatorMaxSize(_Al);
        return b;
    }

    internal static unsafe uint TreeNodeAllocatorMaxSize(global::std.TreeNodeAllocator* b)
    {
        var g = 134217727u;
        return g;
    }

    /// <summary>
    /// Builds the entry at _Ptr through kdj, using the kaw view of the source.
    /// </summary>
    internal static unsafe void TreeNodeTraitsConstructEntry(global::std.TreeNodeAllocator* _Al, global::std.FormatTagEntry* _Ptr, global::std.FormatTagEntrySource* _V0)
    {
        kdj(_Al, _Ptr, kaw(_V0));
    }

    /// <summary>
    /// Returns _Node unchanged. The tree and entry arguments are ignored.
    /// </summary>
    internal static unsafe global::std._Tree_node* GetTreeKeyNode(global::std.TreeVal* b, global::std._Tree_node* _Node, global::std.FormatTagEntry* __unnamed001)
    {
        var g = _Node;
        return g;
    }

    /// <summary>
    /// Copy-constructs a capture format at _Ptr through kdw.
    /// </summary>
    internal static unsafe void ConstructCaptureFormat(global::std.CaptureFormatAllocatorWrapper* b, global::WinRTCSDK.VideoCaptureFormat* _Ptr, global::WinRTCSDK.VideoCaptureFormat* _V0)
    {
        CaptureFormatTraitsConstruct((global::std.CaptureFormatAllocator*)b, _Ptr, ForwardCaptureFormat(_V0));
    }

    internal static unsafe void CaptureFormatTraitsDestroy(global::std.CaptureFormatAllocator* _Al, global::WinRTCSDK.VideoCaptureFormat* _Ptr)
    {
        CaptureFormatAllocatorDestroy(_Al, _Ptr);
    }

    internal static unsafe void FormatTagEntryTraitsDestroy(global::std.TreeNodeAllocator* _Al, global::std.FormatTagEntry* _Ptr)
    {
        FormatTagEntryAllocatorDestroy(_Al, _Ptr);
    }

    internal static unsafe global::std._Tree_node** ForwardTreeNodeRefArg(global::std._Tree_node** _Arg)
    {
        var b = _Arg;
        return b;
    }

    internal static unsafe void TreeNodeTraitsConstructRef(global::std.TreeNodeAllocator* _Al, global::std._Tree_node** _Ptr, global::std._Tree_node** _V0)
    {
        kdq(_Al, _Ptr, ForwardTreeNodeRefArg(_V0));
    }

    internal static unsafe void TreeNodeTraitsDestroyRef(global::std.TreeNodeAllocator* _Al, global::std._Tree_node** _Ptr)
    {
        TreeNodeAllocatorDestroyRef(_Al, _Ptr);
    }

    internal static unsafe global::std.TreeStorage* ForwardTreeStorage(global::std.TreeStorage* _Arg)
    {
        var b = _Arg;
        return b;
    }

    internal static unsafe global::std.TreeStorage* MoveTreeStorage(global::std.TreeStorage* _Arg)
    {
        var b = _Arg;
        return b;
    }

    internal static unsafe global::WinRTCSDK.VideoCaptureFormat* ForwardCaptureFormat(global::WinRTCSDK.VideoCaptureFormat* _Arg)
    {
        var b = _Arg;
        return b;
    }

    internal static unsafe void CaptureFormatTraitsConstruct(global::std.CaptureFormatAllocator* _Al, global::WinRTCSDK.VideoCaptureFormat* _Ptr, global::WinRTCSDK.VideoCaptureFormat* _V0)
    {
        kdw(_Al, _Ptr, ForwardCaptureFormat(_V0));
    }

    /// <summary>
    /// Passes 0 as the flag, so DeleteCaptureFormat runs only jtn and never calls delete.
    /// </summary>
    internal static unsafe void CaptureFormatAllocatorDestroy(global::std.CaptureFormatAllocator* b, global::WinRTCSDK.VideoCaptureFormat* _Ptr)
    {
        DeleteCaptureFormat(_Ptr, 0u);
    }

    /// <summary>
    /// Passes 0 as the flag, so only the entry's destructor step runs.
    /// </summary>
    internal static unsafe void FormatTagEntryAllocatorDestroy(global::std.TreeNodeAllocator* b, global::std.FormatTagEntry* _Ptr)
    {
        DeleteFormatTagEntry(_Ptr, 0u);
    }

    /// <summary>
    /// Intentionally empty: a node-pointer slot has nothing to destroy.
    /// </summary>
    internal static unsafe void TreeNodeAllocatorDestroyRef(global::std.TreeNodeAllocator* b, global::std._Tree_node** _Ptr)
    {
    }

    /// <summary>
    /// Runs jtn on the object, then frees it with delete only when bit 0 of A_0 is set. It returns
    /// the same address in both cases, so callers passing 0 keep ownership of the memory.
    /// </summary>
    internal static unsafe void* DeleteCaptureFormat(global::WinRTCSDK.VideoCaptureFormat* b, uint A_0)
    {
        jtn(b);
        if ((A_0 & 1u) != 0u)
            delete(b);

        var g = (void*)b;
        return g;
    }

    /// <summary>
    /// Same pattern for format-tag entries: destruct first, and delete only when bit 0 of A_0 is
    /// set.
    /// </summary>
    internal static unsafe void* DeleteFormatTagEntry(global::std.FormatTagEntry* b, uint A_0)
    {
        DestructFormatTagEntry(b);
        if ((A_0 & 1u) != 0u)
            delete(b);

        var g = (void*)b;
        return g;
    }

    /// <summary>
    /// The entry keeps a 4-byte field at offset 0 and a FormatTagValue at offset 4. Only the value
    /// part needs jxz.
    /// </summary>
    internal static unsafe void DestructFormatTagEntry(global::std.FormatTagEntry* b)
    {
        jxz((global::std.FormatTagValue*)((byte*)b + 4));
    }

    /// <summary>
    /// Copies the leading int from the kau view of _Right, then copies the value at offset 4
    /// through jxy. The third argument is unused, and b is returned.
    /// </summary>
    internal static unsafe global::std.FormatTagEntry* CopyFormatTagEntry(global::std.FormatTagEntry* b, global::std.FormatTagEntrySource* _Right, void** __unnamed001)
    {
        *(int*)b = *(int*)kau((global::WinRTCSDK.CapFmtTag*)_Right);
        jxy((global::std.FormatTagValue*)((byte*)b + 4), kav((global::std.FormatTagValue*)((byte*)_Right + 4)));
        return b;
    }

    /// <summary>
    /// Scans at most _N chars from _S and returns a pointer to the first one equal to _C. It
    /// returns null when none matches or when _N is 0.
    /// </summary>
    internal static unsafe char* wmemchr(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        for (; 0u < _N; _N--, _S++) {
            if (((*(ushort*)_S) == _C)) {
                var c = _S;
                return c;
            }
        }

        var b = (char*)null;
        return b;
    }

    /// <summary>
    /// Maps a Win32 code to an HRESULT using the usual layout: severity bit set, facility 7, code
    /// in the low 16 bits. Values that are zero or negative as int pass through unchanged.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint g;
        // For example, x = 5 gives 0x80070005. A value with the top bit already set counts as
        // negative here and is returned as is.
        if ((int)x <= 0)
            g = x;
        else
            g = ((x & 65535u) | 458752u) | 2147483648u;

        var b = (int)g;
        return b;
    }

    /// <summary>
    /// Delegates to labs.
    /// </summary>
    internal static int abs(int _X)
    {
        var b = labs(_X);
        return b;
    }

    /// <summary>
    /// Clears every resource held by the duplication object. The pointer slots at offsets 28, 88,
    /// 92, 32 and 36 are reset, and the output vector at 16 is emptied. It always returns 0, so
    /// repeated calls are harmless at this level.
    /// </summary>
    internal static unsafe int ReleaseScreenDup(global::WinRTCSDK.DXGIScreenDup* b)
    {
        AssignOutputDuplicationPtr((global::OutputDuplicationPtr*)((byte*)b + 28), 0);
        AssignD3D11Texture2DPtr((global::D3D11Texture2DPtr*)((byte*)b + 88), 0);
        AssignD3D11Texture2DPtr((global::D3D11Texture2DPtr*)((byte*)b + 92), 0);
        AssignD3D11DevicePtr((global::D3D11DevicePtr*)((byte*)b + 32), 0);
        AssignD3D11DeviceContextPtr((global::D3D11DeviceContextPtr*)((byte*)b + 36), 0);
        ClearOutputInfoVector((global::std.OutputInfoVector*)((byte*)b + 16));
        // The int at offset 128 is passed to rbg only when nonzero. Afterwards both it and the int
        // at 132 are zeroed, so a second release skips this step.
        if ((*(int*)((byte*)b + 128)) != 0) {
            rbg(*(int*)((byte*)b + 128));
            *(int*)((byte*)b + 128) = 0;
            *(int*)((byte*)b + 132) = 0;
        }

        var g = 0;
        return g;
    }

    /// <summary>
    /// Returns 1 when the output vector at offset 16 holds at least one record, and 0 otherwise.
    /// </summary>
    internal static unsafe int HasScreenDupOutputs(global::WinRTCSDK.DXGIScreenDup* b)
    {
        int h;
        if (OutputInfoVectorSize((global::std.OutputInfoVector*)((byte*)b + 16)) > 0u)
            h = 1;
        else
            h = 0;

        var g = h;
        return g;
    }

    /// <summary>
    /// Returns whatever kei returns for the object.
    /// </summary>
    internal static unsafe int StartScreenDup(global::WinRTCSDK.DXGIScreenDup* b)
    {
        var g = kei(b);
        return g;
    }

    /// <summary>
    /// Nulls the duplication pointer slot at offset 92 inside a 96-byte output record. No other
    /// field is touched.
    /// </summary>
    internal static unsafe global::WinRTCSDK.DXGIOutputInfo* InitOutputInfo(global::WinRTCSDK.DXGIOutputInfo* b)
    {
        InitOutputDuplicationPtr((global::OutputDuplicationPtr*)((byte*)b + 92));
        return b;
    }

    /// <summary>
    /// Releases only the duplication pointer at offset 92 of the record.
    /// </summary>
    internal static unsafe void ReleaseOutputInfo(global::WinRTCSDK.DXGIOutputInfo* b)
    {
        ReleaseOutputDuplicationPtr((global::OutputDuplicationPtr*)((byte*)b + 92));
    }

    /// <summary>
    /// Rebuilds the object from scratch: release, then kee, kei and kem. Each step runs only if the
    /// previous result was not negative, so the first failure code is returned.
    /// </summary>
    internal static unsafe int ResetScreenDup(global::WinRTCSDK.DXGIScreenDup* b)
    {
        ReleaseScreenDup(b);
        var g = kee(b);
        if (g >= 0)
            g = kei(b);
        if (g >= 0)
            g = kem(b, *(global::tagRECT*)b);
        // Positive success codes are collapsed to 0. The caller therefore sees either 0 or a
        // negative failure code.
        if (g > 0)
            g = 0;
        return g;
    }

    /// <summary>
    /// Mixes two packed 32-bit pixels with weight alpha, from 0 to 256, given to color2. Bytes 0
    /// and 2 are processed together under mask 0x00FF00FF and byte 1 under 0xFF00. The top byte of
    /// the result is always 0.
    /// </summary>
    internal static uint BlendColor(uint color1, uint color2, uint alpha)
    {
        uint b, g, h, l;
        // A factor of at most 256 times a byte of at most 255 stays below 65536. So the two
        // products packed under one mask never spill into each other before the shift right by 8.
        var m = ((256u - alpha) * (color1 & 16711935u)) >> 8;
        l = ((alpha * (color2 & 16711935u)) >> 8);
        h = (((256u - alpha) * (color1 & 65280u)) >> 8);
        g = ((alpha * (color2 & 65280u)) >> 8);
        // With alpha 0 the result is color1 without its top byte. With alpha 128 each byte becomes
        // about the average, for example 0x00 and 0xFF give 0x7F.
        b = (((m & 16711935u) + (l & 16711935u)) + ((h & 65280u) + (g & 65280u)));
        return b;
    }

    /// <summary>
    /// Draws a pointer shape of the given DXGI type onto a 32-bit desktop image at (ptrPosX,
    /// ptrPosY). Pixels past the right or bottom edge are skipped, and the image is modified in
    /// place. It always returns 0.
    /// </summary>
    internal static unsafe int DrawPointer(global::WinRTCSDK.DXGIScreenDup* b, byte* deskImage, int deskWidth, int stride, int deskHeight, DXGI_OUTDUPL_POINTER_SHAPE_TYPE ptrType, byte* ptrData, int ptrWidth, int ptrStride, int ptrHeight, int ptrPosX, int ptrPosY)
    {
        int g, h;
        uint l;
        byte m;
        int p, r;
        uint s;
        int t, w;
        uint x;
        var y = (uint*)deskImage;
        // Desktop row pitch in pixels, since stride is in bytes and each pixel is 4 bytes.
        var z = (uint)stride / 4u;
        var @as = (uint*)ptrData;
        // s and x are source column and row offsets into the shape data. Both stay 0 throughout.
        s = 0u;
        x = 0u;
        // The position is clamped into the image so that indexing starts inside it. The shape can
        // still extend past the right and bottom edges, which the loops then skip.
        if ((ptrPosX) < 0)
            ptrPosX = 0;

        if ((ptrPosY) < 0)
            ptrPosY = 0;

        if ((ptrPosX) > (deskWidth - 1))
            ptrPosX = deskWidth - 1;

        if ((ptrPosY) > (deskHeight - 1))
            ptrPosY = deskHeight - 1;

        uint cb, cp;
        int @do;
        uint fr, hr, id, @if, @in, @is;
        byte oh, on;
        switch (ptrType) {
        // A monochrome shape is 1 bit per pixel with two stacked halves: the top half is the AND
        // mask and the bottom half is the XOR mask. Only ptrHeight/2 rows are drawn.
        case DXGI_OUTDUPL_POINTER_SHAPE_TYPE.DXGI_OUTDUPL_POINTER_SHAPE_TYPE_MONOCHROME:
            for (r = 0; r < (ptrHeight / 2); r++) {
                if ((r + ptrPosY) >= deskHeight)
                    continue;

                // Bits are read most significant first, so the mask starts at 128, shifted by s
                // modulo 8.
                m = 128;
                m = (byte)(m >> (int)(s % 8u));
                for (p = 0; p < ptrWidth; p++) {
                    if ((p + ptrPosX) >= deskWidth)
                        continue;

                    // The same bit position is read from the AND row and from the XOR row, which
                    // lies ptrHeight/2 rows lower. Both use ptrStride bytes per row.
                    on = (byte)(ptrData[(int)(((uint)(p + (int)s)) / 8u) + ((r + (int)x)) * ptrStride] & m);
                    oh = (byte)(ptrData[(int)(((uint)(p + (int)s)) / 8u) + ((r + (int)x + (ptrHeight / 2))) * ptrStride] & m);
                    int ow;
                    // An AND bit of 1 keeps the whole desktop pixel, while 0 keeps only its top
                    // byte. An XOR bit of 1 then flips the low 24 bits.
                    if (on != 0)
                        ow = -1;
                    else
                        ow = -16777216;

                    @is = (uint)ow;
                    int pp;
                    if (oh != 0)
                        pp = 16777215;
                    else
                        pp = 0;

                    @in = (uint)pp;
                    l = (((uint)(r + ptrPosY)) * z + (uint)p + (uint)ptrPosX);
                    // & binds tighter than ^, so this is (pixel AND andMask) XOR xorMask. With AND
                    // 0 and XOR 1, the low 24 bits become all ones.
                    @if = y[l] & @is ^ @in;
                    y[l] = @if;
                    // After each written pixel the mask shifts right, wrapping from 1 back to 128
                    // when moving to the next byte.
                    if (m == 1)
                        m = 128;
                    else
                        m = (byte)(m >> 1);
                }
            }
            break;
        // A color shape is full 32-bit pixels whose top byte is used as the blend weight.
        case DXGI_OUTDUPL_POINTER_SHAPE_TYPE.DXGI_OUTDUPL_POINTER_SHAPE_TYPE_COLOR:
            for (w = 0; w < ptrHeight; w++) {
                if ((w + ptrPosY) >= deskHeight)
                    continue;

                for (t = 0; t < ptrWidth; t++) {
                    if ((t + ptrPosX) >= deskWidth)
                        continue;

                    l = (((uint)(w + ptrPosY)) * z + (uint)t + (uint)ptrPosX);
                    hr = y[l];
                    cb = @as[t + (int)s + ((w + (int)x)) * (int)(((uint)ptrStride) / 4u)];
                    // The weight is the shape pixel's top byte, from 0 to 255. 0 leaves the
                    // desktop pixel's low bytes unchanged, and 255 gives almost pure pointer
                    // color.
                    fr = (((cb & 4278190080u) >> 24) & 255u);
                    y[l] = BlendColor(hr, cb, fr);
                }
            }
            break;
        // A masked-color shape uses the top byte as a flag, and the written pixel always gets top
        // byte 0xFF.
        case DXGI_OUTDUPL_POINTER_SHAPE_TYPE.DXGI_OUTDUPL_POINTER_SHAPE_TYPE_MASKED_COLOR:
            for (h = 0; h < ptrHeight; h++) {
                if ((h + ptrPosY) >= deskHeight)
                    continue;

                for (g = 0; g < ptrWidth; g++) {
                    if ((g + ptrPosX) >= deskWidth)
                        continue;

                    l = (((uint)(h + ptrPosY)) * z + (uint)g + (uint)ptrPosX);
                    id = @as[g + (int)s + ((h + (int)x)) * (int)(((uint)ptrStride) / 4u)] & 4278190080u;
                    // A nonzero flag XORs the shape pixel into the desktop pixel. A zero flag
                    // replaces the desktop pixel with the shape pixel.
                    if (id != 0u)
                        cp = (y[l] ^ @as[g + (int)s + ((h + (int)x)) * (int)(((uint)ptrStride) / 4u)]) | 4278190080u;
                    else
                        cp = @as[g + (int)s + ((h + (int)x)) * (int)(((uint)ptrStride) / 4u)] | 4278190080u;

                    y[l] = cp;
                }
            }
            break;
        }

        @do = 0;
        return @do;
    }

    /// <summary>
    /// Sets the slot to zero, which is the empty state every getter checks.
    /// </summary>
    internal static unsafe global::OutputDuplicationPtr* InitOutputDuplicationPtr(global::OutputDuplicationPtr* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe global::OutputDuplicationPtr* InitOutputDuplicationPtr(global::OutputDuplicationPtr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    /// <summary>
    /// Assigns from another wrapper by passing its raw slot value to kgy.
    /// </summary>
    internal static unsafe global::OutputDuplicationPtr* AssignOutputDuplicationPtr(global::OutputDuplicationPtr* b, global::OutputDuplicationPtr* cp)
    {
        var g = kgy(b, *(int*)cp);
        return g;
    }

    internal static unsafe global::OutputDuplicationPtr* AssignOutputDuplicationPtr(global::OutputDuplicationPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = kgy(b, 0);
        return g;
    }

    internal static unsafe void ReleaseOutputDuplicationPtr(global::OutputDuplicationPtr* b)
    {
        kgz(b);
    }

    /// <summary>
    /// Releases the current pointer through kgz and zeroes the slot. It then returns the slot's
    /// address, so an out-parameter API can fill it without leaking the old value.
    /// </summary>
    internal static unsafe IDXGIOutputDuplication** GetOutputDuplicationAddress(global::OutputDuplicationPtr* b)
    {
        kgz(b);
        *(int*)b = 0;
        var g = (IDXGIOutputDuplication**)b;
        return g;
    }

    /// <summary>
    /// Returns the stored pointer, raising a COM error when the slot is zero.
    /// </summary>
    internal static unsafe IDXGIOutputDuplication* GetOutputDuplication(global::OutputDuplicationPtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIOutputDuplication**)b;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsOutputDuplicationNull(global::OutputDuplicationPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        int h;
        if ((*(int*)b) == 0)
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    /// <summary>
    /// Delegates to khd.
    /// </summary>
    internal static unsafe void TidyOutputInfoVector(global::std.OutputInfoVector* b)
    {
        khd(b);
    }

    /// <summary>
    /// Offsets 0, 4 and 8 hold the start, the end of the used part and the end of the storage. The
    /// size is the byte distance divided by the 96-byte record size, so 192 bytes means 2 records.
    /// </summary>
    internal static unsafe uint OutputInfoVectorSize(global::std.OutputInfoVector* b)
    {
        var g = (uint)((*(int*)((byte*)b + 4) - *(int*)b) / 96);
        return g;
    }

    /// <summary>
    /// Returns the record at _Pos by pointer arithmetic alone. The index is not checked, so it must
    /// be below the size.
    /// </summary>
    internal static unsafe global::WinRTCSDK.DXGIOutputInfo* OutputInfoVectorAt(global::std.OutputInfoVector* b, uint _Pos)
    {
        var g = (global::WinRTCSDK.DXGIOutputInfo*)(*(byte**)b + (_Pos * 96u));
        return g;
    }

    /// <summary>
    /// Destroys the used records through kha and resets the end pointer to the start. The storage
    /// end at offset 8 is kept, so the capacity is unchanged.
    /// </summary>
    internal static unsafe void ClearOutputInfoVector(global::std.OutputInfoVector* b)
    {
        raw((global::std._Container_base0*)b);
        kha(b, *(int*)b, *(int*)((byte*)b + 4));
        *(int*)((byte*)b + 4) = *(int*)b;
    }

    internal static unsafe global::D3D11DevicePtr* InitD3D11DevicePtr(global::D3D11DevicePtr* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe global::D3D11DevicePtr* AssignD3D11DevicePtr(global::D3D11DevicePtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = khi(b, 0);
        return g;
    }

    internal static unsafe void ReleaseD3D11DevicePtr(global::D3D11DevicePtr* b)
    {
        khj(b);
    }

    /// <summary>
    /// Returns the raw device pointer without the empty check, so it may be null.
    /// </summary>
    internal static unsafe ID3D11Device* GetD3D11DeviceUnchecked(global::D3D11DevicePtr* b)
    {
        var g = *(ID3D11Device**)b;
        return g;
    }

    /// <summary>
    /// Releases through khj and zeroes the slot before exposing its address, which avoids leaking
    /// the old device.
    /// </summary>
    internal static unsafe ID3D11Device** GetD3D11DeviceAddress(global::D3D11DevicePtr* b)
    {
        khj(b);
        *(int*)b = 0;
        var g = (ID3D11Device**)b;
        return g;
    }

    /// <summary>
    /// Checked device getter: raises a COM error on an empty slot.
    /// </summary>
    internal static unsafe ID3D11Device* GetD3D11Device(global::D3D11DevicePtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(ID3D11Device**)b;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsD3D11DeviceNull(global::D3D11DevicePtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        int h;
        if ((*(int*)b) == 0)
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    internal static unsafe global::D3D11DeviceContextPtr* InitD3D11DeviceContextPtr(global::D3D11DeviceContextPtr* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe global::D3D11DeviceContextPtr* AssignD3D11DeviceContextPtr(global::D3D11DeviceContextPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = khk(b, 0);
        return g;
    }

    internal static unsafe void ReleaseD3D11DeviceContextPtr(global::D3D11DeviceContextPtr* b)
    {
        khl(b);
    }

    /// <summary>
    /// Releases through khl, zeroes the slot and returns its address for an out-parameter.
    /// </summary>
    internal static unsafe ID3D11DeviceContext** GetD3D11DeviceContextAddress(global::D3D11DeviceContextPtr* b)
    {
        khl(b);
        *(int*)b = 0;
        var g = (ID3D11DeviceContext**)b;
        return g;
    }

    internal static unsafe ID3D11DeviceContext* GetD3D11DeviceContext(global::D3D11DeviceContextPtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(ID3D11DeviceContext**)b;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsD3D11DeviceContextNull(global::D3D11DeviceContextPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        int h;
        if ((*(int*)b) == 0)
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    internal static unsafe global::D3D11Texture2DPtr* InitD3D11Texture2DPtr(global::D3D11Texture2DPtr* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static unsafe global::D3D11Texture2DPtr* AssignD3D11Texture2DPtr(global::D3D11Texture2DPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = khm(b, 0);
        return g;
    }

    internal static unsafe void ReleaseD3D11Texture2DPtr(global::D3D11Texture2DPtr* b)
    {
        khn(b);
    }

    /// <summary>
    /// Returns the raw texture pointer without checking for empty.
    /// </summary>
    internal static unsafe ID3D11Texture2D* GetD3D11Texture2DUnchecked(global::D3D11Texture2DPtr* b)
    {
        var g = *(ID3D11Texture2D**)b;
        return g;
    }

    /// <summary>
    /// Releases through khn and zeroes the slot before returning its address.
    /// </summary>
    internal static unsafe ID3D11Texture2D** GetD3D11Texture2DAddress(global::D3D11Texture2DPtr* b)
    {
        khn(b);
        *(int*)b = 0;
        var g = (ID3D11Texture2D**)b;
        return g;
    }

    internal static unsafe ID3D11Texture2D* GetD3D11Texture2D(global::D3D11Texture2DPtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(ID3D11Texture2D**)b;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasD3D11Texture2D(global::D3D11Texture2DPtr* b)
    {
        int h;
        if ((*(int*)b) != 0)
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsD3D11Texture2DNull(global::D3D11Texture2DPtr* b, int @null)
    {
        if (@null != 0)
            _com_issue_error(-2147467261);

        int h;
        if ((*(int*)b) == 0)
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsD3D11Texture2DNotNull(global::D3D11Texture2DPtr* b, int @null)
    {
        int h;
        if (!IsD3D11Texture2DNull(b, @null))
            h = 1;
        else
            h = 0;

        var g = h != 0;
        return g;
    }

    internal static unsafe global::DXGIDevicePtr* InitDXGIDevicePtr(global::DXGIDevicePtr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    internal static unsafe void ReleaseDXGIDevicePtr(global::DXGIDevicePtr* b)
    {
        kho(b);
    }

    /// <summary>
    /// Releases through kho, then zeroes the slot so the address can be filled by an out-parameter.
    /// </summary>
    internal static unsafe IDXGIDevice** GetDXGIDeviceAddress(global::DXGIDevicePtr* b)
    {
        kho(b);
        *(int*)b = 0;
        var g = (IDXGIDevice**)b;
        return g;
    }

    internal static unsafe IDXGIDevice* GetDXGIDevice(global::DXGIDevicePtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIDevice**)b;
        return g;
    }

    internal static unsafe global::DXGIAdapterPtr* InitDXGIAdapterPtr(global::DXGIAdapterPtr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    internal static unsafe void ReleaseDXGIAdapterPtr(global::DXGIAdapterPtr* b)
    {
        khp(b);
    }

    /// <summary>
    /// Releases through khp, then zeroes and returns the slot's address.
    /// </summary>
    internal static unsafe IDXGIAdapter** GetDXGIAdapterAddress(global::DXGIAdapterPtr* b)
    {
        khp(b);
        *(int*)b = 0;
        var g = (IDXGIAdapter**)b;
        return g;
    }

    internal static unsafe IDXGIAdapter* GetDXGIAdapter(global::DXGIAdapterPtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIAdapter**)b;
        return g;
    }

    internal static unsafe global::DXGIOutputPtr* InitDXGIOutputPtr(global::DXGIOutputPtr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    internal static unsafe void ReleaseDXGIOutputPtr(global::DXGIOutputPtr* b)
    {
        khq(b);
    }

    /// <summary>
    /// Releases through khq, then zeroes and returns the slot's address.
    /// </summary>
    internal static unsafe IDXGIOutput** GetDXGIOutputAddress(global::DXGIOutputPtr* b)
    {
        khq(b);
        *(int*)b = 0;
        var g = (IDXGIOutput**)b;
        return g;
    }

    internal static unsafe IDXGIOutput* GetDXGIOutput(global::DXGIOutputPtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIOutput**)b;
        return g;
    }

    internal static unsafe global::DXGIOutput1Ptr* InitDXGIOutput1Ptr(global::DXGIOutput1Ptr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    internal static unsafe void ReleaseDXGIOutput1Ptr(global::DXGIOutput1Ptr* b)
    {
        khr(b);
    }

    /// <summary>
    /// Releases through khr, then zeroes and returns the slot's address.
    /// </summary>
    internal static unsafe IDXGIOutput1** GetDXGIOutput1Address(global::DXGIOutput1Ptr* b)
    {
        khr(b);
        *(int*)b = 0;
        var g = (IDXGIOutput1**)b;
        return g;
    }

    internal static unsafe IDXGIOutput1* GetDXGIOutput1(global::DXGIOutput1Ptr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIOutput1**)b;
        return g;
    }

    internal static unsafe global::DXGIResourcePtr* InitDXGIResourcePtr(global::DXGIResourcePtr* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
            _com_issue_error(-2147467261);

        var g = b;
        return g;
    }

    internal static unsafe void ReleaseDXGIResourcePtr(global::DXGIResourcePtr* b)
    {
        khs(b);
    }

    /// <summary>
    /// Releases through khs, then zeroes and returns the slot's address.
    /// </summary>
    internal static unsafe IDXGIResource** GetDXGIResourceAddress(global::DXGIResourcePtr* b)
    {
        khs(b);
        *(int*)b = 0;
        var g = (IDXGIResource**)b;
        return g;
    }

    internal static unsafe IDXGIResource* GetDXGIResource(global::DXGIResourcePtr* b)
    {
        if ((*(int*)b) == 0)
            _com_issue_error(-2147467261);

        var g = *(IDXGIResource**)b;
        return g;
    }

    /// <summary>
    /// True when _Ptr lies within the used records, at or after the start and before the used end.
    /// A pointer into spare capacity counts as outside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInsideOutputInfoVector(global::std.OutputInfoVector* b, global::WinRTCSDK.DXGIOutputInfo* _Ptr)
    {
        int g;
        if (!(((byte*)_Ptr >= *(byte**)((byte*)b + 4)) || (*(byte**)b) > (byte*)_Ptr))
            g = 1;
        else
            g = 0;

        var h = g != 0;
        return h;
    }

    /// <summary>
    /// Grows the storage only when the spare room is below _Count. khy is called first when the khv
    /// value minus the size cannot fit _Count. The new capacity comes from OutputInfoVectorGrowTo.
    /// </summary>
    internal static unsafe void ReserveOutputInfoVector(global::std.OutputInfoVector* b, uint _Count)
    {
        if (OutputInfoVectorUnusedCapacity(b) < _Count) {
            if (((khv(b) - OutputInfoVectorSize(b)) < _Count))
                khy(b);

            khx(b, OutputInfoVectorGrowTo(b, OutputInfoVectorSize(b) + _Count));
        }
    }

    /// <summary>
    /// Intentionally empty: no iterator tracking is done for the record range.
    /// </summary>
    internal static unsafe void OrphanOutputInfoRange(global::std.OutputInfoVector* b, global::WinRTCSDK.DXGIOutputInfo* A_0, global::WinRTCSDK.DXGIOutputInfo* A_1)
    {
    }

    internal static unsafe global::std.OutputInfoAllocator* GetOutputInfoAllocator(global::std.OutputInfoAllocator* b)
    {
        return b;
    }

    /// <summary>
    /// Zeroes the three pointers. The allocator argument is ignored.
    /// </summary>
    internal static unsafe global::std.OutputInfoVectorStorage* InitOutputInfoVectorStorage(global::std.OutputInfoVectorStorage* b, global::std.OutputInfoAllocator* A_0)
    {
        InitOutputInfoVectorVal((global::std.OutputInfoVectorVal*)b);
        return b;
    }

    /// <summary>
    /// Initializes the wrapper at g and returns it. b is not read.
    /// </summary>
    internal static unsafe global::std.OutputInfoAllocatorWrapper* CopyOutputInfoAllocatorWrapper(global::std.OutputInfoVectorStorage* b, global::std.OutputInfoAllocatorWrapper* g)
    {
        InitOutputInfoAllocatorWrapper(g);
        var h = g;
        return h;
    }

    /// <summary>
    /// Spare room in records: storage end minus used end, divided by 96.
    /// </summary>
    internal static unsafe uint OutputInfoVectorUnusedCapacity(global::std.OutputInfoVector* b)
    {
        var g = (uint)((*(int*)((byte*)b + 8) - *(int*)((byte*)b + 4)) / 96);
        return g;
    }

    /// <summary>
    /// Proposes one and a half times the current capacity, but never less than _Count. For example,
    /// a capacity of 4 and a need of 5 give 6, and a capacity of 0 gives exactly _Count.
    /// </summary>
    internal static unsafe uint OutputInfoVectorGrowTo(global::std.OutputInfoVector* b, uint _Count)
    {
        var g = OutputInfoVectorCapacity(b);
        int l;
        // When the khv value minus half the capacity is below the capacity, the proposal drops to
        // 0, so the result becomes _Count itself.
        if (((khv(b) - (g / 2u)) < g))
            l = 0;
        else
            l = (int)(g + (g / 2u));

        g = (uint)l;
        if (g < _Count)
            g = _Count;

        var h = g;
        return h;
    }

    internal static unsafe global::std.OutputInfoAllocatorWrapper* InitOutputInfoAllocatorWrapper(global::std.OutputInfoAllocatorWrapper* b)
    {
        GetOutputInfoAllocator((global::std.OutputInfoAllocator*)b);
        return b;
    }

    /// <summary>
    /// Passes to OutputInfoAllocatorDeallocate, which ignores _Count and calls delete on _Ptr.
    /// </summary>
    internal static unsafe void DeallocateOutputInfos(global::std.OutputInfoAllocatorWrapper* b, global::WinRTCSDK.DXGIOutputInfo* _Ptr, uint _Count)
    {
        OutputInfoAllocatorDeallocate((global::std.OutputInfoAllocator*)b, _Ptr, _Count);
    }

    /// <summary>
    /// Sets the start, used-end and storage-end pointers to zero, so size and capacity both read 0.
    /// </summary>
    internal static unsafe global::std.OutputInfoVectorVal* InitOutputInfoVectorVal(global::std.OutputInfoVectorVal* b)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Total storage in records: storage end minus start, divided by 96.
    /// </summary>
    internal static unsafe uint OutputInfoVectorCapacity(global::std.OutputInfoVector* b)
    {
        var g = (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 96);
        return g;
    }

    internal static unsafe void OutputInfoAllocatorDeallocate(global::std.OutputInfoAllocator* b, global::WinRTCSDK.DXGIOutputInfo* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocation goes through kis with the requested count.
    /// </summary>
    internal static unsafe global::WinRTCSDK.DXGIOutputInfo* AllocateOutputInfos(global::std.OutputInfoAllocatorWrapper* b, uint _Count)
    {
        var g = OutputInfoAllocatorAllocate((global::std.OutputInfoAllocator*)b, _Count);
        return g;
    }

    internal static unsafe uint OutputInfoWrapperMaxSize(global::std.OutputInfoAllocatorWrapper* b)
    {
        var g = OutputInfoTraitsMaxSize((global::std.OutputInfoAllocator*)b);
        return g;
    }

    internal static unsafe global::WinRTCSDK.DXGIOutputInfo* OutputInfoAllocatorAllocate(global::std.OutputInfoAllocator* b, uint _Count)
    {
        var g = kis(_Count, null);
        return g;
    }

    internal static unsafe uint OutputInfoTraitsMaxSize(global::std.OutputInfoAllocator* _Al)
    {
        var b = OutputInfoAllocatorMaxSize(_Al);
        return b;
    }

    /// <summary>
    /// This count equals the largest number of 96-byte records that fits in 32 bits. 44739242 times
    /// 96 is 4294967232, and one more record would pass 2^32.
    /// </summary>
    internal static unsafe uint OutputInfoAllocatorMaxSize(global::std.OutputInfoAllocator* b)
    {
        var g = 44739242u;
        return g;
    }

    /// <summary>
    /// Formats into _Dest with a limit of 1024 wide chars, so the buffer must hold at least that
    /// many. The result is vswprintf_s's return value.
    /// </summary>
    internal static unsafe int FormatWideText(global::WideCharBuffer* _Dest, char* _Format, sbyte* _Args)
    {
        var b = vswprintf_s((char*)_Dest, 1024u, _Format, _Args);
        return b;
    }

    internal static unsafe global::WinRTCSDK.DXGIOutputInfo* ForwardOutputInfo(global::WinRTCSDK.DXGIOutputInfo* _Val)
    {
        var b = _Val;
        return b;
    }

    /// <summary>
    /// Constructs a record at _Ptr through kiu, using the kit view of the source.
    /// </summary>
    internal static unsafe void ConstructOutputInfo(global::std.OutputInfoAllocatorWrapper* b, global::WinRTCSDK.DXGIOutputInfo* _Ptr, global::WinRTCSDK.DXGIOutputInfo* _V0)
    {
        kiu((global::std.OutputInfoAllocator*)b, _Ptr, kit(_V0));
    }

    /// <summary>
    /// Copy-constructs a record at _Ptr through kiw, using the kiv view of the source.
    /// </summary>
    internal static unsafe void CopyConstructOutputInfo(global::std.OutputInfoAllocatorWrapper* b, global::WinRTCSDK.DXGIOutputInfo* _Ptr, global::WinRTCSDK.DXGIOutputInfo* _V0)
    {
        kiw((global::std.OutputInfoAllocator*)b, _Ptr, kiv(_V0));
    }
}
