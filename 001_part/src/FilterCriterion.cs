/// <summary>
/// One criterion of a FilterManager filter: a column, its value type and the values it is matched against.
/// </summary>
internal sealed class FilterCriterion {

    private bool enabled;
    
    private string columnName;
    
    private EntryMeta valueType;
    
    private string value;
    
    private bool partialMatch;
    
    private decimal valueFrom;
    
    private decimal valueTo;
    
    private System.DateTime dateFrom;
    
    private System.DateTime dateTo;
    
    private string values;
    
    private bool valuesNotIn;
    
    private bool negate;
    
    public bool GetEnabled() {
        return this.enabled;
    }
    
    public void SetEnabled(bool value) {
        this.enabled = value;
    }
    
    public string GetColumnName() {
        return this.columnName;
    }
    
    public void SetColumnName(string value) {
        this.columnName = value;
    }
    
    public EntryMeta GetValueType() {
        return this.valueType;
    }
    
    public void SetValueType(EntryMeta value) {
        this.valueType = value;
    }
    
    public string GetValue() {
        return this.value;
    }
    
    public void SetValue(string value) {
        this.value = value;
    }
    
    public bool GetPartialMatch() {
        return this.partialMatch;
    }
    
    public void SetPartialMatch(bool value) {
        this.partialMatch = value;
    }
    
    public decimal GetValueFrom() {
        return this.valueFrom;
    }
    
    public void SetValueFrom(decimal value) {
        this.valueFrom = value;
    }
    
    public decimal GetValueTo() {
        return this.valueTo;
    }
    
    public void SetValueTo(decimal value) {
        this.valueTo = value;
    }
    
    public System.DateTime GetDateFrom() {
        return this.dateFrom;
    }
    
    public void SetDateFrom(System.DateTime value) {
        this.dateFrom = value;
    }
    
    public System.DateTime GetDateTo() {
        return this.dateTo;
    }
    
    public void SetDateTo(System.DateTime value) {
        this.dateTo = value;
    }
    
    public string GetValues() {
        return this.values;
    }
    
    public void SetValues(string value) {
        this.values = value;
    }
    
    public bool GetValuesNotIn() {
        return this.valuesNotIn;
    }
    
    public void SetValuesNotIn(bool value) {
        this.valuesNotIn = value;
    }
    
    public bool GetNegate() {
        return this.negate;
    }
    
    public void SetNegate(bool value) {
        this.negate = value;
    }
}
