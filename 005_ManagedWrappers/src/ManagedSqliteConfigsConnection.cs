/*
 * Wraps a native configs connection for managed callers: the constructor allocates and opens it,
 * each operation copies its strings to unmanaged UTF-16 memory, calls the native function and
 * frees the copies, and Dispose deletes the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagedWrappers
{
	public class ManagedSqliteConfigsConnection: IDisposable
	{
		private unsafe SqliteConfigsConnection* sqliteConfigsConnection;

		/// <summary>
		/// Opens the configuration store at path (configs.db3), creating it when missing.
		/// </summary>
		public unsafe ManagedSqliteConfigsConnection(string path)
		{
			IntPtr ptr = Marshal.StringToHGlobalUni(path);
			// The pointer returned by OpenConfigs is stored and used by every later native call.
			this.sqliteConfigsConnection = NativeMethods.OpenConfigs((SqliteConfigsConnection*)NativeMethods.New(4u), (char*)(ptr.ToPointer()));
			// The path buffer is freed right after opening, so any later native use of it would
			// read freed memory.
			Marshal.FreeHGlobal(ptr);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddConfigPathForUser(string username, string path)
		{
			IntPtr usernameText = Marshal.StringToHGlobalUni(username);
			IntPtr pathText = Marshal.StringToHGlobalUni(path);
			// A nonzero native result maps to true.
			bool added = NativeMethods.AddConfigPathForUser(this.sqliteConfigsConnection, (char*)(usernameText.ToPointer()), (char*)(pathText.ToPointer())) != 0;
			Marshal.FreeHGlobal(usernameText);
			Marshal.FreeHGlobal(pathText);
			return added;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DeleteConfigPathForUser(string username)
		{
			bool result;
			IntPtr ptr = Marshal.StringToHGlobalUni(username);
			bool b = NativeMethods.DeleteConfigPathForUser(this.sqliteConfigsConnection, (char*)(ptr.ToPointer())) != 0;
			Marshal.FreeHGlobal(ptr);
			result = b;
			return result;
		}

		/// <summary>
		/// Nulling the field after deletion makes a second Dispose skip the native delete.
		/// </summary>
		private unsafe void DestroyNativeConnection()
		{
			SqliteConfigsConnection* ptr = this.sqliteConfigsConnection;
			void* result;
			if (ptr != null)
			{
				result = NativeMethods.DeleteConnection(ptr, 1u);
				this.sqliteConfigsConnection = null;
			}
			else
			{
				result = null;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyNativeConnection();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
