/*
 * The project's trace: hands a message or a caught exception to the engine's log.
 */
namespace Common
{
    public static class CommonTrace
    {
        public static void Log(object message)
        {
            UnityEngine.Debug.Log(message);
        }
    }
}
