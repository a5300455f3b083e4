/*
 * Shows a fixed block of report totals inside one user control. Callers store values through the
 * paired setter methods, then call RefreshDisplay, which reads them back through the getters and
 * writes formatted text and the profit row's colours into the labels. The constructor runs
 * InitializeComponent once, which creates every label and separator at fixed pixel positions.
 * Until the first RefreshDisplay call, each label keeps the text assigned in InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlClient;


/// <summary>
/// Summary row of the report's totals with currency (cost, sale, sale with VAT and a sign-coloured
/// profit), the two captioned variance percentages and the document and item counts, laid out in
/// columns split by thin separators.
/// </summary>
public sealed class SummaryPanel : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;
    private SectionHeader middleSeparator;
    private System.Windows.Forms.Label feesValueLabel;
    private System.Windows.Forms.Label interestValueLabel;
    private System.Windows.Forms.Label principalValueLabel;
    private System.Windows.Forms.Label feesCaptionLabel;
    private System.Windows.Forms.Label interestCaptionLabel;
    private System.Windows.Forms.Label principalCaptionLabel;
    private SectionHeader leftSeparator;
    private System.Windows.Forms.Label balanceCaptionLabel;
    private System.Windows.Forms.Label balanceValueLabel;
    private System.Windows.Forms.Label principalCurrencyLabel;
    private System.Windows.Forms.Label interestCurrencyLabel;
    private System.Windows.Forms.Label feesCurrencyLabel;
    private System.Windows.Forms.Label balanceCurrencyLabel;
    private System.Windows.Forms.Label unitLabel;
    private System.Windows.Forms.Label rateValueLabel;
    private System.Windows.Forms.Label captionLabel;
    private System.Windows.Forms.Label adjustmentValueLabel;
    private System.Windows.Forms.Label countCaptionLabel;
    private System.Windows.Forms.Label quantityCaptionLabel;
    private System.Windows.Forms.Label countValueLabel;
    private System.Windows.Forms.Label quantityValueLabel;
    private SectionHeader rightSeparator;
    /// <summary>
    /// These fields are plain storage. Changing one through its setter leaves the labels untouched
    /// until RefreshDisplay runs again.
    /// </summary>
    private decimal cost;
    private decimal sale;
    private decimal saleWithVat;
    private decimal profit;
    private string currencySymbol;
    private string variancePercentCaption;
    private decimal variancePercent;
    private string inverseVariancePercentCaption;
    private decimal inverseVariancePercent;
    private int documentCount;
    private int itemCount;
    /// <summary>
    /// The three colours start as default Color (empty) until set, so RefreshDisplay before setting
    /// them paints the profit row with that default.
    /// </summary>
    private System.Drawing.Color positiveColor;
    private System.Drawing.Color negativeColor;
    private System.Drawing.Color neutralColor;

    public SummaryPanel()
    {
        // Creates and positions all child controls, so the label fields RefreshDisplay writes to
        // exist from construction onward.
        InitializeComponent();
    }

    public decimal Cost()
    {
        return cost;
    }

    public void Cost(decimal value)
    {
        // Only stores the value. The same holds for every setter in this class, so a caller that
        // sets several values pays for one refresh at the end.
        cost = value;
    }

    public decimal Sale()
    {
        return sale;
    }

    public void Sale(decimal value)
    {
        sale = value;
    }

    public decimal SaleWithVat()
    {
        return saleWithVat;
    }

    public void SaleWithVat(decimal value)
    {
        saleWithVat = value;
    }

    public decimal Profit()
    {
        return profit;
    }

    public void Profit(decimal value)
    {
        profit = value;
    }

    public string CurrencySymbol()
    {
        return currencySymbol;
    }

    public void CurrencySymbol(string value)
    {
        currencySymbol = value;
    }

    public string VariancePercentCaption()
    {
        return variancePercentCaption;
    }

    public void VariancePercentCaption(string value)
    {
        variancePercentCaption = value;
    }

    public decimal VariancePercent()
    {
        return variancePercent;
    }

    public void VariancePercent(decimal value)
    {
        variancePercent = value;
    }

    public string InverseVariancePercentCaption()
    {
        return inverseVariancePercentCaption;
    }

    public void InverseVariancePercentCaption(string value)
    {
        inverseVariancePercentCaption = value;
    }

    public decimal InverseVariancePercent()
    {
        return inverseVariancePercent;
    }

    public void InverseVariancePercent(decimal value)
    {
        inverseVariancePercent = value;
    }

    public int DocumentCount()
    {
        return documentCount;
    }

    public void DocumentCount(int value)
    {
        documentCount = value;
    }

    public int ItemCount()
    {
        return itemCount;
    }

    public void ItemCount(int value)
    {
        itemCount = value;
    }

    public System.Drawing.Color PositiveColor()
    {
        return positiveColor;
    }

    public void PositiveColor(System.Drawing.Color value)
    {
        positiveColor = value;
    }

    public System.Drawing.Color NegativeColor()
    {
        return negativeColor;
    }

    public void NegativeColor(System.Drawing.Color value)
    {
        negativeColor = value;
    }

    public System.Drawing.Color NeutralColor()
    {
        return neutralColor;
    }

    public void NeutralColor(System.Drawing.Color value)
    {
        neutralColor = value;
    }

    /// <summary>
    /// Overwrites every value label and the profit row's colours from the current fields on each
    /// call, so it can be called again after any batch of setter calls. The label names do not
    /// match the data: the principal row shows Cost, the interest row Sale, the fees row
    /// SaleWithVat and the balance row Profit.
    /// </summary>
    public void RefreshDisplay()
    {
        // The four amounts share one format string, so changing it changes cost, sale, sale
        // with VAT and profit together, and also the two percentages below.
        principalValueLabel.Text = Cost().ToString(StringTable.bct(1604393372));
        interestValueLabel.Text = Sale().ToString(StringTable.bct(1604393372));
        feesValueLabel.Text = SaleWithVat().ToString(StringTable.bct(1604393372));
        balanceValueLabel.Text = Profit().ToString(StringTable.bct(1604393372));
        // All four currency labels get the same symbol, so the amounts cannot show different
        // currencies.
        principalCurrencyLabel.Text = CurrencySymbol();
        interestCurrencyLabel.Text = CurrencySymbol();
        feesCurrencyLabel.Text = CurrencySymbol();
        balanceCurrencyLabel.Text = CurrencySymbol();
        // Three-way split on the sign of Profit: greater than zero takes PositiveColor, less than
        // zero takes NegativeColor, and exactly zero takes NeutralColor. Caption, value and
        // currency labels of the profit row always get the same colour.
        if (!(Profit() > new decimal(0)))
        {
            if (Profit() < new decimal(0))
            {
                balanceValueLabel.ForeColor = NegativeColor();
                balanceCaptionLabel.ForeColor = NegativeColor();
                balanceCurrencyLabel.ForeColor = NegativeColor();
            }
            else
            {
                // A profit stored as 0.00 or -0.00 also lands here, because decimal comparison
                // ignores scale and the sign of zero.
                balanceValueLabel.ForeColor = NeutralColor();
                balanceCaptionLabel.ForeColor = NeutralColor();
                balanceCurrencyLabel.ForeColor = NeutralColor();
            }
        }
        else
        {
            balanceValueLabel.ForeColor = PositiveColor();
            balanceCaptionLabel.ForeColor = PositiveColor();
            balanceCurrencyLabel.ForeColor = PositiveColor();
        }
        // unitLabel carries the caption for VariancePercent and captionLabel the caption for
        // InverseVariancePercent. Each caption sits at x 298, left of its value at x 369, on rows
        // y 2 and y 17.
        unitLabel.Text = VariancePercentCaption();
        // Both percentages are formatted with the same format as the amounts first, then
        // wrapped by a second shared template, so both labels read alike.
        rateValueLabel.Text = string.Format(StringTable.bct(1604442906), VariancePercent().ToString(StringTable.bct(1604393372)));
        captionLabel.Text = InverseVariancePercentCaption();
        adjustmentValueLabel.Text = string.Format(StringTable.bct(1604442906), InverseVariancePercent().ToString(StringTable.bct(1604393372)));
        // The counts use the parameterless int ToString, so they follow the current culture's
        // default integer format, not the shared format string used for the amounts.
        countValueLabel.Text = DocumentCount().ToString();
        quantityValueLabel.Text = ItemCount().ToString();
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the container only on an explicit Dispose, not from a finalizer. The base call
        // then releases the child controls.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places every control at fixed pixel coordinates in a 687 by 77 panel. Rows start at y 2, 17,
    /// 32 and 47 and are each 15 high, so row n starts at 2 + 15n. In the left section, captions
    /// sit at x 4, right-aligned values run from 178 to 265 and currency labels from 265 to 293,
    /// just before the middle separator at 294. In the right section, captions sit at 298 and
    /// values end at 456, just before the 1-pixel-wide right separator at 458.
    /// </summary>
    private void InitializeComponent()
    {
        feesValueLabel = new System.Windows.Forms.Label();
        interestValueLabel = new System.Windows.Forms.Label();
        principalValueLabel = new System.Windows.Forms.Label();
        feesCaptionLabel = new System.Windows.Forms.Label();
        interestCaptionLabel = new System.Windows.Forms.Label();
        principalCaptionLabel = new System.Windows.Forms.Label();
        balanceCaptionLabel = new System.Windows.Forms.Label();
        balanceValueLabel = new System.Windows.Forms.Label();
        principalCurrencyLabel = new System.Windows.Forms.Label();
        interestCurrencyLabel = new System.Windows.Forms.Label();
        feesCurrencyLabel = new System.Windows.Forms.Label();
        balanceCurrencyLabel = new System.Windows.Forms.Label();
        unitLabel = new System.Windows.Forms.Label();
        rateValueLabel = new System.Windows.Forms.Label();
        captionLabel = new System.Windows.Forms.Label();
        adjustmentValueLabel = new System.Windows.Forms.Label();
        countCaptionLabel = new System.Windows.Forms.Label();
        quantityCaptionLabel = new System.Windows.Forms.Label();
        countValueLabel = new System.Windows.Forms.Label();
        quantityValueLabel = new System.Windows.Forms.Label();
        rightSeparator = new SectionHeader();
        middleSeparator = new SectionHeader();
        leftSeparator = new SectionHeader();

        this.SuspendLayout();

        feesValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        feesValueLabel.ForeColor = System.Drawing.Color.Black;
        feesValueLabel.Location = new System.Drawing.Point(178, 32);
        feesValueLabel.Name = StringTable.bct(1604442902);
        feesValueLabel.Size = new System.Drawing.Size(87, 15);
        feesValueLabel.TabIndex = 19;
        feesValueLabel.Text = StringTable.bct(1604397102);
        feesValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        interestValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        interestValueLabel.ForeColor = System.Drawing.Color.Black;
        interestValueLabel.Location = new System.Drawing.Point(178, 17);
        interestValueLabel.Name = StringTable.bct(1604442938);
        interestValueLabel.Size = new System.Drawing.Size(87, 15);
        interestValueLabel.TabIndex = 18;
        interestValueLabel.Text = StringTable.bct(1604397102);
        interestValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        principalValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        principalValueLabel.ForeColor = System.Drawing.Color.Black;
        principalValueLabel.Location = new System.Drawing.Point(178, 2);
        principalValueLabel.Name = StringTable.bct(1604442926);
        principalValueLabel.Size = new System.Drawing.Size(87, 15);
        principalValueLabel.TabIndex = 17;
        principalValueLabel.Text = StringTable.bct(1604397102);
        principalValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        feesCaptionLabel.AutoSize = true;
        feesCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        feesCaptionLabel.ForeColor = System.Drawing.Color.Black;
        feesCaptionLabel.Location = new System.Drawing.Point(4, 32);
        feesCaptionLabel.Name = StringTable.bct(1604443339);
        feesCaptionLabel.Size = new System.Drawing.Size(155, 15);
        feesCaptionLabel.TabIndex = 16;
        feesCaptionLabel.Text = StringTable.bct(1604443380);

        interestCaptionLabel.AutoSize = true;
        interestCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        interestCaptionLabel.ForeColor = System.Drawing.Color.Black;
        interestCaptionLabel.Location = new System.Drawing.Point(4, 17);
        interestCaptionLabel.Name = StringTable.bct(1604443287);
        interestCaptionLabel.Size = new System.Drawing.Size(168, 15);
        interestCaptionLabel.TabIndex = 15;
        interestCaptionLabel.Text = StringTable.bct(1604443312);

        principalCaptionLabel.AutoSize = true;
        principalCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        principalCaptionLabel.ForeColor = System.Drawing.Color.Black;
        principalCaptionLabel.Location = new System.Drawing.Point(4, 2);
        principalCaptionLabel.Name = StringTable.bct(1604443221);
        principalCaptionLabel.Size = new System.Drawing.Size(178, 15);
        principalCaptionLabel.TabIndex = 14;
        principalCaptionLabel.Text = StringTable.bct(1604443255);

        balanceCaptionLabel.AutoSize = true;
        balanceCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        balanceCaptionLabel.ForeColor = System.Drawing.Color.Black;
        balanceCaptionLabel.Location = new System.Drawing.Point(4, 47);
        balanceCaptionLabel.Name = StringTable.bct(1604443176);
        balanceCaptionLabel.Size = new System.Drawing.Size(69, 15);
        balanceCaptionLabel.TabIndex = 22;
        balanceCaptionLabel.Text = StringTable.bct(1604443605);

        balanceValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        balanceValueLabel.ForeColor = System.Drawing.Color.Black;
        balanceValueLabel.Location = new System.Drawing.Point(178, 47);
        balanceValueLabel.Name = StringTable.bct(1604443591);
        balanceValueLabel.Size = new System.Drawing.Size(87, 15);
        balanceValueLabel.TabIndex = 23;
        balanceValueLabel.Text = StringTable.bct(1604397102);
        balanceValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        principalCurrencyLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        principalCurrencyLabel.ForeColor = System.Drawing.Color.Black;
        principalCurrencyLabel.Location = new System.Drawing.Point(265, 2);
        principalCurrencyLabel.Name = StringTable.bct(1604443627);
        principalCurrencyLabel.Size = new System.Drawing.Size(28, 15);
        principalCurrencyLabel.TabIndex = 24;
        principalCurrencyLabel.Text = StringTable.bct(1604397102);

        interestCurrencyLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        interestCurrencyLabel.ForeColor = System.Drawing.Color.Black;
        interestCurrencyLabel.Location = new System.Drawing.Point(265, 17);
        interestCurrencyLabel.Name = StringTable.bct(1604443528);
        interestCurrencyLabel.Size = new System.Drawing.Size(28, 15);
        interestCurrencyLabel.TabIndex = 25;
        interestCurrencyLabel.Text = StringTable.bct(1604397102);

        feesCurrencyLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        feesCurrencyLabel.ForeColor = System.Drawing.Color.Black;
        feesCurrencyLabel.Location = new System.Drawing.Point(265, 32);
        feesCurrencyLabel.Name = StringTable.bct(1604443568);
        feesCurrencyLabel.Size = new System.Drawing.Size(28, 15);
        feesCurrencyLabel.TabIndex = 26;
        feesCurrencyLabel.Text = StringTable.bct(1604397102);

        balanceCurrencyLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        balanceCurrencyLabel.ForeColor = System.Drawing.Color.Black;
        balanceCurrencyLabel.Location = new System.Drawing.Point(265, 47);
        balanceCurrencyLabel.Name = StringTable.bct(1604443480);
        balanceCurrencyLabel.Size = new System.Drawing.Size(28, 15);
        balanceCurrencyLabel.TabIndex = 27;
        balanceCurrencyLabel.Text = StringTable.bct(1604397102);

        unitLabel.AutoSize = true;
        unitLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        unitLabel.ForeColor = System.Drawing.Color.Black;
        unitLabel.Location = new System.Drawing.Point(298, 2);
        unitLabel.Name = StringTable.bct(1604443456);
        unitLabel.Size = new System.Drawing.Size(25, 15);
        unitLabel.TabIndex = 28;
        unitLabel.Text = StringTable.bct(1604397102);

        rateValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        rateValueLabel.ForeColor = System.Drawing.Color.Black;
        rateValueLabel.Location = new System.Drawing.Point(369, 2);
        rateValueLabel.Name = StringTable.bct(1604443491);
        rateValueLabel.Size = new System.Drawing.Size(87, 15);
        rateValueLabel.TabIndex = 29;
        rateValueLabel.Text = StringTable.bct(1604397102);
        rateValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        captionLabel.AutoSize = true;
        captionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        captionLabel.ForeColor = System.Drawing.Color.Black;
        captionLabel.Location = new System.Drawing.Point(298, 17);
        captionLabel.Name = StringTable.bct(1604443405);
        captionLabel.Size = new System.Drawing.Size(25, 15);
        captionLabel.TabIndex = 30;
        captionLabel.Text = StringTable.bct(1604397102);

        adjustmentValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        adjustmentValueLabel.ForeColor = System.Drawing.Color.Black;
        adjustmentValueLabel.Location = new System.Drawing.Point(369, 17);
        adjustmentValueLabel.Name = StringTable.bct(1604443436);
        adjustmentValueLabel.Size = new System.Drawing.Size(87, 15);
        adjustmentValueLabel.TabIndex = 31;
        adjustmentValueLabel.Text = StringTable.bct(1604397102);
        adjustmentValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        countCaptionLabel.AutoSize = true;
        countCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        countCaptionLabel.ForeColor = System.Drawing.Color.Black;
        countCaptionLabel.Location = new System.Drawing.Point(298, 32);
        countCaptionLabel.Name = StringTable.bct(1604443862);
        countCaptionLabel.Size = new System.Drawing.Size(83, 15);
        countCaptionLabel.TabIndex = 32;
        countCaptionLabel.Text = StringTable.bct(1604443883);

        quantityCaptionLabel.AutoSize = true;
        quantityCaptionLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        quantityCaptionLabel.ForeColor = System.Drawing.Color.Black;
        quantityCaptionLabel.Location = new System.Drawing.Point(298, 47);
        quantityCaptionLabel.Name = StringTable.bct(1604443786);
        quantityCaptionLabel.Size = new System.Drawing.Size(110, 15);
        quantityCaptionLabel.TabIndex = 33;
        quantityCaptionLabel.Text = StringTable.bct(1604443812);

        countValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        countValueLabel.ForeColor = System.Drawing.Color.Black;
        countValueLabel.Location = new System.Drawing.Point(412, 32);
        countValueLabel.Name = StringTable.bct(1604443763);
        countValueLabel.Size = new System.Drawing.Size(44, 15);
        countValueLabel.TabIndex = 34;
        countValueLabel.Text = StringTable.bct(1604397102);
        countValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        quantityValueLabel.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
        quantityValueLabel.ForeColor = System.Drawing.Color.Black;
        quantityValueLabel.Location = new System.Drawing.Point(412, 47);
        quantityValueLabel.Name = StringTable.bct(1604443679);
        quantityValueLabel.Size = new System.Drawing.Size(44, 15);
        quantityValueLabel.TabIndex = 35;
        quantityValueLabel.Text = StringTable.bct(1604397102);
        quantityValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

        rightSeparator.Style = default(HeaderStyle);
        rightSeparator.Shading = default(HeaderShading);
        rightSeparator.TopLeftColor = System.Drawing.Color.FromArgb(160, 160, 160);
        rightSeparator.Location = new System.Drawing.Point(458, 3);
        rightSeparator.Name = StringTable.bct(1604443696);
        rightSeparator.BottomRightColor = System.Drawing.Color.FromArgb(160, 160, 160);
        rightSeparator.Size = new System.Drawing.Size(1, 68);
        rightSeparator.TabIndex = 36;
        rightSeparator.Text = StringTable.bct(1604397074);

        middleSeparator.Style = default(HeaderStyle);
        middleSeparator.Shading = default(HeaderShading);
        middleSeparator.TopLeftColor = System.Drawing.Color.FromArgb(160, 160, 160);
        middleSeparator.Location = new System.Drawing.Point(294, 3);
        middleSeparator.Name = StringTable.bct(1604444125);
        middleSeparator.BottomRightColor = System.Drawing.Color.FromArgb(160, 160, 160);
        middleSeparator.Size = new System.Drawing.Size(1, 68);
        middleSeparator.TabIndex = 21;
        middleSeparator.Text = StringTable.bct(1604397074);

        leftSeparator.Style = default(HeaderStyle);
        leftSeparator.Shading = default(HeaderShading);
        leftSeparator.TopLeftColor = System.Drawing.Color.FromArgb(160, 160, 160);
        leftSeparator.Location = new System.Drawing.Point(0, 3);
        leftSeparator.Name = StringTable.bct(1604444153);
        leftSeparator.BottomRightColor = System.Drawing.Color.FromArgb(160, 160, 160);
        leftSeparator.Size = new System.Drawing.Size(1, 68);
        leftSeparator.TabIndex = 20;
        leftSeparator.Text = StringTable.bct(1604397074);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(rightSeparator);
        this.Controls.Add(quantityValueLabel);
        this.Controls.Add(countValueLabel);
        this.Controls.Add(quantityCaptionLabel);
        this.Controls.Add(countCaptionLabel);
        this.Controls.Add(adjustmentValueLabel);
        this.Controls.Add(captionLabel);
        this.Controls.Add(rateValueLabel);
        this.Controls.Add(unitLabel);
        this.Controls.Add(balanceCurrencyLabel);
        this.Controls.Add(feesCurrencyLabel);
        this.Controls.Add(interestCurrencyLabel);
        this.Controls.Add(principalCurrencyLabel);
        this.Controls.Add(balanceValueLabel);
        this.Controls.Add(balanceCaptionLabel);
        this.Controls.Add(middleSeparator);
        this.Controls.Add(feesValueLabel);
        this.Controls.Add(interestValueLabel);
        this.Controls.Add(principalValueLabel);
        this.Controls.Add(feesCaptionLabel);
        this.Controls.Add(interestCaptionLabel);
        this.Controls.Add(principalCaptionLabel);
        this.Controls.Add(leftSeparator);
        this.Name = StringTable.bct(1604444131);
        this.Size = new System.Drawing.Size(687, 77);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
