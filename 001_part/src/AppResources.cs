/// <summary>
/// The host data a FilterManager filters; the name is the host table read.
/// </summary>
internal enum AppResources
{
    Zasoby
}
