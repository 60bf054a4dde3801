using Firebase.Auth;
using UnityEngine;
using Xunit;

// The project's own classes the jobs rest on.
public class OwnClassesTests
{
    // TokenView (Ludo scene, which has none) makes one on demand; the Dashboard's own, with its prefabs, replaces it.
    [Fact]
    public void SingletonMadeOnDemandGivesWayToTheOnePlacedInTheScene()
    {
        FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        var made = Singleton<ParticleManager>.Instance;
        Host.LoginAsGuest();

        var placed = Singleton<ParticleManager>.Instance;
        Assert.True(placed);
        Assert.False(made);
        Assert.Same(placed, Object.FindObjectOfType<ParticleManager>());
    }
}
