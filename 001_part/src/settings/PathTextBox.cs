using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A path text box with a browse button at its right end; the button raises ButtonClick.
/// </summary>
internal sealed class PathTextBox : UserControl
{
    private TextBox textBox = new TextBox();
    private Button button = new Button();
    private ToolTip toolTip = new ToolTip();

    public event EventHandler ButtonClick;

    public PathTextBox()
    {
        textBox.Dock = DockStyle.Fill;
        button.Dock = DockStyle.Right;
        button.Width = 25;
        button.Click += (sender, e) => ButtonClick?.Invoke(this, e);
        Controls.Add(textBox);
        Controls.Add(button);
    }

    public string Path
    {
        get { return textBox.Text; }
        set { textBox.Text = value; }
    }

    public bool PathReadOnly
    {
        get { return textBox.ReadOnly; }
        set { textBox.ReadOnly = value; }
    }

    public Button Button
    {
        get { return button; }
    }

    public bool ShowButton
    {
        get { return button.Visible; }
        set { button.Visible = value; }
    }

    public Image ButtonImage
    {
        get { return button.Image; }
        set { button.Image = value; }
    }

    public string ButtonToolTip
    {
        get { return toolTip.GetToolTip(button); }
        set { toolTip.SetToolTip(button, value); }
    }

    public int MaxLength
    {
        get { return textBox.MaxLength; }
        set { textBox.MaxLength = value; }
    }
}
