/*
 * Exit ends the process with exit code 0; Minimize, Maximize and Move return without acting.
 */
namespace GaldeRel.Actor;

public class ApplicationActor : IApplicationActor {
    public ApplicationActor()
    {
    }
    
    public void Exit()
    {
        Environment.Exit(0);
    }

    public void Minimize()
    {
        return;
    }

    public void Maximize()
    {
        return;
    }

    public void Move(int x, int y)
    {
        return;
    }

}
