/// <summary>
/// The session's configuration slot (AgendaSession.Config); nothing in the add-on fills or reads it.
/// </summary>
internal sealed class AppConfig
{
}
