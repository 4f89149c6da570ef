using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace WinForms
{
	public class RepeatButton : Button
	{
		private bool		down;
		private bool		once;
		private int			initial_delay	= 1000;
		private int			repeat_delay	= 400;
		private Timer		timer;

		public RepeatButton() : base()
		{
			this.MouseUp	+= new MouseEventHandler(RepeatButton_MouseUp);
			this.MouseDown	+= new MouseEventHandler(RepeatButton_MouseDown);

			timer		= new Timer();
			timer.Tick	+= new EventHandler(timer_Tick);
			timer.Enabled =	false;
		}

		private void timer_Tick (object sender, EventArgs e)
		{
			// The first tick waits InitialDelay; every later tick uses RepeatDelay.
			timer.Interval	= repeat_delay;
			if (down) {
				once = false;
				PerformClick();
				once = true;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// After repeats have fired, the ordinary click raised on release is skipped (once is
			// cleared while the timer clicks and again by MouseUp), so letting go adds no extra
			// step; a press released before the first tick still clicks once.
			if (!once)
				base.OnClick(e);
		}

		private void RepeatButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Cleared on each press so a quick press-and-release clicks normally.
			once = false;
			timer.Interval=initial_delay;
			timer.Enabled = true;
			down= true;
		}

		private void RepeatButton_MouseUp(object sender, MouseEventArgs e)
		{
			timer.Enabled = false;
			down= false;
			// Raised after the release click, so later keyboard or code clicks go through.
			once = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		[
		Category ("RepeatButton"),
		DefaultValue (1000),
		Bindable (true)
		]
		public int InitialDelay 
		{
			get { 
				return initial_delay;
			}
			set { 
				initial_delay = value;
				// Values below 100 ms are raised to 100.
				if (initial_delay < 100) 
					initial_delay = 100; 
			}
		}

		[
		Category ("RepeatButton"),
		DefaultValue (400),
		Bindable (true)
		]
		public int RepeatDelay 
		{
			get { 
				return repeat_delay;
			}
			set { 
				repeat_delay = value;
				if (repeat_delay < 100) 
					repeat_delay = 100; 
			}
		}
	}
}
