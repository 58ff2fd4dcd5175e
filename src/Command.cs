/*
 * Base of the game's commands: each command runs one step of a job and raises its events through
 * the NotifyManager hub.
 */
public class Command : Notifier
{
}
