/*
 * An application-wide message filter that catches a fixed set of keys before any control sees them
 * and raises KeyDown and KeyUp. PreFilterMessage reads form1.disregardKeys, so setForm must be
 * called before messages arrive. While that flag is set, every key passes through.
 */
using System;
using System.Windows.Forms;

namespace IGCGeFlight
{
	public class KeyboardMsgFilter:IMessageFilter
	{

		public delegate void KeyDownEvent(Object source, Keys keyVal);
		public event KeyDownEvent KeyDown;
		
		public delegate void KeyUpEvent(Object source, Keys keyVal);
		public event KeyUpEvent KeyUp;


		private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

		private Form1 form1;
		public void setForm(Form1 form1)
		{ this.form1=form1;}
		
		public bool PreFilterMessage( ref Message m )
		{
			// Wenn Keymapping ausgeschaltet, Keys durchlassen
			
			if (form1.disregardKeys ) return false;
			
			Boolean ret=false;
			if(m.Msg == WM_KEYDOWN)
			{
				bool update=false;
				// Masking with KeyCode keeps only the key code bits of the virtual-key value in
				// WParam.
				Keys key=(Keys)(int)m.WParam & Keys.KeyCode;
				switch (key) 
				{
					case Keys.Escape:
					case Keys.B:
					case Keys.D:
					case Keys.F:
					case Keys.G:
					case Keys.H:
					case Keys.I:
					case Keys.N:
					case Keys.O:												    
					case Keys.P:
					case Keys.Q:
					case Keys.R:
					case Keys.S:
					case Keys.X:
					case Keys.Y:
					case Keys.Z:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
					case Keys.Next:
					case Keys.Prior:
					case Keys.Add:
					case Keys.Subtract:
					case Keys.F1:
					case Keys.F2:
					case Keys.Oemplus:
					case Keys.OemMinus:
						
						// Returning true removes the message, so focused controls never see these
						// key presses. Auto-repeat keydowns raise KeyDown again.
						ret=true;
						update=true;
						break;
					default:
						update=false;
						break;
				}
				if (update) KeyDown(null,key);
				return (ret);
			}
			
			else if(m.Msg == WM_KEYUP)
			{
				bool update=false;
				Keys key=(Keys)(int)m.WParam & Keys.KeyCode;
				switch (key) 
				{
					case Keys.Escape:
					case Keys.B:
					case Keys.D:
					case Keys.F:
					case Keys.G:
					case Keys.H:
					case Keys.I:
					case Keys.N:
					case Keys.O:												    
					case Keys.P:
					case Keys.Q:
					case Keys.R:
					case Keys.S:
					case Keys.X:
					case Keys.Y:
					case Keys.Z:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
					case Keys.Add:
					case Keys.Subtract:
					case Keys.F1:
					case Keys.F2:
					case Keys.Oemplus:
					case Keys.OemMinus:
						ret=true;
						// On key-up, the listed keys are swallowed without raising KeyUp, except
						// the four arrows. For example, releasing Left sets ret to false and
						// update to true, so KeyUp fires and the message still reaches the
						// control. Next and Prior are not listed here, so their key-up passes
						// through without raising an event.
						if (key==Keys.Left || key==Keys.Right || key==Keys.Up || key==Keys.Down) ret=false;
						update=!ret;
						break;
					default:
						update=false;
						break;
				}
				if (update) KeyUp(null,key);
				return (ret);
			}

			return(false);
		}

	}
}
