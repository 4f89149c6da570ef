/*
 * Tests check the controls on real forms: they render pixels, probe the property guards and time
 * the clicks while the message loop is pumped. Shown puts a control on a newly shown form so that
 * it has a handle and has been painted. Pixel reads one rendered point. PumpUntil lets
 * timer-driven clicks arrive.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WinForms;
using Xunit;

public class ControlTests {

    // Sends a mouse message to the button through its own WndProc, as the window system would.
    class PressableButton : RepeatButton {
        public void Send(int msg) {
            Message m = Message.Create(Handle, msg, IntPtr.Zero, (IntPtr)0x000A000A);
            WndProc(ref m);
        }
    }

    static T Shown<T>(T control) where T : Control {
        Form form = new Form();
        form.Controls.Add(control);
        form.Show();
        // Processes pending messages so the control has been laid out and painted before the test
        // inspects it.
        Application.DoEvents();
        return control;
    }

    static Color Pixel(Control control, int x, int y) {
        using (Bitmap bitmap = new Bitmap(control.Width, control.Height)) {
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap.GetPixel(x, y);
        }
    }

    static void PumpUntil(Func<bool> done) {
        DateTime end = DateTime.Now.AddSeconds(10);
        // Stops either when the condition holds or after ten seconds; a timeout does not throw, so
        // callers still assert afterwards.
        while (!done() && DateTime.Now < end) {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void ColorButtonPaintsSwatchInButtonColorInsideBlackOutline() {
        ColorButton button = Shown(new ColorButton());
        // Interior point (20,10) shows the swatch color and (4,4) lies on the outline; Gray is the
        // default swatch.
        Assert.Equal(Color.Gray.ToArgb(), Pixel(button, 20, 10).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), Pixel(button, 4, 4).ToArgb());
        button.ButtonColor = Color.Red;
        Assert.Equal(Color.Red.ToArgb(), Pixel(button, 20, 10).ToArgb());
        button.ButtonColor = Color.Empty;
        // An empty color falls back to ControlDark for the swatch.
        Assert.Equal(SystemColors.ControlDark.ToArgb(), Pixel(button, 20, 10).ToArgb());
    }

    [Fact]
    public void ColorButtonRefusesTextAndForeColor() {
        ColorButton button = new ColorButton();
        Assert.Throws<NotSupportedException>(() => button.Text = "x");
        Assert.Throws<NotSupportedException>(() => button.ForeColor = Color.Red);
    }

    [Fact]
    public void RepeatButtonClicksOnceOnQuickPressAndRepeatsWhileHeld() {
        PressableButton button = Shown(new PressableButton { InitialDelay = 100, RepeatDelay = 100 });
        Cursor.Position = button.PointToScreen(new Point(10, 10));
        int clicks = 0;
        button.Click += (sender, e) => clicks++;
        button.Send(0x0201);
        button.Send(0x0202);
        // A press followed at once by a release produces exactly one click.
        Assert.Equal(1, clicks);

        clicks = 0;
        button.Send(0x0201);
        // The button stays pressed, so any further clicks must come from the timed repeats while
        // messages are pumped.
        PumpUntil(() => clicks >= 2);
        Assert.True(clicks >= 2);
        int held = clicks;
        button.Send(0x0202);
        // Releasing after repeats adds no extra click.
        Assert.Equal(held, clicks);
        button.PerformClick();
        Assert.Equal(held + 1, clicks);
    }

    [Fact]
    public void RepeatButtonDelaysAreAtLeast100() {
        // Values below 100 are raised to 100, and larger values are kept as given.
        RepeatButton button = new RepeatButton { InitialDelay = 50, RepeatDelay = 99 };
        Assert.Equal(100, button.InitialDelay);
        Assert.Equal(100, button.RepeatDelay);
        button.InitialDelay = 150;
        button.RepeatDelay = 250;
        Assert.Equal(150, button.InitialDelay);
        Assert.Equal(250, button.RepeatDelay);
    }
}
