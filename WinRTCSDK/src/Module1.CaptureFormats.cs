/*
 * Provides low-level helpers over raw 32-bit memory layouts for the video capture code. Most
 * helpers wrap DirectShow and COM interface pointers whose single 4-byte slot sits at offset 0.
 * The rest cover a growable array of 80-byte VideoCaptureFormat records, a node-based tree keyed
 * by CapFmtTag with iterators over it, and a wide-string substring search. For the interface
 * wrappers, constructors zero the slot, cleanup helpers pass the pointer to a per-type routine,
 * and address-of helpers clear the slot before giving it out. Checked accessors raise -2147467261
 * through _com_issue_error instead of returning an empty slot.
 */
using System.Runtime.InteropServices;
using std;
using WinRTCSDK;

internal partial class Module1
{
	/// <summary>
	/// Stores zero in the wrapper's pointer slot and ignores the second argument, so any value
	/// passed yields an empty wrapper.
	/// </summary>
	internal unsafe static aid* jul(aid* b, void* A_0)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static void jum(aid* b)
	{
		jxh(b);
	}

	internal unsafe static aie* jun(aie* b)
	{
		*(int*)b = 0;
		return b;
	}

	/// <summary>
	/// Accepts only a zero argument: any non-zero value raises -2147467261 before jxi runs, so only
	/// a null literal can be assigned this way.
	/// </summary>
	internal unsafe static aie* juo(aie* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		aie* result = jxi(b, 0);
		return result;
	}

	internal unsafe static void jup(aie* b)
	{
		jxk(b);
	}

	internal unsafe static IPin* juq(aie* b)
	{
		// Returns the stored pointer unchecked, possibly zero, unlike jus, which raises an error
		// on an empty slot.
		return (IPin*)(*(int*)b);
	}

	internal unsafe static IPin** jur(aie* b)
	{
		// Hands the current pointer to jxk before zeroing the slot, so the slot is empty when its
		// address is returned for a call to write a new IPin pointer into; each wrapper type below
		// repeats this pattern.
		jxk(b);
		*(int*)b = 0;
		return (IPin**)b;
	}

	internal unsafe static IPin* jus(aie* b)
	{
		// An empty slot raises -2147467261 here rather than giving the caller a zero pointer.
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IPin*)(*(int*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jut(aie* b, aie* p)
	{
		// Identical raw pointers compare equal at once; otherwise the answer comes from kal on p's
		// pointer, with a zero result counted as a match.
		return *(int*)b == *(int*)p || kal(b, (IPin*)(*(int*)p)) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool juu(aie* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return *(int*)b == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool juv(aie* b, int @null)
	{
		return !juu(b, @null);
	}

	internal unsafe static aif* juw(aif* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static aif* jux(aif* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		aif* result = jxl(b, 0);
		return result;
	}

	internal unsafe static void juy(aif* b)
	{
		jxm(b);
	}

	internal unsafe static IAMStreamConfig* juz(aif* b)
	{
		return (IAMStreamConfig*)(*(int*)b);
	}

	internal unsafe static IAMStreamConfig** jva(aif* b)
	{
		jxm(b);
		*(int*)b = 0;
		return (IAMStreamConfig**)b;
	}

	internal unsafe static IAMStreamConfig* jvb(aif* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IAMStreamConfig*)(*(int*)b);
	}

	internal unsafe static aig* jvc(aig* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static aig* jvd(aig* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		aig* result = jxn(b, 0);
		return result;
	}

	internal unsafe static void jve(aig* b)
	{
		jxp(b);
	}

	internal unsafe static IGraphBuilder* jvf(aig* b)
	{
		return (IGraphBuilder*)(*(int*)b);
	}

	internal unsafe static IGraphBuilder** jvg(aig* b)
	{
		jxp(b);
		*(int*)b = 0;
		return (IGraphBuilder**)b;
	}

	internal unsafe static IGraphBuilder* jvh(aig* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IGraphBuilder*)(*(int*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jvi(aig* b, int @null)
	{
		return !jxo(b, @null);
	}

	internal unsafe static aih* jvj(aih* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static aih* jvk(aih* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		aih* result = jxq(b, 0);
		return result;
	}

	internal unsafe static void jvl(aih* b)
	{
		jxs(b);
	}

	internal unsafe static IMediaControl** jvm(aih* b)
	{
		jxs(b);
		*(int*)b = 0;
		return (IMediaControl**)b;
	}

	internal unsafe static IMediaControl* jvn(aih* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IMediaControl*)(*(int*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jvo(aih* b)
	{
		// Needs no literal argument, and is true whenever the slot holds a non-zero pointer.
		return *(int*)b != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jvp(aih* b, int @null)
	{
		return !jxr(b, @null);
	}

	internal unsafe static aij* jvs(aij* b, int @null)
	{
		*(int*)b = 0;
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return b;
	}

	internal unsafe static void jvt(aij* b)
	{
		jye(b);
	}

	internal unsafe static ICreateDevEnum** jvu(aij* b)
	{
		jye(b);
		*(int*)b = 0;
		return (ICreateDevEnum**)b;
	}

	internal unsafe static ICreateDevEnum* jvv(aij* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (ICreateDevEnum*)(*(int*)b);
	}

	internal unsafe static aik* jvw(aik* b, int @null)
	{
		*(int*)b = 0;
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return b;
	}

	internal unsafe static void jvx(aik* b)
	{
		jyf(b);
	}

	internal unsafe static IEnumMoniker** jvy(aik* b)
	{
		jyf(b);
		*(int*)b = 0;
		return (IEnumMoniker**)b;
	}

	internal unsafe static IEnumMoniker* jvz(aik* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IEnumMoniker*)(*(int*)b);
	}

	internal unsafe static ail* jwa(ail* b, int @null)
	{
		*(int*)b = 0;
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return b;
	}

	internal unsafe static void jwb(ail* b)
	{
		jyg(b);
	}

	internal unsafe static IMoniker** jwc(ail* b)
	{
		jyg(b);
		*(int*)b = 0;
		return (IMoniker**)b;
	}

	internal unsafe static IMoniker* jwd(ail* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IMoniker*)(*(int*)b);
	}

	internal unsafe static aim* jwe(aim* b, int @null)
	{
		*(int*)b = 0;
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return b;
	}

	internal unsafe static void jwf(aim* b)
	{
		jyh(b);
	}

	internal unsafe static IPropertyBag** jwg(aim* b)
	{
		jyh(b);
		*(int*)b = 0;
		return (IPropertyBag**)b;
	}

	internal unsafe static IPropertyBag* jwh(aim* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IPropertyBag*)(*(int*)b);
	}

	internal unsafe static ain* jwi(ain* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static void jwj(ain* b)
	{
		jyi(b);
	}

	internal unsafe static ICaptureGraphBuilder2** jwk(ain* b)
	{
		jyi(b);
		*(int*)b = 0;
		return (ICaptureGraphBuilder2**)b;
	}

	internal unsafe static ICaptureGraphBuilder2* jwl(ain* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (ICaptureGraphBuilder2*)(*(int*)b);
	}

	internal unsafe static aio* jwm(aio* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static void jwn(aio* b)
	{
		jyj(b);
	}

	internal unsafe static IEnumPins** jwo(aio* b)
	{
		jyj(b);
		*(int*)b = 0;
		return (IEnumPins**)b;
	}

	internal unsafe static IEnumPins* jwp(aio* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IEnumPins*)(*(int*)b);
	}

	internal unsafe static aip* jwq(aip* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static void jwr(aip* b)
	{
		jyk(b);
	}

	internal unsafe static IAMCrossbar** jws(aip* b)
	{
		jyk(b);
		*(int*)b = 0;
		return (IAMCrossbar**)b;
	}

	internal unsafe static IAMCrossbar* jwt(aip* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IAMCrossbar*)(*(int*)b);
	}

	internal unsafe static aiq* jwu(aiq* b)
	{
		*(int*)b = 0;
		return b;
	}

	internal unsafe static void jwv(aiq* b)
	{
		jyl(b);
	}

	internal unsafe static IKsPropertySet** jww(aiq* b)
	{
		jyl(b);
		*(int*)b = 0;
		return (IKsPropertySet**)b;
	}

	internal unsafe static IKsPropertySet* jwx(aiq* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IKsPropertySet*)(*(int*)b);
	}

	internal unsafe static air* jwy(air* b, int @null)
	{
		*(int*)b = 0;
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return b;
	}

	internal unsafe static void jwz(air* b)
	{
		jym(b);
	}

	internal unsafe static IMediaFilter** jxa(air* b)
	{
		jym(b);
		*(int*)b = 0;
		return (IMediaFilter**)b;
	}

	internal unsafe static IMediaFilter* jxb(air* b)
	{
		if (*(int*)b == 0)
		{
			_com_issue_error(-2147467261);
		}
		return (IMediaFilter*)(*(int*)b);
	}

	internal unsafe static void jxc(ais* b)
	{
		// Skips the 4-byte CapFmtTag key at the start of the ais record and passes only the
		// VideoCaptureFormat array that follows it to jxz.
		jxz((aii*)((byte*)b + 4));
	}

	internal unsafe static du* gaz(du* b, du* _Right, [MarshalAs(UnmanagedType.U4)] uint _Roff, [MarshalAs(UnmanagedType.U4)] uint _Count, lj* _Al)
	{
		// ied and ieo set b up as an empty string before ica copies _Count characters of _Right
		// from offset _Roff, so ica always works on an initialized target.
		ied((yp*)b, _Al);
		ieo(b, false, 0u);
		ica(b, _Right, _Roff, _Count);
		return b;
	}

	/// <summary>
	/// Finds the first occurrence of the _Count characters at _Ptr in b, at or after _Off, and
	/// returns its character index or uint.MaxValue when none is found; the length is read from
	/// offset 16 and characters are 2 bytes each.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jtz(du* b, char* _Ptr, [MarshalAs(UnmanagedType.U4)] uint _Off, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		uint num;
		// An empty pattern matches at _Off itself, including _Off equal to the length, but not
		// beyond it.
		if (_Count == 0 && _Off <= (uint)(*(int*)((byte*)b + 16)))
		{
			num = _Off;
		}
		else
		{
			num = uint.MaxValue;
			if (_Off < (uint)(*(int*)((byte*)b + 16)))
			{
				uint left = (uint)(*(int*)((byte*)b + 16)) - _Off;
				if (_Count <= left)
				{
					// Limits the scan to starts where the whole pattern still fits: with length
					// 10, _Off 2 and _Count 3, left goes from 8 to 6, covering starts 2 to 7.
					left -= _Count - 1u;
					char* ptr = (char*)((byte*)idc((za*)b) + (int)_Off * 2);
					char* ptr2;
					// kea locates the next position of the pattern's first character within the
					// remaining left characters; hzd then compares the full _Count characters
					// there.
					while ((ptr2 = kea(ptr, left, _Ptr)) != null)
					{
						if (hzd(ptr2, _Ptr, _Count) == 0)
						{
							// The byte distance from the buffer start is halved to turn it into a
							// character index.
							num = (uint)((nint)ptr2 - (nint)idc((za*)b) >> 1);
							break;
						}
						// On a mismatch, the candidate and everything before it drop out of the
						// window, and the scan resumes one character past it.
						left -= (uint)(ptr2 - ptr + 1);
						ptr = ptr2 + 1;
					}
				}
			}
		}
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jxj(aie* b, IPin* p)
	{
		// Does the same comparison as jut, but against a raw IPin pointer instead of a second
		// wrapper.
		return *(int*)b == (int)p || kal(b, p) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jxo(aig* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return *(int*)b == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jxr(aih* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return *(int*)b == 0;
	}

	internal unsafe static aiu* jxt(ait* b, aiu* _Pnil)
	{
		// Builds at _Pnil an iterator on the head node itself, which is the node stored at b's
		// offset 0, and ties it to the tree b.
		jzh(_Pnil, (aiv*)(*(int*)b), (aje*)b);
		return _Pnil;
	}

	internal unsafe static aiu* jxu(ait* b, aiu* _Pnil, CapFmtTag* _Keyval)
	{
		// The node comes from jyu's lookup of _Keyval; the iterator is written into caller storage
		// at _Pnil and returned.
		jzh(_Pnil, jyu(b, _Keyval), (aje*)b);
		return _Pnil;
	}

	internal unsafe static CapFmtTag* jxv(ait* b, aiv* _Pnode)
	{
		// A node's value begins 16 bytes in, and the CapFmtTag key is the first field of that
		// value.
		return jyv(b, jyw(_Pnode));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jxw(aiw* b, CapFmtTag* _Left, CapFmtTag* _Right)
	{
		// Orders keys by their first 32-bit field alone, compared as signed ints; two tags with
		// the same first field count as the same key.
		return *(int*)_Left < *(int*)_Right;
	}

	internal unsafe static aiw* jxx(aix* b, aiw* _Pnil)
	{
		return _Pnil;
	}

	internal unsafe static void jxz(aii* b)
	{
		jzc(b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jya(aii* b, VideoCaptureFormat* _Ptr)
	{
		// True only when _Ptr lies in the half-open range from the array's first element at offset
		// 0 up to its end at offset 4.
		if ((nuint)_Ptr >= (uint)(*(int*)((byte*)b + 4)) || (uint)(*(int*)b) > (nuint)_Ptr)
		{
			return false;
		}
		return true;
	}

	internal unsafe static void jyb(aii* b, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		// When the spare capacity is smaller than _Count, the code checks the headroom below the
		// maximum (jyz) and calls jzd if it is too small, then reallocates to the size jza
		// chooses.
		if (jyx(b) < _Count)
		{
			if (jyz(b) - jyy(b) < _Count)
			{
				jzd(b);
			}
			jzb(b, jza(b, jyy(b) + _Count));
		}
	}

	internal unsafe static void jyc(aii* b, VideoCaptureFormat* A_0, VideoCaptureFormat* A_1)
	{
	}

	internal unsafe static aiz* jyd(aiy* b, aiz* _Pnil)
	{
		jzg(_Pnil);
		return _Pnil;
	}

	internal unsafe static ajc* jyn(aiu* b)
	{
		return jzj(jzi(b));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool jyo(ahw* b, ahw* _Right)
	{
		return *(int*)b == *(int*)_Right;
	}

	internal unsafe static aiv* jyp(ajd* b)
	{
		return (aiv*)(*(int*)b);
	}

	internal unsafe static CapFmtTag* jyv(ait* b, ajc* _Val)
	{
		return kam(_Val);
	}

	internal unsafe static ajc* jyw(aiv* _Pnode)
	{
		return (ajc*)((byte*)_Pnode + 16);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jyx(aii* b)
	{
		// Spare capacity in elements is the gap between the end of storage (offset 8) and the end
		// of the used elements (offset 4), divided by the 80-byte element size; a 160-byte gap
		// gives 2.
		return (uint)((int)(*(int*)((byte*)b + 8) - *(int*)((byte*)b + 4)) / 80);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jyy(aii* b)
	{
		// The element count is the used span, offset 4 minus offset 0, divided by 80.
		return (uint)((int)(*(int*)((byte*)b + 4) - *(int*)b) / 80);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jza(aii* b, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		uint num = jzo(b);
		// Grows capacity by half, so 4 becomes 6, unless that would pass the maximum, in which
		// case the result starts at 0. The result is then raised to _Count, so a request for 7
		// slots with capacity 4 returns 7.
		uint num2 = ((jyz(b) - num / 2u >= num) ? (num + num / 2u) : 0u);
		if (num2 < _Count)
		{
			num2 = _Count;
		}
		return num2;
	}

	internal unsafe static ajf* jze(ajf* b)
	{
		return b;
	}

	internal unsafe static aiy* jzf(aiy* b, ajf* A_0)
	{
		jzt((ajh*)b);
		return b;
	}

	internal unsafe static aiz* jzg(aiz* b)
	{
		jze((ajf*)b);
		return b;
	}

	internal unsafe static aiu* jzh(aiu* b, aiv* _Pnode, aje* _Plist)
	{
		jzu((ahw*)b, _Pnode, _Plist);
		return b;
	}

	internal unsafe static ajc* jzi(aiu* b)
	{
		return jzv((ahw*)b);
	}

	internal unsafe static ajc* jzj(ajc* _Val)
	{
		return kao(_Val);
	}

	internal unsafe static aiv** jzk(ait* b)
	{
		return jzw((aiv*)(*(int*)b));
	}

	/// <summary>
	/// Flag byte at node offset 13: kbx treats zero as a real node and non-zero as the head
	/// sentinel. The node links are at offsets 0, 4 and 8, and the value starts at 16.
	/// </summary>
	internal unsafe static sbyte* jzl(aiv* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 13);
	}

	internal unsafe static aiv** jzm(aiv* _Pnode)
	{
		return (aiv**)_Pnode;
	}

	internal unsafe static aiv** jzn(aiv* _Pnode)
	{
		return (aiv**)((byte*)_Pnode + 8);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jzo(aii* b)
	{
		// Total capacity is the end of storage (offset 8) minus the start of the array (offset 0),
		// divided by 80.
		return (uint)((int)(*(int*)((byte*)b + 8) - *(int*)b) / 80);
	}

	internal unsafe static VideoCaptureFormat* jzq(aiz* b, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		return jzy((ajf*)b, _Count);
	}

	internal unsafe static void jzr(aiz* b, VideoCaptureFormat* _Ptr, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		jzx((ajf*)b, _Ptr, _Count);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jzs(aiz* b)
	{
		return jzz((ajf*)b);
	}

	/// <summary>
	/// Zeroes the three array pointers for start, used end and storage end, which gives an empty
	/// array with no buffer.
	/// </summary>
	internal unsafe static ajh* jzt(ajh* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	internal unsafe static ahw* jzu(ahw* b, aiv* _Pnode, aje* _Plist)
	{
		kaa((ajd*)b, _Pnode, _Plist);
		return b;
	}

	internal unsafe static ajc* jzv(ahw* b)
	{
		return jyw((aiv*)(*(int*)b));
	}

	internal unsafe static aiv** jzw(aiv* _Pnode)
	{
		return (aiv**)((byte*)_Pnode + 4);
	}

	internal unsafe static void jzx(ajf* b, VideoCaptureFormat* _Ptr, [MarshalAs(UnmanagedType.U4)] uint A_2)
	{
		// The element count argument is ignored; the whole block goes to delete in one call.
		delete(_Ptr);
	}

	internal unsafe static VideoCaptureFormat* jzy(ajf* b, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		return kaq(_Count, null);
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint jzz(ajf* _Al)
	{
		return kab(_Al);
	}

	internal unsafe static ajd* kaa(ajd* b, aiv* _Pnode, aje* _Plist)
	{
		*(int*)b = (int)_Pnode;
		ibr((_Iterator_base0*)b, _Plist);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint kab(ajf* b)
	{
		// 53687091 times 80 is 4294967280, the largest multiple of 80 below 2^32, so any count up
		// to this limit gives a byte size that fits in 32 bits.
		return 53687091u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool kac(int @null, aik* p)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return kar(p, 0);
	}

	internal unsafe static void** kad(IPropertyBag** pp)
	{
		return (void**)pp;
	}

	internal unsafe static aie* kae(aie* b, CBasePin* p)
	{
		// Negative results from kat raise an error, except -2147467262, which is let through and
		// leaves the wrapper as kat left it.
		int set = kat(b, p);
		if (set < 0 && set != -2147467262)
		{
			_com_issue_error(set);
		}
		return b;
	}

	internal unsafe static CapFmtTag* kaf(CapFmtTag* _Arg)
	{
		CapFmtTag* result = _Arg;
		return result;
	}

	internal unsafe static ais* kag(ais* b, CapFmtTag* _Val1, aii* _Val2, void** A_3)
	{
		*(int*)b = *(int*)kau(_Val1);
		jxy((aii*)((byte*)b + 4), kav(_Val2));
		return b;
	}

	internal unsafe static aiu* kah(ait* b, aiu* _Pnil, ahw _Where, ais* _Val)
	{
		// kax creates a node holding _Val, and kay links it in at the position _Where; the
		// resulting iterator is returned through _Pnil.
		aiv* pnode = kax((ajm*)b, kaw(_Val));
		kay(b, _Pnil, _Where, jyw(pnode), pnode);
		return _Pnil;
	}

	internal unsafe static VideoCaptureFormat* kai(VideoCaptureFormat* _Val)
	{
		return _Val;
	}

	internal unsafe static void kaj(aiz* b, VideoCaptureFormat* _Ptr, VideoCaptureFormat* _V0)
	{
		kba((ajf*)b, _Ptr, kaz(_V0));
	}

	internal unsafe static void kak(aiz* b, VideoCaptureFormat* _Ptr, VideoCaptureFormat* _V0)
	{
		kbc((ajf*)b, _Ptr, kbb(_V0));
	}

	internal unsafe static CapFmtTag* kam(ajc* _Val)
	{
		return (CapFmtTag*)_Val;
	}

	internal unsafe static ajc* kao(ajc* _Val)
	{
		return _Val;
	}

	internal unsafe static void kap(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, aiz* _Al)
	{
		_Nonscalar_ptr_iterator_tag _User = kbe(_First, _Last);
		kap(_First, _Last, _Al, _User);
	}

	internal unsafe static VideoCaptureFormat* kaq([MarshalAs(UnmanagedType.U4)] uint _Count, VideoCaptureFormat* A_1)
	{
		// A zero count returns null without allocating anything.
		if (_Count == 0)
		{
			return null;
		}
		void* ptr = null;
		// Counts above 53687091 go to rbd before @new runs, so the 80-byte multiply cannot wrap; a
		// null result from @new also goes to rbd.
		if (53687091 < _Count || null == (ptr = @new(_Count * 80)))
		{
			rbd();
		}
		return (VideoCaptureFormat*)ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool kar(aik* b, int @null)
	{
		if (0 != @null)
		{
			_com_issue_error(-2147467261);
		}
		return *(int*)b == 0;
	}

	internal unsafe static void kas(aii* b, aii* _Right)
	{
		// Takes over _Right's three pointers and then zeroes them, so only b refers to the buffer
		// afterwards and _Right becomes an empty array.
		rbm((_Container_base0*)b, (_Container_base0*)_Right);
		*(int*)b = *(int*)_Right;
		*(int*)((byte*)b + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		*(int*)((byte*)_Right + 8) = 0;
	}

	internal unsafe static CapFmtTag* kau(CapFmtTag* _Arg)
	{
		return _Arg;
	}

	internal unsafe static aii* kav(aii* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ais* kaw(ais* _Arg)
	{
		return _Arg;
	}

	internal unsafe static VideoCaptureFormat* kaz(VideoCaptureFormat* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void kba(ajf* _Al, VideoCaptureFormat* _Ptr, VideoCaptureFormat* _V0)
	{
		kcj(_Al, _Ptr, kaz(_V0));
	}

	internal unsafe static VideoCaptureFormat* kbb(VideoCaptureFormat* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void kbc(ajf* _Al, VideoCaptureFormat* _Ptr, VideoCaptureFormat* _V0)
	{
		kbp(_Al, _Ptr, kbb(_V0));
	}

	internal unsafe static VideoCaptureFormat* kbd(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, VideoCaptureFormat* _Dest, aiz* _Al)
	{
		_Nonscalar_ptr_iterator_tag _User = kbe(_First, _Dest);
		return kcl(_First, _Last, _Dest, _Al, kck(_First), _User);
	}

	internal unsafe static _Nonscalar_ptr_iterator_tag kbe(VideoCaptureFormat* A_0, VideoCaptureFormat* A_1)
	{
		return new _Nonscalar_ptr_iterator_tag();
	}

	internal unsafe static void kap(VideoCaptureFormat* _First, VideoCaptureFormat* _Last, aiz* _Al, _Nonscalar_ptr_iterator_tag A_3)
	{
		// Walks the range in 80-byte steps and calls kcm for each element from _First up to, but
		// not including, _Last.
		for (; _First != _Last; _First = (VideoCaptureFormat*)((byte*)_First + 80))
		{
			kcm(_Al, _First);
		}
	}

	internal unsafe static _GUID* kbf()
	{
		return kbs();
	}

	internal unsafe static void kbg(aie* b, IPin* pInterface)
	{
		// The old pointer goes to jxk before it is overwritten; the new pointer is stored as
		// given, and kbg makes no call on it.
		jxk(b);
		*(int*)b = (int)pInterface;
	}

	internal unsafe static aiu* kbh(ait* b, aiu* _Pnil)
	{
		// Unlike jxt, the iterator here is placed on the node held in the head's first link rather
		// than on the head itself.
		jzh(_Pnil, (aiv*)(*(int*)kbt(b)), (aje*)b);
		return _Pnil;
	}

	[return: MarshalAs(UnmanagedType.U4)]
	internal unsafe static uint kbi(ait* b)
	{
		// The tree's element count is kept at offset 4, just after the head pointer.
		return (uint)(*(int*)((byte*)b + 4));
	}

	internal unsafe static aiv** kbk(ait* b)
	{
		return jzn((aiv*)(*(int*)b));
	}

	internal unsafe static ajo* kbn(ajn* b, ajo* _Pnil)
	{
		kbu(_Pnil);
		return _Pnil;
	}

	internal unsafe static sbyte* kbo(aiv* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 12);
	}

	internal unsafe static ahw* jzu(ahw* b)
	{
		kaa((ajd*)b);
		return b;
	}

	internal unsafe static ahw* kbq(ahw* b)
	{
		kbx((ajd*)b);
		return b;
	}

	internal unsafe static ahw* kbr(ahw* b)
	{
		kby((ajd*)b);
		return b;
	}

	internal unsafe static aid* jul(aid* b, aid* cp)
	{
		*(int*)b = *(int*)cp;
		kbz(b);
		return b;
	}

	internal unsafe static aiv** kbt(ait* b)
	{
		return jzm((aiv*)(*(int*)b));
	}

	internal unsafe static ajo* kbu(ajo* b)
	{
		kca((ajq*)b);
		return b;
	}

	internal unsafe static aiv* kbv(ajo* b, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		return kcc((ajq*)b, _Count);
	}

	internal unsafe static void kbw(ajo* b, aiv* _Ptr, [MarshalAs(UnmanagedType.U4)] uint _Count)
	{
		kcb((ajq*)b, _Ptr, _Count);
	}

	internal unsafe static ajd* kaa(ajd* b)
	{
		*(int*)b = 0;
		return b;
	}

	/// <summary>
	/// Advances the iterator to the in-order successor. On the head sentinel it does nothing. If
	/// the right child is a real node, the successor is kce of that child. Otherwise the loop
	/// climbs while the current node is its parent's right child and the parent is real, and stops
	/// at the first parent reached from the left, or at the head.
	/// </summary>
	internal unsafe static ajd* kbx(ajd* b)
	{
		if (*jzl((aiv*)(*(int*)b)) == 0)
		{
			aiv* right = *jzn((aiv*)(*(int*)b));
			if (*jzl(right) == 0)
			{
				*(int*)b = (int)kce(right);
			}
			else
			{
				aiv* parent;
				while (true)
				{
					parent = *jzw((aiv*)(*(int*)b));
					// The climb stops either at the sentinel, which gives the end position, or at
					// a parent whose right link is not the current node.
					if (*jzl(parent) != 0 || *(int*)b != (int)*jzn(parent))
					{
						break;
					}
					*(int*)b = (int)parent;
				}
				*(int*)b = (int)parent;
			}
		}
		return b;
	}
}
