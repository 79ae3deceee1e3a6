/*
 * Declares the native entry points this module calls (connection, record, pipe-message, runtime
 * and Win32 functions) and implements the managed side of module start-up and shutdown. Start-up
 * keeps a failure message in a GCHandle owned by the language-support object, increments the
 * shared counter ff inside a constrained region, and on error unwinds through HandleInitFailure
 * before reporting. Shutdown runs at most once per domain through OnDomainUnload, guarded by
 * exitCallbackRan. A reference-counted Monitor lock sits beside the exit-callback lists, whose
 * storage _initatexit_m and _initatexit_app_domain allocate, and a linked list of facet nodes
 * built by RegisterFacet is freed at module exit by _Fac_tidy_m.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Management;
using Microsoft.VisualC;
using std;

internal partial class Module1
{
	/// <summary>
	/// Becomes 1 in the first OnDomainUnload that wins the Interlocked.Exchange, so the exit
	/// callbacks there run at most once. ResetExitCallbackRan sets it back to 0.
	/// FixedAddressValueType keeps each of these statics at one address, so native code can hold
	/// pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitCallbackRan;

	/// <summary>
	/// Each of the four b.Progress.State fields is set back to default(b.Progress.State) by its
	/// matching Reset method.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State vtablesInitState;

	[FixedAddressValueType]
	internal static bool initializationComplete;

	[FixedAddressValueType]
	internal static b.Progress.State nativeInitState;

	/// <summary>
	/// While this is 0, OnDomainUnload does nothing. ResetModuleInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitialized;

	[FixedAddressValueType]
	internal static b.Progress.State perProcessInitState;

	[FixedAddressValueType]
	internal static b.Progress.State perAppDomainInitState;

	/// <summary>
	/// _initatexit_app_domain sets this to 32 when it allocates the app-domain exit list.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// The begin pointer is stored in the form returned by _encode_pointer. The list starts empty
	/// because _initatexit_app_domain sets the end pointer equal to the begin pointer.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Holds the raw IntPtr value of a GCHandle. GetLockHandle turns it back into a handle, and
	/// null means there is none.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Counts lock references that have not been released. AddLockReference raises it, and
	/// ReleaseLockReference and ReleaseLock lower it, calling mc() when it reaches 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void mx(string p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void mx(string p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void my();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void mz(Exception p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void na(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern locale.facet* nc(locale.facet* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern af* nd(af* p0, af* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ne(af* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* nf(af* p0);

	/// <summary>
	/// Allocates native blocks by byte size. The callers here check for null before constructing in
	/// the block, and each block is freed with delete.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void* @new(uint p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ng(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void nh(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ni(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern exception* nj(exception* p0, exception* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void nk(exception* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void abort();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _encode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _decode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _encoded_null();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void* nl(DBFilter* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void* nm(DBUser* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int RemoveResolver(SqliteConnection* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int DeleteUser(SqliteConnection* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int np(SqliteConnection* p0, DBFilter* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBFilter* nq(DBFilter* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* _itoa(int p0, sbyte* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBResolver* ListResolvers(SqliteConnection* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int ns(SqliteConnection* p0, DBPrivateKey* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int nt(SqliteConnection* p0, DBPublicKey* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* _itow(int p0, char* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern CPipeMessage.CRYPTO_TYPE nu(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void nv(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void nw(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void nx(CPipeMessage* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* ny(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* nz(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* oa(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern CPipeMessage.MESSAGE_TYPE ob(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void oc(DBUser* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void od(DBFilter* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void oe(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void DestructResolver(DBResolver* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int InsertResolver(SqliteConnection* p0, DBResolver* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void DestructPassPhrase(DBPassPhrase* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int InsertResolver(SqliteConnection* p0, DBResolver* p1, DBPassPhrase* p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBPassPhrase* ConstructPassPhrase(DBPassPhrase* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBResolver* ConstructResolver(DBResolver* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int ok(SqliteConnection* p0, DBUser* p1, DBPublicKey* p2, DBPrivateKey* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* ol(exception* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial cw* Assign(cw* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBPrivateKey* oo(DBPrivateKey* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBPublicKey* op(DBPublicKey* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBUser* oq(DBUser* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBUser* os(SqliteConnection* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial char* Data(cw* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBFilter* ou(SqliteConnection* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern CPipeMessage.REPLY_CODE ov(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int ow(CPipeClient* p0, CPipeMessage* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ox(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void oy(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern CPipeMessage* oz(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void pa(CPipeClient* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern CPipeClient* pb(CPipeClient* p0, CPipeClient.SERVER_ADDR p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial void exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial SqliteConnection* Open(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void Close(SqliteConnection* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void pe(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int pg(CPipeServer* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern uint GetLastError();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int WSAStartup(ushort p0, WSAData* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int NeedToMergeKeyDb(char* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void CloseConfigs(SqliteConfigsConnection* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int AddConfigPathForUser(SqliteConfigsConnection* p0, char* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial SqliteConfigsConnection* OpenConfigs(SqliteConfigsConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int MergeKeyDb(char* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void pl(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void pm(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* pn(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* po(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* pp(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int pq(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int LoadAccount(SqliteConnection* p0, DBAccount* p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ps(DBPgpKey* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void pt(DBPgpKey* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int pu(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int pv(SqliteConnection* p0, DBPgpKey* p1, DBPgpKey* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int SaveMailText(SqliteConnection* p0, DBMailText* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBMailText* ConstructMailText(DBMailText* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int LoadMailText(SqliteConnection* p0, DBMailText* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern DBPgpKey* pz(DBPgpKey* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void qa(DBPgpKey* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qb(SqliteConnection* p0, DBPgpKey* p1, DBPgpKey* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern cw* qc(DBPgpKey* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int ClearLog(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void* OpenLog(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBCommLog* NextLog(SqliteConnection* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void DestructCommLog(DBCommLog* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void CloseLog(SqliteConnection* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* qi(DBPassPhrase* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int LoadResolver(SqliteConnection* p0, DBResolver* p1, char* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int LoadPassPhrase(SqliteConnection* p0, DBPassPhrase* p1, char* p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int SaveResolver(SqliteConnection* p0, DBResolver* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int SavePassPhrase(SqliteConnection* p0, DBPassPhrase* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void DestructAccount(DBAccount* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial DBAccount* ConstructAccount(DBAccount* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int LoadAccount(SqliteConnection* p0, DBAccount* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int TypeId(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint qq(cw* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qr(SqliteConnection* p0, DBAccount* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qs(SqliteConnection* p0, DBAccount* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void qt(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	public static partial int CheckNetworkConnection();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void qu(CPipeMessage* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Rekey(SqliteConnection* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int ClearKey(SqliteConnection* p0, char* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qx(SqliteConnection* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qy(SqliteConnection* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int qz(SqliteConnection* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int ra(SqliteConnection* p0, int p1);

	/// <summary>
	/// SetLastError = true makes the runtime save the Win32 error code after each of these four
	/// user32 calls, so Marshal.GetLastWin32Error can read it afterwards.
	/// </summary>
	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "FindWindowExA")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern HWND__* FindWindowExA(HWND__* p0, HWND__* p1, sbyte* p2, sbyte* p3);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "FindWindowA")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern HWND__* FindWindowA(sbyte* p0, sbyte* p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "GetWindowRect")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "DrawAnimatedRects")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int DrawAnimatedRects(HWND__* p0, int p1, tagRECT* p2, tagRECT* p3);

	/// <summary>
	/// Draws the window's caption moving from the window to the taskbar's notification area; the
	/// caller then hides the window.
	/// </summary>
	public unsafe static void MinimizeToTray(System.Windows.Forms.Form form, int mode)
	{
		const int IDANI_CAPTION = 3;
		tagRECT from, to;
		// The class names are ASCII bytes with an explicit trailing zero, because the A-suffixed
		// calls read null-terminated single-byte strings. fixed pins both arrays for the whole
		// block, which covers every call that reads them.
		fixed (byte* trayClass = System.Text.Encoding.ASCII.GetBytes("Shell_TrayWnd\0"), notifyClass = System.Text.Encoding.ASCII.GetBytes("TrayNotifyWnd\0"))
		{
			try
			{
				// Looks up the top-level window by class name first, then searches its children
				// for the second class. The rectangle of that child becomes the end point of the
				// animation.
				HWND__* notifyArea = FindWindowExA(FindWindowA((sbyte*)trayClass, null), null, (sbyte*)notifyClass, null);
				// In Windows Forms, reading form.Handle creates the native window if it does not
				// exist yet, so the source rectangle always belongs to a real window.
				HWND__* window = (HWND__*)form.Handle.ToPointer();
				GetWindowRect(window, &from);
				GetWindowRect(notifyArea, &to);
				DrawAnimatedRects(window, IDANI_CAPTION, &from, &to);
			}
			catch (EntryPointNotFoundException)
			{
				// Mono's user32 has no FindWindowA: the window is hidden without the animation.
			}
		}
	}

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern cx* rb(cx* p0, cx* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void DestructMailText(DBMailText* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int rd(SqliteConnection* p0, DBResolver* p1, int p2);

	/// <summary>
	/// uint.MaxValue marks __native_dllmain_reason as not yet set. Any other value, including 0,
	/// counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	/// <summary>
	/// In the Win32 DllMain convention, reason 1 is process attach.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainAttach()
	{
		return (byte)((__native_dllmain_reason == 1) ? 1 : 0) != 0;
	}

	/// <summary>
	/// In the Win32 DllMain convention, reason 0 is process detach.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainDetach()
	{
		return (byte)((__native_dllmain_reason == 0) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	/// <summary>
	/// Managed start-up is refused only while a DllMain reason is recorded, no vcclrit reason is,
	/// and that reason is attach or detach. Examples: dllmain 1 and vcclrit unset gives false;
	/// dllmain 2 gives true; dllmain unset gives true whatever vcclrit holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedInit()
	{
		if (__native_dllmain_reason != uint.MaxValue && __native_vcclrit_reason == uint.MaxValue)
		{
			return (byte)((__native_dllmain_reason == 1) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0;
		}
		return true;
	}

	/// <summary>
	/// Ignores cookie and always returns 0.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true in two cases: jv() holds and fc is clear, or jw() holds, fe is clear and
	/// __native_startup_state is 0. In every other case it returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitialize()
	{
		if ((jv() && !fc) || (jw() && !fe && (int)__native_startup_state == 0))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return fd;
	}

	/// <summary>
	/// Each Reset method writes one field back to zero or its default without any synchronisation,
	/// so it must not run at the same time as start-up or OnDomainUnload.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}

	internal static void ResetExitCallbackRan()
	{
		exitCallbackRan = 0;
	}

	internal static void ResetInitializationComplete()
	{
		initializationComplete = false;
	}

	internal static void ResetPerProcessInitState()
	{
		perProcessInitState = default(b.Progress.State);
	}

	internal static void ResetNativeInitState()
	{
		nativeInitState = default(b.Progress.State);
	}

	internal static void ResetPerAppDomainInitState()
	{
		perAppDomainInitState = default(b.Progress.State);
	}

	internal static void ResetVtablesInitState()
	{
		vtablesInitState = default(b.Progress.State);
	}

	/// <summary>
	/// The failure text is stored before jz() runs, so if jz() throws, GetOriginalError on the same
	/// object returns this step's message.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(b.LanguageSupport* pThis)
	{
		SetOriginalError((f*)pThis, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		jz();
	}

	/// <summary>
	/// As in InitializeDefaultAppDomain, the step-specific message is stored first, and then
	/// OnDomainUnload is passed to na.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(b.LanguageSupport* pThis)
	{
		SetOriginalError((f*)pThis, "The C++ module failed to load during registration for the unload events.\n");
		na(OnDomainUnload);
	}

	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback, then clears fc and fe. _cexit runs and __native_startup_state returns
	/// to __uninitialized_cor_runtime only when fn is set, and fn is then cleared so a second call
	/// skips that branch. The cookie is ignored and the result is always 0.
	/// </summary>
	internal unsafe static int CleanupNative(void* cookie)
	{
		_exit_callback();
		fc = false;
		if (fn)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized_cor_runtime;
			fn = false;
		}
		fe = false;
		return 0;
	}

	/// <summary>
	/// Only the first call after start-up does any work: moduleInitialized must be non-zero and the
	/// exchange must see 0. That call lowers ff and runs the app exit callbacks, and kq() follows
	/// only when ff reached 0. Example: with ff at 2, ff drops to 1 and kq() is not called.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (moduleInitialized != 0 && Interlocked.Exchange(ref exitCallbackRan, 1) == 0)
		{
			// The decrement happens before the callbacks run, but kq() is deferred until after
			// them, so the callbacks still find everything that kq() would release.
			bool flag = Interlocked.Decrement(ref ff) == 0;
			_app_exit_callback();
			if (flag)
			{
				kq();
			}
		}
	}

	/// <summary>
	/// Undoes the increment of ff made by InitializeModule, with the same decrement, callbacks and
	/// conditional kq() that OnDomainUnload uses. Any exception thrown during this cleanup goes to
	/// mz together with the start-up exception, so neither is lost.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void HandleInitFailure(b.LanguageSupport* pThis, Exception innerException)
	{
		try
		{
			// num is true only for the caller that takes ff to 0.
			bool num = Interlocked.Decrement(ref ff) == 0;
			RunAppExitCallbacks();
			if (num)
			{
				kq();
			}
		}
		catch (Exception exception)
		{
			mz(innerException, exception);
		}
		catch
		{
			mz(innerException, null);
		}
	}

	/// <summary>
	/// Stores a generic failure message, increments ff, then calls kn(pThis) to do the rest. On any
	/// exception it undoes the increment if it happened and passes the stored message and the
	/// exception to mx. ConstructLanguageSupport must have run on pThis first, because the message
	/// lives in that object's GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeModule(b.LanguageSupport* pThis)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetOriginalError((f*)pThis, "The C++ module failed to load.\n");
			// The work is in the finally of an empty try inside a constrained region. The
			// increment and setting flag therefore cannot be split by a thread abort, and flag
			// always shows whether ff has to be lowered again.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref ff);
				flag = true;
			}
			// kn runs only after ff has been incremented, so a throw from kn is always cleaned up
			// through HandleInitFailure.
			kn(pThis);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				HandleInitFailure(pThis, innerException);
			}
			// GetOriginalError returns the message that was stored last. A later step, such as
			// InitializeDefaultAppDomain, may have replaced the generic text with its own.
			mx(GetOriginalError((f*)pThis), innerException);
		}
		catch
		{
			if (flag)
			{
				HandleInitFailure(pThis, null);
			}
			mx(GetOriginalError((f*)pThis), null);
		}
	}

	/// <summary>
	/// Must be paired with DestroyLanguageSupport. Between the two calls, SetOriginalError and
	/// GetOriginalError can use the handle stored in the object's first four bytes.
	/// </summary>
	internal unsafe static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* _this)
	{
		AllocHandle((f*)_this);
		return _this;
	}

	internal unsafe static void DestroyLanguageSupport(b.LanguageSupport* pThis)
	{
		FreeHandle((f*)pThis);
	}

	[DebuggerStepThrough]
	internal unsafe static f* AllocHandle(f* _this)
	{
		// GCHandle.Alloc(null) gives a normal handle with no target yet. Its value is written as a
		// 32-bit int into the first four bytes of _this.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)_this = intPtr.ToInt32();
		return _this;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(f* _this)
	{
		// Rebuilds the handle from the stored int, frees it, and zeroes the slot, so the object no
		// longer refers to a freed handle.
		IntPtr intPtr = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)_this = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static f* SetOriginalError(f* _this, string value)
	{
		// Replaces the target of the existing handle instead of allocating a new one, so the
		// message can change many times without any further frees.
		IntPtr intPtr = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = value;
		return _this;
	}

	internal unsafe static string GetOriginalError(f* _this)
	{
		// Returns null if no message was ever set, because AllocHandle creates the handle with a
		// null target.
		IntPtr intPtr = new IntPtr(*(int*)_this);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	[SpecialName]
	internal unsafe static _Container_base_aux* CopyContainerBaseAux(_Container_base_aux* _this, _Container_base_aux* _Nextarg)
	{
		// Returns _this and copies nothing from _Nextarg. CopyBase below behaves the same way.
		return _this;
	}

	internal unsafe static sbyte* LogicErrorWhat(logic_error* _this)
	{
		// Both What methods pass the field at byte offset 12 of the exception object to nf and
		// return its result directly.
		return nf((af*)((byte*)_this + 12));
	}

	internal unsafe static sbyte* RuntimeErrorWhat(runtime_error* _this)
	{
		return nf((af*)((byte*)_this + 12));
	}

	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		// Any non-zero result from registering pf ends the process through abort(), so a
		// registration failure is never ignored.
		if (_atexit_m_appdomain(pf) != 0)
		{
			abort();
		}
	}

	internal unsafe static _Fac_node* ConstructFacNode(_Fac_node* _this, _Fac_node* _Nextarg, locale.facet* _Facptrarg)
	{
		*(_Fac_node**)_this = _Nextarg;
		*(locale.facet**)((byte*)_this + 4) = _Facptrarg;
		return _this;
	}

	/// <summary>
	/// Frees every node of the facet list. ni(num) in the outer finally runs only if nh(num)
	/// already ran, because flag is set in the same uninterruptible finally as nh. The two calls
	/// therefore always come in pairs, even if freeing throws.
	/// </summary>
	internal unsafe static void _Fac_tidy_m()
	{
		int num = 0;
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				nh(num);
				flag = true;
			}
			// Ends when hj is null, so an empty list does nothing and the list is empty
			// afterwards.
			while (hj != null)
			{
				_Fac_node* ptr = hj;
				// hj moves to the next node before the old head is deleted, so hj never points at
				// freed memory.
				hj = *(_Fac_node**)hj;
				DeleteFacNode(ptr, 1u);
			}
		}
		finally
		{
			if (flag)
			{
				ni(num);
			}
		}
	}

	/// <summary>
	/// Always destroys the object. Bit 0 of _whichFree decides whether its storage is also freed: 1
	/// frees it, 0 and 2 leave the memory to the caller. The same pointer is returned either way.
	/// The other Delete methods below follow this pattern.
	/// </summary>
	internal unsafe static void* DeleteFacNode(_Fac_node* _this, uint _whichFree)
	{
		lt(_this);
		if ((_whichFree & 1) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void RegisterFacet(locale.facet* facet)
	{
		// _Fac_tidy_m is registered for module exit only when the list is empty. After one
		// registration it is not registered again until the list is emptied.
		if (hj == null)
		{
			_AtModuleExit_m(&_Fac_tidy_m);
		}
		// The node is pushed on the head of the list: it is built with the old hj as its next
		// pointer and then becomes hj.
		_Fac_node* ptr = (_Fac_node*)@new(8u);
		bool flag = false;
		_Fac_node* result;
		try
		{
			if (ptr != null)
			{
				ConstructFacNode(ptr, hj, facet);
				result = ptr;
			}
			else
			{
				result = null;
			}
			flag = true;
		}
		finally
		{
			// flag is still false only if ConstructFacNode threw. In that case the raw block is
			// freed so it is not leaked.
			if (!flag)
			{
				delete(ptr);
			}
		}
		hj = result;
	}

	[SpecialName]
	internal unsafe static ba* CopyBase(ba* _this, ba* _Right)
	{
		return _this;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// Turns the stored pointer back into a GCHandle and returns it boxed as a ValueType. It
		// returns null when lockHandle is null.
		if (lockHandle != null)
		{
			IntPtr p = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(p);
		}
		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// lockHandle is cleared before the new object is handed to ma, so the old pointer cannot
		// be read in between.
		lockHandle = null;
		ma(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		// A lock counts as created when mb() returns a non-null object. Every Try method and
		// EnsureLock rely on this test.
		return ((byte)((mb() != null) ? 1 : 0))!=0;
	}

	[DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		// Creates a fresh lock object only when none exists, and resets the count to 0 first.
		// After the increment below, the first caller sees 1.
		if (!IsLockCreated())
		{
			object value = new object();
			lockHandle = null;
			ma(value);
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		// When the count goes from 1 to 0, mc() is called. A call that takes the count below 0
		// never reaches that branch.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			mc();
		}
	}

	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Requires that the lock exists, because Monitor.Enter throws ArgumentNullException for a
		// null object. Each EnterLock must be matched by an ExitLock on the same thread.
		Monitor.Enter(mb());
	}

	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(mb());
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		// Unlike EnterLock, this returns false instead of throwing when there is no lock. When the
		// lock exists, it blocks until the monitor is acquired.
		bool result = false;
		if (IsLockCreated())
		{
			Monitor.Enter(mb());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			Monitor.Exit(mb());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureLock()
	{
		// Adds a reference and then reports whether the lock exists, so each true result must be
		// balanced by ReleaseLock.
		AddLockReference();
		return IsLockCreated();
	}

	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		// Has the same body as ReleaseLockReference: it decrements the count and calls mc() when
		// the count reaches 0.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			mc();
		}
	}

	/// <summary>
	/// Allocates 128 bytes of unmanaged memory for the exit list and stores the encoded begin
	/// pointer in both ja and jb, which makes an empty list. It then records 32 in iz. It returns 1
	/// on success and 0 when EnsureLock reports no lock. Marshal.AllocHGlobal throws
	/// OutOfMemoryException rather than returning null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = EnsureLock();
		int result = 0;
		if (flag == true)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			ja = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			jb = ja;
			iz = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Does the same work as _initatexit_m for the app-domain fields. It returns 1 whether or
		// not the lock exists, and the fields stay untouched when it does not.
		bool flag = EnsureLock();
		if (flag == true)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// Treats the pointer's value as a 32-bit metadata token, resolves that method in this
		// module, and returns its native entry point as a function pointer.
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal unsafe static void* DeleteResolver(DBResolver* _this, uint _whichFree)
	{
		// Runs DestructResolver, then frees the storage only when bit 0 of _whichFree is set.
		DestructResolver(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void* DeletePassPhrase(DBPassPhrase* _this, uint _whichFree)
	{
		DestructPassPhrase(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void* DeleteSqliteConnection(SqliteConnection* _this, uint _whichFree)
	{
		// Close(_this) always runs, so the connection is closed even when the storage is kept.
		Close(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void MsgCallback(CPipeMessage* pMsg, void* pParam)
	{
		// Passes the message pointer as wParam to the window given in pParam. SendMessage blocks
		// until the window procedure returns, so the message only has to stay alive for the
		// duration of this call.
		SendMessageA((HWND__*)pParam, 1315u, (uint)pMsg, 0);
	}

	/// <summary>
	/// Records this user's application data folder in the shared configs database, under a
	/// lower-cased DOMAIN:user key. Both the key and the folder are lower-cased, so different
	/// capitalisations map to one row.
	/// </summary>
	internal unsafe static void WriteConfigurationPathToDB()
	{
		SqliteConfigsConnection* connection;
		string userName = System.Environment.UserName;
		string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
		string commonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\LanvoTor\\Flexcrypt";
		// Example: domain DOMAIN and user Admin give the key domain:admin after ToLower.
		string userKey = System.Environment.UserDomainName + ":" + userName;
		appData = appData.ToLower();
		userKey = userKey.ToLower();
		// These strings are copied into unmanaged UTF-16 memory because the native calls take char
		// pointers. They must stay allocated until AddConfigPathForUser has returned.
		IntPtr configsFile = Marshal.StringToHGlobalUni(commonPath + "\\configs.db3");
		IntPtr appDataText = Marshal.StringToHGlobalUni(appData);
		IntPtr userKeyText = Marshal.StringToHGlobalUni(userKey);
		// Raw 4-byte native block for the configs connection. If the constructor throws, flag
		// stays false and the finally deletes the block, so a half-built object is not leaked. If
		// the allocation returns null, connection stays null and no constructor runs.
		SqliteConfigsConnection* memory = (SqliteConfigsConnection*)@new(4u);
		bool flag = false;
		try
		{
			if (memory != null)
			{
				connection = OpenConfigs(memory, (char*)configsFile.ToPointer());
			}
			else
			{
				connection = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(memory);
			}
		}
		AddConfigPathForUser(connection, (char*)userKeyText.ToPointer(), (char*)appDataText.ToPointer());
		// The buffers are freed only after AddConfigPathForUser, since the native side reads them
		// during the call.
		Marshal.FreeHGlobal(configsFile);
		Marshal.FreeHGlobal(appDataText);
		Marshal.FreeHGlobal(userKeyText);
		// CloseConfigs followed by delete does the same as DeleteConfigsConnection(connection, 1).
		// The null check skips both steps when the allocation failed.
		if (connection != null)
		{
			CloseConfigs(connection);
			delete(connection);
		}
	}

	internal unsafe static void* DeleteConfigsConnection(SqliteConfigsConnection* _this, uint _whichFree)
	{
		// Closes the configs connection, and frees the storage only when bit 0 of _whichFree is
		// set.
		CloseConfigs(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}


	/// <summary>
	/// Returns true when either check asks for an update: the user's system.config compared with
	/// the common one, or NeedToMergeKeyDb returning 1. Both checks always run, so the key-database
	/// check runs even after the config check has already set flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool needsConfigurationUpdate()
	{
		bool result = true;
		bool flag = false;
		string commonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
		commonPath += "\\LanvoTor\\Flexcrypt";
		string userPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
		userPath += "\\LanvoTor\\Flexcrypt";
		// result is always true at this point, so this branch is taken exactly when needsUpdating
		// returns true.
		if (SystemSettings.needsUpdating(userPath + "\\system.config", commonPath + "\\system.config") == result)
		{
			flag = true;
		}
		IntPtr commonKeyDb;
		IntPtr userKeyDb = Marshal.StringToHGlobalUni(userPath + "\\keydb.db3");
		commonKeyDb = Marshal.StringToHGlobalUni(commonPath + "\\keydb.db3");
		// Only a return value of exactly 1 sets flag. Any other value leaves flag unchanged.
		if (NeedToMergeKeyDb((char*)userKeyDb.ToPointer(), (char*)commonKeyDb.ToPointer()) == 1)
		{
			flag = true;
		}
		// Both buffers are freed after NeedToMergeKeyDb returns, because it reads the two paths
		// during the call.
		Marshal.FreeHGlobal(userKeyDb);
		Marshal.FreeHGlobal(commonKeyDb);
		return flag;
	}


	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		// Passes all four arguments to SendMessageA unchanged and returns its result.
		return SendMessageA(hWnd, Msg, wParam, lParam);
	}

	internal unsafe static void* DeleteCommLog(DBCommLog* _this, uint _whichFree)
	{
		DestructCommLog(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void* DeleteAccount(DBAccount* _this, uint _whichFree)
	{
		DestructAccount(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void* DeletePipeMessage(CPipeMessage* _this, uint _whichFree)
	{
		// Runs oy on the message, then frees the storage only when bit 0 of _whichFree is set.
		oy(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}

	internal unsafe static void* DeleteMailText(DBMailText* _this, uint _whichFree)
	{
		DestructMailText(_this);
		if ((_whichFree & 1u) != 0)
		{
			delete(_this);
		}
		return _this;
	}
}
