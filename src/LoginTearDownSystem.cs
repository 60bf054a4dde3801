/*
 * Entitas teardown system for the login feature, holding the contexts passed to it at
 * construction.
 */
using Entitas;

public class LoginTearDownSystem : ITearDownSystem
{
    Contexts _contexts;

    public LoginTearDownSystem(Contexts contexts)
    {
        this._contexts = contexts;
    }


    public void TearDown()
    {
    }
}
