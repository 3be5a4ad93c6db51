internal partial class Module1
{
	/// <summary>
	/// Takes two element pointers with a container but has no body, so the call has no effect.
	/// </summary>
	internal static unsafe void jlm(std.agj* b, std.agl* A_0, std.agl* A_1)
	{
	}

	internal static unsafe std.agp* jln(std.agp* b)
	{
		return b;
	}

	/// <summary>
	/// Starts the three-pointer block at offsets 0, 4 and 8 as all zero through jmh, so the
	/// container begins empty with no storage. The allocator argument is not read.
	/// </summary>
	internal static unsafe std.agq* jlo(std.agq* b, std.agp* A_0)
	{
		jmh((std.agw*)b);
		return b;
	}

	/// <summary>
	/// Prepares the passed allocator through jmf and hands it back, ignoring the container.
	/// </summary>
	internal static unsafe std.agr* jlp(std.agq* b, std.agr* allocator)
	{
		jmf(allocator);
		return allocator;
	}

	/// <summary>
	/// Builds an iterator over MediaDevInfo elements. jmi stores the element pointer and registers
	/// the iterator with the container through ibr.
	/// </summary>
	internal static unsafe std.agm* jlq(std.agm* b, WinRTCSDK.MediaDevInfo* _Parg, std._Container_base0* _Pvector)
	{
		jmi((std.agn*)b, _Parg, _Pvector);
		return b;
	}

	internal static unsafe WinRTCSDK.MediaDevInfo* jlr(std.agm* b)
	{
		return jmj((std.agn*)b);
	}

	/// <summary>
	/// Advances the iterator one MediaDevInfo element, which is 188 bytes (see jmk).
	/// </summary>
	internal static unsafe std.agm* jkz(std.agm* b)
	{
		jmk((std.agn*)b);
		return b;
	}

	/// <summary>
	/// Two iterators are equal when the pointer in their first word matches. jml has an empty body,
	/// so no check that both belong to the same container happens before the compare.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jls(std.agn* b, std.agn* _Right)
	{
		jml(b, _Right);
		return *(int*)b == *(int*)_Right;
	}

	/// <summary>
	/// Reads the first word of the shared-pointer pair as the managed PCICardState pointer.
	/// </summary>
	internal static unsafe WinRTCSDK.PCICardState* jlt(std.agu* b)
	{
		return (WinRTCSDK.PCICardState*)*(int*)b;
	}

	/// <summary>
	/// The second word holds the control block. A zero one is skipped, so an empty pair passes
	/// nothing to hzy.
	/// </summary>
	internal static unsafe void jlu(std.agu* b)
	{
		if (*(int*)((byte*)b + 4) != 0)
		{
			hzy((std._Ref_count_base*)*(int*)((byte*)b + 4));
		}
	}

	/// <summary>
	/// Same iterator set-up as jlq, but for 8-byte shared-pointer elements.
	/// </summary>
	internal static unsafe std.agk* jlv(std.agk* b, std.agl* _Parg, std._Container_base0* _Pvector)
	{
		jmm((std.ago*)b, _Parg, _Pvector);
		return b;
	}

	internal static unsafe std.agk* jle(std.agk* b)
	{
		jmn((std.ago*)b);
		return b;
	}

	/// <summary>
	/// Returns the element address stored in the iterator's first word.
	/// </summary>
	internal static unsafe std.agl* jlw(std.ago* b)
	{
		return (std.agl*)*(int*)b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jlx(std.ago* b, std.ago* _Right)
	{
		jmo(b, _Right);
		return *(int*)b == *(int*)_Right;
	}

	internal static unsafe WinRTCSDK.MediaDevInfo* jly(WinRTCSDK.MediaDevInfo* _Val)
	{
		return jnc(_Val);
	}

	/// <summary>
	/// Unused capacity in 8-byte elements: (end of storage at offset 8 minus end of used range at
	/// offset 4) &gt;&gt; 3. With 0x1040 and 0x1018 that gives 40 bytes &gt;&gt; 3 = 5.
	/// </summary>
	internal static unsafe uint jlz(std.agj* b)
	{
		return (uint)(*(int*)((byte*)b + 8) - *(int*)((byte*)b + 4) >> 3);
	}

	/// <summary>
	/// Element count: (end of used range at offset 4 minus start at offset 0) &gt;&gt; 3. With
	/// start 0x1000 and last 0x1018 that gives 24 bytes &gt;&gt; 3 = 3.
	/// </summary>
	internal static unsafe uint jma(std.agj* b)
	{
		return (uint)(*(int*)((byte*)b + 4) - *(int*)b >> 3);
	}

	/// <summary>
	/// Picks the new capacity when growing: normally the current one plus half. If adding that half
	/// would pass the limit from jmb, grown becomes 0, and the final check replaces it with _Count.
	/// Example: capacity 4 and _Count 5 give 4+2 = 6, which is at least 5, so 6 is returned.
	/// Capacity 0 and _Count 1 give 0, so 1 is returned.
	/// </summary>
	internal static unsafe uint jmc(std.agj* b, uint _Count)
	{
		uint capacity = jmp(b);
		int grown;
		if (jmb(b) - capacity / 2u < capacity)
		{
			grown = 0;
		}
		else
		{
			grown = (int)(capacity + capacity / 2u);
		}
		capacity = (uint)grown;
		if (capacity < _Count)
		{
			capacity = _Count;
		}
		return capacity;
	}

	internal static unsafe std.agr* jmf(std.agr* b)
	{
		jln((std.agp*)b);
		return b;
	}

	/// <summary>
	/// Frees a storage block through jmq, which calls delete and ignores the count.
	/// </summary>
	internal static unsafe void jmg(std.agr* b, std.agl* _Ptr, uint _Count)
	{
		jmq((std.agp*)b, _Ptr, _Count);
	}

	/// <summary>
	/// Zeroes the start, last and end pointers, leaving an empty container with no storage.
	/// </summary>
	internal static unsafe std.agw* jmh(std.agw* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	/// <summary>
	/// The element pointer is written before ibr runs, so the iterator already points at its
	/// element when it is tied to _Pvector.
	/// </summary>
	internal static unsafe std.agn* jmi(std.agn* b, WinRTCSDK.MediaDevInfo* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		ibr((std._Iterator_base0*)b, (void*)_Pvector);
		return b;
	}

	internal static unsafe WinRTCSDK.MediaDevInfo* jmj(std.agn* b)
	{
		return (WinRTCSDK.MediaDevInfo*)*(int*)b;
	}

	/// <summary>
	/// Each MediaDevInfo element spans 188 bytes, so one step adds 188 to the stored address.
	/// </summary>
	internal static unsafe std.agn* jmk(std.agn* b)
	{
		*(int*)b = *(int*)b + 188;
		return b;
	}

	internal static unsafe void jml(std.agn* b, std.agn* A_0)
	{
	}

	internal static unsafe std.ago* jmm(std.ago* b, std.agl* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		ibr((std._Iterator_base0*)b, (void*)_Pvector);
		return b;
	}

	/// <summary>
	/// Shared-pointer elements are 8 bytes (object plus control block), so one step adds 8.
	/// </summary>
	internal static unsafe std.ago* jmn(std.ago* b)
	{
		*(int*)b = *(int*)b + 8;
		return b;
	}

	internal static unsafe void jmo(std.ago* b, std.ago* A_0)
	{
	}

	/// <summary>
	/// Total capacity in 8-byte elements: (end of storage at offset 8 minus start at offset 0)
	/// &gt;&gt; 3.
	/// </summary>
	internal static unsafe uint jmp(std.agj* b)
	{
		return (uint)(*(int*)((byte*)b + 8) - *(int*)b >> 3);
	}

	internal static unsafe void jmq(std.agp* b, std.agl* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe std.agl* jmr(std.agr* b, uint _Count)
	{
		return jmt((std.agp*)b, _Count);
	}

	internal static unsafe uint jms(std.agr* b)
	{
		return jmu((std.agp*)b);
	}

	/// <summary>
	/// Allocates room for _Count 8-byte elements through jne. The hint argument is passed as null.
	/// </summary>
	internal static unsafe std.agl* jmt(std.agp* b, uint _Count)
	{
		return jne(_Count, null);
	}

	internal static unsafe uint jmu(std.agp* _Al)
	{
		return jmv(_Al);
	}

	/// <summary>
	/// Largest count of 8-byte elements. It is the same bound jne checks, so _Count * 8 cannot
	/// overflow 32 bits.
	/// </summary>
	internal static unsafe uint jmv(std.agp* b)
	{
		return 536870911u;
	}

	internal static unsafe std.agl* jmy(std.agl* _Val)
	{
		return _Val;
	}

	internal static unsafe void jmz(std.agr* b, std.agl* _Ptr, std.agl* _V0)
	{
		jnu((std.agp*)b, _Ptr, jnt(_V0));
	}

	internal static unsafe void jna(std.agr* b, std.agl* _Ptr, std.agl* _V0)
	{
		jnw((std.agp*)b, _Ptr, jnv(_V0));
	}

	/// <summary>
	/// Gets the iterator tag from jnx, then runs the tagged overload, which walks the range.
	/// </summary>
	internal static unsafe void jnb(std.agl* _First, std.agl* _Last, std.agr* _Al)
	{
		std._Nonscalar_ptr_iterator_tag tag = jnx(_First, _Last);
		jnb(_First, _Last, _Al, tag);
	}

	internal static unsafe WinRTCSDK.MediaDevInfo* jnc(WinRTCSDK.MediaDevInfo* _Val)
	{
		return _Val;
	}

	internal static unsafe std.agl* jne(uint _Count, std.agl* __unnamed001)
	{
		void* memory = null;
		if (_Count != 0u)
		{
			if (536870911u >= _Count)
			{
				memory = @new(_Count * 8u);
			}
			if (memory == null)
			{
				rbd();
			}
		}
		return (std.agl*)memory;
	}

	internal static unsafe std.agl* jnf(std.agl* b)
	{
		jnl((std.agu*)b);
		return b;
	}

	/// <summary>
	/// Zeroes this pair, then hands it and _Right to jnm, the same path the two-argument jnl uses.
	/// </summary>
	internal static unsafe std.agl* rhu(std.agl* b, std.agl* _Right)
	{
		jnl((std.agu*)b, (std.agu*)jnz(_Right));
		return b;
	}

	/// <summary>
	/// The PCICardState object sits 12 bytes into this block, after the block's own header words.
	/// </summary>
	internal static unsafe WinRTCSDK.PCICardState* jng(std.aha* b)
	{
		return (WinRTCSDK.PCICardState*)((byte*)b + 12);
	}

	/// <summary>
	/// Passes flag 0 to jnj, so the object's cleanup through jnk runs but its memory is not
	/// deleted.
	/// </summary>
	internal static unsafe void jnh(std.aha* b)
	{
		jnj(jng(b), 0u);
	}

	/// <summary>
	/// jnk always runs. Bit 0 of A_0 decides whether the memory is then freed with delete. The same
	/// pointer is returned either way.
	/// </summary>
	internal static unsafe void* jnj(WinRTCSDK.PCICardState* b, uint A_0)
	{
		jnk(b);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Sets both the object pointer and the control-block pointer to zero, which is the empty pair.
	/// </summary>
	internal static unsafe std.agu* jnl(std.agu* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		return b;
	}

	/// <summary>
	/// Both words are zeroed before jnm, so this pair starts empty before it takes part in the
	/// exchange with _Right.
	/// </summary>
	internal static unsafe std.agu* jnl(std.agu* b, std.agu* _Right)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		jnm(b, joa(_Right));
		return b;
	}

	/// <summary>
	/// When both arguments are the same pair, nothing is done.
	/// </summary>
	internal static unsafe void jnm(std.agu* b, std.agu* _Right)
	{
		if (b != _Right)
		{
			jnn(b, _Right);
		}
	}

	/// <summary>
	/// gme handles the control-block words at offset 4, and joc handles the object pointers at
	/// offset 0.
	/// </summary>
	internal static unsafe void jnn(std.agu* b, std.agu* _Right)
	{
		gme((std._Ref_count_base**)((byte*)b + 4), (std._Ref_count_base**)((byte*)_Right + 4));
		joc((WinRTCSDK.PCICardState**)b, (WinRTCSDK.PCICardState**)_Right);
	}

	internal static unsafe WinRTCSDK.bp.__l3.agg* jno(WinRTCSDK.bp.__l3.agg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.du* jnq(std.du* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// jog stores the pointer and its control block in the pair. hzc then receives the same two
	/// pointers.
	/// </summary>
	internal static unsafe void jns(std.agl* b, WinRTCSDK.PCICardState* _Px, std._Ref_count_base* _Rx)
	{
		jog((std.agu*)b, _Px, _Rx);
		hzc((void*)_Px, (void*)_Rx);
	}

	internal static unsafe std.agl* jnt(std.agl* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jnu(std.agp* _Al, std.agl* _Ptr, std.agl* _V0)
	{
		joi(_Al, _Ptr, jnt(_V0));
	}

	internal static unsafe std.agl* jnv(std.agl* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jnw(std.agp* _Al, std.agl* _Ptr, std.agl* _V0)
	{
		jof(_Al, _Ptr, jnv(_V0));
	}

	/// <summary>
	/// The tag carries no data. Both overloads of jnb and jny use it only to pick the per-element
	/// overload.
	/// </summary>
	internal static unsafe std._Nonscalar_ptr_iterator_tag jnx(std.agl* A_0, std.agl* A_1)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Visits each 8-byte element from _First up to, but not including, _Last. joj leads to jpp
	/// with flag 0, so each element is cleaned up in place and its memory is not freed.
	/// </summary>
	internal static unsafe void jnb(std.agl* _First, std.agl* _Last, std.agr* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		for (; _First != _Last; _First = (std.agl*)((byte*)_First + 8))
		{
			joj(_Al, _First);
		}
	}

	/// <summary>
	/// Passes jok(_First), which is always null, together with the tag to jol.
	/// </summary>
	internal static unsafe std.agl* jny(std.agl* _First, std.agl* _Last, std.agl* _Dest, std.agr* _Al)
	{
		std._Nonscalar_ptr_iterator_tag tag = jnx(_First, _Dest);
		return jol(_First, _Last, _Dest, _Al, jok(_First), tag);
	}

	internal static unsafe std.agl* jnz(std.agl* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.agu* joa(std.agu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void joe(std.aha* b)
	{
		hze((std._Ref_count_base*)b);
	}

	internal static unsafe void jof(std.agp* b, std.agl* _Ptr, std.agl* _Val)
	{
		std.agl* element = (std.agl*)@new(8u, (void*)_Ptr);
		if (element != null)
		{
			jnf(element, _Val);
		}
	}

	/// <summary>
	/// Order matters here. The old control block is handed to hzy before both words are
	/// overwritten, and a zero old block is skipped. Writing first would lose the old block.
	/// </summary>
	internal static unsafe void jog(std.agu* b, WinRTCSDK.PCICardState* _Other_ptr, std._Ref_count_base* _Other_rep)
	{
		if (*(int*)((byte*)b + 4) != 0)
		{
			hzy((std._Ref_count_base*)*(int*)((byte*)b + 4));
		}
		*(int*)((byte*)b + 4) = (int)_Other_rep;
		*(int*)b = (int)_Other_ptr;
	}

	internal static unsafe std.agl* jnf(std.agl* b, std.agl* _Other)
	{
		jnl((std.agu*)b);
		jon((std.agu*)b, (std.agu*)_Other);
		return b;
	}

	internal static unsafe void joj(std.agr* b, std.agl* _Ptr)
	{
		joq((std.agp*)b, _Ptr);
	}

	internal static unsafe std.agl* jok(std.agl* A_0)
	{
		return null;
	}

	internal static unsafe WinRTCSDK.PCICardState** jom(WinRTCSDK.PCICardState** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jon(std.agu* b, std.agu* _Other)
	{
		joo(b, (WinRTCSDK.PCICardState*)*(int*)_Other, (std._Ref_count_base*)*(int*)((byte*)_Other + 4));
	}

	/// <summary>
	/// The incoming control block goes through hzi before jog passes the old one to hzy. That order
	/// holds even when both blocks are the same, and a null block skips hzi.
	/// </summary>
	internal static unsafe void joo(std.agu* b, WinRTCSDK.PCICardState* _Other_ptr, std._Ref_count_base* _Other_rep)
	{
		if (_Other_rep != null)
		{
			hzi(_Other_rep);
		}
		jog(b, _Other_ptr, _Other_rep);
	}

	internal static unsafe void joq(std.agp* _Al, std.agl* _Ptr)
	{
		jpg(_Al, _Ptr);
	}

	internal static unsafe void jor(std.agr* b, std.agl* _Ptr, std.agl* _V0)
	{
		jph((std.agp*)b, _Ptr, jnz(_V0));
	}

	internal static unsafe void jow(std.ahc* b)
	{
		jpm((std.ahf*)((byte*)b + 4));
	}

	/// <summary>
	/// Returns the address four bytes into the node, viewed as the stored value.
	/// </summary>
	internal static unsafe void* joy(std.ahc* b)
	{
		return (void*)jpd((std.ahe*)((byte*)b + 4));
	}

	internal static unsafe std.ahd* jpa(std.ahd* b)
	{
		return b;
	}

	/// <summary>
	/// Allocates storage for _Count 12-byte nodes through jpo.
	/// </summary>
	internal static unsafe std.ahc* jpb(std.ahd* b, uint _Count)
	{
		return jpo(_Count, null);
	}

	internal static unsafe WinRTCSDK.bp.__l3.agg* jpd(std.ahe* b)
	{
		return (WinRTCSDK.bp.__l3.agg*)b;
	}

	internal static unsafe std.ahd* jpa(std.ahd* b, std.ahd* A_0)
	{
		return b;
	}

	internal static unsafe void jpe(std.ahd* b, std.ahc* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe std.ahd* jpf(std.ahd* b, std.ps* A_0)
	{
		return b;
	}

	internal static unsafe void jpg(std.agp* b, std.agl* _Ptr)
	{
		jpp(_Ptr, 0u);
	}

	internal static unsafe void jph(std.agp* _Al, std.agl* _Ptr, std.agl* _V0)
	{
		jpr(_Al, _Ptr, jnz(_V0));
	}

	internal static unsafe std.ahf* jpi(std.ahf* b, WinRTCSDK.bp.__l3.agg* _Val)
	{
		jps((std.ahe*)b, jno(_Val));
		return b;
	}

	internal static unsafe std.ahf* jpk(std.ahf* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Hands the stored value, which sits at the start of this block, to jke.
	/// </summary>
	internal static unsafe void jpm(std.ahf* b)
	{
		jke(rhv((std.ahe*)b));
	}

	/// <summary>
	/// Same pattern as jne for 12-byte nodes. The bound is 357913941 because 357913941 * 12 =
	/// 4294967292 still fits in a uint. Zero returns null, and an overflowing count or a null
	/// result calls rbd.
	/// </summary>
	internal static unsafe std.ahc* jpo(uint _Count, std.ahc* __unnamed001)
	{
		void* memory = null;
		if (_Count != 0u)
		{
			if (357913941u >= _Count)
			{
				memory = @new(_Count * 12u);
			}
			if (memory == null)
			{
				rbd();
			}
		}
		return (std.ahc*)memory;
	}

	/// <summary>
	/// jlb cleans up the element. The memory is freed only when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* jpp(std.agl* b, uint A_0)
	{
		jlb(b);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	internal static unsafe std.ahf* jpq(std.ahf* b, std.ahf* _Right)
	{
		jpv((std.ahe*)b, rhv((std.ahe*)_Right));
		return b;
	}

	/// <summary>
	/// Reads _Right's value through rhv and stores it into this block through jps.
	/// </summary>
	internal static unsafe std.ahf* rhw(std.ahf* b, std.ahf* _Right)
	{
		jps((std.ahe*)b, jno(rhv((std.ahe*)_Right)));
		return b;
	}

	internal static unsafe WinRTCSDK.bp.__l3.agg* rhv(std.ahe* b)
	{
		return (WinRTCSDK.bp.__l3.agg*)b;
	}

	internal static unsafe std.ahf* jpt(std.ahf* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ahf* jpu(std.ahf* _Arg)
	{
		return _Arg;
	}

	internal static unsafe WinRTCSDK.bp.__l3.agg* jpw(WinRTCSDK.bp.__l3.agg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Passes the message straight through to the wide-character Win32 call.
	/// </summary>
	internal static unsafe int DispatchMessage(tagMSG* lpMsg)
	{
		return DispatchMessageW(lpMsg);
	}

	internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
	{
		return GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
	}

	/// <summary>
	/// Reads the int stored 24 bytes into DevSetupInfo.
	/// </summary>
	internal static unsafe int jqb(WinRTCSDK.DevSetupInfo* b)
	{
		return *(int*)((byte*)b + 24);
	}

	/// <summary>
	/// The vector of DevSetupInfoData begins at offset 0 of DevClassSetupInfo, so the pointer is
	/// reused unchanged.
	/// </summary>
	internal static unsafe std.ahh* jqe(WinRTCSDK.DevClassSetupInfo* b)
	{
		return (std.ahh*)b;
	}

	internal static unsafe int jqf(WinRTCSDK.DevClassSetupInfo* b)
	{
		return *(int*)((byte*)b + 28);
	}

	internal static unsafe void jqk(std.ahh* b)
	{
		jqo(b);
	}

	/// <summary>
	/// Tests that _Ptr lies in [start, last) of the used elements, using unsigned compares. With
	/// start 0x1000 and last 0x1090 (two 72-byte items), 0x1048 is inside and 0x1090 is not.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool jqm(std.ahh* b, WinRTCSDK.DevSetupInfoData* _Ptr)
	{
		return (uint)_Ptr < (uint)*(int*)((byte*)b + 4) && (uint)*(int*)b <= (uint)_Ptr;
	}

	/// <summary>
	/// Makes room for _Count more elements only when unused capacity (jqt) is smaller than _Count.
	/// jqz runs first when the remaining room under the jqv limit cannot cover the request. jqy
	/// then receives the capacity picked by jqx for size plus _Count.
	/// </summary>
	internal static unsafe void jqn(std.ahh* b, uint _Count)
	{
		if (jqt(b) < _Count)
		{
			if (jqv(b) - jqu(b) < _Count)
			{
				jqz(b);
			}
			jqy(b, jqx(b, jqu(b) + _Count));
		}
	}

	internal static unsafe void jqp(std.ahh* b, WinRTCSDK.DevSetupInfoData* A_0, WinRTCSDK.DevSetupInfoData* A_1)
	{
	}

	internal static unsafe std.ahi* jqq(std.ahi* b)
	{
		return b;
	}

	internal static unsafe std.ahj* jqr(std.ahj* b, std.ahi* A_0)
	{
		jrc((std.ahn*)b);
		return b;
	}

	internal static unsafe std.ahk* jqs(std.ahj* b, std.ahk* allocator)
	{
		jra(allocator);
		return allocator;
	}

	/// <summary>
	/// Unused capacity counted in 72-byte DevSetupInfoData items: (end of storage minus last) / 72.
	/// </summary>
	internal static unsafe uint jqt(std.ahh* b)
	{
		return (uint)((*(int*)((byte*)b + 8) - *(int*)((byte*)b + 4)) / 72);
	}

	/// <summary>
	/// Used count: (last minus start) / 72. A span of 144 bytes gives 2.
	/// </summary>
	internal static unsafe uint jqu(std.ahh* b)
	{
		return (uint)((*(int*)((byte*)b + 4) - *(int*)b) / 72);
	}

	/// <summary>
	/// Growth rule as in jmc, applied to 72-byte items. Capacity 10 becomes 15 unless the limit
	/// from jqv is too close, and the result is never below _Count.
	/// </summary>
	internal static unsafe uint jqx(std.ahh* b, uint _Count)
	{
		uint capacity = jrd(b);
		int grown;
		if (jqv(b) - capacity / 2u < capacity)
		{
			grown = 0;
		}
		else
		{
			grown = (int)(capacity + capacity / 2u);
		}
		capacity = (uint)grown;
		if (capacity < _Count)
		{
			capacity = _Count;
		}
		return capacity;
	}

	internal static unsafe std.ahk* jra(std.ahk* b)
	{
		jqq((std.ahi*)b);
		return b;
	}

	internal static unsafe void jrb(std.ahk* b, WinRTCSDK.DevSetupInfoData* _Ptr, uint _Count)
	{
		jre((std.ahi*)b, _Ptr, _Count);
	}

	internal static unsafe std.ahn* jrc(std.ahn* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	/// <summary>
	/// Total capacity in items: (end of storage minus start) / 72.
	/// </summary>
	internal static unsafe uint jrd(std.ahh* b)
	{
		return (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 72);
	}

	internal static unsafe void jre(std.ahi* b, WinRTCSDK.DevSetupInfoData* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrf(std.ahk* b, uint _Count)
	{
		return jrh((std.ahi*)b, _Count);
	}

	internal static unsafe uint jrg(std.ahk* b)
	{
		return jri((std.ahi*)b);
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrh(std.ahi* b, uint _Count)
	{
		return jrp(_Count, null);
	}

	internal static unsafe uint jri(std.ahi* _Al)
	{
		return jrj(_Al);
	}

	/// <summary>
	/// Largest item count. 59652323 * 72 = 4294967256 fits in a uint, which keeps the multiply in
	/// jrp from overflowing.
	/// </summary>
	internal static unsafe uint jrj(std.ahi* b)
	{
		return 59652323u;
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrk(WinRTCSDK.DevSetupInfoData* _Val)
	{
		return _Val;
	}

	internal static unsafe void jrl(std.ahk* b, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jrr((std.ahi*)b, _Ptr, jrq(_V0));
	}

	internal static unsafe void jrm(std.ahk* b, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jrt((std.ahi*)b, _Ptr, jrs(_V0));
	}

	internal static unsafe void jrn(WinRTCSDK.DevSetupInfoData* _First, WinRTCSDK.DevSetupInfoData* _Last, std.ahk* _Al)
	{
		std._Nonscalar_ptr_iterator_tag tag = jru(_First, _Last);
		jrn(_First, _Last, _Al, tag);
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrp(uint _Count, WinRTCSDK.DevSetupInfoData* __unnamed001)
	{
		void* memory = null;
		if (_Count != 0u)
		{
			if (59652323u >= _Count)
			{
				memory = @new(_Count * 72u);
			}
			if (memory == null)
			{
				rbd();
			}
		}
		return (WinRTCSDK.DevSetupInfoData*)memory;
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrq(WinRTCSDK.DevSetupInfoData* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jrr(std.ahi* _Al, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jrx(_Al, _Ptr, jrq(_V0));
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrs(WinRTCSDK.DevSetupInfoData* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jrt(std.ahi* _Al, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jrw(_Al, _Ptr, jrs(_V0));
	}

	internal static unsafe std._Nonscalar_ptr_iterator_tag jru(WinRTCSDK.DevSetupInfoData* A_0, WinRTCSDK.DevSetupInfoData* A_1)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Visits each 72-byte item from _First up to, but not including, _Last. jry ends in jsg with
	/// flag 0, so items are cleaned up without their memory being freed.
	/// </summary>
	internal static unsafe void jrn(WinRTCSDK.DevSetupInfoData* _First, WinRTCSDK.DevSetupInfoData* _Last, std.ahk* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		for (; _First != _Last; _First = (WinRTCSDK.DevSetupInfoData*)((byte*)_First + 72))
		{
			jry(_Al, _First);
		}
	}

	/// <summary>
	/// As with jny, the value from jrz is always null and is passed on to jsa together with the
	/// tag.
	/// </summary>
	internal static unsafe WinRTCSDK.DevSetupInfoData* jrv(WinRTCSDK.DevSetupInfoData* _First, WinRTCSDK.DevSetupInfoData* _Last, WinRTCSDK.DevSetupInfoData* _Dest, std.ahk* _Al)
	{
		std._Nonscalar_ptr_iterator_tag tag = jru(_First, _Dest);
		return jsa(_First, _Last, _Dest, _Al, jrz(_First), tag);
	}

	internal static unsafe void jry(std.ahk* b, WinRTCSDK.DevSetupInfoData* _Ptr)
	{
		jsb((std.ahi*)b, _Ptr);
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jrz(WinRTCSDK.DevSetupInfoData* A_0)
	{
		return null;
	}

	internal static unsafe void jsb(std.ahi* _Al, WinRTCSDK.DevSetupInfoData* _Ptr)
	{
		jsd(_Al, _Ptr);
	}

	internal static unsafe void jsc(std.ahk* b, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jsf((std.ahi*)b, _Ptr, jse(_V0));
	}

	internal static unsafe void jsd(std.ahi* b, WinRTCSDK.DevSetupInfoData* _Ptr)
	{
		jsg(_Ptr, 0u);
	}

	internal static unsafe WinRTCSDK.DevSetupInfoData* jse(WinRTCSDK.DevSetupInfoData* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void jsf(std.ahi* _Al, WinRTCSDK.DevSetupInfoData* _Ptr, WinRTCSDK.DevSetupInfoData* _V0)
	{
		jsh(_Al, _Ptr, jse(_V0));
	}

	/// <summary>
	/// jqi cleans up the item. delete runs only when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* jsg(WinRTCSDK.DevSetupInfoData* b, uint A_0)
	{
		jqi(b);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	internal static unsafe char* wcschr(char* _Str, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch)
	{
		return rhx(_Str, _Ch);
	}

	internal static unsafe char* wcsstr(char* _Str, char* _SubStr)
	{
		return rhy(_Str, _SubStr);
	}

	/// <summary>
	/// Returns the interface pointer kept in the second word of the object.
	/// </summary>
	internal static unsafe IUnknown* jsi(CUnknown* b)
	{
		return (IUnknown*)*(int*)((byte*)b + 4);
	}

	internal static unsafe _AMOVIESETUP_FILTER* jsm(CBaseFilter* b)
	{
		return null;
	}

	internal static unsafe void jsn(CBaseRenderer* b, IMediaSample* pMediaSample)
	{
	}

	internal static unsafe int jso(CBaseRenderer* b)
	{
		return 0;
	}

	internal static unsafe int jsp(CBaseRenderer* b)
	{
		return 0;
	}

	internal static unsafe void jsq(CBaseRenderer* b)
	{
	}

	internal static unsafe void jsr(CBaseRenderer* b)
	{
	}

	internal static unsafe void jss(CBaseRenderer* b)
	{
	}

	/// <summary>
	/// A null media type returns a negative HRESULT, so the caller sees failure. Otherwise pmt goes
	/// to rbo together with the media type held 228 bytes into the filter, and the method returns
	/// 0.
	/// </summary>
	internal static unsafe int jsx(WinRTCSDK.GrabberFilter* b, CMediaType* pmt)
	{
		if (pmt == null)
		{
			return -2147467261;
		}
		rbo((CMediaType*)((byte*)b + 228), pmt);
		return 0;
	}

	internal static unsafe int jsy(WinRTCSDK.GrabberFilter* b, CMediaType* pmt)
	{
		return 0;
	}

	internal static unsafe int jtf(WinRTCSDK.DShowVidCapture* b)
	{
		return jts(b);
	}

	/// <summary>
	/// Always reports a failure HRESULT.
	/// </summary>
	internal static unsafe int jti(WinRTCSDK.DShowVidCapture* b)
	{
		return -2147467263;
	}

	/// <summary>
	/// Width is read at byte 64 and height at byte 68. A zero height returns 0 instead of dividing.
	/// Example: 1280 and 720 give about 1.778.
	/// </summary>
	internal static unsafe float jtk(WinRTCSDK.VideoCaptureFormat* fmt)
	{
		uint width = *(uint*)((byte*)fmt + 64);
		uint height = *(uint*)((byte*)fmt + 68);
		if (height == 0)
		{
			return 0f;
		}
		else
		{
			return (float)((float)(double)width * 1d / ((float)(double)height * 1d));
		}
	}

	internal static unsafe void* jtp(CMediaType* b, uint A_0)
	{
		rbp(b);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}

	/// <summary>
	/// Measures _Ptr with icv and forwards that length to the four-argument overload.
	/// </summary>
	internal static unsafe uint jtz(std.du* b, char* _Ptr, uint _Off)
	{
		return jtz(b, _Ptr, _Off, icv(_Ptr));
	}

	/// <summary>
	/// jxd runs on the held pointer, then the slot is zeroed, so a call writing through the
	/// returned address starts from null.
	/// </summary>
	internal static unsafe IAMCameraControl** jub(aia* b)
	{
		jxd(b);
		*(int*)b = 0;
		return (IAMCameraControl**)b;
	}

	internal static unsafe IAMVideoProcAmp** juc(aib* b)
	{
		jxe(b);
		*(int*)b = 0;
		return (IAMVideoProcAmp**)b;
	}

	internal static unsafe ahy* jud(ahy* b)
	{
		*(int*)b = 0;
		return b;
	}

	/// <summary>
	/// Copies the held interface pointer, then lets jxg act on this copy.
	/// </summary>
	internal static unsafe ahy* jud(ahy* b, ahy* cp)
	{
		*(int*)b = *(int*)cp;
		jxg(b);
		return b;
	}

	/// <summary>
	/// Only a literal zero is accepted. Any other value raises a COM error through _com_issue_error
	/// before jue clears the pointer.
	/// </summary>
	internal static unsafe ahy* juf(ahy* b, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return jue(b, 0);
	}

	internal static unsafe void jug(ahy* b)
	{
		jxf(b);
	}

	internal static unsafe IBaseFilter* juh(ahy* b)
	{
		return (IBaseFilter*)*(int*)b;
	}

	/// <summary>
	/// Like jub: jxf runs first, then the slot is zeroed before its address is returned for output
	/// use.
	/// </summary>
	internal static unsafe IBaseFilter** jui(ahy* b)
	{
		jxf(b);
		*(int*)b = 0;
		return (IBaseFilter**)b;
	}

	/// <summary>
	/// A null held pointer raises a COM error instead of being returned.
	/// </summary>
	internal static unsafe IBaseFilter* juj(ahy* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IBaseFilter*)*(int*)b;
	}

	/// <summary>
	/// Raises a COM error unless the argument is 0, then returns whether the held pointer is null.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool juk(ahy* b, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		return *(int*)b == 0;
	}
}
