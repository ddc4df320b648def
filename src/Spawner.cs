using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject[] enemies;

    // Time between enemies
    public float spawnTime = 5f; 
    public float spawnDelay = 3f; 
	
	/*Start spawner*/
	public void startSpawn(){
		// First spawn after spawnDelay, then every spawnTime. With 3 and 5 that is at 3, 8, 13 s.
		// Calling this again without stopSpawn stacks a second schedule.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
	}
	
	/*Stop spawner*/
	public void stopSpawn(){
		CancelInvoke("Spawn");
	}


    void Spawn()
    {
        //First randomise the spawning of enemies selecting one index

        int randNum = Random.Range(0, enemies.Length);

        //Create a new enemy selected from the previous var which contains the generated number between limits
        Instantiate(enemies[randNum], transform.position, transform.rotation);

		//Spawn the particles 
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particle in particles)
		{
			particle.Play();
		}



    }
}
