using UnityEngine;

/// <summary>
/// Makes short-lived splash particle systems at world positions; the last Awake becomes Instance.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {

	/// <summary>
    /// Singleton
    /// </summary>
    public static SpecialEffectsHelper Instance;

	/// <summary>
    /// Particle system to instantiate for an explosion effect.
    /// </summary>
    public ParticleSystem splashEffect;
  
	void Awake()
	{
	    // Register the singleton
	    if (Instance != null)
	    {
	        Debug.LogError("Multiple instances of SpecialEffectsHelper!");
	    }
	    Instance = this;
	}

	public void Splash(Vector2 position)
	{
	   // Explosion effect
	   Vector3 position3 = new Vector3(position.x, position.y, 0);
	   instantiate(splashEffect, position3);
	}

	ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
	{
	    ParticleSystem newParticleSystem = Instantiate(
	        prefab,
	        position,
	        Quaternion.identity
	    );
	
	    // Make sure it will be destroyed
	    Destroy(newParticleSystem.gameObject,newParticleSystem.startLifetime);
	
	    return newParticleSystem;
	}
}
