/*
 * Connects a native call engine to managed code. Helpers read and write native strings, vectors,
 * settings blocks and statistics at fixed byte offsets and copy them into VCEWindows8Agent types.
 * Adaptor callbacks reach managed listeners through 4-byte GCHandle slots. Native strings are 24
 * bytes: a 16-byte inline buffer, the size at offset 16 and the capacity at offset 20. Vectors are
 * three 4-byte pointers, so the offset code depends on these layouts and on 32-bit pointers. The
 * rest handles module load and unload: stage-specific error messages, an interlocked counter, a
 * teardown that runs once, and encoded exit lists guarded by a reference-counted lock.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Progress value for staged initialization; ResetInitProgressA writes it back to 0.
    /// FixedAddressValueType keeps the static's address constant for its whole lifetime, so native
    /// code can keep a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress initProgressA;

    /// <summary>
    /// OnDomainUnload sets this to 1 through Interlocked.Exchange. Later unload events then see 1
    /// and skip the teardown, so the exit callbacks run at most once until ResetUninitializeStarted
    /// clears it.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitializeStarted;

    [FixedAddressValueType]
    internal static b.Progress initProgressB;

    /// <summary>
    /// OnDomainUnload does nothing while this is 0. ResetModuleInitialized writes 0 here, which
    /// turns any later unload event into a no-op.
    /// </summary>
    [FixedAddressValueType]
    internal static int moduleInitialized;

    [FixedAddressValueType]
    internal static b.Progress initProgressC;

    /// <summary>
    /// ResetNativeInitFlag clears this flag. Like the other fields here, its address stays fixed
    /// for the module's lifetime.
    /// </summary>
    [FixedAddressValueType]
    internal static bool nativeInitFlag;

    [FixedAddressValueType]
    internal static b.Progress initProgressD;

    /// <summary>
    /// End of the per-domain exit list, stored in encoded form. _atexit_helper decodes it before
    /// any arithmetic and re-encodes it after appending. _initatexit_app_domain starts it equal to
    /// the begin pointer, which means an empty list.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value for the lock object, or null when no lock exists. GetLockHandle turns it
    /// back into a GCHandle, and SetLockObject clears it before a new object is stored.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// Reference count of lock users. AddLockRef resets it to 0 when it creates the lock and then
    /// adds one; ReleaseLockRef subtracts one and calls aph() when the count reaches 0. The updates
    /// are plain reads and writes, not interlocked operations.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockCount;

    /// <summary>
    /// Capacity of the per-domain exit list in 4-byte entries. It is 32 after
    /// _initatexit_app_domain, matching that method's 128-byte block, and _atexit_helper raises it
    /// whenever the block grows.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-domain exit list, stored encoded. It points at a block from
    /// Marshal.AllocHGlobal that _atexit_helper may move with ReAllocHGlobal, so it is re-read and
    /// re-encoded on every append.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Kernel32 pointer decoding, paired with EncodePointer. The encoded exit-list begin and end
    /// pointers only become usable addresses after passing through this call.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Encodes a pointer before it is stored in the exit-list statics. A value encoded here must be
    /// decoded with DecodePointer in the same process before it is dereferenced.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, uint p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ck* GetVideoCodecName(std.ck* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ck* CombineStrings(std.ck* p0, std.ck* p1, std.ck* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ck* CombineStringsAlternate(std.ck* p0, std.ck* p1, std.ck* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MTObjects.dh* CreateLineSet(IBizCallFactory* p0, MTObjects.dh* p1, MTObjects.cz* p2, MTObjects.dj* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetGlobals(IBizCallFactory* p0, MTObjects.cx* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetLogger(IBizCallFactory* p0, MTObjects.cw* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetAudioDevices(IBizCallFactory* p0, std.iz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetVideoDevices(IBizCallFactory* p0, std.iw* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetFactoryOption(IBizCallFactory* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetFactoryOption(IBizCallFactory* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ShutdownFactory(IBizCallFactory* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int atoi(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ShutdownRTP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ck* GetCodecName(std.ck* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SIPShutdown();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MTObjects.jb* CF();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SIPInitialize([MarshalAs(UnmanagedType.U1)] bool p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetVideoCodecCount();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteNativeText(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteNativeTextAlternate(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool InitRTP();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetCodecCount();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetLogMessageText(VCELogMessage* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MTObjects.df* QuerySms(IBizCallFactory* p0, MTObjects.df* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ICallListener* DeleteCallListener(ICallListener* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCallListener(ICallListener* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VCE.LineSetCfg* ConstructLineSetCfg(VCE.LineSetCfg* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int putchar(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe LineCfg* ConstructLineCfg(LineCfg* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fflush(_iobuf* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* __acrt_iob_func(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe VCE.ILineSetListener* DeleteLineSetListener(VCE.ILineSetListener* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyLineSetListener(VCE.ILineSetListener* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint NativeStringCommand(sbyte* p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void NativeNumberCommand(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    /// <summary>
    /// Placement form: ignores _Size and returns _Where unchanged, so construction happens in
    /// storage the caller already owns and nothing is allocated.
    /// </summary>
    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Releases the exception_ptr's held state through the native __ExceptionPtrDestroy. The
    /// storage at self is not freed here.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy((void*)self);
    }

    /// <summary>
    /// Copies _Rhs into self with __ExceptionPtrCopy and returns self, so assignments can be
    /// chained.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }

    /// <summary>
    /// Assignment for a type with no state: self is returned untouched and other is never read.
    /// </summary>
    [SpecialName]
    internal static unsafe std.bq* AssignEmpty(std.bq* self, std.bq* other)
    {
        return self;
    }

    internal static int GetMaxInt()
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Plain heap allocation with no alignment handling, unlike Allocate, which sends blocks of
    /// 4096 bytes or more to the aligned path.
    /// </summary>
    internal static unsafe void* AllocateBytes(uint _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void ContainerOrphanAll(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Copies the parent's first 4-byte field into the iterator. With a null parent the iterator's
    /// slot is zeroed, so it refers to no container.
    /// </summary>
    internal static unsafe void AdoptIteratorParent(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)self = *(int*)_Parent;
        }
        else
        {
            *(int*)self = 0;
        }
    }

    internal static unsafe std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    internal static unsafe void DestroyFakeProxy(std._Fake_proxy_ptr_impl* self)
    {
    }

    /// <summary>
    /// Copies only the 4-byte field at offset 4 from other. The first 4 bytes of self are left as
    /// they were, so whatever self holds there survives the copy.
    /// </summary>
    internal static unsafe mto.MTReferencedTypeBase* CopyReferencedTypeBase(mto.MTReferencedTypeBase* self, mto.MTReferencedTypeBase* other)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// Same copy for the MTObjects variant: only offset 4 is written, and offset 0 of self is
    /// preserved.
    /// </summary>
    internal static unsafe MTObjects.MTReferencedTypeBase* CopyMTReferencedTypeBase(MTObjects.MTReferencedTypeBase* self, MTObjects.MTReferencedTypeBase* other)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// The native stream rating is two consecutive doubles: value at offset 0 and reliability at
    /// offset 8.
    /// </summary>
    internal static unsafe void Convert(ICall.QualityRating.Stream* from, ref VCEWindows8Agent.QualityRating.Stream to)
    {
        to.value = *(double*)from;
        to.reliability = *(double*)((nint)from + 8);
    }

    /// <summary>
    /// The native rating holds the incoming pair (offsets 0 and 8) and then the outgoing pair
    /// (offsets 16 and 24). Writes go straight into to's own fields through the ref locals.
    /// </summary>
    internal static unsafe void Convert(ICall.QualityRating* from, ref VCEWindows8Agent.QualityRating to)
    {
        ref VCEWindows8Agent.QualityRating.Stream incoming = ref to.incoming;
        incoming.value = *(double*)from;
        incoming.reliability = *(double*)((nint)from + 8);
        ref VCEWindows8Agent.QualityRating.Stream outgoing = ref to.outgoing;
        outgoing.value = *(double*)((nint)from + 16);
        outgoing.reliability = *(double*)((nint)from + 24);
    }

    /// <summary>
    /// The native entry has a 4-byte id at offset 0 and the 32-byte rating at offset 8; the 4 bytes
    /// in between are not read. The id is reinterpreted as unsigned, so a native -1 becomes
    /// uint.MaxValue.
    /// </summary>
    internal static unsafe void Convert(ICall.StreamStatistics* from, ref VCEWindows8Agent.StreamStatistics to)
    {
        to.id = (uint)(*(int*)from);
        Convert((ICall.QualityRating*)((nint)from + 8), ref to.rating);
    }

    /// <summary>
    /// Indexes a vector of 40-byte entries whose first-element pointer is at offset 0, so entry 2
    /// sits at first + 80. There is no bounds check; _Pos must be below StatisticsCount.
    /// </summary>
    internal static unsafe ICall.StreamStatistics* StatisticsAt(std.cu* self, uint _Pos)
    {
        return (ICall.StreamStatistics*)(*(int*)self + (int)(_Pos * 40u));
    }

    /// <summary>
    /// The element count is (last − first) / 40, with last read from offset 4. For example, a span
    /// of 120 bytes gives 3 entries.
    /// </summary>
    internal static unsafe uint StatisticsCount(std.cu* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 40);
    }

    internal static unsafe void DestroyStringValue(std.es* self)
    {
    }

    internal static unsafe void DestroyStringStorage(std.ew* self)
    {
    }

    /// <summary>
    /// The character allocator has no state, so the string's own address serves as the allocator
    /// reference.
    /// </summary>
    internal static unsafe std.fa* StringGetAllocator(std.ck* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fa* StringGetAllocatorConst(std.ck* self)
    {
        return (std.fa*)self;
    }

    /// <summary>
    /// Fixed limit of int.MaxValue characters whatever the string. This is smaller than the
    /// uint.MaxValue that AllocatorMaxSize reports.
    /// </summary>
    internal static unsafe uint StringMaxSize(std.ck* self)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Returns the pointer, not the value. On a tie the left pointer is returned.
    /// </summary>
    internal static unsafe uint* MaxOf(uint* _Left, uint* _Right)
    {
        return *_Left >= *_Right ? _Left : _Right;
    }

    internal static unsafe void DestroyStringBuffer(std.ew._Bxty* self)
    {
    }

    /// <summary>
    /// A capacity (offset 20) of 16 or more means the text lives in a heap buffer whose pointer is
    /// at offset 0. Smaller capacities keep the text in the 16-byte inline buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLargeString(std.ew* self)
    {
        return *(uint*)((nint)self + 20) >= 16u;
    }

    /// <summary>
    /// Picks the active buffer. For example, capacity 15 gives self itself, while capacity 31 gives
    /// the pointer read from the first 4 bytes.
    /// </summary>
    internal static unsafe sbyte* StringData(std.ew* self)
    {
        sbyte* data = (sbyte*)self;
        if (*(uint*)((nint)self + 20) >= 16u)
        {
            data = (sbyte*)*(int*)self;
        }
        return data;
    }

    internal static unsafe std.fa* CopyAllocator(std.fa* self, std.fa* _Al)
    {
        return self;
    }

    /// <summary>
    /// Characters are one byte each, so the byte count equals _Count and follows Allocate's
    /// size-based choice between plain and aligned allocation.
    /// </summary>
    internal static unsafe sbyte* AllocateChars(std.fa* self, uint _Count)
    {
        return (sbyte*)Allocate(_Count);
    }

    internal static unsafe std.fa* StringValueGetAllocator(std.es* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fa* StringValueGetAllocatorConst(std.es* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe uint AllocatorMaxSize(std.fa* allocator)
    {
        return uint.MaxValue;
    }

    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// Returns its argument unchanged. The other Pass, Forward and Unfancy helpers, as well as
    /// MoveCharPointer and MoveStringStorage, behave the same way.
    /// </summary>
    internal static unsafe sbyte* PassChars(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// On a tie the left pointer is returned, as MaxOf also does. So with equal values, MinOf and
    /// MaxOf hand back the same pointer.
    /// </summary>
    internal static unsafe uint* MinOf(uint* _Left, uint* _Right)
    {
        return *_Right >= *_Left ? _Left : _Right;
    }

    internal static unsafe void DestroyCharPointer(sbyte** _Obj)
    {
    }

    /// <summary>
    /// Copies the pointer value held in source into _Obj. The characters it points to are not
    /// copied.
    /// </summary>
    internal static unsafe void ConstructCharPointer(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    internal static uint PassCount(uint _Count)
    {
        return _Count;
    }

    internal static unsafe void* Allocate(uint _Bytes)
    {
        if (_Bytes >= 4096u)
        {
            return AllocateLargeAligned(_Bytes);
        }
        if (_Bytes != 0u)
        {
            return @new(_Bytes);
        }
        return null;
    }

    internal static unsafe std.ew._Bxty* PassStringBuffer(std.ew._Bxty* self)
    {
        return self;
    }

    internal static unsafe std.fa* ForwardAllocator(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** MoveCharPointer(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte** ForwardCharPointer(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The 35 extra bytes cover up to 31 bytes of alignment slack plus the 4-byte slot that records
    /// the original pointer. If adding 35 wraps past 2^32, blockSize ends up no larger than _Bytes
    /// and ub() is called.
    /// </summary>
    internal static unsafe void* AllocateLargeAligned(uint _Bytes)
    {
        uint blockSize = _Bytes + 35u;
        if (blockSize <= _Bytes)
        {
            ub();
        }
        uint block = (uint)@new(blockSize);
        if (block != 0u)
        {
            // Rounds block + 35 down to a multiple of 32 by clearing the low five bits. For
            // example, block 4100 gives 4135 & ~31 = 4128, and 4100 is saved at 4124. The result
            // always lies between block + 4 and block + 35, so the saved pointer and the _Bytes
            // that follow stay inside the allocation.
            void* aligned = (void*)((block + 35u) & 4294967264u);
            *(int*)((nint)aligned - 4) = (int)block;
            return aligned;
        }
        // Reached only when @new returned null. The null returned below is never the product of a
        // successful allocation.
        _invalid_parameter_noinfo_noreturn();
        return null;
    }

    internal static uint PassLength(uint _Len)
    {
        return _Len;
    }

    internal static unsafe void ConstructContainer(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    internal static unsafe void AdoptIterator(std._Iterator_base0* self, void* parent)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RgbImageDefaultFlag(RgbImageRefType* self)
    {
        return true;
    }

    /// <summary>
    /// Zeroes both 4-byte dimensions of the image size and returns self.
    /// </summary>
    internal static unsafe ImageSize* ConstructImageSize(ImageSize* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe int GlobalsDefaultA(IGlobals* self)
    {
        return 0;
    }

    internal static unsafe int GlobalsDefaultB(IGlobals* self)
    {
        return 0;
    }

    /// <summary>
    /// Unlike most of the neighbouring defaults, this one (and GlobalsDefaultF) returns -1 rather
    /// than 0.
    /// </summary>
    internal static unsafe int GlobalsDefaultC(IGlobals* self)
    {
        return -1;
    }

    internal static unsafe int GlobalsDefaultD(IGlobals* self)
    {
        return 0;
    }

    internal static unsafe int GlobalsDefaultE(IGlobals* self)
    {
        return 0;
    }

    internal static unsafe int GlobalsDefaultF(IGlobals* self)
    {
        return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GlobalsDefaultFlag(IGlobals* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EngineListenerDefaultFlag(IEngineListener* self)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EngineLoggerDefaultFlag(IEngineLogger* self)
    {
        return true;
    }

    /// <summary>
    /// Copies the native log message text into LogEventArgs and raises the managed OnLog. Neither
    /// self nor mask is read, so messages are forwarded whatever their mask value.
    /// </summary>
    internal static unsafe void OnLoggerMessage(VCEWindows8Agent.VCELogger* self, uint mask, VCELogMessage* msg)
    {
        VCEWindows8Agent.VCEBizInterface.OnLog(new VCEWindows8Agent.LogEventArgs(GetLogMessageText(msg)));
    }

    /// <summary>
    /// Applies the same inline-versus-heap test as StringCStr directly to the native URL string,
    /// then wraps the active buffer in ProvisionEventArgs.
    /// </summary>
    internal static unsafe void OnProvisionUrl(VCEWindows8Agent.VCEEngineListener* self, std.ck* url)
    {
        sbyte* text = (sbyte*)url;
        if (*(uint*)((nint)url + 20) >= 16u)
        {
            text = (sbyte*)*(int*)url;
        }
        VCEWindows8Agent.VCEBizInterface.OnProvision(new VCEWindows8Agent.ProvisionEventArgs(text));
    }

    /// <summary>
    /// GlobalSettings fields are read and written at fixed offsets. Each setter and its getter must
    /// use the same offset, here 32 for the SIP port.
    /// </summary>
    internal static unsafe void SetSipPort(GlobalSettings* self, int sipPort)
    {
        *(int*)((nint)self + 32) = sipPort;
    }

    /// <summary>
    /// Echo cancellation is a one-byte flag at offset 72 with its tail length in milliseconds at
    /// offset 76. Both are written together.
    /// </summary>
    internal static unsafe void SetEchoCancellation(GlobalSettings* self, [MarshalAs(UnmanagedType.U1)] bool enabled, int tailLenMs)
    {
        *(bool*)((nint)self + 72) = enabled;
        *(int*)((nint)self + 76) = tailLenMs;
    }

    internal static unsafe void SetAudioProcessingEnabled(GlobalSettings* self, [MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        *(bool*)((nint)self + 80) = enabled;
    }

    internal static unsafe void SetMicGain(GlobalSettings* self, float micGain)
    {
        *(float*)((nint)self + 84) = micGain;
    }

    internal static unsafe int GetSipPort(GlobalSettings* self)
    {
        return *(int*)((nint)self + 32);
    }

    internal static unsafe int GetIntSettingA(GlobalSettings* self)
    {
        return *(int*)((nint)self + 36);
    }

    internal static unsafe int GetIntSettingB(GlobalSettings* self)
    {
        return *(int*)((nint)self + 40);
    }

    /// <summary>
    /// Always false; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetDefaultFalseSetting(GlobalSettings* self)
    {
        return false;
    }

    /// <summary>
    /// Reads the byte that SetEchoCancellation wrote. Any nonzero byte counts as enabled, not only
    /// 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEchoCancellationEnabled(GlobalSettings* self)
    {
        return *(byte*)((nint)self + 72) != 0;
    }

    internal static unsafe int GetEchoTailLength(GlobalSettings* self)
    {
        return *(int*)((nint)self + 76);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAudioProcessingEnabled(GlobalSettings* self)
    {
        return *(byte*)((nint)self + 80) != 0;
    }

    internal static unsafe float GetMicGain(GlobalSettings* self)
    {
        return *(float*)((nint)self + 84);
    }

    /// <summary>
    /// Returns a pointer into the settings block at offset 88, not a copy, so changes made through
    /// it change the settings themselves.
    /// </summary>
    internal static unsafe std.iu* GetStringListSetting(GlobalSettings* self)
    {
        return (std.iu*)((nint)self + 88);
    }

    /// <summary>
    /// Also returns a pointer into the block, at offset 196. Its two 4-byte dimensions end right
    /// where the frame rate begins at offset 204.
    /// </summary>
    internal static unsafe ImageSize* GetVideoSize(GlobalSettings* self)
    {
        return (ImageSize*)((nint)self + 196);
    }

    internal static unsafe int GetFrameRate(GlobalSettings* self)
    {
        return *(int*)((nint)self + 204);
    }

    internal static unsafe void SetFrameRate(GlobalSettings* self, int fps)
    {
        *(int*)((nint)self + 204) = fps;
    }

    internal static unsafe int GetBandwidth(GlobalSettings* self)
    {
        return *(int*)((nint)self + 208);
    }

    /// <summary>
    /// Bandwidth sits at offset 208, the highest offset this class touches in GlobalSettings.
    /// </summary>
    internal static unsafe void SetBandwidth(GlobalSettings* self, int bandwidth)
    {
        *(int*)((nint)self + 208) = bandwidth;
    }

    /// <summary>
    /// Iterators here are single element pointers, compared by address only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoIteratorNotEqual(std.iv* self, std.iv* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// Advances by one 52-byte VideoDeviceInfo element. Moving past the end pointer is not checked.
    /// </summary>
    internal static unsafe std.iv* VideoIteratorIncrement(std.iv* self)
    {
        *(int*)self = *(int*)self + 52;
        return self;
    }

    internal static unsafe VideoDeviceInfo* VideoIteratorDeref(std.iv* self)
    {
        return (VideoDeviceInfo*)*(int*)self;
    }

    /// <summary>
    /// The end position is the vector's last pointer at offset 4, and begin is at offset 0.
    /// Iterating from VideoDevicesBegin until VideoIteratorEqual with this value visits (last −
    /// first) / 52 devices.
    /// </summary>
    internal static unsafe std.ix* VideoDevicesEnd(std.iw* self, std.ix* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    internal static unsafe std.ix* VideoDevicesBegin(std.iw* self, std.ix* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe void DestroyVideoDevices(std.iw* self)
    {
        abz(self);
    }

    /// <summary>
    /// A vector is three 4-byte pointers: first, last and end of storage. All three set to zero
    /// means empty with no buffer.
    /// </summary>
    internal static unsafe std.iw* ConstructVideoDevices(std.iw* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AudioIteratorNotEqual(std.iy* self, std.iy* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    /// <summary>
    /// Same 52-byte stride as the video iterator, over AudioDeviceInfo elements.
    /// </summary>
    internal static unsafe std.iy* AudioIteratorIncrement(std.iy* self)
    {
        *(int*)self = *(int*)self + 52;
        return self;
    }

    internal static unsafe AudioDeviceInfo* AudioIteratorDeref(std.iy* self)
    {
        return (AudioDeviceInfo*)*(int*)self;
    }

    internal static unsafe std.ja* AudioDevicesEnd(std.iz* self, std.ja* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    internal static unsafe std.ja* AudioDevicesBegin(std.iz* self, std.ja* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe void DestroyAudioDevices(std.iz* self)
    {
        acc(self);
    }

    internal static unsafe std.iz* ConstructAudioDevices(std.iz* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// The holder's first 4 bytes are the raw factory pointer. No reference count changes here.
    /// </summary>
    internal static unsafe IBizCallFactory* GetCallFactory(MTObjects.jb* self)
    {
        return (IBizCallFactory*)*(int*)self;
    }

    /// <summary>
    /// Passes the held pointer to ux only when it is nonzero, so an empty holder is a no-op. The
    /// holder field is not cleared afterwards.
    /// </summary>
    internal static unsafe void ReleaseHolderA(MTObjects.cw* self)
    {
        uint pointer = (uint)(*(int*)self);
        if (pointer != 0u)
        {
            ux(pointer);
        }
    }

    internal static unsafe void ReleaseHolderB(MTObjects.cx* self)
    {
        uint pointer = (uint)(*(int*)self);
        if (pointer != 0u)
        {
            ux(pointer);
        }
    }

    /// <summary>
    /// Same pattern as ReleaseHolderA, applied to the engine listener holder.
    /// </summary>
    internal static unsafe void ReleaseEngineListenerHolder(MTObjects.cy* self)
    {
        uint pointer = (uint)(*(int*)self);
        if (pointer != 0u)
        {
            ux(pointer);
        }
    }

    internal static unsafe void DestroyStringList(std.iu* self)
    {
        ace(self);
    }

    internal static unsafe std.iu* ConstructStringList(std.iu* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe RgbImageRefType* GetRgbImage(MTObjects.dm* self)
    {
        return (RgbImageRefType*)*(int*)self;
    }

    internal static unsafe void ReleaseImageHolder(MTObjects.dm* self)
    {
        uint pointer = (uint)(*(int*)self);
        if (pointer != 0u)
        {
            ux(pointer);
        }
    }

    /// <summary>
    /// Measures the needle with CStringLength, then searches the string's active buffer (inline or
    /// heap) starting at _Off. The result is a character index, or uint.MaxValue when nothing
    /// matches.
    /// </summary>
    internal static unsafe uint StringFind(std.ck* self, sbyte* _Ptr, uint _Off)
    {
        uint needleLength = CStringLength(_Ptr);
        return FindInChars(StringCStr(self), StringLength(self), _Off, _Ptr, needleLength);
    }

    /// <summary>
    /// The size in characters at offset 16, not counting the terminating zero byte.
    /// </summary>
    internal static unsafe uint StringLength(std.ck* self)
    {
        return (uint)(*(int*)((nint)self + 16));
    }

    internal static unsafe sbyte* StringCStr(std.ck* self)
    {
        sbyte* data = (sbyte*)self;
        if (*(uint*)((nint)self + 20) >= 16u)
        {
            data = (sbyte*)*(int*)self;
        }
        return data;
    }

    /// <summary>
    /// The container argument is ignored; the iterator is just the device pointer.
    /// </summary>
    internal static unsafe std.ix* ConstructVideoConstIterator(std.ix* self, VideoDeviceInfo* device, std._Container_base0* container)
    {
        *(int*)self = (int)device;
        return self;
    }

    internal static unsafe std.ja* ConstructAudioConstIterator(std.ja* self, AudioDeviceInfo* device, std._Container_base0* container)
    {
        *(int*)self = (int)device;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VideoIteratorEqual(std.iv* self, std.iv* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe std.iv* ConstructVideoIterator(std.iv* self, VideoDeviceInfo* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AudioIteratorEqual(std.iy* self, std.iy* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe std.iy* ConstructAudioIterator(std.iy* self, AudioDeviceInfo* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    internal static unsafe IEngineListener* GetEngineListener(MTObjects.cy* self)
    {
        return (IEngineListener*)*(int*)self;
    }

    /// <summary>
    /// Copies _Right's range from its first pointer (offset 0) to its last pointer (offset 4) into
    /// self through ael. The tag argument is not used.
    /// </summary>
    internal static unsafe void StringListCopyFrom(std.iu* self, std.iu* _Right, std.bn tag)
    {
        ael(self, (std.ck*)*(int*)_Right, (std.ck*)*(int*)((nint)_Right + 4), default(std.forward_iterator_tag));
    }

    /// <summary>
    /// Resets to an empty inline string: size 0, capacity 15 (the 16-byte buffer minus the
    /// terminator) and a zero first byte. Any heap buffer previously referenced is not released, so
    /// this is meant for fresh or already released storage.
    /// </summary>
    internal static unsafe void StringTidyInit(std.ck* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }

    internal static unsafe std.fa* StringGetAllocatorCopy(std.ck* self, std.fa* result)
    {
        return result;
    }

    /// <summary>
    /// The length is measured up to the first zero byte, so _Ptr must be null-terminated and must
    /// not be null.
    /// </summary>
    internal static unsafe std.ck* StringAssign(std.ck* self, sbyte* _Ptr)
    {
        return aci(self, _Ptr, CStringLength(_Ptr));
    }

    /// <summary>
    /// Copies from _Right's active buffer using its stored size, so embedded zero bytes are kept,
    /// unlike in StringAssign.
    /// </summary>
    internal static unsafe void StringCopyFrom(std.ck* self, std.ck* _Right, std.bn tag)
    {
        aci(self, StringCStr(_Right), StringLength(_Right));
    }

    internal static unsafe sbyte* StringDataConst(std.ew* self)
    {
        sbyte* data = (sbyte*)self;
        if (*(uint*)((nint)self + 20) >= 16u)
        {
            data = (sbyte*)*(int*)self;
        }
        return data;
    }

    /// <summary>
    /// Walks to the first zero byte and returns the distance; an empty string gives 0. For "abc"
    /// the loop stops at offset 3 and returns 3.
    /// </summary>
    internal static unsafe uint CStringLength(sbyte* _First)
    {
        sbyte* end = _First;
        while (*end != 0)
        {
            end++;
        }
        return (uint)(int)((nint)end - (nint)_First);
    }

    internal static unsafe void VideoIteratorCompat(std.iv* self, std.iv* _Right)
    {
    }

    /// <summary>
    /// Container allocators have no state, so the container's own address stands in for its
    /// allocator, as in the neighbouring GetAllocator helpers.
    /// </summary>
    internal static unsafe std.jd* VideoDevicesGetAllocator(std.iw* self)
    {
        return (std.jd*)self;
    }

    internal static unsafe void AudioIteratorCompat(std.iy* self, std.iy* _Right)
    {
    }

    internal static unsafe std.je* AudioDevicesGetAllocator(std.iz* self)
    {
        return (std.je*)self;
    }

    internal static unsafe std.jf* StringListGetAllocator(std.iu* self)
    {
        return (std.jf*)self;
    }

    internal static unsafe std.jf* StringListGetAllocatorConst(std.iu* self)
    {
        return (std.jf*)self;
    }

    /// <summary>
    /// memmove allows the ranges to overlap. _Count is in bytes, which equals characters here.
    /// </summary>
    internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
    }

    internal static unsafe std.jd* VideoPairGetAllocator(std.jg* self)
    {
        return (std.jd*)self;
    }

    internal static unsafe std.je* AudioPairGetAllocator(std.jh* self)
    {
        return (std.je*)self;
    }

    internal static unsafe std.jf* StringListPairGetAllocator(std.ji* self)
    {
        return (std.jf*)self;
    }

    internal static unsafe std.jf* StringListPairGetAllocatorConst(std.ji* self)
    {
        return (std.jf*)self;
    }

    /// <summary>
    /// The size sits at offset 16. An offset equal to the size passes because it addresses the end
    /// position; only larger offsets call ade.
    /// </summary>
    internal static unsafe void CheckOffset(std.ew* self, uint _Off)
    {
        if (*(uint*)((nint)self + 16) < _Off)
        {
            ade();
        }
    }

    internal static unsafe std.jj* ForwardVideoValue(std.jj* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Three zeroed pointers make an empty vector; the tag only selects this overload.
    /// </summary>
    internal static unsafe std.jg* ConstructVideoPair(std.jg* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.jk* ForwardAudioValue(std.jk* _Val)
    {
        return _Val;
    }

    internal static unsafe std.jh* ConstructAudioPair(std.jh* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.iu* ForwardStringList(std.iu* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ji* ConstructStringListPair(std.ji* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns uint.MaxValue when the needle cannot fit after _Start_at, and the first test keeps
    /// _Hay_size − _Needle_size from wrapping. An empty needle matches at _Start_at, which may
    /// equal _Hay_size. Example: haystack "abcabc" (6), needle "ca" (2), start 1: positions 1 to 4
    /// are tried, and 2 matches.
    /// </summary>
    internal static unsafe uint FindInChars(sbyte* _Haystack, uint _Hay_size, uint _Start_at, sbyte* _Needle, uint _Needle_size)
    {
        if (_Needle_size > _Hay_size || _Start_at > _Hay_size - _Needle_size)
        {
            return uint.MaxValue;
        }
        if (_Needle_size == 0u)
        {
            return _Start_at;
        }
        // The last position tried is _Hay_size − _Needle_size, the final start at which the whole
        // needle still fits.
        for (uint position = _Start_at; position <= _Hay_size - _Needle_size; position++)
        {
            if (CompareChars(_Haystack + position, _Needle, _Needle_size) == 0)
            {
                return position;
            }
        }
        return uint.MaxValue;
    }

    internal static unsafe std.ck* ForwardString(std.ck* _Val)
    {
        return _Val;
    }

    internal static unsafe void SwapStringAllocators(std.jf* _Left, std.jf* _Right)
    {
    }

    internal static unsafe void StringListAssignRange(std.iu* self, std.ck* _First, std.ck* _Last)
    {
        ael(self, _First, _Last, default(std.forward_iterator_tag));
    }

    internal static unsafe void SwapCharAllocators(std.fa* _Left, std.fa* _Right)
    {
    }

    internal static unsafe std.jj* ConstructVideoValue(std.jj* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.jd* PassVideoAllocator(std.jd* self)
    {
        return self;
    }

    internal static unsafe std.jk* ConstructAudioValue(std.jk* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.je* PassAudioAllocator(std.je* self)
    {
        return self;
    }

    internal static unsafe VCE.ILineSet* GetLineSet(MTObjects.dh* self)
    {
        return (VCE.ILineSet*)*(int*)self;
    }

    internal static unsafe std.jl* ConstructStringListValue(std.jl* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.jf* PassStringAllocator(std.jf* self)
    {
        return self;
    }

    internal static unsafe std.fa* PassCharAllocator(std.fa* self)
    {
        return self;
    }

    /// <summary>
    /// Scans only the first _Count bytes, so zero bytes inside the range are compared like any
    /// other byte. Returns null when _Count is 0 or no byte matches.
    /// </summary>
    internal static unsafe sbyte* FindChar(sbyte* _First, uint _Count, sbyte* _Ch)
    {
        for (uint index = 0u; index < _Count; index++)
        {
            if (_First[index] == *_Ch)
            {
                return _First + index;
            }
        }
        return null;
    }

    /// <summary>
    /// Compares as unsigned bytes, so bytes of 128 and above sort after ASCII. For example,
    /// (sbyte)-1 reads as 255, which is greater than 'a' (97), so 1 is returned. The loop stops at
    /// the first differing byte, and a _Count of 0 gives 0.
    /// </summary>
    internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        for (uint index = 0u; index < _Count; index++)
        {
            byte left = (byte)_First1[index];
            byte right = (byte)_First2[index];
            if (left < right)
            {
                return -1;
            }
            if (left > right)
            {
                return 1;
            }
        }
        return 0;
    }

    internal static unsafe void DestroyStringPointerRange(std.ck** _First, std.ck** _Last)
    {
    }

    internal static unsafe std.ck* UnfancyString(std.ck* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.fa* ForwardAllocatorArg(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe VideoDeviceInfo* UnfancyVideoDevice(VideoDeviceInfo* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe AudioDeviceInfo* UnfancyAudioDevice(AudioDeviceInfo* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.ck* UnfancyStringAlternate(std.ck* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Points first and last at the new buffer and end of storage at buffer + capacity × 24. Any
    /// earlier buffer pointers are overwritten without release, so the list should hold none when
    /// this is called.
    /// </summary>
    internal static unsafe void StringListBuy(std.iu* self, uint _Newcapacity)
    {
        std.ck* buffer = AllocateStrings((std.jf*)self, _Newcapacity);
        *(int*)self = (int)buffer;
        *(int*)((nint)self + 4) = (int)buffer;
        *(int*)((nint)self + 8) = (int)buffer + (int)_Newcapacity * 24;
    }

    /// <summary>
    /// Grows the capacity by half unless that would pass the maximum, and never returns less than
    /// _Newsize. Example: capacity 10 gives 15, so _Newsize 12 yields 15 and _Newsize 20 yields 20.
    /// Capacity 0 yields _Newsize.
    /// </summary>
    internal static unsafe uint StringListCalculateGrowth(std.iu* self, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
        uint half = capacity >> 1;
        // This test is capacity + half > limit, rewritten so the sum cannot overflow. When it
        // holds, the requested size is returned as is.
        if (capacity > 178956970u - half)
        {
            return _Newsize;
        }
        uint geometric = half + capacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    /// <summary>
    /// 178956970 elements × 24 bytes = 4294967280, the largest count whose byte size fits in 32
    /// bits. One more element would need 4294967304 bytes.
    /// </summary>
    internal static unsafe uint StringListMaxSize(std.iu* self)
    {
        return 178956970u;
    }

    internal static unsafe uint StringListCapacity(std.iu* self)
    {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
    }

    internal static unsafe uint StringAllocatorMaxSize(std.jf* allocator)
    {
        return 178956970u;
    }

    /// <summary>
    /// Counts above the limit call ub() before the multiply, so _Count × 24 never wraps. The block
    /// comes from Allocate, so lists of 171 or more strings (4104 bytes) take the aligned path.
    /// </summary>
    internal static unsafe std.ck* AllocateStrings(std.jf* self, uint _Count)
    {
        if (_Count > 178956970u)
        {
            ub();
        }
        return (std.ck*)Allocate(_Count * 24u);
    }

    /// <summary>
    /// Pointer difference measured in 24-byte string elements.
    /// </summary>
    internal static unsafe int StringDistance(std.ck* _First, std.ck* _Last)
    {
        return (int)(((nint)_Last - (nint)_First) / 24);
    }

    internal static unsafe std.ck* StringAdvance(std.ck* _First, int _Off)
    {
        return (std.ck*)((nint)_First + _Off * 24);
    }

    internal static unsafe std.ck* StringListMoveRange(std.iu* self, std.ck* _First, std.ck* _Last, std.ck* _Dest)
    {
        return afm(_First, _Last, _Dest, (std.jf*)self);
    }

    internal static uint StringBytes(uint _Count)
    {
        if (_Count > 178956970u)
        {
            ub();
        }
        return _Count * 24u;
    }

    /// <summary>
    /// Moves the pointer by _Off elements of 24 bytes; negative offsets move it backward.
    /// </summary>
    internal static unsafe void AdvanceStringPointer(std.ck** _Where, int _Off)
    {
        *(int*)_Where = *(int*)_Where + _Off * 24;
    }

    /// <summary>
    /// Backout guard: first (offset 0) and last (offset 4) bracket the elements built so far.
    /// Setting first to last hands ownership of those elements to the caller, leaving an empty
    /// range for any later cleanup. The end of the built range is returned.
    /// </summary>
    internal static unsafe std.ck* StringBackoutRelease(std.jp* self)
    {
        int current = *(int*)((nint)self + 4);
        *(int*)self = current;
        return (std.ck*)current;
    }

    /// <summary>
    /// Both ends start at _Dest, so an untouched guard covers nothing. The allocator pointer is
    /// kept at offset 8.
    /// </summary>
    internal static unsafe std.jp* ConstructStringBackout(std.jp* self, std.ck* _Dest, std.jf* _Al_)
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    internal static unsafe std.ck* ForwardStringArg(std.ck* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The managed call is attached only when the handle at offset 12 has no target yet. A second
    /// attach is ignored and the existing call kept, and the byte at offset 8 is set to 1 only when
    /// an attach happens.
    /// </summary>
    internal static unsafe void AttachManagedCall(VCECallListenerAdaptor* self, VCEWindows8Agent.IVCECall managedCall)
    {
        jc* callHandle = (jc*)((nint)self + 12);
        if (GetManagedCall(callHandle) == null)
        {
            SetManagedCall(callHandle, managedCall);
            *(sbyte*)((nint)self + 8) = 1;
        }
    }

    /// <summary>
    /// Native layout: seconds at 0, milliseconds at 4, update count at 8, packets at 12, bytes at
    /// 16, discard at 20, loss at 24, reorder at 28, duplicates at 32, picture quality at 36 and
    /// PLI count at 40. A new VCEUpdateTime is created on every call.
    /// </summary>
    internal static unsafe void CopyDirectionStat(VCEWindows8Agent.VCEDirectionStat dst, DirectionStat* src)
    {
        dst.bytes = *(int*)((nint)src + 16);
        dst.discard = *(int*)((nint)src + 20);
        dst.dup = *(int*)((nint)src + 32);
        dst.loss = *(int*)((nint)src + 24);
        dst.pkt = *(int*)((nint)src + 12);
        dst.reorder = *(int*)((nint)src + 28);
        dst.update = new VCEWindows8Agent.VCEUpdateTime();
        dst.update.sec = *(int*)src;
        dst.update.msec = *(int*)((nint)src + 4);
        dst.update_cnt = *(int*)((nint)src + 8);
        dst.pli_cnt = *(int*)((nint)src + 40);
        // Quality code 1 maps to corrupted and 2 to good. Every other value, 0 included, maps to
        // lost.
        switch (*(int*)((nint)src + 36))
        {
            case 1:
                dst.last_picture_quality = VCEWindows8Agent.VCEPictureQuality.PICTURE_CORRUPTED;
                break;
            case 2:
                dst.last_picture_quality = VCEWindows8Agent.VCEPictureQuality.PICTURE_GOOD;
                break;
            default:
                dst.last_picture_quality = VCEWindows8Agent.VCEPictureQuality.PICTURE_LOST;
                break;
        }
    }

    internal static unsafe void DestroyStatisticsVector(std.cu* self)
    {
        agk(self);
    }

    /// <summary>
    /// The 4-byte slot holds a GCHandle value. Its target stays null until SetManagedCall stores an
    /// object, and a target that is not an IVCECall makes the cast throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe VCEWindows8Agent.IVCECall GetManagedCall(jc* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (VCEWindows8Agent.IVCECall)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle instead of allocating a new one, so the slot must
    /// already hold a handle from AllocCallHandle.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe jc* SetManagedCall(jc* self, VCEWindows8Agent.IVCECall call)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = call;
        return self;
    }

    internal static unsafe ISMS* GetSmsPointer(MTObjects.df* self)
    {
        return (ISMS*)*(int*)self;
    }

    /// <summary>
    /// Compares the raw call pointers, not the call objects they refer to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CallPointerEqual(MTObjects.ct* self, MTObjects.ct* other)
    {
        return *(int*)self == *(int*)other;
    }

    internal static unsafe ICall* GetCall(MTObjects.ct* self)
    {
        return (ICall*)*(int*)self;
    }

    /// <summary>
    /// Same release pattern as the other holders: ux is called only for a nonzero pointer.
    /// </summary>
    internal static unsafe void ReleaseMakeCallData(MTObjects.di* self)
    {
        uint pointer = (uint)(*(int*)self);
        if (pointer != 0u)
        {
            ux(pointer);
        }
    }

    internal static unsafe ICallListener* GetCallListener(MTObjects.dj* self)
    {
        return (ICallListener*)*(int*)self;
    }

    internal static unsafe std.ju* StatisticsGetAllocator(std.cu* self)
    {
        return (std.ju*)self;
    }

    internal static unsafe void StatisticsOrphanRange(std.cu* self, ICall.StreamStatistics* _First, ICall.StreamStatistics* _Last)
    {
    }

    internal static unsafe std.ju* StatisticsPairGetAllocator(std.jv* self)
    {
        return (std.ju*)self;
    }

    internal static unsafe std.fa* ForwardCharAllocatorArg(std.fa* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// StreamStatistics entries need no per-element destruction, so nothing is done for any range.
    /// </summary>
    internal static unsafe void DestroyStatisticsRange(ICall.StreamStatistics* _First, ICall.StreamStatistics* _Last, std.ju* _Al)
    {
    }

    internal static unsafe std.ew* ForwardStringStorage(std.ew* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ew* MoveStringStorage(std.ew* _Val)
    {
        return _Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CallListenerDefaultFlag(ICallListener* self)
    {
        return true;
    }

    /// <summary>
    /// Copies Handle, Width and Height from offsets 0, 4 and 8, then reads the vector of 32-byte
    /// quality parameters at offset 12. The count is (last − first) &gt;&gt; 5, so a 96-byte span
    /// yields 3 entries. In the native entry the default value (offset 12) comes before the step
    /// (offset 16).
    /// </summary>
    internal static unsafe VCEWindows8Agent.VCEVideoDeviceDesc ToManagedVideoDeviceDesc(VideoDeviceDesc* desc)
    {
        VCEWindows8Agent.VCEVideoDeviceDesc result = new VCEWindows8Agent.VCEVideoDeviceDesc();
        result.Handle = *(int*)desc;
        result.Width = *(int*)((nint)desc + 4);
        result.Height = *(int*)((nint)desc + 8);
        std.jz* qualityParams = (std.jz*)((nint)desc + 12);
        uint count = (uint)((*(int*)((nint)qualityParams + 4) - *(int*)qualityParams) >> 5);
        result.QualityParams = new VCEWindows8Agent.QualityParam[(int)count];
        for (uint index = 0u; index < count; index++)
        {
            QualityParam* source = (QualityParam*)(*(int*)qualityParams + (int)(index * 32u));
            VCEWindows8Agent.QualityParam param = new VCEWindows8Agent.QualityParam();
            param.Id = *(int*)source;
            param.MinValue = *(int*)((nint)source + 4);
            param.MaxValue = *(int*)((nint)source + 8);
            param.Step = *(int*)((nint)source + 16);
            param.DefaultValue = *(int*)((nint)source + 12);
            param.Value = *(int*)((nint)source + 20);
            param.Flags = (VCEWindows8Agent.VCEPictureQualityParamFlag)(*(int*)((nint)source + 24));
            // Any nonzero byte at offset 28 marks the parameter as automatic.
            param.Auto = *(byte*)((nint)source + 28) != 0;
            result.QualityParams[(int)index] = param;
        }
        return result;
    }

    /// <summary>
    /// Clears the targets of both handles (call at offset 12, listener at offset 16) but keeps the
    /// handles allocated. The managed objects become collectable while the adaptor's slots stay
    /// valid for FreeCallHandle and FreeCallListenerHandle.
    /// </summary>
    internal static unsafe void DetachCallListenerAdaptor(VCECallListenerAdaptor* self)
    {
        SetManagedCall((jc*)((nint)self + 12), null);
        SetManagedCallListener((jw*)((nint)self + 16), null);
    }

    [SecuritySafeCritical]
    internal static unsafe VCEWindows8Agent.IVCECallListener GetManagedCallListener(jw* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (VCEWindows8Agent.IVCECallListener)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe jw* SetManagedCallListener(jw* self, VCEWindows8Agent.IVCECallListener listener)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = listener;
        return self;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot so the freed handle value is not kept in it.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeCallListenerHandle(jw* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Allocates a handle with no target and stores its value in the 4-byte slot. The Set methods
    /// later fill in the target.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe jw* AllocCallListenerHandle(jw* self)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeCallHandle(jc* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe jc* AllocCallHandle(jc* self)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// 32-byte stride from the first pointer at offset 0, with no bounds check.
    /// </summary>
    internal static unsafe QualityParam* QualityParamAt(std.jx* self, uint _Pos)
    {
        return (QualityParam*)(*(int*)self + (int)(_Pos * 32u));
    }

    /// <summary>
    /// Shifting right by 5 divides the byte span by 32.
    /// </summary>
    internal static unsafe uint QualityParamCount(std.jx* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 5);
    }

    internal static unsafe void SwapContainers(std._Container_base0* self, std._Container_base0* other)
    {
    }

    internal static unsafe void DestroyLineSetCfg(VCE.LineSetCfg* self)
    {
        ajg((std.kb*)self);
    }

    internal static unsafe void LineCfgListPushBack(std.kb* self, LineCfg* _Val)
    {
        LineCfgListEmplaceBack(self, _Val);
    }

    /// <summary>
    /// When last (offset 4) differs from end of storage (offset 8) there is spare room, so the
    /// element is built in place. Otherwise ajt receives the current end position.
    /// </summary>
    internal static unsafe LineCfg* LineCfgListEmplaceBack(std.kb* self, LineCfg* value)
    {
        int last = *(int*)((nint)self + 4);
        if (last != *(int*)((nint)self + 8))
        {
            return LineCfgListEmplaceBackWithUnusedCapacity(self, value);
        }
        return ajt(self, last, value);
    }

    /// <summary>
    /// Constructs with aka at the current last position, then advances last by one 432-byte LineCfg
    /// and returns the new element's address.
    /// </summary>
    internal static unsafe LineCfg* LineCfgListEmplaceBackWithUnusedCapacity(std.kb* self, LineCfg* value)
    {
        aka((LineCfg*)*(int*)((nint)self + 4), value);
        int last = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = last + 432;
        return (LineCfg*)last;
    }

    internal static unsafe void DestroyLineCfgList(std.kb* self)
    {
        ajg(self);
    }

    internal static unsafe void DestroySrtpProfileList(std.kc* self)
    {
        ajh(self);
    }

    internal static unsafe void StringListPushBack(std.iu* self, std.ck* _Val)
    {
        StringListEmplaceBack(self, _Val);
    }

    /// <summary>
    /// When last differs from end of storage, ajd appends into the spare room. Otherwise ajw
    /// receives the end position.
    /// </summary>
    internal static unsafe std.ck* StringListEmplaceBack(std.iu* self, std.ck* value)
    {
        int last = *(int*)((nint)self + 4);
        if (last != *(int*)((nint)self + 8))
        {
            return ajd(self, value);
        }
        return ajw(self, last, value);
    }

    internal static unsafe std.ck* StringAssignOperator(std.ck* self, sbyte* _Ptr)
    {
        return aci(self, _Ptr, CStringLength(_Ptr));
    }

    internal static unsafe std.kd* LineCfgListGetAllocator(std.kb* self)
    {
        return (std.kd*)self;
    }

    internal static unsafe void LineCfgListOrphanRange(std.kb* self, LineCfg* _First, LineCfg* _Last)
    {
    }

    internal static unsafe void StringListOrphanRange(std.iu* self, std.ck* _First, std.ck* _Last)
    {
    }

    internal static unsafe std.kd* LineCfgPairGetAllocator(std.ke* self)
    {
        return (std.kd*)self;
    }

    /// <summary>
    /// Destroys each 432-byte element with ais from _First up to _Last; an empty range does
    /// nothing. _Last must be reachable from _First in 432-byte steps, because the loop only stops
    /// on equality.
    /// </summary>
    internal static unsafe void LineCfgListDestroyRange(std.kb* self, LineCfg* _First, LineCfg* _Last)
    {
        for (LineCfg* item = _First; item != _Last; item = (LineCfg*)((nint)item + 432))
        {
            ais(item);
        }
    }

    internal static unsafe std.kf* SrtpListGetAllocator(std.kc* self)
    {
        return (std.kf*)self;
    }

    internal static unsafe void SrtpListOrphanRange(std.kc* self, SRTPPROFILE* _First, SRTPPROFILE* _Last)
    {
    }

    internal static unsafe std.kf* SrtpPairGetAllocator(std.kg* self)
    {
        return (std.kf*)self;
    }

    internal static unsafe LineCfg* ForwardLineCfg(LineCfg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe LineCfg* UnfancyLineCfg(LineCfg* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ConstructLineCfgAt(std.kd* allocator, LineCfg* _Ptr, LineCfg* source)
    {
        aka(_Ptr, source);
    }

    internal static unsafe std.ck* ForwardStringForConstruct(std.ck* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ck* ForwardStringForEmplace(std.ck* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyLineCfgRange(LineCfg* _First, LineCfg* _Last, std.kd* _Al)
    {
        for (LineCfg* item = _First; item != _Last; item = (LineCfg*)((nint)item + 432))
        {
            ais(item);
        }
    }

    /// <summary>
    /// SRTP profiles need no per-element destruction, so nothing is done for any range.
    /// </summary>
    internal static unsafe void DestroySrtpRange(SRTPPROFILE* _First, SRTPPROFILE* _Last, std.kf* _Al)
    {
    }

    /// <summary>
    /// Same 1.5× growth rule as the string list, applied to 432-byte elements. For example,
    /// capacity 4 gives 6, and capacity 1 gives 1 (half is 0), so _Newsize wins.
    /// </summary>
    internal static unsafe uint LineCfgListCalculateGrowth(std.kb* self, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 432);
        uint half = capacity >> 1;
        if (capacity > 9942053u - half)
        {
            return _Newsize;
        }
        uint geometric = half + capacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    internal static unsafe void LineCfgListMoveRange(std.kb* self, LineCfg* _First, LineCfg* _Last, LineCfg* _Dest)
    {
        akx(_First, _Last, _Dest, (std.kd*)self);
    }

    internal static unsafe LineCfg* LineCfgListMoveRangeResult(std.kb* self, LineCfg* _First, LineCfg* _Last, LineCfg* _Dest)
    {
        return akx(_First, _Last, _Dest, (std.kd*)self);
    }

    /// <summary>
    /// 9942053 × 432 = 4294966896 fits in 32 bits, while 9942054 × 432 = 4294967328 would not.
    /// </summary>
    internal static unsafe uint LineCfgListMaxSize(std.kb* self)
    {
        return 9942053u;
    }

    /// <summary>
    /// Counts above the limit call ub() before the multiply. Allocation goes through Allocate, so
    /// ten or more LineCfgs (4320 bytes) take the aligned path, while nine (3888 bytes) do not.
    /// </summary>
    internal static unsafe LineCfg* AllocateLineCfgs(std.kd* self, uint _Count)
    {
        if (_Count > 9942053u)
        {
            ub();
        }
        return (LineCfg*)Allocate(_Count * 432u);
    }

    internal static unsafe void StringListCopyRange(std.iu* self, std.ck* _First, std.ck* _Last, std.ck* _Dest)
    {
        alb(_First, _Last, _Dest, (std.jf*)self);
    }

    internal static unsafe std.ck* StringListCopyRangeResult(std.iu* self, std.ck* _First, std.ck* _Last, std.ck* _Dest)
    {
        return alb(_First, _Last, _Dest, (std.jf*)self);
    }

    /// <summary>
    /// The guard holds a pointer to a list and tidies that list with ace when the pointer is
    /// nonzero. A zero pointer makes the guard a no-op.
    /// </summary>
    internal static unsafe void StringListTidyGuard(std.ki* self)
    {
        uint target = (uint)(*(int*)self);
        if (target != 0u)
        {
            ace((std.iu*)target);
        }
    }

    internal static unsafe void SrtpListTidyGuard(std.kj* self)
    {
        uint target = (uint)(*(int*)self);
        if (target != 0u)
        {
            ajh((std.kc*)target);
        }
    }

    internal static unsafe std.kd* LineCfgListGetAllocatorConst(std.kb* self)
    {
        return (std.kd*)self;
    }

    internal static unsafe void LineCfgListMoveRangeTagged(std.kb* self, LineCfg* _First, LineCfg* _Last, LineCfg* _Dest, std.az tag)
    {
        akx(_First, _Last, _Dest, (std.kd*)self);
    }

    internal static unsafe uint LineCfgListCapacity(std.kb* self)
    {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 432);
    }

    internal static unsafe uint LineCfgAllocatorMaxSize(std.kd* allocator)
    {
        return 9942053u;
    }

    internal static unsafe std.kf* SrtpListGetAllocatorConst(std.kc* self)
    {
        return (std.kf*)self;
    }

    /// <summary>
    /// SRTP profiles are 4 bytes each, so end of storage is buffer + capacity × 4. As in
    /// StringListBuy, any earlier buffer pointers are overwritten.
    /// </summary>
    internal static unsafe void SrtpListBuy(std.kc* self, uint _Newcapacity)
    {
        SRTPPROFILE* buffer = AllocateSrtpProfiles((std.kf*)self, _Newcapacity);
        *(int*)self = (int)buffer;
        *(int*)((nint)self + 4) = (int)buffer;
        *(int*)((nint)self + 8) = (int)buffer + (int)_Newcapacity * 4;
    }

    internal static unsafe std.kf* CopySrtpAllocator(std.kf* self, std.kf* _Al)
    {
        return self;
    }

    internal static unsafe void StringListCopyRangeTagged(std.iu* self, std.ck* _First, std.ck* _Last, std.ck* _Dest, std.az tag)
    {
        alb(_First, _Last, _Dest, (std.jf*)self);
    }

    internal static unsafe std.jf* CopyStringAllocator(std.jf* self, std.jf* _Al)
    {
        return self;
    }

    internal static unsafe std.kd* LineCfgPairGetAllocatorConst(std.ke* self)
    {
        return (std.kd*)self;
    }

    internal static unsafe std.kf* SrtpPairGetAllocatorConst(std.kg* self)
    {
        return (std.kf*)self;
    }

    /// <summary>
    /// 1073741823 × 4 = 4294967292, the largest count whose byte size fits in 32 bits. Larger
    /// counts call ub() first.
    /// </summary>
    internal static unsafe SRTPPROFILE* AllocateSrtpProfiles(std.kf* self, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            ub();
        }
        return (SRTPPROFILE*)Allocate(_Count * 4u);
    }

    internal static unsafe void DestroyLineCfgAt(std.kd* allocator, LineCfg* _Ptr)
    {
        ais(_Ptr);
    }

    internal static uint LineCfgBytes(uint _Count)
    {
        if (_Count > 9942053u)
        {
            ub();
        }
        return _Count * 432u;
    }

    internal static unsafe std.kg* ConstructSrtpPair(std.kg* self, std._One_then_variadic_args_t tag, std.kf* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Copies in bulk because each element is a plain 4-byte value, and memmove tolerates overlap.
    /// The returned end is _Dest plus the byte count rounded down to a multiple of 4; for example,
    /// 12 bytes copied gives _Dest + 12, three profiles.
    /// </summary>
    internal static unsafe SRTPPROFILE* SrtpListCopyRange(std.kc* self, SRTPPROFILE* _First, SRTPPROFILE* _Last, SRTPPROFILE* _Dest)
    {
        int bytes = (int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, (uint)bytes);
        return (SRTPPROFILE*)((nint)_Dest + (bytes >> 2) * 4);
    }

    internal static unsafe std.ji* ConstructStringListPairWithAllocator(std.ji* self, std._One_then_variadic_args_t tag, std.jf* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Shifting left by 2 multiplies by 4, giving the byte size of _Count profiles.
    /// </summary>
    internal static uint SrtpBytes(uint _Count)
    {
        if (_Count > 1073741823u)
        {
            ub();
        }
        return _Count << 2;
    }

    /// <summary>
    /// Runs the destructor, then frees the 432 bytes only when bit 0 of flags is set. With flags 0
    /// the object is destroyed in place and its storage kept; self is returned either way.
    /// </summary>
    internal static unsafe void* DeleteLineCfg(LineCfg* self, uint flags)
    {
        ais(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 432u);
        }
        return (void*)self;
    }

    internal static unsafe LineCfg* LineCfgBackoutRelease(std.kl* self)
    {
        int current = *(int*)((nint)self + 4);
        *(int*)self = current;
        return (LineCfg*)current;
    }

    /// <summary>
    /// Destroys the elements built so far. After LineCfgBackoutRelease, first equals last and this
    /// loop does nothing.
    /// </summary>
    internal static unsafe void DestroyLineCfgBackout(std.kl* self)
    {
        LineCfg* last = (LineCfg*)*(int*)((nint)self + 4);
        for (LineCfg* item = (LineCfg*)*(int*)self; item != last; item = (LineCfg*)((nint)item + 432))
        {
            ais(item);
        }
    }

    internal static unsafe std.kl* ConstructLineCfgBackout(std.kl* self, LineCfg* _Dest, std.kd* _Al_)
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    internal static unsafe std.km* ConstructSrtpValue(std.km* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe LineCfg* UnfancyLineCfgAlternate(LineCfg* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe LineCfg* ForwardLineCfgArg(LineCfg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs with atj at last and advances last by 432 only after construction returns.
    /// If construction throws, last still marks the previous element, so only complete elements get
    /// destroyed.
    /// </summary>
    internal static unsafe void LineCfgBackoutAppend(std.kl* self, LineCfg* value)
    {
        atj((LineCfg*)*(int*)((nint)self + 4), value);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 432;
    }

    internal static unsafe std.kf* ForwardSrtpAllocator(std.kf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe SRTPPROFILE* CopySrtpProfiles(SRTPPROFILE* _First, SRTPPROFILE* _Last, SRTPPROFILE* _Dest, std.kf* _Al)
    {
        int bytes = (int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, (uint)bytes);
        return (SRTPPROFILE*)((nint)_Dest + (bytes >> 2) * 4);
    }

    /// <summary>
    /// Same order for 24-byte strings: construct with asz first, then move last forward.
    /// </summary>
    internal static unsafe void StringBackoutAppend(std.jp* self, std.ck* value)
    {
        asz((std.ck*)*(int*)((nint)self + 4), value);
        *(int*)((nint)self + 4) += 24;
    }

    internal static unsafe std.jf* ForwardStringAllocator(std.jf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe LineCfg* ForwardLineCfgForConstruct(LineCfg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyConstructLineCfgAt(std.kd* allocator, LineCfg* _Ptr, LineCfg* source)
    {
        atj(_Ptr, source);
    }

    internal static unsafe SRTPPROFILE* UnfancySrtp(SRTPPROFILE* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe SRTPPROFILE* UnfancySrtpAlternate(SRTPPROFILE* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns _Dest plus the exact byte count, unlike CopySrtpProfiles, which rounds down to whole
    /// 4-byte elements.
    /// </summary>
    internal static unsafe SRTPPROFILE* CopySrtpBytes(SRTPPROFILE* _First, SRTPPROFILE* _Last, SRTPPROFILE* _Dest)
    {
        uint bytes = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, bytes);
        return (SRTPPROFILE*)((nint)_Dest + (int)bytes);
    }

    internal static unsafe std.ck* ForwardStringForCopy(std.ck* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyConstructStringAt(std.jf* allocator, std.ck* _Ptr, std.ck* source)
    {
        asz(_Ptr, source);
    }

    /// <summary>
    /// Takes over _Right's three pointers and zeroes _Right, so it is left empty and owns no
    /// buffer. Whatever self held is overwritten without release, so self should be empty
    /// beforehand.
    /// </summary>
    internal static unsafe std.kc* MoveAssignSrtpList(std.kc* self, std.kc* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
        return self;
    }

    internal static unsafe std.iu* MoveAssignStringList(std.iu* self, std.iu* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
        return self;
    }

    internal static unsafe void MoveSrtpList(std.kc* self, std.kc* _Right, std.az tag)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }

    internal static unsafe void MoveStringList(std.iu* self, std.iu* _Right, std.az tag)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }

    internal static unsafe void MoveSrtpValue(std.km* self, std.km* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }

    internal static unsafe void MoveStringListValue(std.jl* self, std.jl* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
    }

    internal static unsafe std.kf* ForwardSrtpAllocatorArg(std.kf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jf* ForwardStringAllocatorArg(std.jf* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineSetListenerDefaultFlag(VCE.ILineSetListener* self)
    {
        return true;
    }

    /// <summary>
    /// Presence notifications are accepted and dropped; the entity and route handlers below
    /// likewise ignore their arguments.
    /// </summary>
    internal static unsafe void OnPresenceInfo(VCELineListenerAdaptor* self, PresenceInfo* info)
    {
    }

    internal static unsafe void OnLineNotification(VCELineListenerAdaptor* self)
    {
    }

    internal static unsafe void OnEntityNotification(VCELineListenerAdaptor* self, sbyte* entity)
    {
    }

    internal static unsafe void OnRouteNotification(VCELineListenerAdaptor* self, sbyte* source, sbyte* destination)
    {
    }

    /// <summary>
    /// Clears both managed targets (listener at offset 16, line at offset 12) while keeping the
    /// handles allocated.
    /// </summary>
    internal static unsafe void DetachLineListenerAdaptor(VCELineListenerAdaptor* self)
    {
        SetManagedLineListener((ko*)((nint)self + 16), null);
        SetManagedLine((kp*)((nint)self + 12), null);
    }

    /// <summary>
    /// Copies the three native strings into managed strings, each read up to its first zero byte,
    /// and forwards them to the managed listener at offset 16. After DetachLineListenerAdaptor that
    /// target is null and the MakeCall invocation throws NullReferenceException, so no call may
    /// arrive after detaching.
    /// </summary>
    internal static unsafe void OnMakeCall(VCELineListenerAdaptor* self, sbyte* from, sbyte* to, sbyte* subject, [MarshalAs(UnmanagedType.U1)] bool video)
    {
        VCEWindows8Agent.IVCELineListener listener = GetManagedLineListener((ko*)((nint)self + 16));
        string subjectText = new string(subject);
        string toText = new string(to);
        string fromText = new string(from);
        listener.MakeCall(fromText, toText, subjectText, video);
    }

    [SecuritySafeCritical]
    internal static unsafe VCEWindows8Agent.IVCELineListener GetManagedLineListener(ko* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (VCEWindows8Agent.IVCELineListener)handle.Target;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ko* SetManagedLineListener(ko* self, VCEWindows8Agent.IVCELineListener listener)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = listener;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLineListenerHandle(ko* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ko* AllocLineListenerHandle(ko* self)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    [SecuritySafeCritical]
    internal static unsafe VCEWindows8Agent.IVCELine GetManagedLine(kp* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (VCEWindows8Agent.IVCELine)handle.Target;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe kp* SetManagedLine(kp* self, VCEWindows8Agent.IVCELine line)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = line;
        return self;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeLineHandle(kp* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe kp* AllocLineHandle(kp* self)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Always declines by returning false; makeCallData is never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MakeCallDefault(VCE.dg* self, MTObjects.di* makeCallData)
    {
        return false;
    }

    /// <summary>
    /// Wraps the native frame handle in event args and raises the static managed event. The handle
    /// is passed through unchanged.
    /// </summary>
    internal static unsafe void VideoFrameReady(void* handle)
    {
        VCEWindows8Agent.VideoEvent.OnVideoFrameReady(new VCEWindows8Agent.VideoEvent.VideoFrameReadyArgs(handle));
    }

    /// <summary>
    /// Thrown when cleanup after a failed load fails too. It carries both the original exception
    /// and the cleanup exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// RegisterUnloadEvents uses this to hook OnDomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Follows the Windows GUID layout: a 32-bit Data1 at offset 0, 16-bit Data2 and Data3 at
    /// offsets 4 and 6, then eight single bytes from offset 8.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Guid ToGuid(_GUID* guid)
    {
        return new Guid(
            (uint)(*(int*)guid),
            *(ushort*)((nint)guid + 4),
            *(ushort*)((nint)guid + 6),
            *(byte*)((nint)guid + 8),
            *(byte*)((nint)guid + 9),
            *(byte*)((nint)guid + 10),
            *(byte*)((nint)guid + 11),
            *(byte*)((nint)guid + 12),
            *(byte*)((nint)guid + 13),
            *(byte*)((nint)guid + 14),
            *(byte*)((nint)guid + 15));
    }

    /// <summary>
    /// True only when __scrt_native_dllmain_reason is above 1; values 0 and 1 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }

    /// <summary>
    /// Returns 0 whatever the cookie; the KeepAlive call does not affect the result.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int DefaultDomainCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when anx() holds and so is clear, or when any() holds, sv is clear and the native
    /// startup state is 0. Because &amp;&amp; binds tighter than ||, these are two separate
    /// alternatives.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeInitialization()
    {
        return anx() && !so || any() && !sv && (int)__scrt_current_native_startup_state == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDefaultDomainInitialized()
    {
        return sm;
    }

    /// <summary>
    /// With this at 0, OnDomainUnload ignores later unload events.
    /// </summary>
    internal static void ResetModuleInitialized()
    {
        moduleInitialized = 0;
    }

    internal static void ResetUninitializeStarted()
    {
        uninitializeStarted = 0;
    }

    internal static void ResetNativeInitFlag()
    {
        nativeInitFlag = false;
    }

    internal static void ResetInitProgressD()
    {
        initProgressD = (b.Progress)0;
    }

    internal static void ResetInitProgressC()
    {
        initProgressC = (b.Progress)0;
    }

    internal static void ResetInitProgressA()
    {
        initProgressA = (b.Progress)0;
    }

    internal static void ResetInitProgressB()
    {
        initProgressB = (b.Progress)0;
    }

    /// <summary>
    /// Stores this stage's message before aob runs, so the error handle names this stage if aob
    /// throws.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* self)
    {
        SetErrorMessage((ku*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        aob();
    }

    /// <summary>
    /// Stores its own stage message before hooking OnDomainUnload, so a failed registration is
    /// reported with that text.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* self)
    {
        SetErrorMessage((ku*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppDomainExitCallbacks()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and then clears so. Only when ss is set does it call _cexit, reset the
    /// native startup state to 0 and clear ss. sv is cleared in both cases, and 0 is returned.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        so = false;
        if (ss)
        {
            _cexit();
            __scrt_current_native_startup_state = (__scrt_native_startup_state)0;
            ss = false;
        }
        sv = false;
        return 0;
    }

    /// <summary>
    /// Acts only when the module is initialized and this is the first unload seen.
    /// Interlocked.Exchange tests and sets uninitializeStarted in one step, so concurrent events
    /// cannot both pass.
    /// </summary>
    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs args)
    {
        if (moduleInitialized != 0 && Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
        {
            // sp, incremented in InitializeLanguageSupport, is decremented before the callbacks
            // run. Whether aos() follows therefore depends only on whether this decrement reached
            // 0.
            bool lastDomain = Interlocked.Decrement(ref sp) == 0;
            RunAppDomainExitCallbacks();
            if (lastDomain)
            {
                aos();
            }
        }
    }

    /// <summary>
    /// Undoes the sp increment from InitializeLanguageSupport, runs the exit callbacks and calls
    /// aos() when sp reaches 0. Any exception here is wrapped together with the original in a
    /// nested module load exception, so the first failure is kept.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void CleanupAfterFailure(b.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref sp) == 0;
            RunAppDomainExitCallbacks();
            if (lastDomain)
            {
                aos();
            }
        }
        catch (Exception nested)
        {
            ThrowNestedModuleLoadException(innerException, nested);
        }
    }

    /// <summary>
    /// Allocates the GCHandle for the error message. It must come before any SetErrorMessage and be
    /// balanced by DestroyLanguageSupport.
    /// </summary>
    [SecurityCritical]
    internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* self)
    {
        AllocErrorMessageHandle((ku*)self);
        return self;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* self)
    {
        FreeErrorMessageHandle((ku*)self);
    }

    /// <summary>
    /// sp is incremented inside the finally of an empty try in a constrained region, so the
    /// increment and the incremented flag cannot be separated by an asynchronous abort. The catch
    /// therefore knows exactly whether CleanupAfterFailure must undo the increment.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* self)
    {
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((ku*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref sp);
                incremented = true;
            }
            // aop runs after the increment, so if it throws, the catch sees incremented set to
            // true.
            aop(self);
        }
        catch (Exception exception)
        {
            if (incremented)
            {
                CleanupAfterFailure(self, exception);
            }
            // Rethrows as ModuleLoadException with the message stored last, which names the stage
            // that failed, and keeps the original as the inner exception.
            ThrowModuleLoadException(GetErrorMessage((ku*)self), exception);
        }
    }

    /// <summary>
    /// Reads the message back from the handle; it is null until SetErrorMessage stores one.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetErrorMessage(ku* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        return (string)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ku* SetErrorMessage(ku* self, string message)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = message;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeErrorMessageHandle(ku* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ku* AllocErrorMessageHandle(ku* self)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Reads the exception record pointer from the first field of EXCEPTION_POINTERS. Records whose
    /// code differs from the constant make it return 0 so the search continues. Otherwise the
    /// record and the context (second field, offset 4) are published as the current exception and
    /// terminate() is called.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    internal static unsafe int CppExceptionFilter(_EXCEPTION_POINTERS* pExPtrs)
    {
        EHExceptionRecord* record = (EHExceptionRecord*)*(int*)pExPtrs;
        if (*(int*)record != -529697949)
        {
            return 0;
        }
        *(int*)__current_exception() = (int)record;
        *(int*)__current_exception_context() = *(int*)((nint)pExPtrs + 4);
        terminate();
        return 0;
    }

    /// <summary>
    /// Forwards to the overload with an unsigned count, reinterpreting count as uint.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    /// <summary>
    /// Returns the handle boxed as a ValueType, or null when no lock handle is stored.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(lockHandle));
        }
        return null;
    }

    /// <summary>
    /// Clears the stored handle before apf stores the new object.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        apf(value);
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return apg() != null;
    }

    /// <summary>
    /// The first user creates the lock object and restarts the count at 0; each call then adds one
    /// reference.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockRef()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockCount = 0;
        }
        lockCount = lockCount + 1;
    }

    /// <summary>
    /// aph runs when the count drops to 0. A release without a matching AddLockRef takes the count
    /// below 0, and aph is not called.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockRef()
    {
        lockCount = lockCount - 1;
        if (lockCount == 0)
        {
            aph();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(apg());
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(apg());
    }

    /// <summary>
    /// Enters only when a lock exists, and returns false without blocking when none does.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool entered = false;
        if (IsLockInitialized())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Adds a reference, creating the lock when needed, and reports whether a lock now exists.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockRef();
        return IsLockInitialized();
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        ReleaseLockRef();
    }

    /// <summary>
    /// Appends func to an encoded exit list while holding the lock. Returns -1 for a null func,
    /// when no lock exists or when memory runs out, and 0 after a successful append.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        if (func == null)
        {
            return -1;
        }
        bool added = false;
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // begin and end are stored encoded, so they are decoded before any pointer
                    // arithmetic and encoded again when written back.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    int usedBytes = (int)((nint)end - (nint)begin);
                    // Grows once the used entries (bytes / 4) reach the capacity, since size − 1 <
                    // entries means entries ≥ size. With size 0 the subtraction wraps to
                    // uint.MaxValue and this test never holds.
                    if (*__pexit_list_size - 1u < (uint)usedBytes >> 2)
                    {
                        try
                        {
                            // The block grows by its current byte size capped at 2048, and the
                            // entry count by its current value capped at 512, so the two stay in
                            // step. Example: 32 entries become 256 bytes and 64 entries; 1024
                            // entries become 6144 bytes and 1536 entries.
                            uint currentBytes = *__pexit_list_size * 4u;
                            uint growBytes = currentBytes < 2048u ? currentBytes : 2048u;
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + growBytes)));
                            // ReAllocHGlobal may move the block, so end is rebuilt from the new
                            // base plus the old used bytes before begin is replaced.
                            end = (delegate*<void>*)((nint)block.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)block.ToPointer();
                            uint size = *__pexit_list_size;
                            *__pexit_list_size = size + (512u < size ? 512u : size);
                        }
                        catch (OutOfMemoryException)
                        {
                            // If the large growth fails, the list retries with room for just four
                            // more entries (16 bytes). A failure here reaches the outer catch, and
                            // the method returns -1.
                            IntPtr block = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4u + 16u)));
                            end = (delegate*<void>*)((nint)block.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)block.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4u;
                        }
                    }
                    *end = func;
                    // func was written unencoded at the old end; moving end past it completes the
                    // append before both pointers are encoded again.
                    end++;
                    added = true;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // Leaves the lock whether or not the append succeeded.
                TryExitLock();
            }
        }
        return added ? 0 : -1;
    }

    /// <summary>
    /// Sets up the tf/tj/tg list: 128 bytes hold 32 four-byte entries, with begin and end encoded
    /// and equal, meaning empty. Returns 1 only when the lock could be initialized; otherwise it
    /// returns 0 and leaves the list untouched.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            tf = (delegate*<void>*)EncodePointer(block.ToPointer());
            tj = tf;
            tg = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-domain exit list, but it returns 1 even when no lock exists and
    /// nothing was allocated.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The incoming pointer value is used as a metadata method token of this module. It is resolved
    /// to a method handle, and that method's native entry point is returned.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
