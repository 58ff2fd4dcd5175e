/*
 * Base of every event argument that travels through the NotifyManager hub.
 */
public class NotifyArgs
{
}
