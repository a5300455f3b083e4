using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A text box for a number. Value is kept as a decimal (never null) and shown with DecimalPlaces;
/// typed text is taken over as it is typed, rounded and kept at or above Minimum; a text that is no
/// number leaves the value as it was, and the box shows the value again when it loses focus.
/// IntegerOnly lets only digits be typed.
/// </summary>
internal sealed class NumericInput : TextBox
{
    private decimal value;

    public decimal Minimum { get; set; }
    public bool IntegerOnly { get; set; }
    public int DecimalPlaces { get; set; }

    // Display settings the designer gives; the box shows the plain number.
    public string FormatString { get; set; }
    public string NullText { get; set; }
    public string Prefix { get; set; }
    public string DefaultText { get; set; }

    public decimal Value
    {
        get { return value; }
        set
        {
            this.value = Math.Max(Minimum, Math.Round(value, DecimalPlaces));
            Text = this.value.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture);
        }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        if (IntegerOnly && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        {
            e.Handled = true;
        }
        base.OnKeyPress(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        decimal typed;
        if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
        {
            value = Math.Max(Minimum, Math.Round(typed, DecimalPlaces));
        }
        base.OnTextChanged(e);
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
    {
        Value = value;
        base.OnValidating(e);
    }
}
