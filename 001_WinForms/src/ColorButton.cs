/*
 * A user control that paints a filled colour swatch, a small down-arrow and an etched divider. It
 * keeps one brush cached for the chosen colour. Setting ButtonColor replaces and disposes that
 * brush and then repaints, and Dispose releases it. Text and ForeColor are hidden from the
 * designer, and writing either one throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
 
namespace WinForms {
 
[ToolboxBitmap(typeof(Button))]
[DefaultProperty("ButtonColor")]
public class ColorButton : UserControl {
 
    private Color button_color = Color.Gray;
    private SolidBrush button_color_brush;
    private string button_name;
 
    public ColorButton() {
        this.button_color_brush = new SolidBrush(this.button_color);
        this.button_name = string.Empty;
        InitializeComponent();
    }
 
    protected override void Dispose(bool disposing) {
        if (disposing && this.button_color_brush != null) {
            this.button_color_brush.Dispose();
        }
        base.Dispose(disposing);
    }
 
    private void InitializeComponent() {
        this.SuspendLayout();
        this.Name = "ColorButton";
        this.Size = new System.Drawing.Size(75, 22);
        this.ResumeLayout(false);
    }
 
    protected override void OnPaint(PaintEventArgs e) {
        int offset = 4;
        Rectangle rect =  this.ClientRectangle;
        Graphics g = e.Graphics;
 
        Point ptA, ptB;
        const int arrow_offset = 15;
 
        base.OnPaint(e);
 
        // With the default 75x22 size this is (4,4) with width 55 and height 13. Its right edge at
        // 59 leaves room for the divider at 63-64 and the arrow at 66-70.
        Rectangle rectColor = new Rectangle(
            rect.Left + offset, rect.Top + offset,
            rect.Width - offset - arrow_offset - 1, rect.Height - 2 * offset - 1);
 
        g.FillRectangle(this.button_color_brush, rectColor);
        g.DrawRectangle(Pens.Black, rectColor);
 
        // Lines of 5, 3 and 1 pixels, each one row lower than the last, form a downward triangle
        // centred on Width-7.
        ptA = new Point(rect.Width - 9, rect.Height / 2 - 1);
        ptB = new Point(rect.Width - 5, rect.Height / 2 - 1);
        g.DrawLine(Pens.Black, ptA, ptB);
        ptA = new Point(rect.Width - 8, rect.Height / 2);
        ptB = new Point(rect.Width - 6, rect.Height / 2);
        g.DrawLine(Pens.Black, ptA, ptB);
        ptA = new Point(rect.Width - 7, rect.Height / 2);
        ptB = new Point(rect.Width - 7, rect.Height / 2 + 1);
        g.DrawLine(Pens.Black, ptA, ptB);
 
        // A dark line beside a light line gives the etched look.
        ptA = new Point(rect.Width - 12, offset);
        ptB = new Point(rect.Width - 12, rect.Height - offset - 1);
        g.DrawLine(SystemPens.ControlDark, ptA, ptB);
        ptA = new Point(rect.Width - 11, offset);
        ptB = new Point(rect.Width - 11, rect.Height - offset - 1);
        g.DrawLine(SystemPens.ControlLightLight, ptA, ptB);
    }
 
    [Description("The identifying name of the button")]
    [Browsable(true)]
    [Category("ButtonName")]
    public string ButtonName {
        get { return this.button_name; }
        set { this.button_name = value; }
    }
 
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text {
        get { return ""; }
        // Hidden serialization keeps the designer from writing this property, which would
        // otherwise fail.
        set { throw new NotSupportedException(); }
    }
 
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Color ForeColor {
        get { return Color.Empty; }
        set { throw new NotSupportedException(); }
    }
 
    [Description("The color of the button")]
    [Browsable(true)]
    [Category("ButtonColor")]
    public Color ButtonColor {
        get {
            // An Empty colour is shown as ControlDark.
            return (this.button_color == Color.Empty) ?
                SystemColors.ControlDark : this.button_color;
        }
        set {
            this.button_color = value;
            if (this.button_color_brush != null) {
                this.button_color_brush.Dispose();
            }
            // This reads the getter rather than the field, so an Empty value gets a ControlDark
            // brush. Invalidate then triggers OnPaint with the new brush.
            this.button_color_brush = new SolidBrush(this.ButtonColor);
            this.Invalidate();
        }
    }
 
}
}
