/*
 * Shows a folder picker. On Vista and later it uses ComInvoker to drive the native dialog inside a
 * WinForms OpenFileDialog, switched to folder mode; otherwise it shows a FolderBrowserDialog.
 * Either way the chosen folder ends up in the OpenFileDialog's InitialDirectory, which
 * SelectedPath reads back.
 */
using System;
using System.Windows.Forms;
using ComReflection;
using Interop;

namespace VelriFen;
public class VistaFolderBrowserDialog : IDisposable
{
		private OpenFileDialog _fileDialog;
		private bool _showNewFolderButton;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public VistaFolderBrowserDialog()
		{
			_fileDialog = new OpenFileDialog();
			_fileDialog.Filter = "Folders|\n";
			_fileDialog.AddExtension = false;
			_fileDialog.CheckFileExists = false;
			_fileDialog.DereferenceLinks = true;
			_fileDialog.Multiselect = false;
			_fileDialog.CheckPathExists = true;

			_fileDialog.ShowReadOnly = false;
			_fileDialog.ReadOnlyChecked = true;
			_fileDialog.ValidateNames = false;
		}

		public bool ShowNewFolderButton
		{
			get { return _showNewFolderButton; }
			set { _showNewFolderButton = value; }
		}

		/// <summary>
		/// Gets/Sets the initial folder to be selected. 
		/// </summary>
		public string SelectedPath
		{
			get
			{
				return _fileDialog.InitialDirectory;
			}
			set
			{
				// Setting null or empty selects the current directory.
				_fileDialog.InitialDirectory = String.IsNullOrEmpty(value) ? Environment.CurrentDirectory : value;
			}
		}

		/// <summary>
		/// Gets/Sets the directory description text. 
		/// </summary>
		public string Description
		{
			get { return _fileDialog.Title; }
            set { _fileDialog.Title = String.IsNullOrEmpty(value) ? "Please select a folder." : value; }
		}

		/// <summary>
		/// Returns the read-only name of the file selected in the file dialog box.
		/// </summary>
		public string FileName
		{
			get { return _fileDialog.FileName; }
		}

		public DialogResult ShowDialog()
		{
			return ShowDialog(IntPtr.Zero);
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner.Handle);
		}

		public DialogResult ShowDialog(IntPtr hWndOwner)
		{
			var confirmed = false;
			// FileName is cleared before each showing, and the fallback branch does not set it
			// again.
			_fileDialog.FileName = string.Empty;
			// On Windows Vista and later the modern dialog is built by reflection from non-public
			// members of the WinForms OpenFileDialog; earlier systems and Mono fall back to the classic
			// FolderBrowserDialog.
			if (Environment.OSVersion.Version.Major >= 6 && new ComInvoker("System.Windows.Forms").ResolveType("FileDialogNative") != null)
			{
				var invoker = new ComInvoker("System.Windows.Forms");

				uint cookie = 0;
				// Native dialog methods are called through the IFileDialog interface type, and
				// GetOptions through FileDialog, rather than through each object's runtime type.
				Type type = invoker.ResolveType("FileDialogNative.IFileDialog");
				object dialog = invoker.InvokeMethod(_fileDialog, "CreateVistaDialog");
				invoker.InvokeMethod(_fileDialog, "OnBeforeVistaDialog", new[] { dialog });

				uint options = (uint)invoker.InvokeMethodOfType(typeof(FileDialog), _fileDialog, "GetOptions");
				options |= (uint)invoker.GetStaticField("FileDialogNative.FOS", "FOS_PICKFOLDERS");
				invoker.InvokeMethodOfType(type, dialog, "SetOptions", options);

				// The events object is registered with Advise, whose cookie comes back in the
				// array because it is a by-ref argument. Unadvise in the finally block removes it,
				// and KeepAlive keeps the object reachable until then.
				object pfde = invoker.New("FileDialog.VistaDialogEvents", _fileDialog);
				var parameters = new[] { pfde, cookie };
				invoker.InvokeMethodCore(type, dialog, "Advise", parameters);
				cookie = (uint)parameters[1];
				try
				{
					// An HRESULT of 0 (S_OK) means the user confirmed; cancelling returns a
					// non-zero value.
					var hresult = (int)invoker.InvokeMethodOfType(type, dialog, "Show", hWndOwner);
					confirmed = hresult == 0;
					if (confirmed)
					{
						// Copying FileName into InitialDirectory makes SelectedPath return the
						// chosen folder.
						_fileDialog.InitialDirectory = _fileDialog.FileName;
					}
				}
				finally
				{
					invoker.InvokeMethodOfType(type, dialog, "Unadvise", cookie);
					GC.KeepAlive(pfde);
				}
			}
			else
			{
				using (var dialog = new FolderBrowserDialog())
				{
					dialog.Description = Description;
					dialog.SelectedPath = SelectedPath;
					// The raw owner handle, possibly IntPtr.Zero, is wrapped for the WinForms API.
					if (dialog.ShowDialog(new WindowHandle(hWndOwner)) != DialogResult.OK)
						return DialogResult.Cancel;

					_fileDialog.InitialDirectory = dialog.SelectedPath;
					confirmed = true;
				}
			}
			if (!confirmed)
				return DialogResult.Cancel;
			return DialogResult.OK;
		}

		public void Dispose()
		{
			if (_fileDialog != null)
				_fileDialog.Dispose();
		}
	}
