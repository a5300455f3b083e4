/// <summary>
/// Which summaries a row feeds: document rows, item rows, or the centre/job/activity summaries of a
/// document without items.
/// </summary>
internal enum SummaryMode
{
    Documents,
    Items,
    DocumentCenters
}
