/*
 * Watches keystrokes across the desktop through a low-level keyboard hook and raises KeyPressed
 * when the configured key is released while the required modifiers are held. Setting Active
 * installs or removes the hook. The callback hands the event to the parent form's thread with
 * BeginInvoke. The matching key is swallowed; every other key is passed along the hook chain.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

namespace FQT
{
	public class KeyHook
	{
		public struct KBDLLHOOKSTRUCT
		{
			public int vkCode;
			int scanCode;
			public int flags;
			int time;
			int dwExtraInfo;
		}
		public delegate IntPtr HookProc (int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam);
		const int WH_KEYBOARD_LL = 13;
		const int WM_KEYUP = 257;
		const int WM_SYSKEYUP = 261;
		const int WM_USER = 1024;
		
		[DllImport ("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		static extern IntPtr SetWindowsHookEx (int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);
		
		[DllImport ("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		static extern bool UnhookWindowsHookEx (IntPtr hhk);
		
		[DllImport ("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		static extern IntPtr CallNextHookEx (IntPtr hhk, int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam);
		
		public event EventHandler KeyPressed;
		
		protected virtual void DoOnKeyPressed ()
		{
			//if an event has any subscribers, have it raise the event.
			if (KeyPressed != null) {
				KeyPressed (this, new EventArgs ());
			}
		}
		
		IntPtr _hHookHandle = IntPtr.Zero;
		Form _Parent;

		/// <summary>
		/// Holds the delegate given to native code so the garbage collector cannot reclaim it while
		/// the hook is installed.
		/// </summary>
		HookProc _HookProc;
		
		/// <summary>
		/// A null modifier is not required; e.g. sysKey1 = Control, sysKey2 = null, alphaKey = E
		/// matches Ctrl+E.
		/// </summary>
		public Keys? sysKey1 = null;
		public Keys? sysKey2 = null;
		public Keys? alphaKey = null;

		public KeyHook (Form aParent)
		{
			_Parent = aParent;
		}
		
		public KeyHook (Form aParent, Keys? sysKey1, Keys? sysKey2, Keys? alphaKey)
		{
			this.sysKey1 = sysKey1;
			this.sysKey2 = sysKey2;
			this.alphaKey = alphaKey;
			_Parent = aParent;
		}

		public bool Active {
			get {
				// If SetWindowsHookEx fails it returns zero, so Active stays false.
				return _hHookHandle != IntPtr.Zero;
			}
			set {
				if (value)
					hookKeyboard ();
				else
					unHookKeyboard ();
			}
		}

		IntPtr MyLLKbdProc (int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam)
		{
			if (lParam.vkCode == (int) alphaKey) {
				if ((sysKey1 == null || (System.Windows.Forms.Control.ModifierKeys & sysKey1.Value) != 0)
				    && (sysKey2 == null || (System.Windows.Forms.Control.ModifierKeys & sysKey2.Value) != 0)) {
					// Both down and up messages are eaten, but the event fires once, on release.
					if ((int)wParam == WM_KEYUP || (int)wParam == WM_SYSKEYUP) {
						_Parent.BeginInvoke (new MethodInvoker (()=>DoOnKeyPressed ()));
					}

					//eat the key
					return (IntPtr)1;
				}
			}
			return CallNextHookEx (_hHookHandle, nCode, wParam, ref lParam);
		}

		void hookKeyboard ()
		{
			// Removing any earlier hook first stops a second true assignment to Active from
			// leaving two hooks installed.
			if (_hHookHandle != IntPtr.Zero)
				unHookKeyboard ();
			_HookProc = MyLLKbdProc;
			_hHookHandle = SetWindowsHookEx (WH_KEYBOARD_LL,
			                                 _HookProc, Marshal.GetHINSTANCE (Assembly.GetExecutingAssembly ().GetModules ()[0]), 0);
		}

		void unHookKeyboard ()
		{
			if (_hHookHandle != IntPtr.Zero) {
				UnhookWindowsHookEx (_hHookHandle);
				_hHookHandle = IntPtr.Zero;
			}
		}
	}
}
