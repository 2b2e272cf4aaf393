/// <summary>
/// An inbox row: a news notification (PRNotification) shown in the PDA's inbox.
/// </summary>
public class InboxNotification : PRNotification
{
}
