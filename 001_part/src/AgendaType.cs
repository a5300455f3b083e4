/// <summary>
/// A user's access to one part of the agenda, as LoginChecker answers it from the user's rights.
/// </summary>
internal enum AgendaType
{
    None = 0,
    Granted = 1
}
