/*
 * Declares user32 and kernel32 imports for finding windows and sending messages. SendArgs uses
 * them to pass a string to another window through WM_COPYDATA, placing the text in memory from
 * LocalAlloc that CopyDataStruct.Dispose releases.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UtilLib {
	public class Win32Helper {
		public const int WM_CLOSE = 0x0010;
		public const int BN_CLICKED = 245;
		public const int WM_COPYDATA =0x004A;
		public const int WM_COMMAND = 0x0111;
		

		
		[DllImport("User32.dll",EntryPoint = "FindWindow")]
		public static extern int FindWindow(string strClassName, string strWindowName);
 
 		[DllImport("User32.dll",EntryPoint = "FindWindowEx")]
		public static extern int FindWindowEx(int hwndParent,int hwndChildAfter,string strClassName,string strWindowName);
		
		[DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);
 
 
 		[DllImport("User32.dll",EntryPoint = "SendMessage")]
		public static extern int SendMessage(int hWnd,int Msg,int wParam,[MarshalAs(UnmanagedType.LPStr)]string lParam);
 
 		[DllImport("User32.dll",EntryPoint = "SendMessage")]
		public static extern int SendMessage(int hWnd,int Msg,int wParam,int lParam);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(int hWnd, int msg, int wParam, IntPtr lParam);
		
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref CopyDataStruct lParam);
		
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalAlloc(int flag, int size);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalFree (IntPtr p);

		[StructLayout(LayoutKind.Sequential)]
		public struct CopyDataStruct : IDisposable {
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
			public void Dispose() {
				if (lpData != IntPtr.Zero) {
					Win32Helper.LocalFree(lpData);
					lpData = IntPtr.Zero;
				}
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct Message {
			public IntPtr hWnd;
			public uint msg;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public Point p;
		}		
		public static bool SendArgs(IntPtr targetHWnd, string args) {
			CopyDataStruct cd = new CopyDataStruct();
			try {
				// This is the size in bytes for UTF-16 text plus room for one extra character. For
				// "abc" it gives (3+1)*2 = 8 bytes, of which the copy below fills 6.
				cd.cbData = (args.Length+1)*2;
				cd.lpData = LocalAlloc(0x40, cd.cbData);
				Marshal.Copy(args.ToCharArray(), 0, cd.lpData, args.Length);
				cd.dwData = new IntPtr(1);
				// SendMessage returns only after the target has handled the message, which is why
				// the buffer can be freed in the finally block. Its result is ignored, and true is
				// returned whenever no exception occurs.
				SendMessage(targetHWnd, WM_COPYDATA, IntPtr.Zero, ref cd);
			}
			finally {
				cd.Dispose();
			}
			return true;
		}

	}
}
