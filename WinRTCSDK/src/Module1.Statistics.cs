/*
 * Supplies typed helpers for native arrays of video and audio statistics reports, encoder group
 * and layer parameters, receive sub-pipeline parameters and raw bytes. For each element type there
 * is an allocator chain, a maximum-count chain, construct and destroy wrappers, and a
 * pointer-style iterator. Wrapped methods reinterpret an outer object pointer as the allocator
 * type and hand off to a Traits method, which calls the base method. The size cap that each
 * Max...Count method returns is repeated as the guard in the matching Allocate...Buffer method.
 * Iterators keep a 32-bit element address in their first field, and the last methods are
 * context-observer callbacks, one of which builds a managed call-exception object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

partial class Module1
{

	/// <summary>
	/// Copying is a no-op: self is returned unchanged and other is never read, so any value it
	/// holds is not transferred.
	/// </summary>
	[SpecialName]
	internal unsafe static std.bpu* CopyVideoRxAllocator(std.bpu* self, std.bpu* other)
	{
		return self;
	}

	/// <summary>
	/// self is ignored, and the buffer routine is given a null hint, so zero-count and over-cap
	/// behaviour come from AllocateVideoRxStatisticsBuffer.
	/// </summary>
	internal unsafe static MP.ReportVideoRxStatistics* AllocateVideoRxStatistics(std.bpu* self, uint _Count)
	{
		MP.ReportVideoRxStatistics* result;
		result = AllocateVideoRxStatisticsBuffer(_Count, null);
		return result;
	}

	/// <summary>
	/// The bpe pointer is reinterpreted as a bpu and passed down the Traits chain, which yields
	/// 26843545, the same cap that AllocateVideoRxStatisticsBuffer checks.
	/// </summary>
	internal unsafe static uint MaxVideoRxStatisticsCountWrapped(std.bpe* self)
	{
		uint result;
		result = MaxVideoRxStatisticsCountTraits((std.bpu*)self);
		return result;
	}

	/// <summary>
	/// Copies self into target, not the other way round: CopyAudioTxAllocator takes the destination
	/// first, so target is passed as its self. The initialized target is what comes back.
	/// </summary>
	internal unsafe static std.bpv* SelectAudioTxAllocatorForCopy(std.bpv* self, std.bpv* target)
	{
		std.bpv* result;
		CopyAudioTxAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.bpv* CopyAudioTxAllocator(std.bpv* self, std.bpv* other)
	{
		return self;
	}

	/// <summary>
	/// Ignores self and forwards the count to AllocateAudioTxStatisticsBuffer, so each element gets
	/// 128 bytes and counts above 33554431 are refused there.
	/// </summary>
	internal unsafe static MP.ReportAudioTxStatistics* AllocateAudioTxStatistics(std.bpv* self, uint _Count)
	{
		MP.ReportAudioTxStatistics* result;
		result = AllocateAudioTxStatisticsBuffer(_Count, null);
		return result;
	}

	/// <summary>
	/// Reinterprets the bpi pointer as a bpv and resolves, via the Traits step, to the constant
	/// 33554431.
	/// </summary>
	internal unsafe static uint MaxAudioTxStatisticsCountWrapped(std.bpi* self)
	{
		uint result;
		result = MaxAudioTxStatisticsCountTraits((std.bpv*)self);
		return result;
	}

	/// <summary>
	/// Same destination-first order as the other Select methods: target receives the copy from self
	/// and is returned.
	/// </summary>
	internal unsafe static std.bpw* SelectAudioRxAllocatorForCopy(std.bpw* self, std.bpw* target)
	{
		std.bpw* result;
		CopyAudioRxAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.bpw* CopyAudioRxAllocator(std.bpw* self, std.bpw* other)
	{
		return self;
	}

	internal unsafe static MP.ReportAudioRxStatistics* AllocateAudioRxStatistics(std.bpw* self, uint _Count)
	{
		MP.ReportAudioRxStatistics* result;
		result = AllocateAudioRxStatisticsBuffer(_Count, null);
		return result;
	}

	internal unsafe static uint MaxAudioRxStatisticsCountWrapped(std.bpm* self)
	{
		uint result;
		result = MaxAudioRxStatisticsCountTraits((std.bpw*)self);
		return result;
	}

	/// <summary>
	/// target is filled from self through CopyByteAllocator, which returns its first argument
	/// untouched, and target is the result.
	/// </summary>
	internal unsafe static std.jx* SelectByteAllocatorForCopy(std.jx* self, std.jx* target)
	{
		std.jx* result;
		CopyByteAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.jx* CopyByteAllocator(std.jx* self, std.jx* other)
	{
		return self;
	}

	/// <summary>
	/// Element size is one byte, so _Count is also the number of bytes requested from
	/// AllocateByteBuffer.
	/// </summary>
	internal unsafe static byte* AllocateBytes(std.jx* self, uint _Count)
	{
		byte* result;
		result = AllocateByteBuffer(_Count, null);
		return result;
	}

	/// <summary>
	/// Reinterprets mc as jx and ends at MaxByteCount, which returns the full uint range.
	/// </summary>
	internal unsafe static uint MaxByteCountWrapped(std.mc* self)
	{
		uint result;
		result = MaxByteCountTraits((std.jx*)self);
		return result;
	}

	/// <summary>
	/// target becomes the copy of self and is returned, matching the pattern used for every
	/// allocator type in this class.
	/// </summary>
	internal unsafe static std.og* SelectEncGroupAllocatorForCopy(std.og* self, std.og* target)
	{
		std.og* result;
		CopyEncGroupAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.og* CopyEncGroupAllocator(std.og* self, std.og* other)
	{
		return self;
	}

	/// <summary>
	/// Each VideoEncGroupParam takes 44 bytes in AllocateEncGroupParamBuffer, so a count of 3
	/// requests 132 bytes.
	/// </summary>
	internal unsafe static MP.VideoEncGroupParam* AllocateEncGroupParams(std.og* self, uint _Count)
	{
		MP.VideoEncGroupParam* result;
		result = AllocateEncGroupParamBuffer(_Count, null);
		return result;
	}

	/// <summary>
	/// Casts my to og and resolves to 97612893, the guard value used when allocating encoder group
	/// parameters.
	/// </summary>
	internal unsafe static uint MaxEncGroupParamCountWrapped(std.my* self)
	{
		uint result;
		result = MaxEncGroupParamCountTraits((std.og*)self);
		return result;
	}

	/// <summary>
	/// Copies self into target and returns target; the copy routine itself reads neither argument.
	/// </summary>
	internal unsafe static std.bpx* SelectRecvSubPipelineAllocatorForCopy(std.bpx* self, std.bpx* target)
	{
		std.bpx* result;
		CopyRecvSubPipelineAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.bpx* CopyRecvSubPipelineAllocator(std.bpx* self, std.bpx* other)
	{
		return self;
	}

	/// <summary>
	/// Forwards to AllocateRecvSubPipelineParamBuffer with a null hint; each element is 32 bytes,
	/// so 4 elements request 128 bytes.
	/// </summary>
	internal unsafe static MP.VideoRecvSubPiplineParam* AllocateRecvSubPipelineParams(std.bpx* self, uint _Count)
	{
		MP.VideoRecvSubPiplineParam* result;
		result = AllocateRecvSubPipelineParamBuffer(_Count, null);
		return result;
	}

	/// <summary>
	/// Reinterprets bpq as bpx and goes through the Traits step to the constant 134217727.
	/// </summary>
	internal unsafe static uint MaxRecvSubPipelineParamCountWrapped(std.bpq* self)
	{
		uint result;
		result = MaxRecvSubPipelineParamCountTraits((std.bpx*)self);
		return result;
	}

	/// <summary>
	/// Each Traits method is a single pass-through from the allocator pointer to the matching
	/// Max...Count method, adding no check of its own.
	/// </summary>
	internal unsafe static uint MaxVideoTxStatisticsCountTraits(std.bpt* _Al)
	{
		uint result;
		result = MaxVideoTxStatisticsCount(_Al);
		return result;
	}

	internal unsafe static uint MaxVideoRxStatisticsCountTraits(std.bpu* _Al)
	{
		uint result;
		result = MaxVideoRxStatisticsCount(_Al);
		return result;
	}

	internal unsafe static uint MaxAudioTxStatisticsCountTraits(std.bpv* _Al)
	{
		uint result;
		result = MaxAudioTxStatisticsCount(_Al);
		return result;
	}

	internal unsafe static uint MaxAudioRxStatisticsCountTraits(std.bpw* _Al)
	{
		uint result;
		result = MaxAudioRxStatisticsCount(_Al);
		return result;
	}

	internal unsafe static uint MaxByteCountTraits(std.jx* _Al)
	{
		uint result;
		result = MaxByteCount(_Al);
		return result;
	}

	internal unsafe static uint MaxEncGroupParamCountTraits(std.og* _Al)
	{
		uint result;
		result = MaxEncGroupParamCount(_Al);
		return result;
	}

	internal unsafe static uint MaxRecvSubPipelineParamCountTraits(std.bpx* _Al)
	{
		uint result;
		result = MaxRecvSubPipelineParamCount(_Al);
		return result;
	}

	/// <summary>
	/// Must stay equal to the guard in AllocateVideoTxStatisticsBuffer; at this count, 51130563 *
	/// 84 = 4294967292, which still fits in a uint.
	/// </summary>
	internal unsafe static uint MaxVideoTxStatisticsCount(std.bpt* self)
	{
		uint result;
		result = 51130563;
		return result;
	}

	/// <summary>
	/// Paired with the 160-byte element size: 26843545 * 160 = 4294967200, the largest such product
	/// not above uint.MaxValue.
	/// </summary>
	internal unsafe static uint MaxVideoRxStatisticsCount(std.bpu* self)
	{
		uint result;
		result = 26843545;
		return result;
	}

	/// <summary>
	/// With 128-byte elements, 33554431 * 128 = 4294967168, so the multiplication in the allocator
	/// cannot wrap.
	/// </summary>
	internal unsafe static uint MaxAudioTxStatisticsCount(std.bpv* self)
	{
		uint result;
		result = 33554431;
		return result;
	}

	internal unsafe static uint MaxAudioRxStatisticsCount(std.bpw* self)
	{
		uint result;
		result = 26843545;
		return result;
	}

	/// <summary>
	/// Equal to uint.MaxValue, so for one-byte elements no uint count can exceed it.
	/// </summary>
	internal unsafe static uint MaxByteCount(std.jx* self)
	{
		uint result;
		result = 4294967295;
		return result;
	}

	/// <summary>
	/// 97612893 * 44 = 4294967292, keeping the encoder group allocation size within a uint.
	/// </summary>
	internal unsafe static uint MaxEncGroupParamCount(std.og* self)
	{
		uint result;
		result = 97612893;
		return result;
	}

	/// <summary>
	/// 134217727 * 32 = 4294967264, which stays below the uint limit.
	/// </summary>
	internal unsafe static uint MaxRecvSubPipelineParamCount(std.bpx* self)
	{
		uint result;
		result = 134217727;
		return result;
	}

	/// <summary>
	/// Empty body: the element is not torn down and nothing is freed here.
	/// </summary>
	internal unsafe static void DestroyVideoTxStatistics(std.bpt* self, MP.ReportVideoTxStatistics* _Ptr)
	{
	}

	internal unsafe static void DestroyVideoRxStatistics(std.bpu* self, MP.ReportVideoRxStatistics* _Ptr)
	{
	}

	/// <summary>
	/// Passes flags 0 to DeleteAudioTxStatistics, so only qpw runs on the element and its storage
	/// is not released. The buffer it lives in is freed separately.
	/// </summary>
	internal unsafe static void DestroyAudioTxStatistics(std.bpv* self, MP.ReportAudioTxStatistics* _Ptr)
	{
		DeleteAudioTxStatistics(_Ptr, 0);
	}

	internal unsafe static void DestroyAudioRxStatistics(std.bpw* self, MP.ReportAudioRxStatistics* _Ptr)
	{
	}

	internal unsafe static void DestroyRecvSubPipelineParam(std.bpx* self, MP.VideoRecvSubPiplineParam* _Ptr)
	{
	}

	/// <summary>
	/// Reinterprets vx as wa and ends at DestroyEncLayerParam, whose body is empty.
	/// </summary>
	internal unsafe static void DestroyEncLayerParamWrapped(std.vx* self, MP.VideoEncLayerParam* _Ptr)
	{
		DestroyEncLayerParamTraits((std.wa*)self, _Ptr);
	}

	internal unsafe static MP.ReportVideoTxStatistics* AllocateVideoTxStatisticsBuffer(uint _Count, MP.ReportVideoTxStatistics* hint)
	{
		void* ptr = null;
		MP.ReportVideoTxStatistics* result;
		// A zero count skips both allocation and rbd, so callers must accept a null result for
		// empty arrays.
		if (0 != _Count)
		{
			// The cap stops _Count * 84 from wrapping in uint arithmetic; a wrapped product would
			// ask for a buffer smaller than the count implies.
			if ((ulong)_Count <= (ulong)51130563)
			{
				ptr = @new(_Count * 84);
			}
			// Reached both when the count exceeds the cap (ptr still null) and when @new returns
			// null.
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.ReportVideoTxStatistics*)ptr;
		return result;
	}

	internal unsafe static MP.ReportVideoRxStatistics* AllocateVideoRxStatisticsBuffer(uint _Count, MP.ReportVideoRxStatistics* hint)
	{
		void* ptr = null;
		MP.ReportVideoRxStatistics* result;
		if (0 != _Count)
		{
			if ((ulong)_Count <= (ulong)26843545)
			{
				ptr = @new(_Count * 160);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.ReportVideoRxStatistics*)ptr;
		return result;
	}

	/// <summary>
	/// Same flow with 128-byte elements; a count above 33554431 leaves ptr null and reaches rbd.
	/// </summary>
	internal unsafe static MP.ReportAudioTxStatistics* AllocateAudioTxStatisticsBuffer(uint _Count, MP.ReportAudioTxStatistics* hint)
	{
		void* ptr = null;
		MP.ReportAudioTxStatistics* result;
		if (0 != _Count)
		{
			if ((ulong)_Count <= (ulong)33554431)
			{
				ptr = @new(_Count * 128);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.ReportAudioTxStatistics*)ptr;
		return result;
	}

	internal unsafe static MP.ReportAudioRxStatistics* AllocateAudioRxStatisticsBuffer(uint _Count, MP.ReportAudioRxStatistics* hint)
	{
		void* ptr = null;
		MP.ReportAudioRxStatistics* result;
		if (0 != _Count)
		{
			// Compared as long rather than ulong; for any uint count both forms give the same
			// answer.
			if ((long)_Count <= (long)26843545u)
			{
				ptr = @new(_Count * 160);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.ReportAudioRxStatistics*)ptr;
		return result;
	}

	internal unsafe static byte* AllocateByteBuffer(uint _Count, byte* hint)
	{
		void* ptr = null;
		byte* result;
		if (0 != _Count)
		{
			// The condition holds for every uint, so here rbd is reached only when @new returns
			// null.
			if ((long)_Count <= (long)4294967295u)
			{
				ptr = @new(_Count);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (byte*)ptr;
		return result;
	}

	/// <summary>
	/// 44 bytes per element; a count of 10 requests 440 bytes.
	/// </summary>
	internal unsafe static MP.VideoEncGroupParam* AllocateEncGroupParamBuffer(uint _Count, MP.VideoEncGroupParam* hint)
	{
		void* ptr = null;
		MP.VideoEncGroupParam* result;
		if (0 != _Count)
		{
			if ((ulong)_Count <= (ulong)97612893)
			{
				ptr = @new(_Count * 44);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.VideoEncGroupParam*)ptr;
		return result;
	}

	internal unsafe static MP.VideoRecvSubPiplineParam* AllocateRecvSubPipelineParamBuffer(uint _Count, MP.VideoRecvSubPiplineParam* hint)
	{
		void* ptr = null;
		MP.VideoRecvSubPiplineParam* result;
		if (0 != _Count)
		{
			if ((ulong)_Count <= (ulong)134217727)
			{
				ptr = @new(_Count * 32);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.VideoRecvSubPiplineParam*)ptr;
		return result;
	}

	/// <summary>
	/// Calls qpw on the element, then frees it only if bit 0 of flags is set; the same pointer is
	/// returned either way.
	/// </summary>
	internal unsafe static void* DeleteAudioTxStatistics(MP.ReportAudioTxStatistics* self, uint flags)
	{
		qpw(self);
		// Only bit 0 is tested: flags 1 or 3 free the element, while 0 or 2 leave it allocated.
		if (0u != (flags & 1u))
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Pass-through from the allocator-level call to DestroyEncLayerParam, which does nothing.
	/// </summary>
	internal unsafe static void DestroyEncLayerParamTraits(std.wa* _Al, MP.VideoEncLayerParam* _Ptr)
	{
		DestroyEncLayerParam(_Al, _Ptr);
	}

	internal unsafe static void DestroyEncLayerParam(std.wa* self, MP.VideoEncLayerParam* _Ptr)
	{
	}

	/// <summary>
	/// Returns a default-valued tag; neither the iterator nor the pointer argument is read.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag VideoTxIteratorCategory(std.bmy* iterator, MP.ReportVideoTxStatistics** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag VideoRxIteratorCategory(std.bmz* iterator, MP.ReportVideoRxStatistics** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag AudioTxIteratorCategory(std.bna* iterator, MP.ReportAudioTxStatistics** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag AudioRxIteratorCategory(std.bnb* iterator, MP.ReportAudioRxStatistics** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag ByteIteratorCategory(std.fg* iterator, byte** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag EncGroupIteratorCategory(std.bnc* iterator, MP.VideoEncGroupParam** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag RecvSubPipelineIteratorCategory(std.bnd* iterator, MP.VideoRecvSubPiplineParam** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// The iterator's first field holds the element address, so reading it as a pointer gives the
	/// current element.
	/// </summary>
	internal unsafe static byte* DereferenceByteIterator(std.fg* self)
	{
		byte* result;
		result = *(byte**)self;
		return result;
	}

	/// <summary>
	/// Adds the element size, which is 1 for bytes, to the stored 32-bit address, then returns the
	/// same iterator so calls can be chained.
	/// </summary>
	internal unsafe static std.fg* IncrementByteIterator(std.fg* self)
	{
		*(int*)self = *(int*)self + 1;
		return self;
	}

	/// <summary>
	/// Negates ByteIteratorEqual, passing the result through an int and a byte before it becomes a
	/// bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ByteIteratorNotEqual(std.fg* self, std.fg* _Right)
	{
		int result;
		if (!ByteIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// Returns the address stored in the iterator's first field, typed as a video transmit report.
	/// </summary>
	internal unsafe static MP.ReportVideoTxStatistics* DereferenceVideoTxIterator(std.bmy* self)
	{
		MP.ReportVideoTxStatistics* result;
		result = *(MP.ReportVideoTxStatistics**)self;
		return result;
	}

	/// <summary>
	/// Steps by 84 bytes, the size used when allocating these reports; an address of 0x2000 becomes
	/// 0x2054.
	/// </summary>
	internal unsafe static std.bmy* IncrementVideoTxIterator(std.bmy* self)
	{
		*(int*)self = *(int*)self + 84;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VideoTxIteratorNotEqual(std.bmy* self, std.bmy* _Right)
	{
		int result;
		if (!VideoTxIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// Reads the element address from the first field of the bmz iterator.
	/// </summary>
	internal unsafe static MP.ReportVideoRxStatistics* DereferenceVideoRxIterator(std.bmz* self)
	{
		MP.ReportVideoRxStatistics* result;
		result = *(MP.ReportVideoRxStatistics**)self;
		return result;
	}

	/// <summary>
	/// Steps by 160 bytes, matching AllocateVideoRxStatisticsBuffer; moving from 0x1000 gives
	/// 0x10A0.
	/// </summary>
	internal unsafe static std.bmz* IncrementVideoRxIterator(std.bmz* self)
	{
		*(int*)self = *(int*)self + 160;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VideoRxIteratorNotEqual(std.bmz* self, std.bmz* _Right)
	{
		int result;
		if (!VideoRxIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	internal unsafe static MP.ReportAudioTxStatistics* DereferenceAudioTxIterator(std.bna* self)
	{
		MP.ReportAudioTxStatistics* result;
		result = *(MP.ReportAudioTxStatistics**)self;
		return result;
	}

	/// <summary>
	/// Steps by 128 bytes per audio transmit report, matching the allocation size.
	/// </summary>
	internal unsafe static std.bna* IncrementAudioTxIterator(std.bna* self)
	{
		*(int*)self = *(int*)self + 128;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioTxIteratorNotEqual(std.bna* self, std.bna* _Right)
	{
		int result;
		if (!AudioTxIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	internal unsafe static MP.ReportAudioRxStatistics* DereferenceAudioRxIterator(std.bnb* self)
	{
		MP.ReportAudioRxStatistics* result;
		result = *(MP.ReportAudioRxStatistics**)self;
		return result;
	}

	/// <summary>
	/// Steps by 160 bytes, the same element size that AllocateAudioRxStatisticsBuffer uses.
	/// </summary>
	internal unsafe static std.bnb* IncrementAudioRxIterator(std.bnb* self)
	{
		*(int*)self = *(int*)self + 160;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioRxIteratorNotEqual(std.bnb* self, std.bnb* _Right)
	{
		int result;
		if (!AudioRxIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	internal unsafe static MP.VideoEncGroupParam* DereferenceEncGroupIterator(std.bnc* self)
	{
		MP.VideoEncGroupParam* result;
		result = *(MP.VideoEncGroupParam**)self;
		return result;
	}

	/// <summary>
	/// Steps by 44 bytes per encoder group parameter; two steps from 0x3000 reach 0x3058.
	/// </summary>
	internal unsafe static std.bnc* IncrementEncGroupIterator(std.bnc* self)
	{
		*(int*)self = *(int*)self + 44;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncGroupIteratorNotEqual(std.bnc* self, std.bnc* _Right)
	{
		int result;
		if (!EncGroupIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	internal unsafe static MP.VideoRecvSubPiplineParam* DereferenceRecvSubPipelineIterator(std.bnd* self)
	{
		MP.VideoRecvSubPiplineParam* result;
		result = *(MP.VideoRecvSubPiplineParam**)self;
		return result;
	}

	/// <summary>
	/// Steps by 32 bytes, matching AllocateRecvSubPipelineParamBuffer.
	/// </summary>
	internal unsafe static std.bnd* IncrementRecvSubPipelineIterator(std.bnd* self)
	{
		*(int*)self = *(int*)self + 32;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RecvSubPipelineIteratorNotEqual(std.bnd* self, std.bnd* _Right)
	{
		int result;
		if (!RecvSubPipelineIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// Equality compares only the first 32-bit field of each iterator, the element address; the
	/// Compat call before it has an empty body, so there is no check that both come from the same
	/// container.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ByteIteratorEqual(std.fg* self, std.fg* _Right)
	{
		CompatByteIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// Compares the stored addresses of two video transmit iterators, after the empty compatibility
	/// call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VideoTxIteratorEqual(std.bmy* self, std.bmy* _Right)
	{
		CompatVideoTxIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VideoRxIteratorEqual(std.bmz* self, std.bmz* _Right)
	{
		CompatVideoRxIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioTxIteratorEqual(std.bna* self, std.bna* _Right)
	{
		CompatAudioTxIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AudioRxIteratorEqual(std.bnb* self, std.bnb* _Right)
	{
		CompatAudioRxIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncGroupIteratorEqual(std.bnc* self, std.bnc* _Right)
	{
		CompatEncGroupIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RecvSubPipelineIteratorEqual(std.bnd* self, std.bnd* _Right)
	{
		CompatRecvSubPipelineIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// Empty body: iterators of any origin pass, and the comparison that follows checks addresses
	/// only.
	/// </summary>
	internal unsafe static void CompatByteIterator(std.fg* self, std.fg* other)
	{
	}

	internal unsafe static void CompatVideoTxIterator(std.bmy* self, std.bmy* other)
	{
	}

	internal unsafe static void CompatVideoRxIterator(std.bmz* self, std.bmz* other)
	{
	}

	internal unsafe static void CompatAudioTxIterator(std.bna* self, std.bna* other)
	{
	}

	internal unsafe static void CompatAudioRxIterator(std.bnb* self, std.bnb* other)
	{
	}

	internal unsafe static void CompatEncGroupIterator(std.bnc* self, std.bnc* other)
	{
	}

	internal unsafe static void CompatRecvSubPipelineIterator(std.bnd* self, std.bnd* other)
	{
	}

	/// <summary>
	/// Reinterprets bpa as bpt, passes _V0 through the identity Forward method, and continues
	/// through the Traits method to qta with the target slot _Ptr.
	/// </summary>
	internal unsafe static void ConstructVideoTxStatisticsWrapped(std.bpa* self, MP.ReportVideoTxStatistics* _Ptr, MP.ReportVideoTxStatistics* _V0)
	{
		ConstructVideoTxStatisticsTraits((std.bpt*)self, _Ptr, ForwardVideoTxStatistics(_V0));
	}

	internal unsafe static void ConstructVideoRxStatisticsWrapped(std.bpe* self, MP.ReportVideoRxStatistics* _Ptr, MP.ReportVideoRxStatistics* _V0)
	{
		ConstructVideoRxStatisticsTraits((std.bpu*)self, _Ptr, ForwardVideoRxStatistics(_V0));
	}

	internal unsafe static void ConstructAudioTxStatisticsWrapped(std.bpi* self, MP.ReportAudioTxStatistics* _Ptr, MP.ReportAudioTxStatistics* _V0)
	{
		ConstructAudioTxStatisticsTraits((std.bpv*)self, _Ptr, ForwardAudioTxStatistics(_V0));
	}

	internal unsafe static void ConstructAudioRxStatisticsWrapped(std.bpm* self, MP.ReportAudioRxStatistics* _Ptr, MP.ReportAudioRxStatistics* _V0)
	{
		ConstructAudioRxStatisticsTraits((std.bpw*)self, _Ptr, ForwardAudioRxStatistics(_V0));
	}

	/// <summary>
	/// Reinterprets mc as jx and reaches ConstructByte, which writes one byte copied from _V0 into
	/// _Ptr.
	/// </summary>
	internal unsafe static void ConstructByteWrapped(std.mc* self, byte* _Ptr, byte* _V0)
	{
		ConstructByteTraits((std.jx*)self, _Ptr, ForwardByte(_V0));
	}

	/// <summary>
	/// Ends at DestroyByte, which has an empty body, so destroying a byte changes nothing.
	/// </summary>
	internal unsafe static void DestroyByteWrapped(std.mc* self, byte* _Ptr)
	{
		DestroyByteTraits((std.jx*)self, _Ptr);
	}

	internal unsafe static void ConstructEncGroupParamWrapped(std.my* self, MP.VideoEncGroupParam* _Ptr, MP.VideoEncGroupParam* _V0)
	{
		ConstructEncGroupParamTraits((std.og*)self, _Ptr, ForwardEncGroupParam(_V0));
	}

	internal unsafe static void ConstructRecvSubPipelineParamWrapped(std.bpq* self, MP.VideoRecvSubPiplineParam* _Ptr, MP.VideoRecvSubPiplineParam* _V0)
	{
		ConstructRecvSubPipelineParamTraits((std.bpx*)self, _Ptr, ForwardRecvSubPipelineParam(_V0));
	}

	/// <summary>
	/// Identity: returns the same pointer, so the Construct chains pass the source object through
	/// unchanged.
	/// </summary>
	internal unsafe static MP.ReportVideoTxStatistics* ForwardVideoTxStatistics(MP.ReportVideoTxStatistics* _Arg)
	{
		MP.ReportVideoTxStatistics* result;
		result = _Arg;
		return result;
	}

	/// <summary>
	/// Forwards the source again and hands allocator, target slot and source to qta.
	/// </summary>
	internal unsafe static void ConstructVideoTxStatisticsTraits(std.bpt* _Al, MP.ReportVideoTxStatistics* _Ptr, MP.ReportVideoTxStatistics* _V0)
	{
		qta(_Al, _Ptr, ForwardVideoTxStatistics(_V0));
	}

	internal unsafe static MP.ReportVideoRxStatistics* ForwardVideoRxStatistics(MP.ReportVideoRxStatistics* _Arg)
	{
		MP.ReportVideoRxStatistics* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructVideoRxStatisticsTraits(std.bpu* _Al, MP.ReportVideoRxStatistics* _Ptr, MP.ReportVideoRxStatistics* _V0)
	{
		qtb(_Al, _Ptr, ForwardVideoRxStatistics(_V0));
	}

	internal unsafe static MP.ReportAudioTxStatistics* ForwardAudioTxStatistics(MP.ReportAudioTxStatistics* _Arg)
	{
		MP.ReportAudioTxStatistics* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructAudioTxStatisticsTraits(std.bpv* _Al, MP.ReportAudioTxStatistics* _Ptr, MP.ReportAudioTxStatistics* _V0)
	{
		qtc(_Al, _Ptr, ForwardAudioTxStatistics(_V0));
	}

	internal unsafe static MP.ReportAudioRxStatistics* ForwardAudioRxStatistics(MP.ReportAudioRxStatistics* _Arg)
	{
		MP.ReportAudioRxStatistics* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructAudioRxStatisticsTraits(std.bpw* _Al, MP.ReportAudioRxStatistics* _Ptr, MP.ReportAudioRxStatistics* _V0)
	{
		qtd(_Al, _Ptr, ForwardAudioRxStatistics(_V0));
	}

	internal unsafe static byte* ForwardByte(byte* _Arg)
	{
		byte* result;
		result = _Arg;
		return result;
	}

	/// <summary>
	/// Calls ConstructByte directly, with no one- or two-letter helper in between as the other
	/// element types use.
	/// </summary>
	internal unsafe static void ConstructByteTraits(std.jx* _Al, byte* _Ptr, byte* _V0)
	{
		ConstructByte(_Al, _Ptr, ForwardByte(_V0));
	}

	internal unsafe static void DestroyByteTraits(std.jx* _Al, byte* _Ptr)
	{
		DestroyByte(_Al, _Ptr);
	}

	internal unsafe static MP.VideoEncGroupParam* ForwardEncGroupParam(MP.VideoEncGroupParam* _Arg)
	{
		MP.VideoEncGroupParam* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructEncGroupParamTraits(std.og* _Al, MP.VideoEncGroupParam* _Ptr, MP.VideoEncGroupParam* _V0)
	{
		qtf(_Al, _Ptr, ForwardEncGroupParam(_V0));
	}

	internal unsafe static MP.VideoRecvSubPiplineParam* ForwardRecvSubPipelineParam(MP.VideoRecvSubPiplineParam* _Arg)
	{
		MP.VideoRecvSubPiplineParam* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructRecvSubPipelineParamTraits(std.bpx* _Al, MP.VideoRecvSubPiplineParam* _Ptr, MP.VideoRecvSubPiplineParam* _V0)
	{
		qtg(_Al, _Ptr, ForwardRecvSubPipelineParam(_V0));
	}

	internal unsafe static void ConstructByte(std.jx* self, byte* _Ptr, byte* _Val)
	{
		byte* ptr = (byte*)@new(1u, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *_Val;
		}
	}

	/// <summary>
	/// The vector's first field is the begin address. An iterator is built there and tied to the
	/// vector through ConstructEncLayerIterator.
	/// </summary>
	internal unsafe static std.bne* EncLayerParamsBegin(std.vv* self, std.bne* target)
	{
		std.bne* result;
		ConstructEncLayerIterator(target, *(MP.VideoEncLayerParam**)self, (std._Container_base0*)self);
		result = target;
		return result;
	}

	/// <summary>
	/// The field at byte offset 4 is the end address, one past the last element.
	/// </summary>
	internal unsafe static std.bne* EncLayerParamsEnd(std.vv* self, std.bne* target)
	{
		std.bne* result;
		ConstructEncLayerIterator(target, *(MP.VideoEncLayerParam**)((byte*)self + 4), (std._Container_base0*)self);
		result = target;
		return result;
	}

	/// <summary>
	/// Subtracts begin from end and shifts right by 3 because each VideoEncLayerParam is 8 bytes:
	/// begin 0x1000 and end 0x1018 give 24 &gt;&gt; 3 = 3.
	/// </summary>
	internal unsafe static uint EncLayerParamsCount(std.vv* self)
	{
		uint result;
		result = (uint)(*(int*)((byte*)self + 4) - *(int*)self >> 3);
		return result;
	}

	/// <summary>
	/// The allocator argument is not read; zeroing the pointer fields makes begin equal end, so
	/// EncLayerParamsCount gives 0.
	/// </summary>
	internal unsafe static std.vw* ConstructEncLayerVectorStorage(std.vw* self, std.wa* allocator)
	{
		ClearVectorPointers((std.bre*)self);
		return self;
	}

	/// <summary>
	/// Reinterprets self as wa and copies _Right into it through the no-op CopyEncLayerAllocator.
	/// </summary>
	internal unsafe static std.vx* CopyEncLayerWrappedAllocator(std.vx* self, std.wa* _Right)
	{
		CopyEncLayerAllocator((std.wa*)self, _Right);
		return self;
	}

	internal unsafe static MP.VideoEncLayerParam* AllocateEncLayerParamsWrapped(std.vx* self, uint _Count)
	{
		MP.VideoEncLayerParam* result;
		result = AllocateEncLayerParams((std.wa*)self, _Count);
		return result;
	}

	/// <summary>
	/// Calls the Select helper with _Al first, so _Al is the source and self is the destination,
	/// then returns self.
	/// </summary>
	internal unsafe static std.wa* CopyConstructEncLayerAllocator(std.wa* self, std.wa* _Al)
	{
		SelectEncLayerAllocatorForCopy(_Al, self);
		return self;
	}

	/// <summary>
	/// Zeroes three consecutive 32-bit fields at offsets 0, 4 and 8; the first two are the begin
	/// and end addresses read by the EncLayer methods.
	/// </summary>
	internal unsafe static std.bre* ClearVectorPointers(std.bre* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Stores the element address first, so Dereference and Increment work on it, then passes the
	/// iterator and the owning vector to ibr.
	/// </summary>
	internal unsafe static std.bne* ConstructEncLayerIterator(std.bne* self, MP.VideoEncLayerParam* _Parg, std._Container_base0* _Pvector)
	{
		*(MP.VideoEncLayerParam**)self = _Parg;
		ibr((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	internal unsafe static std.wa* SelectEncLayerAllocatorForCopy(std.wa* self, std.wa* target)
	{
		std.wa* result;
		CopyEncLayerAllocator(target, self);
		result = target;
		return result;
	}

	[SpecialName]
	internal unsafe static std.wa* CopyEncLayerAllocator(std.wa* self, std.wa* other)
	{
		return self;
	}

	/// <summary>
	/// Forwards to AllocateEncLayerParamBuffer with a null hint, where each element takes 8 bytes.
	/// </summary>
	internal unsafe static MP.VideoEncLayerParam* AllocateEncLayerParams(std.wa* self, uint _Count)
	{
		MP.VideoEncLayerParam* result;
		result = AllocateEncLayerParamBuffer(_Count, null);
		return result;
	}

	internal unsafe static uint MaxEncLayerParamCountWrapped(std.vx* self)
	{
		uint result;
		result = MaxEncLayerParamCountTraits((std.wa*)self);
		return result;
	}

	internal unsafe static uint MaxEncLayerParamCountTraits(std.wa* _Al)
	{
		uint result;
		result = MaxEncLayerParamCount(_Al);
		return result;
	}

	/// <summary>
	/// Matches the allocation guard: 536870911 * 8 = 4294967288, within uint range.
	/// </summary>
	internal unsafe static uint MaxEncLayerParamCount(std.wa* self)
	{
		uint result;
		result = 536870911;
		return result;
	}

	internal unsafe static void DestroyByte(std.jx* self, byte* _Ptr)
	{
	}

	/// <summary>
	/// Zero count returns null with no rbd call; counts up to 536870911 request _Count * 8 bytes,
	/// and any null result then goes to rbd.
	/// </summary>
	internal unsafe static MP.VideoEncLayerParam* AllocateEncLayerParamBuffer(uint _Count, MP.VideoEncLayerParam* hint)
	{
		void* ptr = null;
		MP.VideoEncLayerParam* result;
		if (0 != _Count)
		{
			if ((long)_Count <= (long)536870911u)
			{
				ptr = @new(_Count * 8);
			}
			if (null == ptr)
			{
				rbd();
			}
		}
		result = (MP.VideoEncLayerParam*)ptr;
		return result;
	}

	/// <summary>
	/// Returns a default tag and reads neither argument, the same as the other category methods.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag EncLayerIteratorCategory(std.bne* iterator, MP.VideoEncLayerParam** pointer)
	{
		std._Nonscalar_ptr_iterator_tag result;
		result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	internal unsafe static MP.VideoEncLayerParam* DereferenceEncLayerIterator(std.bne* self)
	{
		MP.VideoEncLayerParam* result;
		result = *(MP.VideoEncLayerParam**)self;
		return result;
	}

	/// <summary>
	/// Steps by 8 bytes, the same element size as the &gt;&gt; 3 in EncLayerParamsCount.
	/// </summary>
	internal unsafe static std.bne* IncrementEncLayerIterator(std.bne* self)
	{
		*(int*)self = *(int*)self + 8;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncLayerIteratorNotEqual(std.bne* self, std.bne* _Right)
	{
		int result;
		if (!EncLayerIteratorEqual(self, _Right))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	/// <summary>
	/// True when both iterators hold the same 32-bit element address; the preceding compatibility
	/// call does nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EncLayerIteratorEqual(std.bne* self, std.bne* _Right)
	{
		CompatEncLayerIterator(self, _Right);
		int result;
		if (*(int*)self == *(int*)_Right)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return ((byte)result)!=0;
	}

	internal unsafe static void CompatEncLayerIterator(std.bne* self, std.bne* other)
	{
	}

	/// <summary>
	/// Reinterprets vx as wa, passes _V0 through the identity forward, and ends in qup with the
	/// target slot.
	/// </summary>
	internal unsafe static void ConstructEncLayerParamWrapped(std.vx* self, MP.VideoEncLayerParam* _Ptr, MP.VideoEncLayerParam* _V0)
	{
		ConstructEncLayerParamTraits((std.wa*)self, _Ptr, ForwardEncLayerParam(_V0));
	}

	internal unsafe static MP.VideoEncLayerParam* ForwardEncLayerParam(MP.VideoEncLayerParam* _Arg)
	{
		MP.VideoEncLayerParam* result;
		result = _Arg;
		return result;
	}

	internal unsafe static void ConstructEncLayerParamTraits(std.wa* _Al, MP.VideoEncLayerParam* _Ptr, MP.VideoEncLayerParam* _V0)
	{
		qup(_Al, _Ptr, ForwardEncLayerParam(_V0));
	}

	/// <summary>
	/// Default observer handlers: most have empty bodies, and two only pass one string argument to
	/// ifc.
	/// </summary>
	internal unsafe static void DefaultObserverDataSourceState(RTCSDK.IRTCSDKContextObserver* self, MP.DataSourceKey datasourceKey, [MarshalAs(UnmanagedType.U1)] bool inException)
	{
	}

	/// <summary>
	/// Of all the arguments, only sourceID is used; it goes to ifc, and the frame buffer and sizes
	/// are not read.
	/// </summary>
	internal unsafe static void DefaultObserverVideoFrame(RTCSDK.IRTCSDKContextObserver* self, std.dt* sourceID, MP.DataSourceKey datasourceKey, BOOAT.ft* buffer, int width, int height, ulong timestamp, MP.VideoSampleType sampleType)
	{
		ifc(sourceID);
	}

	internal unsafe static void DefaultObserverNotify(RTCSDK.IRTCSDKContextObserver* self)
	{
	}

	internal unsafe static void DefaultObserverSsrc(RTCSDK.IRTCSDKContextObserver* self, uint ssrc, std.dt* sessionName)
	{
	}

	/// <summary>
	/// Passes only sessionName to ifc; portId and infoVec are not read.
	/// </summary>
	internal unsafe static void DefaultObserverPortInfo(RTCSDK.IRTCSDKContextObserver* self, int portId, std.dt* sessionName, std.zs* infoVec)
	{
		ifc(sessionName);
	}

	internal unsafe static void DefaultObserverRoster(RTCSDK.IRTCSDKContextObserver* self, RTCSDK.RosterInfo* rosterInfo)
	{
	}

	internal unsafe static void DefaultObserverCallId(WinRTCSDK.WinRTCSDKContextObserver* self, std.dt* callId)
	{
	}

	/// <summary>
	/// Copies native call-exception data into a managed CallExceptionInfoManaged and hands it to
	/// the managed observer.
	/// </summary>
	internal unsafe static void OnCallException(WinRTCSDK.WinRTCSDKContextObserver* self, int callIndex, std.dt* exception, std.ic* uriList)
	{
		WinRTCSDK.CallExceptionInfoManaged callExceptionInfoManaged = null;
		int num;
		string[] array = null;
		callExceptionInfoManaged = new WinRTCSDK.CallExceptionInfoManaged();
		// The URI count comes from pvo. A count of 0 gives an empty array and skips the loop, so
		// urilist is never null.
		int num2 = (int)pvo(uriList);
		array = new string[num2];
		for (num = 0; num < num2; num++)
		{
			// Each entry is fetched by index with qxi, and the result of ieq becomes a managed
			// string.
			array[num] = new string(ieq(qxi(uriList, (uint)num)));
		}
		callExceptionInfoManaged.callIndex = callIndex;
		callExceptionInfoManaged.exception = new string(ieq(exception));
		callExceptionInfoManaged.urilist = array;
		// The managed observer is reached by passing the field at byte offset 4 of self to qxp. It
		// runs last, so it receives the object with callIndex, exception and urilist all set.
		qxp((bro*)((byte*)self + 4)).onCallException(callExceptionInfoManaged);
	}

}
