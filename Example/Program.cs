/*
 * Builds a small window that demonstrates two controls: clicking the color button opens a color
 * picker seeded with its current color, and holding the repeat button keeps incrementing a counter
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinForms;

static class Program {

    [STAThread]
    static void Main() {
        Form form = new Form { Text = "WinForms example", ClientSize = new Size(200, 80) };
        ColorButton color = new ColorButton { Location = new Point(12, 12) };
        color.Click += (sender, e) => {
            // The dialog is disposed after each click, and the picked color is applied only when
            // the user confirms with OK.
            using (ColorDialog dialog = new ColorDialog { Color = color.ButtonColor }) {
                if (dialog.ShowDialog(form) == DialogResult.OK) {
                    color.ButtonColor = dialog.Color;
                }
            }
        };
        Label count = new Label { Location = new Point(100, 48), Text = "0" };
        RepeatButton repeat = new RepeatButton { Location = new Point(12, 44), Text = "Hold" };
        // The count is parsed back from the label's own text, so it depends on the label starting
        // at "0".
        repeat.Click += (sender, e) => count.Text = (int.Parse(count.Text) + 1).ToString();
        form.Controls.AddRange(new Control[] { color, repeat, count });
        Application.Run(form);
    }
}
