/*
 * Wraps a raw window handle as an IWin32Window owner for WinForms dialogs.
 */
using System;
using System.Windows.Forms;

namespace Interop;

internal class WindowHandle : IWin32Window
{
	private IntPtr _handle;
	public WindowHandle(IntPtr handle)
	{
		_handle = handle;
	}

	public IntPtr Handle => _handle;
}
