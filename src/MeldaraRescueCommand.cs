/// <summary>
/// Calling Execute has no effect, since its body is empty.
/// </summary>
class MeldaraRescueCommand : Command
{
    public void Execute()
    { 
    }
}
