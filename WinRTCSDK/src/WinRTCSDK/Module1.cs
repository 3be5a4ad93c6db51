/*
 * Provides raw-memory helpers for two small-buffer string layouts, wrappers around COM
 * interface-pointer slots, reference counting for two notification objects, and setup and teardown
 * of a microphone status estimator. Both string kinds keep their characters either inline at the
 * start of the object or behind a pointer stored there, with the length at byte 16 and the
 * capacity at byte 20. The wide form (std.du, 2-byte char) stays inline while capacity is below 8;
 * the narrow form (std.dt, sbyte) stays inline while capacity is below 16. The COM slot helpers
 * treat the first 4 bytes of each wrapper as the interface pointer and raise an error through
 * _com_issue_error where a null or non-null state is not allowed. MicStatusCreate builds a
 * 156-byte state block with an optional resampler and one aligned buffer, which MicStatusDestroy
 * later releases.
 */
using WinRTCSDK;

namespace WinRTCSDK
{
    partial class Module1
    {
        /// <summary>
        /// Reports whether _Ptr points into the wide string's current characters. It is true only
        /// for a non-null pointer within [data, data + length), where data comes from rhn and the
        /// length from byte 16. A pointer exactly one past the last character gives false.
        /// </summary>
        internal unsafe static bool icc(std.du* self, char* _Ptr)
        {
            bool result;
            if (_Ptr == null || (ulong)_Ptr < (ulong)rhn((std.za*)self) || (ulong)(rhn((std.za*)self) + *(int*)((byte*)self + 16)) <= (ulong)_Ptr)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Returns the wide string's length, read from byte 16 and reinterpreted as unsigned.
        /// </summary>
        internal unsafe static uint icd(std.du* self)
        {
            uint result = (uint)(*(int*)((byte*)self + 16));
            return result;
        }
        /// <summary>
        /// Truncates the wide string at _Off by handing _Off to ien as the new length. An offset
        /// past the current length first calls icf.
        /// </summary>
        internal unsafe static std.du* ice(std.du* self, uint _Off)
        {
            if ((uint)(*(int*)((byte*)self + 16)) < _Off)
            {
                icf(self);
            }
            ien(self, _Off);
            std.du* result = self;
            return result;
        }
        /// <summary>
        /// The byte count is _N * 2 because each char is 2 bytes; memmove allows the source and
        /// destination to overlap.
        /// </summary>
        internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N)
        {
            char* result = (char*)memmove(_S1, _S2, _N * 2u);
            return result;
        }
        /// <summary>
        /// A zero count skips the call and returns _First1 unchanged, so pointers paired with a
        /// zero count never reach memmove.
        /// </summary>
        internal unsafe static char* icg(char* _First1, char* _First2, uint _Count)
        {
            char* moved;
            if (_Count == 0u)
            {
                moved = _First1;
            }
            else
            {
                moved = wmemmove(_First1, _First2, _Count);
            }
            char* result = moved;
            return result;
        }
        /// <summary>
        /// Removes up to _Count characters starting at _Off. When the count reaches or passes the
        /// end, the string is cut at _Off; otherwise the tail after the removed span is shifted
        /// down over it.
        /// </summary>
        internal unsafe static std.du* ice(std.du* self, uint _Off, uint _Count)
        {
            if ((uint)(*(int*)((byte*)self + 16)) < _Off)
            {
                icf(self);
            }
            uint newSize;
            std.du* result;
            // This is the number of characters after _Off; if _Count covers them all, nothing
            // needs to move.
            if ((uint)(*(int*)((byte*)self + 16) - (int)_Off) <= _Count)
            {

                ien(self, _Off);
            }
            else
            {
                // A zero count leaves the string untouched.
                if (0u < _Count)
                {
                    char* tail = rhn((std.za*)self) + (int)_Off;
                    // Example: length 10, _Off 2 and _Count 3 give newSize 7. icg then moves
                    // newSize - _Off = 5 characters from position 5 to position 2, and the length
                    // becomes 7.
                    newSize = (uint)(*(int*)((byte*)self + 16)) - _Count;
                    icg(tail, (tail + (int)_Count), newSize - _Off);
                    ien(self, newSize);
                }
            }
            result = self;
            return result;
        }
        /// <summary>
        /// Assigns to self the substring of _Right that starts at _Roff and holds at most _Count
        /// characters. A _Roff beyond _Right's length first calls icf.
        /// </summary>
        internal unsafe static std.du* ica(std.du* self, std.du* _Right, uint _Roff, uint _Count)
        {
            if (icd(_Right) < _Roff)
            {
                icf(self);
            }
            // Clamps the count to what is left in _Right: with length 6, _Roff 2 and _Count 10,
            // count becomes 4.
            uint count = icd(_Right) - _Roff;
            if (_Count < count)
            {
                count = _Count;
            }
            // Self-assignment trims in place instead of copying from its own buffer. It first cuts
            // everything after _Roff + count, then erases the first _Roff characters, leaving
            // exactly the wanted substring.
            if ((ulong)self == (ulong)_Right)
            {
                ice(self, _Roff + count);
                ice(self, 0u, _Roff);
            }
            else
            {
                // icu prepares room for count characters and returns false for zero, in which case
                // the copy and the length update are skipped.
                if (icu(self, count, false))
                {
                    // Copies from _Right's data (via idc) at the offset into self's data (via
                    // rhn), then records count as the new length.
                    ieh(rhn((std.za*)self), (idc((std.za*)_Right) + (int)_Roff), count);
                    ien(self, count);
                }
            }
            std.du* result = self;
            return result;
        }
        /// <summary>
        /// This is the largest wide-character count reported for this allocator; it matches the
        /// limit icm checks before multiplying by 2 bytes.
        /// </summary>
        internal unsafe static uint ici(std.lj* self)
        {
            uint result = 2147483647u;
            return result;
        }
        internal unsafe static uint icj(std.lj* _Al)
        {
            uint result = ici(_Al);
            return result;
        }
        /// <summary>
        /// Reads the maximum through the std.ji view, reinterpreted as std.lj.
        /// </summary>
        internal unsafe static uint ick(std.ji* self)
        {
            uint result = icj((std.lj*)self);
            return result;
        }
        internal unsafe static char* icm(uint _Count, char* hint)
        {
            void* memory = null;
            if (_Count != 0u)
            {
                // The limit keeps _Count * 2 within uint: 2147483647 * 2 = 4294967294.
                if (2147483647u >= _Count)
                {
                    memory = @new(_Count * 2u);
                }
                if (memory == null)
                {
                    rbd();
                }
            }
            char* result = (char*)memory;
            return result;
        }
        internal unsafe static char* icn(std.lj* self, uint _Count)
        {
            char* result = icm(_Count, null);
            return result;
        }
        /// <summary>
        /// Both allocator views end in icm; the self argument plays no part in the allocation.
        /// </summary>
        internal unsafe static char* ico(std.ji* self, uint _Count)
        {
            char* result = icn((std.lj*)self, _Count);
            return result;
        }
        /// <summary>
        /// Forwards to icp after icr, which returns its argument unchanged.
        /// </summary>
        internal unsafe static void icq(std.lj* _Al, char** _Ptr, char** _V0)
        {
            icp(_Al, _Ptr, icr(_V0));
        }
        internal unsafe static char** icr(char** _Arg)
        {
            char** result = _Arg;
            return result;
        }
        /// <summary>
        /// Performs the same forwarding from the std.ji view through the std.lj overload.
        /// </summary>
        internal unsafe static void ics(std.ji* self, char** _Ptr, char** _V0)
        {
            icq((std.lj*)self, _Ptr, icr(_V0));
        }
        /// <summary>
        /// Prepares self to hold _Newsize characters and returns whether that size is non-zero,
        /// which callers use to decide whether to copy. Sizes above icl's value first call ich.
        /// </summary>
        internal unsafe static bool icu(std.du* self, uint _Newsize, bool _Trim)
        {
            if (icl(self) < _Newsize)
            {
                ich(self);
            }
            uint keep;
            // When the capacity at byte 20 is too small, ict is called with the new size and the
            // current length from byte 16.
            if ((uint)(*(int*)((byte*)self + 20)) < _Newsize)
            {
                ict(self, _Newsize, (uint)(*(int*)((byte*)self + 16)));
            }
            else
            {
                // With trimming requested and a size below 8, ieo is called with the number of
                // characters to keep: the smaller of _Newsize and the current length. For example,
                // _Newsize 3 with length 5 keeps 3.
                if (_Trim && _Newsize < 8u)
                {
                    if (_Newsize < (uint)(*(int*)((byte*)self + 16)))
                    {
                        keep = _Newsize;
                    }
                    else
                    {
                        keep = (uint)(*(int*)((byte*)self + 16));
                    }
                    ieo(self, true, keep);
                }
                else
                {
                    // Otherwise the existing capacity is reused, and only a zero size resets the
                    // length here.
                    if (_Newsize == 0u)
                    {
                        ien(self, 0u);
                    }
                }
            }
            int nonEmpty;
            if (0u < _Newsize)
            {
                nonEmpty = 1;
            }
            else
            {
                nonEmpty = 0;
            }
            bool result = ((nonEmpty) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Counts wide characters up to the terminating zero; a leading zero returns 0 without
        /// calling wcslen. The first character is read unconditionally, so _First must not be null.
        /// </summary>
        internal unsafe static uint icv(char* _First)
        {
            int length;
            if (*(ushort*)_First == 0)
            {
                length = 0;
            }
            else
            {
                length = (int)wcslen(_First);
            }
            uint result = (uint)length;
            return result;
        }
        /// <summary>
        /// Assigns from a zero-terminated wide buffer by measuring it with icv and passing that
        /// length to the three-argument overload.
        /// </summary>
        internal unsafe static std.du* ica(std.du* self, char* _Ptr)
        {
            std.du* result = ica(self, _Ptr, icv(_Ptr));
            return result;
        }
        /// <summary>
        /// Always reports the two allocators as equal, whatever they point to.
        /// </summary>
        internal unsafe static bool icw(std.kd* left, std.kd* right)
        {
            bool result = true;
            return result;
        }
        /// <summary>
        /// Returns self without reading other.
        /// </summary>
        internal unsafe static std.kd* icx(std.kd* self, std.kd* other)
        {
            return self;
        }
        /// <summary>
        /// Returns the negation of icy.
        /// </summary>
        internal unsafe static bool icz(std.jb* _Left, std.jb* _Right)
        {
            int notEqual;
            if (!icy(_Left, _Right))
            {
                notEqual = 1;
            }
            else
            {
                notEqual = 0;
            }
            bool result = ((notEqual) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Has an empty body; other is not used.
        /// </summary>
        internal unsafe static void ida(std.yz* self, std.jb* other)
        {

        }
        /// <summary>
        /// Assigns all of _Right, from offset 0 with count cno, through the four-argument overload.
        /// </summary>
        internal unsafe static std.dt* idb(std.dt* self, std.dt* _Right)
        {
            std.dt* result = idb(self, _Right, 0u, cno);
            return result;
        }
        /// <summary>
        /// Returns the wide character buffer. From capacity 8 upward, the first pointer-sized field
        /// holds a pointer to separate storage; below that, the characters sit inline at the start
        /// of the object.
        /// </summary>
        internal unsafe static char* idc(std.za* self)
        {
            char* data;
            if (8u <= (uint)(*(int*)((byte*)self + 20)))
            {
                data = iem(*(char**)self);
            }
            else
            {
                data = (char*)self;
            }
            char* result = data;
            return result;
        }
        internal unsafe static char* idd(std.du* self)
        {
            char* result = idc((std.za*)self);
            return result;
        }
        /// <summary>
        /// Zeroes the narrow string's length (byte 16) and capacity (byte 20); a capacity of zero
        /// makes rho and iep pick the inline buffer.
        /// </summary>
        internal unsafe static std.zk* ide(std.zk* self)
        {
            *(int*)((byte*)self + 16) = 0;
            *(int*)((byte*)self + 20) = 0;
            return self;
        }
        /// <summary>
        /// Initializes through ide; the allocator argument is not stored.
        /// </summary>
        internal unsafe static std.yz* idf(std.yz* self, std.kd* allocator)
        {
            ide((std.zk*)self);
            return self;
        }
        /// <summary>
        /// Narrow counterpart of icc: true only for a non-null pointer in [data, data + length) of
        /// the sbyte buffer from rho.
        /// </summary>
        internal unsafe static bool idg(std.dt* self, sbyte* _Ptr)
        {
            bool result;
            if (_Ptr == null || (ulong)_Ptr < (ulong)rho((std.zk*)self) || (ulong)(rho((std.zk*)self) + *(int*)((byte*)self + 16)) <= (ulong)_Ptr)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Returns the narrow string's length from byte 16, as unsigned.
        /// </summary>
        internal unsafe static uint idh(std.dt* self)
        {
            uint result = (uint)(*(int*)((byte*)self + 16));
            return result;
        }
        /// <summary>
        /// Cuts the narrow string at _Off via ifa; an offset past the length first calls idj.
        /// </summary>
        internal unsafe static std.dt* idi(std.dt* self, uint _Off)
        {
            if ((uint)(*(int*)((byte*)self + 16)) < _Off)
            {
                idj(self);
            }
            ifa(self, _Off);
            std.dt* result = self;
            return result;
        }
        /// <summary>
        /// Moves bytes for narrow characters; a zero count returns _First1 without calling memmove.
        /// </summary>
        internal unsafe static sbyte* idk(sbyte* _First1, sbyte* _First2, uint _Count)
        {
            sbyte* moved;
            if (_Count == 0u)
            {
                moved = _First1;
            }
            else
            {
                moved = (sbyte*)memmove(_First1, _First2, _Count);
            }
            sbyte* result = moved;
            return result;
        }
        /// <summary>
        /// Narrow erase: removes up to _Count sbytes at _Off, either by cutting at _Off or by
        /// shifting the tail down. For example, length 20, _Off 4 and _Count 6 give newSize 14 and
        /// move 10 bytes from position 10 to position 4.
        /// </summary>
        internal unsafe static std.dt* idi(std.dt* self, uint _Off, uint _Count)
        {
            if ((uint)(*(int*)((byte*)self + 16)) < _Off)
            {
                idj(self);
            }
            uint newSize;
            std.dt* result;
            if ((uint)(*(int*)((byte*)self + 16) - (int)_Off) <= _Count)
            {

                ifa(self, _Off);
            }
            else
            {
                if (0u < _Count)
                {
                    sbyte* tail = rho((std.zk*)self) + (int)_Off;
                    newSize = (uint)(*(int*)((byte*)self + 16)) - _Count;
                    idk(tail, (tail + (int)_Count), newSize - _Off);
                    ifa(self, newSize);
                }
            }
            result = self;
            return result;
        }
        /// <summary>
        /// Narrow substring assignment with the same clamping and self-assignment handling as the
        /// wide ica; the capacity step is idz and the copy is ieu.
        /// </summary>
        internal unsafe static std.dt* idb(std.dt* self, std.dt* _Right, uint _Roff, uint _Count)
        {
            if (idh(_Right) < _Roff)
            {
                idj(self);
            }
            uint count = idh(_Right) - _Roff;
            if (_Count < count)
            {
                count = _Count;
            }
            // Here self and _Right are the same object, so the wanted range is kept by two
            // in-place erases rather than a copy.
            if ((ulong)self == (ulong)_Right)
            {
                idi(self, _Roff + count);
                idi(self, 0u, _Roff);
            }
            else
            {
                if (idz(self, count, false))
                {
                    ieu(rho((std.zk*)self), (iep((std.zk*)_Right) + (int)_Roff), count);
                    ifa(self, count);
                }
            }
            std.dt* result = self;
            return result;
        }
        /// <summary>
        /// This is the largest narrow count reported for this allocator; idq's range check against
        /// it passes for every uint.
        /// </summary>
        internal unsafe static uint idm(std.kd* self)
        {
            uint result = 4294967295u;
            return result;
        }
        internal unsafe static uint idn(std.kd* _Al)
        {
            uint result = idm(_Al);
            return result;
        }
        internal unsafe static uint ido(std.jb* self)
        {
            uint result = idn((std.kd*)self);
            return result;
        }
        internal unsafe static sbyte* idq(uint _Count, sbyte* hint)
        {
            void* memory = null;
            if (_Count != 0u)
            {
                // Every uint is at most 4294967295, so this test never excludes a count.
                if (4294967295u >= _Count)
                {
                    memory = @new(_Count);
                }
                if (memory == null)
                {
                    rbd();
                }
            }
            sbyte* result = (sbyte*)memory;
            return result;
        }
        internal unsafe static sbyte* idr(std.kd* self, uint _Count)
        {
            sbyte* result = idq(_Count, null);
            return result;
        }
        internal unsafe static sbyte* ids(std.jb* self, uint _Count)
        {
            sbyte* result = idr((std.kd*)self, _Count);
            return result;
        }
        internal unsafe static void* @new(uint size, void* _Where)
        {
            void* result = _Where;
            return result;
        }
        /// <summary>
        /// Matching placement delete, which releases nothing.
        /// </summary>
        internal unsafe static void delete(void* pointer, void* place)
        {

        }
        /// <summary>
        /// Forwards to idt, with the value pointer passed through idv unchanged.
        /// </summary>
        internal unsafe static void idu(std.kd* _Al, sbyte** _Ptr, sbyte** _V0)
        {
            idt(_Al, _Ptr, idv(_V0));
        }
        internal unsafe static sbyte** idv(sbyte** _Arg)
        {
            sbyte** result = _Arg;
            return result;
        }
        internal unsafe static void idw(std.jb* self, sbyte** _Ptr, sbyte** _V0)
        {
            idu((std.kd*)self, _Ptr, idv(_V0));
        }
        /// <summary>
        /// Narrow counterpart of icu. It calls idl when _Newsize exceeds idp, grows through idy
        /// when capacity is short, and trims through ifb when requested and the size is below 16.
        /// It returns whether _Newsize is non-zero.
        /// </summary>
        internal unsafe static bool idz(std.dt* self, uint _Newsize, bool _Trim)
        {
            if (idp(self) < _Newsize)
            {
                idl(self);
            }
            uint keep;
            if ((uint)(*(int*)((byte*)self + 20)) < _Newsize)
            {
                idy(self, _Newsize, (uint)(*(int*)((byte*)self + 16)));
            }
            else
            {
                // Example: _Trim true, _Newsize 10 and length 4 pass 4 to ifb as the count to
                // keep.
                if (_Trim && _Newsize < 16u)
                {
                    if (_Newsize < (uint)(*(int*)((byte*)self + 16)))
                    {
                        keep = _Newsize;
                    }
                    else
                    {
                        keep = (uint)(*(int*)((byte*)self + 16));
                    }
                    ifb(self, true, keep);
                }
                else
                {
                    if (_Newsize == 0u)
                    {
                        ifa(self, 0u);
                    }
                }
            }
            int nonEmpty;
            if (0u < _Newsize)
            {
                nonEmpty = 1;
            }
            else
            {
                nonEmpty = 0;
            }
            bool result = ((nonEmpty) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Returns the narrow length up to the zero byte; a leading zero returns 0 without calling
        /// strlen. _First must be non-null because its first byte is read.
        /// </summary>
        internal unsafe static uint iea(sbyte* _First)
        {
            int length;
            if (*_First == 0)
            {
                length = 0;
            }
            else
            {
                length = (int)strlen(_First);
            }
            uint result = (uint)length;
            return result;
        }
        /// <summary>
        /// Assigns from a zero-terminated narrow buffer by measuring it with iea and passing that
        /// length on.
        /// </summary>
        internal unsafe static std.dt* idb(std.dt* self, sbyte* _Ptr)
        {
            std.dt* result = idb(self, _Ptr, iea(_Ptr));
            return result;
        }
        /// <summary>
        /// Calls ieo with true and a keep count of 0, the same arguments icu's trim path uses when
        /// no characters remain.
        /// </summary>
        internal unsafe static void ieb(std.du* self)
        {
            ieo(self, true, 0u);
        }
        /// <summary>
        /// Wide counterpart of ide: zeroes the length and capacity, so rhn and idc return the
        /// inline buffer.
        /// </summary>
        internal unsafe static std.za* iec(std.za* self)
        {
            *(int*)((byte*)self + 16) = 0;
            *(int*)((byte*)self + 20) = 0;
            return self;
        }
        /// <summary>
        /// Initializes through iec; the allocator is not stored.
        /// </summary>
        internal unsafe static std.yp* ied(std.yp* self, std.lj* allocator)
        {
            iec((std.za*)self);
            return self;
        }
        /// <summary>
        /// Has an empty body; the pointer slot is left as is.
        /// </summary>
        internal unsafe static void iee(std.lj* self, char** _Ptr)
        {

        }
        internal unsafe static void ief(std.lj* _Al, char** _Ptr)
        {
            iee(_Al, _Ptr);
        }
        /// <summary>
        /// Forwards through the std.lj view to the empty iee.
        /// </summary>
        internal unsafe static void ieg(std.ji* self, char** _Ptr)
        {
            ief((std.lj*)self, _Ptr);
        }
        /// <summary>
        /// The byte count is _N * 2 for 2-byte chars; unlike wmemmove, memcpy needs the ranges not
        /// to overlap.
        /// </summary>
        internal unsafe static char* wmemcpy(char* _S1, char* _S2, uint _N)
        {
            char* result = (char*)memcpy(_S1, _S2, _N * 2u);
            return result;
        }
        /// <summary>
        /// A zero count returns _First1 without calling wmemcpy.
        /// </summary>
        internal unsafe static char* ieh(char* _First1, char* _First2, uint _Count)
        {
            char* copied;
            if (_Count == 0u)
            {
                copied = _First1;
            }
            else
            {
                copied = wmemcpy(_First1, _First2, _Count);
            }
            char* result = copied;
            return result;
        }
        /// <summary>
        /// Frees with the one-argument delete; count is not used.
        /// </summary>
        internal unsafe static void iei(std.lj* self, char* _Ptr, uint count)
        {
            delete(_Ptr);
        }
        internal unsafe static void iej(std.ji* self, char* _Ptr, uint _Count)
        {
            iei((std.lj*)self, _Ptr, _Count);
        }
        internal unsafe static std.lj* ibw(std.lj* self)
        {
            return self;
        }
        internal unsafe static std.ji* ggp(std.ji* self)
        {
            ibw((std.lj*)self);
            return self;
        }
        /// <summary>
        /// Returns the allocator passed in, after ggp; self is not read.
        /// </summary>
        internal unsafe static std.ji* iek(std.yp* self, std.ji* allocator)
        {
            ggp(allocator);
            std.ji* result = allocator;
            return result;
        }
        /// <summary>
        /// Copies a single 2-byte character from _Right to _Left.
        /// </summary>
        internal unsafe static void iel(char* _Left, char* _Right)
        {
            *(ushort*)_Left = *(ushort*)_Right;
        }
        /// <summary>
        /// Returns the stored data pointer unchanged; rhn and idc use it.
        /// </summary>
        internal unsafe static char* iem(char* _Val)
        {
            char* result = _Val;
            return result;
        }
        /// <summary>
        /// Uses the same selection as idc: the pointer at offset 0 once capacity is 8 or more,
        /// otherwise the inline buffer at the start of the object.
        /// </summary>
        internal unsafe static char* rhn(std.za* self)
        {
            char* data;
            if (8u <= (uint)(*(int*)((byte*)self + 20)))
            {
                data = iem(*(char**)self);
            }
            else
            {
                data = (char*)self;
            }
            char* result = data;
            return result;
        }
        /// <summary>
        /// Narrow data selection: the sbyte pointer stored at offset 0 is used once capacity
        /// reaches 16, otherwise the inline buffer at the start of the object.
        /// </summary>
        internal unsafe static sbyte* iep(std.zk* self)
        {
            sbyte* data;
            if (16u <= (uint)(*(int*)((byte*)self + 20)))
            {
                data = iez(*(sbyte**)self);
            }
            else
            {
                data = (sbyte*)self;
            }
            sbyte* result = data;
            return result;
        }
        /// <summary>
        /// Forwards the std.dt view to iep.
        /// </summary>
        internal unsafe static sbyte* ieq(std.dt* self)
        {
            sbyte* result = iep((std.zk*)self);
            return result;
        }
        internal unsafe static void ier(std.kd* self, sbyte** _Ptr)
        {

        }
        internal unsafe static void ies(std.kd* _Al, sbyte** _Ptr)
        {
            ier(_Al, _Ptr);
        }
        internal unsafe static void iet(std.jb* self, sbyte** _Ptr)
        {
            ies((std.kd*)self, _Ptr);
        }
        /// <summary>
        /// Copies bytes for narrow characters; a zero count returns _First1 without calling memcpy.
        /// </summary>
        internal unsafe static sbyte* ieu(sbyte* _First1, sbyte* _First2, uint _Count)
        {
            sbyte* copied;
            if (_Count == 0u)
            {
                copied = _First1;
            }
            else
            {
                copied = (sbyte*)memcpy(_First1, _First2, _Count);
            }
            sbyte* result = copied;
            return result;
        }
        /// <summary>
        /// Frees with the one-argument delete; count is not used.
        /// </summary>
        internal unsafe static void iev(std.kd* self, sbyte* _Ptr, uint count)
        {
            delete(_Ptr);
        }
        internal unsafe static void iew(std.jb* self, sbyte* _Ptr, uint _Count)
        {
            iev((std.kd*)self, _Ptr, _Count);
        }
        internal unsafe static std.kd* icx(std.kd* self)
        {
            return self;
        }
        internal unsafe static std.jb* ggn(std.jb* self)
        {
            icx((std.kd*)self);
            return self;
        }
        /// <summary>
        /// Returns the allocator passed in, after ggn; self is not read.
        /// </summary>
        internal unsafe static std.jb* iex(std.yz* self, std.jb* allocator)
        {
            ggn(allocator);
            std.jb* result = allocator;
            return result;
        }
        /// <summary>
        /// Copies one sbyte from _Right to _Left.
        /// </summary>
        internal unsafe static void iey(sbyte* _Left, sbyte* _Right)
        {
            *_Left = *_Right;
        }
        internal unsafe static sbyte* iez(sbyte* _Val)
        {
            sbyte* result = _Val;
            return result;
        }
        /// <summary>
        /// Uses the same selection as iep.
        /// </summary>
        internal unsafe static sbyte* rho(std.zk* self)
        {
            sbyte* data;
            if (16u <= (uint)(*(int*)((byte*)self + 20)))
            {
                data = iez(*(sbyte**)self);
            }
            else
            {
                data = (sbyte*)self;
            }
            sbyte* result = data;
            return result;
        }
        /// <summary>
        /// Calls ifb with true and a keep count of 0, as idz's trim path does when nothing is kept.
        /// </summary>
        internal unsafe static void ifc(std.dt* self)
        {
            ifb(self, true, 0u);
        }
        /// <summary>
        /// True when the byte at offset 1 of the MicControl is non-zero.
        /// </summary>
        internal unsafe static bool ifg(WinRTCSDK.MicControl* self)
        {
            bool result = *((byte*)self + 1) != 0 == true;
            return result;
        }
        internal unsafe static bool ifm(gc* self, int @null)
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
            int isNull;
            if (*(uint*)self == 0)
            {
                isNull = 1;
            }
            else
            {
                isNull = 0;
            }
            bool result = ((isNull) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Copies the 4-byte pointer from cp into self, then calls ghb on self.
        /// </summary>
        internal unsafe static ez* gbs(ez* self, ez* cp)
        {
            *(int*)self = *(int*)cp;
            ghb(self);
            return self;
        }
        /// <summary>
        /// Calls ger on the current value, clears the slot and returns its address typed as
        /// IAudioEndpointVolume**, so a callee can write a new pointer into it.
        /// </summary>
        internal unsafe static IAudioEndpointVolume** ifn(ez* self)
        {
            ger(self);
            *(int*)self = 0;
            IAudioEndpointVolume** result = (IAudioEndpointVolume**)self;
            return result;
        }
        /// <summary>
        /// Negates gbx: true when the slot is not null.
        /// </summary>
        internal unsafe static bool ifo(ez* self, int @null)
        {
            int notNull;
            if (!gbx(self, @null))
            {
                notNull = 1;
            }
            else
            {
                notNull = 0;
            }
            bool result = ((notNull) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Copies cp's pointer into self, then calls igi on self.
        /// </summary>
        internal unsafe static he* ifp(he* self, he* cp)
        {
            *(int*)self = *(int*)cp;
            igi(self);
            return self;
        }
        /// <summary>
        /// Calls igh without clearing the slot, unlike ifr.
        /// </summary>
        internal unsafe static void ifq(he* self)
        {
            igh(self);
        }
        /// <summary>
        /// Calls igh, zeroes the slot and returns its address as an IAudioVolumeLevel**
        /// out-parameter.
        /// </summary>
        internal unsafe static IAudioVolumeLevel** ifr(he* self)
        {
            igh(self);
            *(int*)self = 0;
            IAudioVolumeLevel** result = (IAudioVolumeLevel**)self;
            return result;
        }
        /// <summary>
        /// Follows the same pattern for IAudioLoudness: igj, then zero the slot, then return its
        /// address.
        /// </summary>
        internal unsafe static IAudioLoudness** ifs(hf* self)
        {
            igj(self);
            *(int*)self = 0;
            IAudioLoudness** result = (IAudioLoudness**)self;
            return result;
        }
        internal unsafe static ip* ift(ip* self, int @null)
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
            ip* result = igk(self, 0);
            return result;
        }
        /// <summary>
        /// Starts the IPart wrapper empty.
        /// </summary>
        internal unsafe static aac* ifu(aac* self)
        {
            *(int*)self = 0;
            return self;
        }
        /// <summary>
        /// Hands cp's stored pointer to igl.
        /// </summary>
        internal unsafe static aac* ifv(aac* self, aac* cp)
        {
            aac* result = igl(self, *(int*)cp);
            return result;
        }
        internal unsafe static aac* ifv(aac* self, int @null)
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
            aac* result = igl(self, 0);
            return result;
        }
        internal unsafe static void ifw(aac* self)
        {
            igm(self);
        }
        /// <summary>
        /// Calls igm, then clears the slot and returns its address as an IPart** out-parameter.
        /// </summary>
        internal unsafe static IPart** ifx(aac* self)
        {
            igm(self);
            *(int*)self = 0;
            IPart** result = (IPart**)self;
            return result;
        }
        /// <summary>
        /// An empty slot raises an error through _com_issue_error instead of returning null.
        /// </summary>
        internal unsafe static IPart* ify(aac* self)
        {
            if (*(int*)self == 0)
            {
                _com_issue_error(-2147467261);
            }
            IPart* result = *(IPart**)self;
            return result;
        }
        /// <summary>
        /// Starts the IPartsList wrapper empty.
        /// </summary>
        internal unsafe static aad* ifz(aad* self)
        {
            *(int*)self = 0;
            return self;
        }
        internal unsafe static void iga(aad* self)
        {
            ign(self);
        }
        /// <summary>
        /// Calls ign, then clears the slot and returns its address as an IPartsList**
        /// out-parameter.
        /// </summary>
        internal unsafe static IPartsList** igb(aad* self)
        {
            ign(self);
            *(int*)self = 0;
            IPartsList** result = (IPartsList**)self;
            return result;
        }
        /// <summary>
        /// An empty IPartsList slot raises an error; otherwise the stored pointer is returned.
        /// </summary>
        internal unsafe static IPartsList* igc(aad* self)
        {
            if (*(int*)self == 0)
            {
                _com_issue_error(-2147467261);
            }
            IPartsList* result = *(IPartsList**)self;
            return result;
        }
        /// <summary>
        /// Starts the IAudioAutoGainControl wrapper empty.
        /// </summary>
        internal unsafe static aae* igd(aae* self)
        {
            *(int*)self = 0;
            return self;
        }
        internal unsafe static void ige(aae* self)
        {
            igo(self);
        }
        /// <summary>
        /// Calls igo, then clears the slot and returns its address as an out-parameter.
        /// </summary>
        internal unsafe static IAudioAutoGainControl** igf(aae* self)
        {
            igo(self);
            *(int*)self = 0;
            IAudioAutoGainControl** result = (IAudioAutoGainControl**)self;
            return result;
        }
        /// <summary>
        /// An empty slot raises an error; otherwise the stored IAudioAutoGainControl pointer is
        /// returned.
        /// </summary>
        internal unsafe static IAudioAutoGainControl* igg(aae* self)
        {
            if (*(int*)self == 0)
            {
                _com_issue_error(-2147467261);
            }
            IAudioAutoGainControl* result = *(IAudioAutoGainControl**)self;
            return result;
        }
        /// <summary>
        /// Copies cp's pointer into the IConnector wrapper, then calls igp on self.
        /// </summary>
        internal unsafe static ip* gdj(ip* self, ip* cp)
        {
            *(int*)self = *(int*)cp;
            igp(self);
            return self;
        }
        /// <summary>
        /// Copy overload for the IPart wrapper: copies cp's pointer, then calls igq.
        /// </summary>
        internal unsafe static aac* ifu(aac* self, aac* cp)
        {
            *(int*)self = *(int*)cp;
            igq(self);
            return self;
        }
        /// <summary>
        /// Returns the GUID pointer produced by ihc.
        /// </summary>
        internal unsafe static _GUID* igv()
        {
            _GUID* result = ihc();
            return result;
        }
        /// <summary>
        /// Calls gge on the old value, then stores pInterface without any further call on it.
        /// </summary>
        internal unsafe static void igw(ip* self, IConnector* pInterface)
        {
            gge(self);
            *(IConnector**)self = pInterface;
        }
        /// <summary>
        /// Negates ihb: true when the IConnector slot is not null.
        /// </summary>
        internal unsafe static bool igx(ip* self, int @null)
        {
            int notNull;
            if (!ihb(self, @null))
            {
                notNull = 1;
            }
            else
            {
                notNull = 0;
            }
            bool result = ((notNull) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Returns the GUID pointer produced by ihe.
        /// </summary>
        internal unsafe static _GUID* igy()
        {
            _GUID* result = ihe();
            return result;
        }
        /// <summary>
        /// Calls igm on the old IPart value, then stores pInterface as is.
        /// </summary>
        internal unsafe static void igz(aac* self, IPart* pInterface)
        {
            igm(self);
            *(IPart**)self = pInterface;
        }
        /// <summary>
        /// Negates ihd: true when the IPart slot is not null.
        /// </summary>
        internal unsafe static bool iha(aac* self, int @null)
        {
            int notNull;
            if (!ihd(self, @null))
            {
                notNull = 1;
            }
            else
            {
                notNull = 0;
            }
            bool result = ((notNull) == (1)) == true;
            return result;
        }
        internal unsafe static bool ihb(ip* self, int @null)
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
            int isNull;
            if (*(uint*)self == 0)
            {
                isNull = 1;
            }
            else
            {
                isNull = 0;
            }
            bool result = ((isNull) == (1)) == true;
            return result;
        }
        internal unsafe static bool ihd(aac* self, int @null)
        {
            if (@null != 0)
            {
                _com_issue_error(-2147467261);
            }
            int isNull;
            if (*(uint*)self == 0)
            {
                isNull = 1;
            }
            else
            {
                isNull = 0;
            }
            bool result = ((isNull) == (1)) == true;
            return result;
        }
        /// <summary>
        /// Allocates a 156-byte MicStatusEstT and stores it in *ppStatusEst. An internal format is
        /// built at byte 32. A resampler is attached at byte 60 when the formats differ, and one
        /// 16-byte-aligned buffer at byte 72 is split into regions whose addresses are stored as
        /// 32-bit ints. Each step after the first runs only while hr holds no failure.
        /// </summary>
        internal unsafe static eHResult MicStatusCreate(MicStatusEstT** ppStatusEst, _PCMFormat* pInputFormat)
        {
            MicStatusEstT* status;
            int channel;
            eHResult hr = 0;
            uint bufferSize;
            int frameCount = 0;
            bufferSize = 0u;
            channel = 0;
            status = null;
            eHResult result;
            // A value above 2 at byte 8 of the input format returns E_INVALIDARG before anything
            // is allocated, leaving *ppStatusEst unwritten.
            if ((uint)(*(int*)((byte*)pInputFormat + 8)) > 2u)
            {
                result = eHResult.E_INVALIDARG;
            }
            else
            {
                status = (MicStatusEstT*)malloc(156u);
                // A null malloc result sets E_OUTOFMEMORY, which skips all later setup.
                if (!(0 != (int)status))
                {
                    hr = eHResult.E_OUTOFMEMORY;
                }
                // An HRESULT signals failure through its top bit, so this mask test passes for
                // zero and for positive codes.
                if (((uint)hr & 2147483648u) != 2147483648u)
                {
                    // Zeroing first means fields not set below, such as the resampler slot at byte
                    // 60, read as 0, which MicStatusDestroy checks. The out pointer is written
                    // here, so later failures still leave it set.
                    memset(status, 0, 156u);
                    *ppStatusEst = status;
                    // Copies the caller's 24-byte format to byte 4, then fills the internal
                    // format. Bytes 32, 36 and 48 get 1, 8000 and 32; the input's bytes 8 and 12
                    // go to bytes 40 and 44; byte 52 repeats byte 48. Byte 56 is byte 40 * byte 52
                    // / 8 (2 * 32 / 8 = 8 for a value of 2), and byte 28 is input byte 8 * input
                    // byte 20 / 8.
                    memcpy((byte*)status + 4, pInputFormat, 24u);
                    *(int*)((byte*)status + 32) = 1;
                    *(int*)((byte*)status + 36) = 8000;
                    *(int*)((byte*)status + 40) = *(int*)((byte*)pInputFormat + 8);
                    *(int*)((byte*)status + 44) = *(int*)((byte*)pInputFormat + 12);
                    *(int*)((byte*)status + 48) = 32;
                    *(int*)((byte*)status + 52) = *(int*)((byte*)status + 48);
                    *(int*)((byte*)status + 56) = (int)((uint)(*(int*)((byte*)status + 40) * *(int*)((byte*)status + 52)) / 8u);
                    *(int*)((byte*)status + 28) = (int)((uint)(*(int*)((byte*)pInputFormat + 8) * *(int*)((byte*)pInputFormat + 20)) / 8u);
                    // A resampler is created only when PCMFormatEquivalent returns 0. It converts
                    // from the caller's format to the internal one, with medium quality and float
                    // data, and its result flows into hr.
                    if (PCMFormatEquivalent((_PCMFormat*)((byte*)status + 32), pInputFormat) == 0)
                    {
                        hr = AudioResampleCreate((AudioResample**)((byte*)status + 60), pInputFormat, (_PCMFormat*)((byte*)status + 32), AudioResampleQualitySetting.Medium, AudioResampleDataType.Float);
                    }
                    if (((uint)hr & 2147483648u) != 2147483648u)
                    {
                        *(int*)((byte*)status + 68) = (int)((uint)(*(int*)((byte*)status + 36)) / 50u);
                        // Byte 68 is byte 36 divided by 50, so 8000 / 50 = 160; frameCount doubles
                        // that to 320.
                        frameCount = *(int*)((byte*)status + 68) * 2;
                        // Size in bytes is frameCount * 2 * (byte 40) * 4; with 2 at byte 40 that
                        // is 320 * 2 * 2 * 4 = 5120.
                        bufferSize = (uint)(frameCount * 2 * *(int*)((byte*)status + 40) * 4);
                        *(void**)((byte*)status + 72) = mallocAligned(bufferSize, 16);
                        // A zero buffer address sets E_OUTOFMEMORY and skips the region setup.
                        if (0 == *(int*)((byte*)status + 72))
                        {
                            hr = eHResult.E_OUTOFMEMORY;
                        }
                        if (((uint)hr & 2147483648u) != 2147483648u)
                        {
                            // The buffer is zeroed, then byte 76 records an address 160 * (byte
                            // 40) * 4 bytes into it, which is 1280 for a value of 2.
                            memset(*(void**)((byte*)status + 72), 0, bufferSize);
                            *(int*)((byte*)status + 76) = *(int*)((byte*)status + 72) + *(int*)((byte*)status + 68) * *(int*)((byte*)status + 40) * 4;
                            channel = 0;
                            // For each of two slots, five floats at bytes 92, 100, 108, 124 and
                            // 140 get starting values (1E-09 at 100, 10000000000 elsewhere). Byte
                            // 84 + 4 * channel gets buffer + frameCount * (byte 40 + channel) * 4
                            // + byte 68 * 4. With 2 at byte 40 that is offset 3200 for slot 0 and
                            // 4480 for slot 1, inside the 5120-byte buffer.
                            while (channel < 2)
                            {
                                *(float*)((byte*)status + 100 + channel * 4) = 1E-09f;
                                *(float*)((byte*)status + 92 + channel * 4) = 10000000000f;
                                *(float*)((byte*)status + 124 + channel * 4) = 10000000000f;
                                *(float*)((byte*)status + 108 + channel * 4) = 10000000000f;
                                *(float*)((byte*)status + 140 + channel * 4) = 10000000000f;
                                *(int*)((byte*)status + 84 + channel * 4) = *(int*)((byte*)status + 72) + frameCount * (*(int*)((byte*)status + 40) + channel) * 4 + *(int*)((byte*)status + 68) * 4;
                                channel = channel + 1;
                            }
                        }
                    }
                }
                // Every path except E_INVALIDARG returns hr, including resampler and allocation
                // failures.
                result = hr;
            }
            return result;
        }
        /// <summary>
        /// Releases what MicStatusCreate attached: the resampler at byte 60 when non-zero, and the
        /// aligned buffer at byte 72. The buffer field is then zeroed, so a repeated call skips it.
        /// A null pointer does nothing.
        /// </summary>
        internal unsafe static void MicStatusDestroy(MicStatusEstT* pStatusEst)
        {
            if (!(0 != (int)pStatusEst))
            {

            }
            else
            {
                if (*(int*)((byte*)pStatusEst + 60) != 0)
                {
                    AudioResampleDestroy((AudioResample**)((byte*)pStatusEst + 60));
                }
                if (*(int*)((byte*)pStatusEst + 72) != 0)
                {
                    freeAligned(*(void**)((byte*)pStatusEst + 72));
                    *(int*)((byte*)pStatusEst + 72) = 0;
                }
            }
        }
        /// <summary>
        /// Passes self through ihh, which returns its argument, and returns self.
        /// </summary>
        internal unsafe static IMMNotificationClient* ihg(IMMNotificationClient* self)
        {
            ihh((IUnknown*)self);
            return self;
        }
        internal unsafe static IUnknown* ihh(IUnknown* self)
        {
            return self;
        }
        /// <summary>
        /// Calls gaz on the object viewed as a wide string at offset 0.
        /// </summary>
        internal unsafe static WinRTCSDK.MMNotificationParams* fwl(WinRTCSDK.MMNotificationParams* self)
        {
            gaz((std.du*)self);
            return self;
        }
        /// <summary>
        /// Ignores the property change and returns 0, the success HRESULT.
        /// </summary>
        internal unsafe static int ihn(WinRTCSDK.MMNotificationClient* self, char* deviceId, _tagpropertykey key)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Atomically increments the reference count at byte 4 and returns the new value.
        /// </summary>
        internal unsafe static uint ihp(WinRTCSDK.MMNotificationClient* self)
        {
            uint result = InterlockedIncrement((uint*)((byte*)self + 4));
            return result;
        }
        /// <summary>
        /// Atomically decrements the count at byte 4 and returns the new value; unlike iie, nothing
        /// is freed when it reaches zero.
        /// </summary>
        internal unsafe static uint ihq(WinRTCSDK.MMNotificationClient* self)
        {
            uint result;
            uint count = InterlockedDecrement((uint*)((byte*)self + 4));
            result = count;
            return result;
        }
        /// <summary>
        /// Reinterprets the unsigned counter as int for the signed interlocked call, and its result
        /// back as uint.
        /// </summary>
        internal unsafe static uint InterlockedDecrement(uint* Addend)
        {
            uint result = (uint)InterlockedDecrement((int*)Addend);
            return result;
        }
        /// <summary>
        /// Same reinterpretation for the increment.
        /// </summary>
        internal unsafe static uint InterlockedIncrement(uint* Addend)
        {
            uint result = (uint)InterlockedIncrement((int*)Addend);
            return result;
        }
        internal unsafe static IAudioSessionEvents* ihs(IAudioSessionEvents* self)
        {
            ihh((IUnknown*)self);
            return self;
        }
        /// <summary>
        /// Like the other session callbacks below, this ignores its arguments and returns 0.
        /// </summary>
        internal unsafe static int ihu(WinRTCSDK.AudioSessionEvents* self, char* newDisplayName, _GUID* eventContext)
        {
            int result = 0;
            return result;
        }
        internal unsafe static int ihv(WinRTCSDK.AudioSessionEvents* self, char* newIconPath, _GUID* eventContext)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Calls gaz on the wide string member that starts at byte 4.
        /// </summary>
        internal unsafe static WinRTCSDK.SessionEventParams* fwq(WinRTCSDK.SessionEventParams* self)
        {
            gaz((std.du*)((byte*)self + 4));
            return self;
        }
        internal unsafe static int ihx(WinRTCSDK.AudioSessionEvents* self, uint channelCount, float* newChannelVolumes, uint changedChannel, _GUID* eventContext)
        {
            int result = 0;
            return result;
        }
        internal unsafe static int ihy(WinRTCSDK.AudioSessionEvents* self, _GUID* newGroupingParam, _GUID* eventContext)
        {
            int result = 0;
            return result;
        }
        internal unsafe static int ihz(WinRTCSDK.AudioSessionEvents* self, _AudioSessionState newState)
        {
            int result = 0;
            return result;
        }
        /// <summary>
        /// Atomically increments the reference count at byte 4 and returns the new value.
        /// </summary>
        internal unsafe static uint iic(WinRTCSDK.AudioSessionEvents* self)
        {
            uint result = InterlockedIncrement((uint*)((byte*)self + 4));
            return result;
        }
        /// <summary>
        /// Decrements the count at byte 4. When it reaches zero, the object destroys itself through
        /// iif with flag 1, so self must not be used afterwards. The returned value is the count
        /// after the decrement.
        /// </summary>
        internal unsafe static uint iie(WinRTCSDK.AudioSessionEvents* self)
        {
            WinRTCSDK.AudioSessionEvents* target;
            uint count = InterlockedDecrement((uint*)((byte*)self + 4));
            uint result;
            if (count == 0u)
            {
                target = self;
                void* deleted;
                if ((int)target != 0)
                {
                    deleted = iif(target, 1u);
                }
                else
                {
                    deleted = null;
                }
            }
            result = count;
            return result;
        }
        /// <summary>
        /// Runs iht on self, then frees the memory only when bit 1 of flags is set; returns self
        /// either way.
        /// </summary>
        internal unsafe static void* iif(WinRTCSDK.AudioSessionEvents* self, uint flags)
        {
            iht(self);
            if ((flags & 1) != 0u)
            {
                delete(self);
            }
            void* result = (void*)self;
            return result;
        }
        /// <summary>
        /// Narrows a double to float.
        /// </summary>
        internal static float iik(double Value)
        {
            float result = (float)Value;
            return result;
        }
        /// <summary>
        /// Scales to 16 bits by multiplying by 32767 and truncating toward zero, so 0.5 gives
        /// 16383. Values outside -1..1 are not clamped: 1.5 gives 49150, which the short cast wraps
        /// to -16386 in an unchecked context.
        /// </summary>
        internal static short iil(double Value)
        {
            short result = (short)(int)(Value * 32767d);
            return result;
        }
        /// <summary>
        /// Has an empty body; calling it changes nothing.
        /// </summary>
        internal unsafe static void iin(WinRTCSDK.AudioUT* self)
        {

        }
    }
}
