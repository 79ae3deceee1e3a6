// Declarations named by Module1's C++ runtime boilerplate (CRT start-up, locale facets, locks,
// at-exit lists) and by its Win32 declarations, declared plainly so the file compiles. Nothing in
// the program calls the boilerplate.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace b
{
	public struct Progress
	{
		public enum State { Uninitialized, Started, Completed }
	}

	public struct LanguageSupport { public int handle; }

	public struct ThisModule { }
}

namespace std
{
	public struct cx { }
	public struct af { }
	public struct _Container_base_aux { }
	public struct _Fac_node { }
	public struct exception { }
	public struct logic_error { }
	public struct runtime_error { }

	public struct locale
	{
		public struct facet { }
	}
}

public struct f { public int handle; }
public struct ba { }
public struct HWND__ { }
public struct tagRECT { public int left, top, right, bottom; }
public struct WSAData { }
public struct _SECURITY_ATTRIBUTES { }
/// <summary>
/// Sequential layout keeps the two pointer-sized fields in their declared order, matching a native
/// structure of two pointers in a row.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EXCEPTION_POINTERS { public System.IntPtr ExceptionRecord, ContextRecord; }

/// <summary>
/// The members take the values 0, 1 and 2, so the static __native_startup_state field below starts
/// as __uninitialized_cor_runtime, the zero value.
/// </summary>
public enum __enative_startup_state { __uninitialized_cor_runtime, __initializing_cor_runtime, __initialized_cor_runtime }

/// <summary>The fields and functions of the C++ runtime that Module1's boilerplate names.</summary>
internal partial class Module1
{
	/// <summary>
	/// Both reason fields start at uint.MaxValue, with all bits set, rather than at zero.
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool fc, fd, fe, fn;
	internal static int ff;
	/// <summary>
	/// These are raw pointer fields, so they need the unsafe modifier, and any code that uses them
	/// must be compiled with unsafe code allowed.
	/// </summary>
	internal unsafe static std._Fac_node* hj;
	/// <summary>
	/// Each of these is a pointer to a C# function pointer to a parameterless function that returns
	/// void.
	/// </summary>
	internal unsafe static delegate*<void>* ja;
	internal unsafe static delegate*<void>* jb;
	internal static uint iz;

	/// <summary>
	/// Each extern declaration marked MethodImplOptions.Unmanaged has no managed body and is
	/// flagged as implemented in unmanaged code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern bool jv();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern bool jw();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void jz();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal unsafe static extern void kn(b.LanguageSupport* p0);
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void kq();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal unsafe static extern void lt(std._Fac_node* p0);
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void ma(object p0);
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern object mb();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void mc();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void _app_exit_callback();
	[MethodImpl(MethodImplOptions.Unmanaged)] internal static extern void _exit_callback();
	/// <summary>
	/// Takes a function pointer to a parameterless void function and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)] internal unsafe static extern int _atexit_m_appdomain(delegate*<void> p0);
}
