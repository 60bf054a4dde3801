/*
 * Spawns particle effects under the manager: coin bursts steered toward a target, and star effects
 * at a point. While its system plays, each CoinsParticle rewrites its particle positions every
 * frame.
 */
using UnityEngine;

public class CoinsParticle : MonoBehaviour
{
    public ParticleSystem particleSystem;
    /// <summary>
    /// Only the first 1000 live particles are read and steered each frame.
    /// </summary>
    private ParticleSystem.Particle[] _particles = new ParticleSystem.Particle[1000];

    private Vector3 _target;
    
    public void Play(Vector3 start, Vector3 target, float rateOverTime = 15.0f)
    {
        _target = target;
        particleSystem.transform.position = start;

        var emission = particleSystem.emission;
        emission.rateOverTime = rateOverTime;
        particleSystem.Play();
    }

    public void Update()
    {
        if (!particleSystem.isPlaying)
        {
            return;
        }

        var count = particleSystem.GetParticles(_particles);
        var target = _target;

        for (var i = 0; i < count; i++)
        {
            // Moves each particle by its remaining distance divided by its remaining lifetime, so
            // it arrives as it expires. Example: 2 units away with 0.5 s left at 60 fps moves
            // 2/0.5/60 ≈ 0.067 units.
            _particles[i].position += (target - _particles[i].position) / _particles[i].remainingLifetime * Time.deltaTime;
        }
        
        particleSystem.SetParticles(_particles, count);
    }
}

public class ParticleManager : Singleton<ParticleManager>
{
    public CoinsParticle coinsParticlePrefab;
    public ParticleSystem starParticlePrefab;

    public void PlayCoinsMove(Vector3 start, Vector3 target, float rateOverTime = 15.0f)
    {
        var particle = Instantiate(coinsParticlePrefab, transform);
        particle.Play(start, target, rateOverTime);
    }

    public void PlayStar(Vector3 start)
    {
        var particle = Instantiate(starParticlePrefab, transform);
        particle.transform.position = start;
    }
}
