/*
 * Bundles the login connection setup, destroy handling, SFSCommonSystem and login teardown systems
 * into one Entitas feature.
 */
using Entitas;

public class LoginSystems : Feature
{
    public LoginSystems(Contexts contexts)
    {
        Add(new InitializeLoginConnectionSystem(contexts));
        Add(new DestroySystem(contexts));
        Add(new SFSCommonSystem(contexts));
        Add(new LoginTearDownSystem(contexts));
    }

}
