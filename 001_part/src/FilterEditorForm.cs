/*
 * Edits one filter condition held by a FilteredGridModel: the column to test, the comparison
 * operator, one or two values and a highlight kind. SetOwner must be called before the form is
 * shown, because the Load handler reads the owner's columns and current settings into the
 * controls. While loading, _isLoadInitializing mutes the operator combo's change handler, and the
 * range fields are refreshed once at the end. The OK button runs UpdateProperty, which checks the
 * input against the chosen column type, writes the values back to the owner and saves them. The
 * dialog closes with OK only when all of that succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// 表示条件を決めるダイアログ
/// </summary>
internal sealed class FilterEditorForm : Form
{
    /// <summary>
    /// 起動時フォーカス判定フラグ
    /// </summary>
    private bool _isLoadInitializing = false;

    /// <summary>
    /// アイテム
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// アイテム
    /// </summary>
    private ToolStrip toolStrip1;

    /// <summary>
    /// アイテム
    /// </summary>
    private ToolStripButton toolStripButtonOK;

    /// <summary>
    /// アイテム
    /// </summary>
    private ToolStripButton toolStripButtonCancel;

    /// <summary>
    /// アイテム
    /// </summary>
    private GroupBox groupBox1;

    /// <summary>
    /// アイテム
    /// </summary>
    private Label labelField;

    /// <summary>
    /// アイテム
    /// </summary>
    private ComboBox comboBoxField;

    /// <summary>
    /// アイテム
    /// </summary>
    private ComboBox comboBoxOperator;

    /// <summary>
    /// アイテム
    /// </summary>
    private Label labelOperator;

    /// <summary>
    /// アイテム
    /// </summary>
    private TextBox textBoxToValue;

    /// <summary>
    /// アイテム
    /// </summary>
    private Label labelAND;

    /// <summary>
    /// アイテム
    /// </summary>
    private TextBox textBoxFromValue;

    /// <summary>
    /// アイテム
    /// </summary>
    private Label labelValue;

    /// <summary>
    /// アイテム
    /// </summary>
    private Label labelHighlight;

    /// <summary>
    /// アイテム
    /// </summary>
    private ComboBox comboBoxHighlight;

    /// <summary>
    /// フィルタの対象
    /// </summary>
    private FilteredGridModel _owner;

    /// <summary>
    /// FilterEditorFormクラスのコンストラクタ
    /// </summary>
    public FilterEditorForm()
    {
        // InitializeComponent builds the controls and wires Load, both toolbar buttons and the
        // operator combo's SelectedIndexChanged to handlers in this class.
        this.InitializeComponent();
    }

    #region プロパティ

    /// <summary>
    /// フィルタの対象を取得します。
    /// </summary>
    public FilteredGridModel GetOwner()
    {
        return this._owner;
    }

    /// <summary>
    /// フィルタの対象を設定します。
    /// </summary>
    public void SetOwner(FilteredGridModel owner)
    {
        // The owner is dereferenced during loading, validation and ItemSearchHandle, so it must be
        // non-null before ShowDialog and stay set while the form is open.
        this._owner = owner;
    }

    #endregion

    /// <summary>
    /// アイテムのダイアログ起動時
    /// </summary>
    /// <param name="sender">例外を発生したオブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void FilterEditorForm_Load(object sender, EventArgs e)
    {
        // Loading waits for Load because the constructor does not set the owner; SetOwner is
        // called separately after construction.
        this.LoadFilter();
    }

    /// <summary>
    /// 現在のフィルタ条件を画面に表示
    /// </summary>
    private void LoadFilter()
    {
        // Set first so that assigning SelectedIndex on the operator combo below does not run
        // ValueChanged partway through loading.
        this._isLoadInitializing = true;

        // 選択可能なフィルタ抽出条件属性名をコンボボックスに全て表示
        this.comboBoxField.DisplayMember = StringTable.bct(1604409386);
        foreach (ColumnDefinition column in this.GetOwner().GetColumns())
        {
            // 選択可能なフィルタ抽出条件を追加
            this.comboBoxField.Items.Add(column);
        }

        // 開いた画面で選択中のフィルタ抽出条件属性名を探す
        ColumnDefinition columnFound = this.GetOwner().GetColumns().Find(this.ItemSearchHandle);

        // フィルタ抽出条件属性名のコンボボックスの初期位置
        int index = 0;

        // 見つからない場合は、位置を最初にして設定
        if (columnFound != null)
        {
            // フィルタ抽出条件属性名で探したindexを取得
            index = this.comboBoxField.Items.IndexOf(columnFound);

            // indexがマイナスの場合は、0に設定
            if (index < 0)
            {
                index = 0;
            }
        }

        // The owner's column list must not be empty: with no items, index 0 is out of range and
        // this assignment throws.
        this.comboBoxField.SelectedIndex = index;
        // The FilterOperator value is used directly as a combo position, so enum order must match
        // the eight operator items added in InitializeComponent. The same holds below for
        // HighlightKind and the five highlight items.
        this.comboBoxOperator.SelectedIndex = (int)this.GetOwner().GetFilterOperator();
        this.textBoxFromValue.Text = this.GetOwner().GetFilterValue();
        this.textBoxToValue.Text = this.GetOwner().GetFilterValueTo();
        // For Boolean columns, the stored value is swapped for display text. A stored value equal
        // to table string 1604400271 shows one text; anything else, empty included, shows the
        // other. UpdateProperty maps typed text back to a stored form.
        if (((ColumnDefinition)this.comboBoxField.SelectedItem).FieldType == ColumnType.Boolean)
        {
            if (this.GetOwner().GetFilterValue() == StringTable.bct(1604400271))
            {
                this.textBoxFromValue.Text = StringTable.bct(1604409823);
            }
            else
            {
                this.textBoxFromValue.Text = StringTable.bct(1604409801);
            }
        }

        this.comboBoxHighlight.SelectedIndex = (int)this.GetOwner().GetHighlightKind();
        // Called directly because the change event was muted above; it shows or hides the second
        // value box for the loaded operator.
        this.ValueChanged();
        this._isLoadInitializing = false;
    }

    /// <summary>
    /// 入力値を確認して、フィルタ条件を保存
    /// </summary>
    /// <returns>保存できたかどうか</returns>
    private bool UpdateProperty()
    {
        // Checks run in a fixed order and stop at the first failure, each showing its own info
        // message. The owner is changed only after all of them pass, so rejected input leaves it
        // untouched.
        bool result = false;
        ColumnType fieldType = ((ColumnDefinition)this.comboBoxField.SelectedItem).FieldType;
        // Because && binds tighter than ||, an empty first value is allowed for Text with any
        // operator, and for Date only with Equal or NotEqual. For example, Integer with an empty
        // box is refused here, and so is Date with Between.
        bool allowsEmpty = fieldType == ColumnType.Text
            || fieldType == ColumnType.Date && (this.comboBoxOperator.SelectedIndex == (int)FilterOperator.Equal || this.comboBoxOperator.SelectedIndex == (int)FilterOperator.NotEqual);
        if (!allowsEmpty && string.IsNullOrEmpty(this.textBoxFromValue.Text))
        {
            this.GetOwner().GetSession().ShowInfoMessage(StringTable.bct(1604409792));
            return result;
        }

        // Between needs both boxes filled, whatever the column type.
        bool isBetween = this.comboBoxOperator.SelectedIndex == (int)FilterOperator.Between;
        if (isBetween)
        {
            if (string.IsNullOrEmpty(this.textBoxFromValue.Text) || string.IsNullOrEmpty(this.textBoxToValue.Text))
            {
                this.GetOwner().GetSession().ShowInfoMessage(StringTable.bct(1604409833));
                return result;
            }
        }

        // Contains is checked separately below, so it passes this switch for Text but is still
        // refused for Boolean.
        if (fieldType == ColumnType.Text || fieldType == ColumnType.Boolean)
        {
            switch ((FilterOperator)this.comboBoxOperator.SelectedIndex)
            {
                case FilterOperator.GreaterThan:
                case FilterOperator.LessThan:
                case FilterOperator.GreaterOrEqual:
                case FilterOperator.LessOrEqual:
                case FilterOperator.Between:
                    this.GetOwner().GetSession().ShowInfoMessage(StringTable.bct(1604409734));
                    return result;
            }
        }

        if (this.comboBoxOperator.SelectedIndex == (int)FilterOperator.Contains && fieldType != ColumnType.Text)
        {
            this.GetOwner().GetSession().ShowInfoMessage(StringTable.bct(1604409985));
            return result;
        }

        string fromValue = this.textBoxFromValue.Text;
        string toValue = this.textBoxToValue.Text;
        // Text columns skip parsing and keep their values as typed. Boolean input is converted
        // into a stored form, while Date, Decimal and Integer values are only checked, not
        // converted.
        switch (fieldType)
        {
            case ColumnType.Boolean:
                // IsValidBoolean has already shown its message on failure. Empty Boolean input
                // cannot reach here, because the empty check above refused it.
                if (!this.IsValidBoolean(fromValue))
                {
                    return result;
                }
                // Uses the same normalization as IsValidBoolean. A match with table string
                // 1604410328 stores 1604400271, and the other accepted form stores 1604400171.
                if (fromValue.ToLower().Replace(StringTable.bct(1604393140), string.Empty) == StringTable.bct(1604410328))
                {
                    fromValue = StringTable.bct(1604400271);
                }
                else
                {
                    fromValue = StringTable.bct(1604400171);
                }
                break;
            case ColumnType.Date:
                // Empty input passes IsValidDate; given the empty check above, it reaches here
                // only for Equal or NotEqual.
                if (!this.IsValidDate(fromValue))
                {
                    return result;
                }
                // The second value is parsed only for Between; for other operators it is saved as
                // typed, even though its box is hidden.
                if (isBetween && !this.IsValidDate(toValue))
                {
                    return result;
                }
                break;
            case ColumnType.Decimal:
                if (!this.IsValidDecimal(fromValue))
                {
                    return result;
                }
                if (isBetween && !this.IsValidDecimal(toValue))
                {
                    return result;
                }
                break;
            case ColumnType.Integer:
                if (!this.IsValidInteger(fromValue))
                {
                    return result;
                }
                if (isBetween && !this.IsValidInteger(toValue))
                {
                    return result;
                }
                break;
        }

        this.GetOwner().SetColumnName(((ColumnDefinition)this.comboBoxField.SelectedItem).FieldName);
        this.GetOwner().SetFilterOperator((FilterOperator)this.comboBoxOperator.SelectedIndex);
        this.GetOwner().SetFilterValue(fromValue);
        this.GetOwner().SetFilterValueTo(toValue);
        this.GetOwner().SetHighlightKind((HighlightKind)this.comboBoxHighlight.SelectedIndex);
        // When saving fails, the new values have already been set on the owner. The message shown
        // is the owner's GetSelectedCaption text, and the dialog stays open.
        if (!this.GetOwner().SaveSettings())
        {
            this.GetOwner().GetSession().ShowErrorMessage(this.GetOwner().GetSelectedCaption());
            return result;
        }

        result = true;
        return result;
    }

    /// <summary>
    /// 真偽値として入力できる値かどうか
    /// </summary>
    /// <param name="value">入力値</param>
    /// <returns>正しい値かどうか</returns>
    private bool IsValidBoolean(string value)
    {
        bool isValid = false;
        // Lowercases with the current culture and removes every occurrence of table string
        // 1604393140. Exactly two normalized forms are accepted; any other input, empty included,
        // shows a message and returns false.
        string normalized = value.ToLower().Replace(StringTable.bct(1604393140), string.Empty);
        if (normalized == StringTable.bct(1604410328) || normalized == StringTable.bct(1604410322))
        {
            isValid = true;
        }
        else
        {
            this.GetOwner().GetSession().ShowInfoMessage(StringTable.bct(1604410317));
        }
        return isValid;
    }

    /// <summary>
    /// 日付として入力できる値かどうか
    /// </summary>
    /// <param name="value">入力値</param>
    /// <returns>正しい値かどうか</returns>
    private bool IsValidDate(string value)
    {
        bool isValid = false;
        // Empty or null counts as valid, so Date filters with Equal or NotEqual can compare
        // against an empty value.
        if (string.IsNullOrEmpty(value))
        {
            isValid = true;
            return isValid;
        }

        DateTime parsed;
        // DateTime.TryParse reads the text with the current culture, so accepted formats follow
        // the user's regional settings.
        if (!DateTime.TryParse(value, out parsed))
        {
            this.GetOwner().GetSession().ShowInfoMessage(string.Format(StringTable.bct(1604410162), value));
            return isValid;
        }

        isValid = true;
        return isValid;
    }

    /// <summary>
    /// 整数として入力できる値かどうか
    /// </summary>
    /// <param name="value">入力値</param>
    /// <returns>正しい値かどうか</returns>
    private bool IsValidInteger(string value)
    {
        bool isValid = false;
        int parsed;
        // int.TryParse rejects empty text, fractions such as "1.5" and numbers outside the Int32
        // range. The message is formatted with the rejected text.
        if (!int.TryParse(value, out parsed))
        {
            this.GetOwner().GetSession().ShowInfoMessage(string.Format(StringTable.bct(1604410455), value));
            return isValid;
        }

        isValid = true;
        return isValid;
    }

    /// <summary>
    /// 数値として入力できる値かどうか
    /// </summary>
    /// <param name="value">入力値</param>
    /// <returns>正しい値かどうか</returns>
    private bool IsValidDecimal(string value)
    {
        bool isValid = false;
        decimal parsed;
        // decimal.TryParse uses the current culture's number format, so the decimal separator
        // depends on regional settings; empty text fails.
        if (!decimal.TryParse(value, out parsed))
        {
            this.GetOwner().GetSession().ShowInfoMessage(string.Format(StringTable.bct(1604410850), value));
            return isValid;
        }

        isValid = true;
        return isValid;
    }

    /// <summary>
    /// アイテムのキャンセルボタン(タスクボタン)押下時
    /// </summary>
    /// <param name="sender">例外を発生したオブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void StripCancel_Click(object sender, EventArgs e)
    {
        this.CancelDialog();
    }

    /// <summary>
    /// キャンセルボタン押下
    /// </summary>
    private void CancelDialog()
    {
        // Setting DialogResult on a modal form closes it; nothing is written to the owner.
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// アイテムのOKボタン(タスクボタン)押下
    /// </summary>
    /// <param name="sender">例外を発生したオブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void StripOk_Click(object sender, EventArgs e)
    {
        this.ConfirmDialog();
    }

    /// <summary>
    /// OKボタン押下
    /// </summary>
    private void ConfirmDialog()
    {
        // focusが外れない場合があるので
        this.toolStrip1.Select();

        // 入力エラーでなければ、OKで終了
        if (this.UpdateProperty())
        {
            // Only input that is fully checked and saved closes the dialog. On any failure the
            // form stays open with the user's input intact.
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 条件式に応じて、範囲の入力欄と見出しを切り替え
    /// </summary>
    private void ValueChanged()
    {
        // Compares the combo index with the enum value, relying on the same order mapping as
        // LoadFilter.
        bool isVisible = (this.comboBoxOperator.SelectedIndex == (int)FilterOperator.Between);

        this.textBoxToValue.Visible = isVisible;
        // labelAND gets its text every time and is visible only together with the second box.
        // labelValue switches between two table strings for a range versus a single value.
        this.labelAND.Text = StringTable.bct(1604410631);
        this.labelAND.Visible = isVisible;
        this.labelValue.Text = isVisible ? StringTable.bct(1604410660) : StringTable.bct(1604410678);
    }

    /// <summary>
    /// 条件式の変更時
    /// </summary>
    /// <param name="sender">オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    private void Value_Changed(object sender, EventArgs e)
    {
        // Skipped during LoadFilter, which calls ValueChanged once itself after all fields are
        // set.
        if (!this._isLoadInitializing)
        {
            this.ValueChanged();
        }
    }

    /// <summary>
    /// アイテムのダイアログ終了時に、つかっているリソースをクリアしていく
    /// </summary>
    /// <param name="disposing">コンポーネントを使用しているかどうか</param>
    protected override void Dispose(bool disposing)
    {
        // The designer container is released only on an explicit Dispose, not from a finalizer;
        // base.Dispose then disposes the form and its child controls.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// 画面の部品の作成
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterEditorForm));
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.toolStripButtonOK = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.labelHighlight = new System.Windows.Forms.Label();
        this.comboBoxHighlight = new System.Windows.Forms.ComboBox();
        this.textBoxToValue = new System.Windows.Forms.TextBox();
        this.labelAND = new System.Windows.Forms.Label();
        this.textBoxFromValue = new System.Windows.Forms.TextBox();
        this.labelValue = new System.Windows.Forms.Label();
        this.comboBoxOperator = new System.Windows.Forms.ComboBox();
        this.labelOperator = new System.Windows.Forms.Label();
        this.labelField = new System.Windows.Forms.Label();
        this.comboBoxField = new System.Windows.Forms.ComboBox();
        this.toolStrip1.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip1
        // 
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripButtonOK,
        this.toolStripButtonCancel});
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = StringTable.bct(1604392499);
        this.toolStrip1.ShowItemToolTips = false;
        this.toolStrip1.Size = new System.Drawing.Size(556, 25);
        this.toolStrip1.TabIndex = 3;
        // 
        // toolStripButtonOK
        // 
        this.toolStripButtonOK.AutoToolTip = false;
        this.toolStripButtonOK.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.bct(1604402954))));
        this.toolStripButtonOK.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonOK.Name = StringTable.bct(1604403004);
        this.toolStripButtonOK.Size = new System.Drawing.Size(57, 22);
        this.toolStripButtonOK.Text = StringTable.bct(1604411095);
        this.toolStripButtonOK.Click += new System.EventHandler(this.StripOk_Click);
        // 
        // toolStripButtonCancel
        // 
        this.toolStripButtonCancel.AutoToolTip = false;
        this.toolStripButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.bct(1604392744))));
        this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.toolStripButtonCancel.Name = StringTable.bct(1604389086);
        this.toolStripButtonCancel.Size = new System.Drawing.Size(62, 22);
        this.toolStripButtonCancel.Text = StringTable.bct(1604399303);
        this.toolStripButtonCancel.Click += new System.EventHandler(this.StripCancel_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.labelHighlight);
        this.groupBox1.Controls.Add(this.comboBoxHighlight);
        this.groupBox1.Controls.Add(this.textBoxToValue);
        this.groupBox1.Controls.Add(this.labelAND);
        this.groupBox1.Controls.Add(this.textBoxFromValue);
        this.groupBox1.Controls.Add(this.labelValue);
        this.groupBox1.Controls.Add(this.comboBoxOperator);
        this.groupBox1.Controls.Add(this.labelOperator);
        this.groupBox1.Controls.Add(this.labelField);
        this.groupBox1.Controls.Add(this.comboBoxField);
        this.groupBox1.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F, System.Drawing.FontStyle.Bold);
        this.groupBox1.Location = new System.Drawing.Point(12, 32);
        this.groupBox1.Name = StringTable.bct(1604411128);
        this.groupBox1.Size = new System.Drawing.Size(532, 123);
        this.groupBox1.TabIndex = 15;
        this.groupBox1.TabStop = false;
        // 
        // labelHighlight
        // 
        this.labelHighlight.AutoSize = true;
        this.labelHighlight.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.labelHighlight.Location = new System.Drawing.Point(13, 64);
        this.labelHighlight.Name = StringTable.bct(1604388999);
        this.labelHighlight.Size = new System.Drawing.Size(36, 15);
        this.labelHighlight.TabIndex = 9;
        this.labelHighlight.Text = StringTable.bct(1604411126);
        // 
        // comboBoxHighlight
        // 
        this.comboBoxHighlight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxHighlight.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.comboBoxHighlight.FormattingEnabled = true;
        this.comboBoxHighlight.Items.AddRange(new object[] {
        StringTable.bct(1604411106),
        StringTable.bct(1604411038),
        StringTable.bct(1604411013),
        StringTable.bct(1604411056),
        StringTable.bct(1604411054)});
        this.comboBoxHighlight.Location = new System.Drawing.Point(13, 82);
        this.comboBoxHighlight.Name = StringTable.bct(1604410961);
        this.comboBoxHighlight.Size = new System.Drawing.Size(205, 23);
        this.comboBoxHighlight.TabIndex = 8;
        // 
        // textBoxToValue
        // 
        this.textBoxToValue.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.textBoxToValue.Location = new System.Drawing.Point(385, 82);
        this.textBoxToValue.Name = StringTable.bct(1604410946);
        this.textBoxToValue.Size = new System.Drawing.Size(134, 23);
        this.textBoxToValue.TabIndex = 7;
        // 
        // labelAND
        // 
        this.labelAND.AutoSize = true;
        this.labelAND.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.labelAND.Location = new System.Drawing.Point(385, 64);
        this.labelAND.Name = StringTable.bct(1604410995);
        this.labelAND.Size = new System.Drawing.Size(15, 15);
        this.labelAND.TabIndex = 6;
        this.labelAND.Text = StringTable.bct(1604393004);
        // 
        // textBoxFromValue
        // 
        this.textBoxFromValue.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.textBoxFromValue.Location = new System.Drawing.Point(385, 34);
        this.textBoxFromValue.Name = StringTable.bct(1604410904);
        this.textBoxFromValue.Size = new System.Drawing.Size(134, 23);
        this.textBoxFromValue.TabIndex = 5;
        // 
        // labelValue
        // 
        this.labelValue.AutoSize = true;
        this.labelValue.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.labelValue.Location = new System.Drawing.Point(385, 16);
        this.labelValue.Name = StringTable.bct(1604410889);
        this.labelValue.Size = new System.Drawing.Size(15, 15);
        this.labelValue.TabIndex = 4;
        this.labelValue.Text = StringTable.bct(1604393004);
        // 
        // comboBoxOperator
        // 
        this.comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxOperator.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.comboBoxOperator.FormattingEnabled = true;
        this.comboBoxOperator.Items.AddRange(new object[] {
        StringTable.bct(1604410942),
        StringTable.bct(1604410927),
        StringTable.bct(1604411358),
        StringTable.bct(1604411391),
        StringTable.bct(1604411292),
        StringTable.bct(1604411225),
        StringTable.bct(1604411234),
        StringTable.bct(1604411144)});
        this.comboBoxOperator.Location = new System.Drawing.Point(224, 34);
        this.comboBoxOperator.Name = StringTable.bct(1604411193);
        this.comboBoxOperator.Size = new System.Drawing.Size(155, 23);
        this.comboBoxOperator.TabIndex = 3;
        this.comboBoxOperator.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
        // 
        // labelOperator
        // 
        this.labelOperator.AutoSize = true;
        this.labelOperator.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.labelOperator.Location = new System.Drawing.Point(224, 16);
        this.labelOperator.Name = StringTable.bct(1604411183);
        this.labelOperator.Size = new System.Drawing.Size(54, 15);
        this.labelOperator.TabIndex = 2;
        this.labelOperator.Text = StringTable.bct(1604407498);
        // 
        // labelField
        // 
        this.labelField.AutoSize = true;
        this.labelField.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.labelField.Location = new System.Drawing.Point(13, 16);
        this.labelField.Name = StringTable.bct(1604407547);
        this.labelField.Size = new System.Drawing.Size(83, 15);
        this.labelField.TabIndex = 1;
        this.labelField.Text = StringTable.bct(1604407525);
        // 
        // comboBoxField
        // 
        this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxField.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.comboBoxField.FormattingEnabled = true;
        this.comboBoxField.Location = new System.Drawing.Point(13, 34);
        this.comboBoxField.Name = StringTable.bct(1604407433);
        this.comboBoxField.Size = new System.Drawing.Size(205, 23);
        this.comboBoxField.TabIndex = 0;
        // 
        // FilterEditorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(556, 166);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.toolStrip1);
        this.Font = new System.Drawing.Font(StringTable.bct(1604393181), 9F);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.bct(1604390604))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.bct(1604407482);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.bct(1604407459);
        this.Load += new System.EventHandler(this.FilterEditorForm_Load);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// 現在のフィルタ条件の列かどうか
    /// </summary>
    /// <param name="column">列の定義</param>
    /// <returns>現在のフィルタ条件の列かどうか</returns>
    private bool ItemSearchHandle(ColumnDefinition column)
    {
        // Serves as the Find predicate in LoadFilter. Field names are compared with an exact,
        // case-sensitive string test, so the first column whose FieldName equals the owner's
        // current column name is the one selected.
        string targetField = column.FieldName;

        bool isTarget = (targetField == this.GetOwner().GetColumnName());

        return isTarget;
    }
}
