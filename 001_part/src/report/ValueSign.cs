/// <summary>
/// Sign of all period values of the summary chart.
/// </summary>
internal enum ValueSign
{
	Mixed,
	Positive,
	Negative
}
