/*
 * Controls six Spawner objects, three named Drop and three named DropFb, switching them on and off
 * together, and clears the tagged objects left in the scene. Start finds each object by name,
 * keeps its Spawner, then deactivates it, so nothing spawns until startSpawner runs. stopSpawner
 * and restartSpawner deactivate each object along with its stopSpawn call, and destroyBalls
 * removes objects already in the scene.
 */
using UnityEngine;

public class DropManager : MonoBehaviour
{
    /// <summary>
    /// Scene objects holding the spawners, kept so they can be reactivated, since GameObject.Find
    /// cannot locate inactive objects.
    /// </summary>
    private GameObject Drop1Object, Drop2Object, Drop3Object, DropFb1Object, DropFb2Object, DropFb3Object;
    private Spawner mDrop1, mDrop2, mDrop3, mDropFb1, mDropFb2, mDropFb3;
    /// <summary>
    /// Refilled on every destroyBalls call; only the latest search results are held.
    /// </summary>
    private GameObject[] mSpawnedBalls, mSpawnedFireBalls;
    
    // Use this for initialization
    void Start()
    {
        
        Drop1Object = GameObject.Find("Drop1");
        if (Drop1Object != null)
        {
            mDrop1 = Drop1Object.GetComponent<Spawner>();
        }
        // Deactivation sits outside the null check, so a Drop1 object must be present in the scene
        // when Start runs; the same holds for the five below.
        Drop1Object.SetActive(false);
        
        Drop2Object = GameObject.Find("Drop2");
        if (Drop2Object != null)
        {
            mDrop2 = Drop2Object.GetComponent<Spawner>();
        }
        Drop2Object.SetActive(false);
        
        Drop3Object = GameObject.Find("Drop3");
        if (Drop3Object != null)
        {
            mDrop3 = Drop3Object.GetComponent<Spawner>();
        }
        Drop3Object.SetActive(false);
        
        
        DropFb1Object = GameObject.Find("DropFb1");
        if (DropFb1Object != null)
        {
            mDropFb1 = DropFb1Object.GetComponent<Spawner>();
        }
        DropFb1Object.SetActive(false);
        
        DropFb2Object = GameObject.Find("DropFb2");
        if (DropFb2Object != null)
        {
            mDropFb2 = DropFb2Object.GetComponent<Spawner>();
        }
        DropFb2Object.SetActive(false);
        
        DropFb3Object = GameObject.Find("DropFb3");
        if (DropFb3Object != null)
        {
            mDropFb3 = DropFb3Object.GetComponent<Spawner>();
        }
        DropFb3Object.SetActive(false);
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    
    
    /// <summary>
    /// Each object is activated before its Spawner's startSpawn is called, in the same fixed order
    /// for all six.
    /// </summary>
    public void startSpawner()
    {
        Drop1Object.SetActive(true);
        mDrop1.startSpawn();
        
        Drop2Object.SetActive(true);
        mDrop2.startSpawn();
        
        Drop3Object.SetActive(true);
        mDrop3.startSpawn();
        
        DropFb1Object.SetActive(true);
        mDropFb1.startSpawn();
        
        DropFb2Object.SetActive(true);
        mDropFb2.startSpawn();
        
        DropFb3Object.SetActive(true);
        mDropFb3.startSpawn();
    }
    
    public void stopSpawner()
    {	
        Drop1Object.SetActive(false);
        mDrop1.stopSpawn();
        
        Drop2Object.SetActive(false);
        mDrop2.stopSpawn();
        
        Drop3Object.SetActive(false);
        mDrop3.stopSpawn();
        
        DropFb1Object.SetActive(false);
        mDropFb1.stopSpawn();
        
        DropFb2Object.SetActive(false);
        mDropFb2.stopSpawn();
        
        DropFb3Object.SetActive(false);
        mDropFb3.stopSpawn();
    }
	
	/// <summary>
	/// Runs the full stop pass for all six before any start, so every spawner gets stopSpawn and
	/// then startSpawn.
	/// </summary>
	public void restartSpawner(){
		Drop1Object.SetActive(false);
        mDrop1.stopSpawn();
        
        Drop2Object.SetActive(false);
        mDrop2.stopSpawn();
        
        Drop3Object.SetActive(false);
        mDrop3.stopSpawn();
        
        DropFb1Object.SetActive(false);
        mDropFb1.stopSpawn();
        
        DropFb2Object.SetActive(false);
        mDropFb2.stopSpawn();
        
        DropFb3Object.SetActive(false);
        mDropFb3.stopSpawn();
        
        Drop1Object.SetActive(true);
        mDrop1.startSpawn();
        
        Drop2Object.SetActive(true);
        mDrop2.startSpawn();
        
        Drop3Object.SetActive(true);
        mDrop3.startSpawn();
        
        DropFb1Object.SetActive(true);
        mDropFb1.startSpawn();
        
        DropFb2Object.SetActive(true);
        mDropFb2.startSpawn();
        
        DropFb3Object.SetActive(true);
        mDropFb3.startSpawn();
	}
    
    public void destroyBalls()
    {		
		// FindGameObjectsWithTag returns only active objects, and an empty array when none carry
		// the tag, in which case the loop does nothing.
		mSpawnedBalls = GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject ball in mSpawnedBalls)
		{
			Destroy(ball);
		}
		
		// Enemy-tagged objects are cleared the same way; Death also removes these when they enter
		// its trigger.
		mSpawnedFireBalls = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject fireball in mSpawnedFireBalls)
		{
			Destroy(fireball);
		}
    }
}
