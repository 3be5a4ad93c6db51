/*
 * Allocation, construction and destruction helpers for 28-byte DShowDev elements and 96-byte
 * DXGIOutputInfo elements, single-slot COM interface holders, and a few value conversions.
 * DShowDev elements live in a vector made of three 32-bit pointers (first, last used, end of
 * storage) at offsets 0, 4 and 8, and counts and capacities are byte differences divided by 28.
 * Storage comes from size-checked helpers that call rbd on failure. Ranges are destroyed in place
 * by stepping one element size at a time, and DeallocateDevices frees the block separately. Each
 * interface holder is a 32-bit slot holding a pointer: checked getters call _com_issue_error when
 * the slot is zero, and ReleaseAndGetAddress empties the slot before handing out its address.
 * Release helpers for the video processor, KsClient and MFVidCapture empty the holders embedded at
 * fixed offsets in those objects.
 */
using System;
using System.Runtime.InteropServices;
using WinRTCSDK;

internal partial class Module1
{
    /// <summary>
    /// Destroys each 96-byte element in [_First, _Last) by getting an iterator tag and passing it
    /// to the four-argument overload; the tag carries no data and only selects that overload.
    /// </summary>
    internal unsafe static void DestroyOutputInfoRange(DXGIOutputInfo* _First, DXGIOutputInfo* _Last, std.all* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = GetOutputInfoIteratorCategory(_First, _Last);
        DestroyOutputInfoRange(_First, _Last, _Al, category);
    }

    /// <summary>
    /// Returns raw storage for _Count 96-byte elements without constructing them; a count of zero
    /// returns null without allocating, and the second parameter is unused.
    /// </summary>
    internal unsafe static DXGIOutputInfo* AllocateOutputInfos(uint _Count, DXGIOutputInfo* __unnamed001)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            // 44739242 is the largest count whose product with 96 still fits in 32 bits (44739242
            // × 96 = 4294967232), so larger counts skip the allocation instead of wrapping.
            if (44739242U >= _Count)
            {
                memory = @new(_Count * 96U);
            }
            // Reached both when @new returned null and when the count was over the limit, and both
            // cases go to rbd rather than returning null.
            if (memory == null)
            {
                rbd();
            }
        }
        DXGIOutputInfo* result = (DXGIOutputInfo*)memory;
        return result;
    }

    /// <summary>
    /// Returns its argument unchanged; it only supplies the forwarded pointer that
    /// ConstructOutputInfo passes to kja.
    /// </summary>
    internal unsafe static DXGIOutputInfo* ForwardOutputInfoArgument(DXGIOutputInfo* _Arg)
    {
        DXGIOutputInfo* result = _Arg;
        return result;
    }

    /// <summary>
    /// Builds the element at _Ptr from _V0 through kja; _Ptr must point at storage with room for 96
    /// bytes.
    /// </summary>
    internal unsafe static void ConstructOutputInfo(std.alj* _Al, DXGIOutputInfo* _Ptr, DXGIOutputInfo* _V0)
    {
        kja(_Al, _Ptr, ForwardOutputInfoArgument(_V0));
    }

    internal unsafe static DXGIOutputInfo* ForwardOutputInfoValue(DXGIOutputInfo* _Arg)
    {
        DXGIOutputInfo* result = _Arg;
        return result;
    }

    /// <summary>
    /// Copy variant that goes through ConstructOutputInfoInPlace instead of kja.
    /// </summary>
    internal unsafe static void ConstructOutputInfoCopy(std.alj* _Al, DXGIOutputInfo* _Ptr, DXGIOutputInfo* _V0)
    {
        ConstructOutputInfoInPlace(_Al, _Ptr, ForwardOutputInfoValue(_V0));
    }

    /// <summary>
    /// The tag is a default value; only its type matters, because it selects the four-argument
    /// DestroyOutputInfoRange overload.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag GetOutputInfoIteratorCategory(DXGIOutputInfo* first, DXGIOutputInfo* last)
    {
        std._Nonscalar_ptr_iterator_tag result = default;
        return result;
    }

    internal unsafe static void DestroyOutputInfoRange(DXGIOutputInfo* _First, DXGIOutputInfo* _Last, std.all* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        // Steps in 96-byte strides and stops only on exact equality, so _Last must lie a whole
        // number of elements after _First; equal pointers mean an empty range and nothing is
        // destroyed.
        while ((nint)_First != (nint)_Last)
        {
            // Each element is destroyed in place, and its memory stays part of the enclosing
            // block.
            DestroyOutputInfo(_Al, _First);
            _First = (DXGIOutputInfo*)((nint)_First + 96);
        }
    }

    /// <summary>
    /// Passes kjd the source range, destination and allocator plus two tags; the value from
    /// GetOutputInfoPointerCategory is null, and only its type is used.
    /// </summary>
    internal unsafe static DXGIOutputInfo* UninitializedMoveOutputInfos(DXGIOutputInfo* _First, DXGIOutputInfo* _Last, DXGIOutputInfo* _Dest, std.all* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = GetOutputInfoIteratorCategory(_First, _Dest);
        DXGIOutputInfo* result = kjd(_First, _Last, _Dest, _Al, GetOutputInfoPointerCategory(_First), category);
        return result;
    }

    internal unsafe static void ConstructOutputInfoInPlace(std.alj* b, DXGIOutputInfo* _Ptr, DXGIOutputInfo* _Val)
    {
        DXGIOutputInfo* ptr = (DXGIOutputInfo*)@new(96U, (void*)_Ptr);
        if (null != ptr)
        {
            kej(ptr, _Val);
        }
    }

    /// <summary>
    /// Copies the pointer from cp's slot into b, then calls kht on b, so both holders end up
    /// holding the same pointer value.
    /// </summary>
    internal unsafe static akz* ConstructComPointer(akz* b, akz* cp)
    {
        *(int*)b = *(int*)cp;
        kht(b);
        return b;
    }

    /// <summary>
    /// Reinterprets the allocator as std.alj* so both allocator types share one destruction path
    /// down to DeleteOutputInfo.
    /// </summary>
    internal unsafe static void DestroyOutputInfo(std.all* b, DXGIOutputInfo* _Ptr)
    {
        DestroyOutputInfo((std.alj*)b, _Ptr);
    }

    /// <summary>
    /// Always returns null; callers use only its type to select an overload in kjd.
    /// </summary>
    internal unsafe static DXGIOutputInfo* GetOutputInfoPointerCategory(DXGIOutputInfo* first)
    {
        DXGIOutputInfo* result = null;
        return result;
    }

    internal unsafe static void DestroyOutputInfo(std.alj* _Al, DXGIOutputInfo* _Ptr)
    {
        DestroyOutputInfoObject(_Al, _Ptr);
    }

    /// <summary>
    /// Forwards to the std.alj* overload, which hands the source element to kjk.
    /// </summary>
    internal unsafe static void ConstructOutputInfoFrom(std.all* b, DXGIOutputInfo* _Ptr, DXGIOutputInfo* _V0)
    {
        ConstructOutputInfoFrom((std.alj*)b, _Ptr, ForwardOutputInfoSource(_V0));
    }

    /// <summary>
    /// Passes flags 0 so DeleteOutputInfo runs kek but does not free the element, whose memory
    /// belongs to the enclosing block.
    /// </summary>
    internal unsafe static void DestroyOutputInfoObject(std.alj* b, DXGIOutputInfo* _Ptr)
    {
        DeleteOutputInfo(_Ptr, 0u);
    }

    internal unsafe static DXGIOutputInfo* ForwardOutputInfoSource(DXGIOutputInfo* _Arg)
    {
        DXGIOutputInfo* result = _Arg;
        return result;
    }

    internal unsafe static void ConstructOutputInfoFrom(std.alj* _Al, DXGIOutputInfo* _Ptr, DXGIOutputInfo* _V0)
    {
        kjk(_Al, _Ptr, ForwardOutputInfoSource(_V0));
    }

    /// <summary>
    /// Runs kek on the element, then frees it with delete only when bit 0 of flags is set; the
    /// pointer is returned either way, and after a freeing call it must not be dereferenced.
    /// </summary>
    internal unsafe static void* DeleteOutputInfo(DXGIOutputInfo* b, uint flags)
    {
        kek(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Compares the two ranges as 16 raw bytes, returning 1 if any byte differs and 0 if all match,
    /// so fields are never compared by value.
    /// </summary>
    internal unsafe static int ValueRangesDiffer(_DXVA2_ValueRange* x, _DXVA2_ValueRange* y)
    {
        int result;
        if (memcmp((void*)x, (void*)y, 16U) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Packs the result with alpha in bits 24-31, luma in bits 16-23, U in bits 8-15 and V in bits
    /// 0-7.
    /// </summary>
    internal static uint ArgbToAyuv(uint rgb)
    {
        // Alpha comes from bits 24-31 unchanged; red, green and blue come from bits 16-23, 8-15
        // and 0-7, and each is offset by -16, so channel values below 16 become negative.
        int alpha = (byte)((ushort)((ushort)(rgb >> 16) >> 8) & 0xFF);
        int red = (byte)((ushort)((ushort)(rgb >> 16) & 0xFFu) & 0xFF) - 16;
        int green = (byte)((ushort)((ushort)(rgb & 0xFFFF) >> 8) & 0xFF) - 16;
        int blue = (byte)((ushort)((ushort)rgb & 0xFFFFu) & 0xFF) - 16;
        // The luma weights 77 + 150 + 29 sum to 256, so equal channels keep their value; for white
        // 0xFFFFFFFF each channel is 239, and luma is (239×256+128)/256 + 16 = 255.
        int luma = (red * 77 + green * 150 + blue * 29 + 128) / 256 + 16;
        // The U and V weights each sum to zero, so any grey input gives 128/256 = 0, plus 128, for
        // both; white therefore converts to 0xFFFF8080.
        int chromaU = (red * -44 - green * 87 + blue * 131 + 128) / 256 + 128;
        int chromaV = (red * 131 - green * 110 - blue * 21 + 128) / 256 + 128;
        // Each component is masked to its low 8 bits before packing; results are not clamped to
        // 0–255 first.
        return (uint)((alpha & 0xFF) << 24 | (luma & 0xFF) << 16 | (chromaU & 0xFF) << 8 | (chromaV & 0xFF));
    }

    /// <summary>
    /// Forwards every argument to kju and returns its int result unchanged.
    /// </summary>
    internal unsafe static int ConfigureVideoProcessor(DXVAVideoProcessor* thisVideoProcesser, _D3DFORMAT sourceFormat, _D3DFORMAT targetFormat, int w, int h)
    {
        int result = kju(thisVideoProcesser, sourceFormat, targetFormat, w, h);
        return result;
    }

    /// <summary>
    /// Empties the IDirectXVideoProcessor holder at offset 8 before the
    /// IDirectXVideoProcessorService holder at offset 4; always returns 0.
    /// </summary>
    internal unsafe static int ReleaseVideoProcessor(DXVAVideoProcessor* thisVideoProcesser)
    {
        AssignNull((alw*)((nint)thisVideoProcesser + 8), 0);
        AssignNull((aeb*)((nint)thisVideoProcesser + 4), 0);
        int result = 0;
        return result;
    }

    internal unsafe static aeb* AssignNull(aeb* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        aeb* result = kkf(b, 0);
        return result;
    }

    /// <summary>
    /// Reads the holder's first 32-bit slot as the interface pointer; an empty slot is reported
    /// through _com_issue_error instead of being returned as null.
    /// </summary>
    internal unsafe static IDirectXVideoProcessorService* GetCheckedInterface(aeb* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IDirectXVideoProcessorService* result = (IDirectXVideoProcessorService*)(*(int*)b);
        return result;
    }

    internal unsafe static alw* ConstructComPointer(alw* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        alw* result = b;
        return result;
    }

    internal unsafe static alw* AssignNull(alw* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        alw* result = kkg(b, 0);
        return result;
    }

    internal unsafe static void DestroyComPointer(alw* b)
    {
        kkh(b);
    }

    /// <summary>
    /// Calls kkh on the current contents, then zeroes the slot and returns its address, so whatever
    /// is written through that address lands in an empty holder.
    /// </summary>
    internal unsafe static IDirectXVideoProcessor** ReleaseAndGetAddress(alw* b)
    {
        kkh(b);
        *(int*)b = 0;
        IDirectXVideoProcessor** result = (IDirectXVideoProcessor**)b;
        return result;
    }

    internal unsafe static IDirectXVideoProcessor* GetCheckedInterface(alw* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IDirectXVideoProcessor* result = (IDirectXVideoProcessor*)(*(int*)b);
        return result;
    }

    /// <summary>
    /// True when the slot holds a non-zero pointer; unlike GetCheckedInterface, this never raises
    /// an error.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasInterface(alw* b)
    {
        bool result;
        if (*(int*)b != 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static aev* ConstructComPointer(aev* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Returns the address of the larger value; on a tie, or when the left value is larger, it
    /// returns _Left.
    /// </summary>
    internal unsafe static int* MaxOf(int* _Left, int* _Right)
    {
        int* result;
        if (*_Left < *_Right)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        return result;
    }

    internal unsafe static int CallKsClient(KsClient* thisKsClient)
    {
        int result = kks(thisKsClient);
        return result;
    }

    /// <summary>
    /// Returns the first 32-bit field of the KsClient as an untyped pointer.
    /// </summary>
    internal unsafe static void* GetKsClientObject(KsClient* thisKsClient)
    {
        void* result = (void*)(*(int*)thisKsClient);
        return result;
    }

    /// <summary>
    /// Empties the holder at offset 4, which GetInterface(agh*) reads as IKsTopologyInfo, then the
    /// holder at offset 8, which GetInterface(agi*) reads as IKsControl.
    /// </summary>
    internal unsafe static void ReleaseKsClientInterfaces(KsClient* b)
    {
        AssignNull((agh*)((nint)b + 4), 0);
        AssignNull((agi*)((nint)b + 8), 0);
    }

    /// <summary>
    /// Passes jtz the string b, the two values obtained from _Right through idc and icd, and the
    /// start offset _Off; the result is jtz's.
    /// </summary>
    internal unsafe static uint FindString(std.du* b, std.du* _Right, uint _Off)
    {
        uint result = jtz(b, idc((std.za*)_Right), _Off, icd(_Right));
        return result;
    }

    /// <summary>
    /// Only zeroes the slot; no source holder is involved.
    /// </summary>
    internal unsafe static ail* ConstructComPointer(ail* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static ail* ConstructComPointer(ail* b, ail* cp)
    {
        *(int*)b = *(int*)cp;
        klv(b);
        return b;
    }

    /// <summary>
    /// Hands klu the raw pointer stored in cp rather than the holder itself.
    /// </summary>
    internal unsafe static ail* AssignComPointer(ail* b, ail* cp)
    {
        ail* result = klu(b, *(int*)cp);
        return result;
    }

    internal unsafe static agh* AssignNull(agh* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        agh* result = klw(b, 0);
        return result;
    }

    /// <summary>
    /// Unchecked read that returns whatever the slot holds, including null.
    /// </summary>
    internal unsafe static IKsTopologyInfo* GetInterface(agh* thisKsClient)
    {
        IKsTopologyInfo* result = (IKsTopologyInfo*)(*(int*)thisKsClient);
        return result;
    }

    /// <summary>
    /// Same empty-then-expose sequence as the other ReleaseAndGetAddress overloads, using jlg to
    /// clear the current contents.
    /// </summary>
    internal unsafe static IKsTopologyInfo** ReleaseAndGetAddress(agh* b)
    {
        jlg(b);
        *(int*)b = 0;
        IKsTopologyInfo** result = (IKsTopologyInfo**)b;
        return result;
    }

    internal unsafe static IKsTopologyInfo* GetCheckedInterface(agh* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IKsTopologyInfo* result = (IKsTopologyInfo*)(*(int*)b);
        return result;
    }

    internal unsafe static agi* AssignNull(agi* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        agi* result = klx(b, 0);
        return result;
    }

    /// <summary>
    /// Unchecked read of the IKsControl slot, which can return null.
    /// </summary>
    internal unsafe static IKsControl* GetInterface(agi* thisKsClient)
    {
        IKsControl* result = (IKsControl*)(*(int*)thisKsClient);
        return result;
    }

    /// <summary>
    /// Calls jlh on the current contents before zeroing the slot and returning its address.
    /// </summary>
    internal unsafe static IKsControl** ReleaseAndGetAddress(agi* b)
    {
        jlh(b);
        *(int*)b = 0;
        IKsControl** result = (IKsControl**)b;
        return result;
    }

    internal unsafe static IKsControl* GetCheckedInterface(agi* thisKsClient)
    {
        if (*(int*)thisKsClient == 0)
        {
            _com_issue_error(-2147467261);
        }
        IKsControl* result = (IKsControl*)(*(int*)thisKsClient);
        return result;
    }

    /// <summary>
    /// This constructor and the aik and aim overloads below only zero the slot.
    /// </summary>
    internal unsafe static aij* ConstructComPointer(aij* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static aik* ConstructComPointer(aik* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static aim* ConstructComPointer(aim* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static void DestroyDeviceVector(std.alz* b)
    {
        kma(b);
    }

    /// <summary>
    /// Builds an iterator from the first-element pointer at offset 0, tied to the vector as its
    /// container.
    /// </summary>
    internal unsafe static std.ama* GetDevicesBegin(std.alz* b, std.ama* __result)
    {
        ConstructDeviceIterator(__result, (DShowDev*)(*(int*)b), (std._Container_base0*)b);
        std.ama* result = __result;
        return result;
    }

    /// <summary>
    /// Uses the pointer at offset 4, one past the last used element, so an empty vector has equal
    /// begin and end iterators.
    /// </summary>
    internal unsafe static std.ama* GetDevicesEnd(std.alz* b, std.ama* __result)
    {
        ConstructDeviceIterator(__result, (DShowDev*)(*(int*)((nint)b + 4)), (std._Container_base0*)b);
        std.ama* result = __result;
        return result;
    }

    /// <summary>
    /// Returns the element pointer stored in the iterator without checking it against the vector's
    /// bounds.
    /// </summary>
    internal unsafe static DShowDev* DereferenceDeviceIterator(std.ama* b)
    {
        DShowDev* result = UnfancyDevicePointer(GetIteratorPointer(b));
        return result;
    }

    /// <summary>
    /// Logical negation of IteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorsDiffer(std.amb* b, std.amb* _Right)
    {
        bool result;
        if (!IteratorsEqual(b, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// True only when the pointer at offset 0 ≤ _Ptr &lt; the pointer at offset 4, compared
    /// unsigned; addresses in the unused capacity after the last element count as outside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInsideDevices(std.alz* b, DShowDev* _Ptr)
    {
        bool result;
        if ((nuint)(nint)_Ptr < (uint)(*(int*)((nint)b + 4)) && (uint)(*(int*)b) <= (nuint)(nint)_Ptr)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Does nothing when the unused capacity can already hold _Count more elements.
    /// </summary>
    internal unsafe static void ReserveDevices(std.alz* b, uint _Count)
    {
        if (GetUnusedDeviceCapacity(b) < _Count)
        {
            // When kmn(b) minus the current count is smaller than _Count, kmr is called before any
            // reallocation.
            if (kmn(b) - GetDeviceCount(b) < _Count)
            {
                kmr(b);
            }
            // kmq receives the capacity that CalculateDeviceGrowth derives from the required
            // total, the current count plus _Count.
            kmq(b, CalculateDeviceGrowth(b, GetDeviceCount(b) + _Count));
        }
    }

    internal unsafe static void OrphanDeviceRange(std.alz* b, DShowDev* first, DShowDev* last)
    {
    }

    internal unsafe static std.amc* ConstructDeviceAllocator(std.amc* b)
    {
        return b;
    }

    /// <summary>
    /// Zeroes the three vector pointers; the allocator argument is not stored.
    /// </summary>
    internal unsafe static std.amd* ConstructDeviceVectorStorage(std.amd* b, std.amc* allocator)
    {
        ConstructDeviceVectorValues((std.ami*)b);
        return b;
    }

    internal unsafe static std.ame* GetDeviceAllocator(std.amd* b, std.ame* __result)
    {
        ConstructDeviceAllocator(__result);
        std.ame* result = __result;
        return result;
    }

    internal unsafe static std.ama* ConstructDeviceIterator(std.ama* b, DShowDev* _Parg, std._Container_base0* _Pvector)
    {
        ConstructDeviceIterator((std.amb*)b, _Parg, _Pvector);
        return b;
    }

    internal unsafe static DShowDev* GetIteratorPointer(std.ama* b)
    {
        DShowDev* result = GetIteratorPointer((std.amb*)b);
        return result;
    }

    internal unsafe static std.ama* AdvanceDeviceIterator(std.ama* b)
    {
        AdvanceDeviceIterator((std.amb*)b);
        std.ama* result = b;
        return result;
    }

    /// <summary>
    /// Two iterators are equal when their stored element pointers are identical.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorsEqual(std.amb* b, std.amb* _Right)
    {
        CheckIteratorsCompatible(b, _Right);
        bool result;
        if (*(int*)b == *(int*)_Right)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static DShowDev* UnfancyDevicePointer(DShowDev* _Val)
    {
        DShowDev* result = AddressOfDevice(_Val);
        return result;
    }

    /// <summary>
    /// Unused capacity is (end − last) / 28; with pointers 0x1000, 0x1054 and 0x10A8 at offsets 0,
    /// 4 and 8, that is 84/28 = 3 free slots beside 3 used ones.
    /// </summary>
    internal unsafe static uint GetUnusedDeviceCapacity(std.alz* b)
    {
        uint result = (uint)((*(int*)((nint)b + 8) - *(int*)((nint)b + 4)) / 28);
        return result;
    }

    internal unsafe static uint GetDeviceCount(std.alz* b)
    {
        // Element count is (last − first) / 28, reading the pointers at offsets 4 and 0.
        uint result = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 28);
        return result;
    }

    /// <summary>
    /// Grows the capacity by half when kmn(b) leaves room for that, and otherwise drops to 0 so the
    /// requested count decides; the result is never below _Count.
    /// </summary>
    internal unsafe static uint CalculateDeviceGrowth(std.alz* b, uint _Count)
    {
        uint capacity = GetDeviceCapacity(b);
        // Tests capacity + capacity/2 ≤ kmn(b), written as a subtraction. For example, capacity 10
        // with _Count 12 gives 15, capacity 10 with _Count 20 gives 20, and capacity 0 gives
        // exactly _Count.
        if (kmn(b) - capacity / 2U >= capacity)
        {
            capacity += capacity / 2U;
        }
        else
        {
            capacity = 0U;
        }
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    internal unsafe static std.ame* ConstructDeviceAllocator(std.ame* b)
    {
        ConstructDeviceAllocator((std.amc*)b);
        return b;
    }

    internal unsafe static void DeallocateDevices(std.ame* b, DShowDev* _Ptr, uint _Count)
    {
        DeallocateDevices((std.amc*)b, _Ptr, _Count);
    }

    /// <summary>
    /// Three zero pointers give an empty vector whose count and capacity are both 0.
    /// </summary>
    internal unsafe static std.ami* ConstructDeviceVectorValues(std.ami* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Stores the element pointer in the iterator's first slot, then passes the container to ibr.
    /// </summary>
    internal unsafe static std.amb* ConstructDeviceIterator(std.amb* b, DShowDev* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)b = (int)_Parg;
        ibr((std._Iterator_base0*)b, (void*)_Pvector);
        return b;
    }

    internal unsafe static DShowDev* GetIteratorPointer(std.amb* b)
    {
        DShowDev* result = (DShowDev*)(*(int*)b);
        return result;
    }

    /// <summary>
    /// Moves forward by one 28-byte element without any bound check.
    /// </summary>
    internal unsafe static std.amb* AdvanceDeviceIterator(std.amb* b)
    {
        *(int*)b = *(int*)b + 28;
        std.amb* result = b;
        return result;
    }

    internal unsafe static void CheckIteratorsCompatible(std.amb* b, std.amb* other)
    {
    }

    /// <summary>
    /// Capacity is (end − first) / 28, reading the pointers at offsets 8 and 0.
    /// </summary>
    internal unsafe static uint GetDeviceCapacity(std.alz* b)
    {
        uint result = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 28);
        return result;
    }

    /// <summary>
    /// Frees the whole block with delete; the element count is ignored.
    /// </summary>
    internal unsafe static void DeallocateDevices(std.amc* b, DShowDev* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static DShowDev* AllocateDevices(std.ame* b, uint _Count)
    {
        DShowDev* result = AllocateDevices((std.amc*)b, _Count);
        return result;
    }

    internal unsafe static uint GetMaxDeviceCount(std.ame* b)
    {
        uint result = GetMaxDeviceCount((std.amc*)b);
        return result;
    }

    /// <summary>
    /// Ignores the allocator object and allocates through AllocateDeviceStorage.
    /// </summary>
    internal unsafe static DShowDev* AllocateDevices(std.amc* b, uint _Count)
    {
        DShowDev* result = AllocateDeviceStorage(_Count, null);
        return result;
    }

    internal unsafe static uint GetMaxDeviceCount(std.amc* _Al)
    {
        uint result = GetAllocatorMaxDeviceCount(_Al);
        return result;
    }

    /// <summary>
    /// Same limit that AllocateDeviceStorage enforces.
    /// </summary>
    internal unsafe static uint GetAllocatorMaxDeviceCount(std.amc* b)
    {
        uint result = 153391689U;
        return result;
    }

    /// <summary>
    /// Reinterprets the ICreateDevEnum out-address as void** for calls that take an untyped
    /// out-parameter.
    /// </summary>
    internal unsafe static void** ToVoidPointerAddress(ICreateDevEnum** pp)
    {
        void** result = (void**)pp;
        return result;
    }

    internal unsafe static DShowDev* MoveDevice(DShowDev* _Val)
    {
        DShowDev* result = _Val;
        return result;
    }

    /// <summary>
    /// Forwards to the std.amc* overload, which hands the source to knv.
    /// </summary>
    internal unsafe static void ConstructDevice(std.ame* b, DShowDev* _Ptr, DShowDev* _V0)
    {
        ConstructDevice((std.amc*)b, _Ptr, ForwardDeviceArgument(_V0));
    }

    /// <summary>
    /// Forwards to the std.amc* overload, which hands the source to knu.
    /// </summary>
    internal unsafe static void ConstructDeviceCopy(std.ame* b, DShowDev* _Ptr, DShowDev* _V0)
    {
        ConstructDeviceCopy((std.amc*)b, _Ptr, ForwardDeviceValue(_V0));
    }

    internal unsafe static DShowDev* AddressOfDevice(DShowDev* _Val)
    {
        DShowDev* result = _Val;
        return result;
    }

    internal unsafe static void DestroyDeviceRange(DShowDev* _First, DShowDev* _Last, std.ame* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = GetDeviceIteratorCategory(_First, _Last);
        DestroyDeviceRange(_First, _Last, _Al, category);
    }

    /// <summary>
    /// Same allocation rules as AllocateOutputInfos, with 28-byte elements; 153391689 × 28 =
    /// 4294967292 is the largest product that fits in 32 bits.
    /// </summary>
    internal unsafe static DShowDev* AllocateDeviceStorage(uint _Count, DShowDev* __unnamed001)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (153391689U >= _Count)
            {
                memory = @new(_Count * 28U);
            }
            if (memory == null)
            {
                rbd();
            }
        }
        DShowDev* result = (DShowDev*)memory;
        return result;
    }

    internal unsafe static DShowDev* ForwardDeviceArgument(DShowDev* _Arg)
    {
        DShowDev* result = _Arg;
        return result;
    }

    internal unsafe static void ConstructDevice(std.amc* _Al, DShowDev* _Ptr, DShowDev* _V0)
    {
        knv(_Al, _Ptr, ForwardDeviceArgument(_V0));
    }

    internal unsafe static DShowDev* ForwardDeviceValue(DShowDev* _Arg)
    {
        DShowDev* result = _Arg;
        return result;
    }

    internal unsafe static void ConstructDeviceCopy(std.amc* _Al, DShowDev* _Ptr, DShowDev* _V0)
    {
        knu(_Al, _Ptr, ForwardDeviceValue(_V0));
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag GetDeviceIteratorCategory(DShowDev* first, DShowDev* last)
    {
        std._Nonscalar_ptr_iterator_tag result = default;
        return result;
    }

    /// <summary>
    /// Steps in 28-byte strides until the pointers match exactly, so _Last must lie a whole number
    /// of elements after _First; an empty range destroys nothing.
    /// </summary>
    internal unsafe static void DestroyDeviceRange(DShowDev* _First, DShowDev* _Last, std.ame* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            DestroyDevice(_Al, _First);
            _First = (DShowDev*)((nint)_First + 28);
        }
    }

    /// <summary>
    /// Passes kny the range, destination, allocator and two tags; the null value from
    /// GetDevicePointerCategory matters only for its type.
    /// </summary>
    internal unsafe static DShowDev* UninitializedMoveDevices(DShowDev* _First, DShowDev* _Last, DShowDev* _Dest, std.ame* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = GetDeviceIteratorCategory(_First, _Dest);
        DShowDev* result = kny(_First, _Last, _Dest, _Al, GetDevicePointerCategory(_First), category);
        return result;
    }

    internal unsafe static void DestroyDevice(std.ame* b, DShowDev* _Ptr)
    {
        DestroyDevice((std.amc*)b, _Ptr);
    }

    /// <summary>
    /// Always returns null; only its type is used, for overload selection in kny.
    /// </summary>
    internal unsafe static DShowDev* GetDevicePointerCategory(DShowDev* first)
    {
        DShowDev* result = null;
        return result;
    }

    internal unsafe static void DestroyDevice(std.amc* _Al, DShowDev* _Ptr)
    {
        DestroyDeviceObject(_Al, _Ptr);
    }

    internal unsafe static void ConstructDeviceFrom(std.ame* b, DShowDev* _Ptr, DShowDev* _V0)
    {
        ConstructDeviceFrom((std.amc*)b, _Ptr, ForwardDeviceSource(_V0));
    }

    /// <summary>
    /// Passes flags 0 so DeleteDevice runs kkq without freeing the element's memory, which belongs
    /// to the vector's block.
    /// </summary>
    internal unsafe static void DestroyDeviceObject(std.amc* b, DShowDev* _Ptr)
    {
        DeleteDevice(_Ptr, 0u);
    }

    internal unsafe static DShowDev* ForwardDeviceSource(DShowDev* _Arg)
    {
        DShowDev* result = _Arg;
        return result;
    }

    internal unsafe static void ConstructDeviceFrom(std.amc* _Al, DShowDev* _Ptr, DShowDev* _V0)
    {
        kof(_Al, _Ptr, ForwardDeviceSource(_V0));
    }

    /// <summary>
    /// Runs kkq, then frees the object with delete only when bit 0 of flags is set; the pointer is
    /// returned in both cases.
    /// </summary>
    internal unsafe static void* DeleteDevice(DShowDev* b, uint flags)
    {
        kkq(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Writes _C into _N consecutive 2-byte characters starting at _S and returns _S; when _N is 0
    /// nothing is written.
    /// </summary>
    internal unsafe static char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        char* cursor = _S;
        while (0u < _N)
        {
            *cursor = _C;
            cursor = (char*)((nint)cursor + 2);
            _N--;
        }
        return _S;
    }

    /// <summary>
    /// Reorders the arguments into wmemset's order of pointer, character, count.
    /// </summary>
    internal unsafe static char* FillChars(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* result = wmemset(_First, _Ch, _Count);
        return result;
    }

    /// <summary>
    /// Appends _Count copies of _Ch to the string at __result and returns that same string.
    /// </summary>
    internal unsafe static std.du* AppendChars(std.du* __result, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        // The length is the 32-bit field at offset 16, the one IsStringEmpty tests; ich is called
        // when cna minus that length is not greater than _Count.
        if ((uint)((int)cna - *(int*)((nint)__result + 16)) <= _Count)
        {
            ich(__result);
        }
        // A zero count leaves the string unchanged.
        if (0u < _Count)
        {
            uint newSize = (uint)(*(int*)((nint)__result + 16)) + _Count;
            // Only if icu succeeds does kog write the characters from the old length onward, and
            // ien then sets the length to newSize.
            if (icu(__result, newSize, false))
            {
                kog(__result, (uint)(*(int*)((nint)__result + 16)), _Count, _Ch);
                ien(__result, newSize);
            }
        }
        std.du* result = __result;
        return result;
    }

    /// <summary>
    /// Appends one character by calling AppendChars with a count of 1.
    /// </summary>
    internal unsafe static std.du* AppendChar(std.du* __result, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        std.du* result = AppendChars(__result, 1u, _Ch);
        return result;
    }

    /// <summary>
    /// Performs no work and always returns 0.
    /// </summary>
    internal unsafe static int InitializeVideoCapture(MFVidCapture* thisMFVidCapture)
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// Releases the interfaces through ReleaseVideoCapture and always returns 0.
    /// </summary>
    internal unsafe static int DisposeVideoCapture(MFVidCapture* thisMFVidCapture)
    {
        ReleaseVideoCapture(thisMFVidCapture);
        int result = 0;
        return result;
    }

    /// <summary>
    /// Empties the IMFSourceReader holder at offset 16 before the IMFMediaSource holder at offset
    /// 8.
    /// </summary>
    internal unsafe static int ReleaseVideoCapture(MFVidCapture* thisMFVidCapture)
    {
        AssignNull((anb*)((nint)thisMFVidCapture + 16), 0);
        AssignNull((aic*)((nint)thisMFVidCapture + 8), 0);
        int result = 0;
        return result;
    }

    /// <summary>
    /// Calls ieb on the string member at offset 16 of the entry.
    /// </summary>
    internal unsafe static void DestroyVideoDeviceEntry(WinRTCSDK.cc.__l2.ana* thisVideoDev)
    {
        ieb((std.du*)((nint)thisVideoDev + 16));
    }

    /// <summary>
    /// True when the 32-bit length field at offset 16 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsStringEmpty(std.du* thisVideoDev)
    {
        bool result;
        if (0 == *(int*)((nint)thisVideoDev + 16))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static aic* ConstructComPointer(aic* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Copies the pointer from cp's slot into b, then calls kqc on b.
    /// </summary>
    internal unsafe static aic* ConstructComPointer(aic* b, aic* cp)
    {
        *(int*)b = *(int*)cp;
        kqc(b);
        return b;
    }

    internal unsafe static aic* AssignNull(aic* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        aic* result = kqa(b, 0);
        return result;
    }

    internal unsafe static void DestroyComPointer(aic* b)
    {
        kqb(b);
    }

    internal unsafe static IMFMediaSource* GetInterface(aic* b)
    {
        IMFMediaSource* result = (IMFMediaSource*)(*(int*)b);
        return result;
    }

    /// <summary>
    /// Calls kqb on the current contents, then zeroes the slot and returns its address.
    /// </summary>
    internal unsafe static IMFMediaSource** ReleaseAndGetAddress(aic* b)
    {
        kqb(b);
        *(int*)b = 0;
        IMFMediaSource** result = (IMFMediaSource**)b;
        return result;
    }

    internal unsafe static IMFMediaSource* GetCheckedInterface(aic* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IMFMediaSource* result = (IMFMediaSource*)(*(int*)b);
        return result;
    }

    internal unsafe static aid* ConstructComPointer(aid* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static aid* ConstructComPointer(aid* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        aid* result = b;
        return result;
    }

    /// <summary>
    /// Hands kqd the raw pointer stored in cp.
    /// </summary>
    internal unsafe static aid* AssignComPointer(aid* b, aid* cp)
    {
        aid* result = kqd(b, *(int*)cp);
        return result;
    }

    internal unsafe static IMFMediaType* GetInterface(aid* thisMediaType)
    {
        IMFMediaType* result = (IMFMediaType*)(*(int*)thisMediaType);
        return result;
    }

    /// <summary>
    /// Calls jxh on the current contents before zeroing the slot and returning its address.
    /// </summary>
    internal unsafe static IMFMediaType** ReleaseAndGetAddress(aid* b)
    {
        jxh(b);
        *(int*)b = 0;
        IMFMediaType** result = (IMFMediaType**)b;
        return result;
    }

    internal unsafe static IMFMediaType* GetCheckedInterface(aid* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IMFMediaType* result = (IMFMediaType*)(*(int*)b);
        return result;
    }

    internal unsafe static anb* ConstructComPointer(anb* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        anb* result = b;
        return result;
    }

    internal unsafe static anb* AssignNull(anb* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        anb* result = kqe(b, 0);
        return result;
    }

    internal unsafe static void DestroyComPointer(anb* thisSourceReader)
    {
        kqf(thisSourceReader);
    }

    internal unsafe static IMFSourceReader** ReleaseAndGetAddress(anb* thisSourceReader)
    {
        kqf(thisSourceReader);
        *(int*)thisSourceReader = 0;
        IMFSourceReader** result = (IMFSourceReader**)thisSourceReader;
        return result;
    }

    internal unsafe static IMFSourceReader* GetCheckedInterface(anb* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IMFSourceReader* result = (IMFSourceReader*)(*(int*)b);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNull(anb* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        bool result;
        if (0 == *(int*)b)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static anc* ConstructComPointer(anc* b, int @null)
    {
        *(int*)b = 0;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        anc* result = b;
        return result;
    }

    internal unsafe static void DestroyComPointer(anc* b)
    {
        kqg(b);
    }

    internal unsafe static IMFAttributes* GetInterface(anc* b)
    {
        IMFAttributes* result = (IMFAttributes*)(*(int*)b);
        return result;
    }

    /// <summary>
    /// Calls kqg on the current contents before zeroing the slot and returning its address.
    /// </summary>
    internal unsafe static IMFAttributes** ReleaseAndGetAddress(anc* b)
    {
        kqg(b);
        *(int*)b = 0;
        IMFAttributes** result = (IMFAttributes**)b;
        return result;
    }

    internal unsafe static IMFAttributes* GetCheckedInterface(anc* b)
    {
        if (*(int*)b == 0)
        {
            _com_issue_error(-2147467261);
        }
        IMFAttributes* result = (IMFAttributes*)(*(int*)b);
        return result;
    }

    /// <summary>
    /// Reads a packed 64-bit attribute into width and height through MFGetAttribute2UINT32asUINT64
    /// and returns that call's result.
    /// </summary>
    internal unsafe static int MFGetAttributeSize(IMFAttributes* pAttributes, _GUID* guidKey, uint* punWidth, uint* punHeight)
    {
        int result = MFGetAttribute2UINT32asUINT64(pAttributes, guidKey, punWidth, punHeight);
        return result;
    }

    /// <summary>
    /// Upper 32 bits; 0x00000500000002D0 gives 0x500 = 1280.
    /// </summary>
    internal static uint HI32(ulong unPacked)
    {
        return (uint)(unPacked >> 32);
    }

    /// <summary>
    /// Lower 32 bits; 0x00000500000002D0 gives 0x2D0 = 720.
    /// </summary>
    internal static uint LO32(ulong unPacked)
    {
        return (uint)unPacked;
    }

    /// <summary>
    /// Writes the high half to punHigh and the low half to punLow, so 0x00000500000002D0 yields
    /// 1280 and 720.
    /// </summary>
    internal unsafe static void Unpack2UINT32AsUINT64(ulong unPacked, uint* punHigh, uint* punLow)
    {
        *(int*)punHigh = (int)HI32(unPacked);
        *(int*)punLow = (int)LO32(unPacked);
    }

    /// <summary>
    /// Same call as MFGetAttributeSize, with the two halves read as numerator and denominator.
    /// </summary>
    internal unsafe static int MFGetAttributeRatio(IMFAttributes* pAttributes, _GUID* guidKey, uint* punNumerator, uint* punDenominator)
    {
        int result = MFGetAttribute2UINT32asUINT64(pAttributes, guidKey, punNumerator, punDenominator);
        return result;
    }

    /// <summary>
    /// True when icb reports that the two GUIDs do not match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GuidsDiffer(_GUID* guidOne, _GUID* guidOther)
    {
        bool result;
        if (!icb(guidOne, guidOther))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Runs jjo on the window, then frees it with delete only when bit 0 of flags is set; the
    /// pointer is returned either way.
    /// </summary>
    internal unsafe static void* DeleteBaseWnd(BaseWnd* thisWnd, uint flags)
    {
        jjo(thisWnd);
        if ((flags & 1u) != 0u)
        {
            delete((void*)thisWnd);
        }
        return (void*)thisWnd;
    }

    /// <summary>
    /// Copies the float at offset 0 (width) and at offset 4 (height) from size into b, then returns
    /// b.
    /// </summary>
    internal unsafe static Gdiplus.SizeF* CopySize(Gdiplus.SizeF* b, Gdiplus.SizeF* size)
    {
        *(float*)b = *(float*)size;
        *(float*)((nint)b + 4) = *(float*)((nint)size + 4);
        return b;
    }
}
