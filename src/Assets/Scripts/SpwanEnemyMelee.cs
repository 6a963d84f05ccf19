using UnityEngine;

public class SpwanEnemyMelee : MonoBehaviour
{
    private float timeStamp, timeSpawn = 3;
    public GameObject player;
    public GameObject enemy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeStamp = timeStamp + Time.deltaTime;
        // Spawns every 3 s; resetting to zero discards any overshoot.
        if (timeStamp > timeSpawn)
        {
            // The spawned enemy gets the scene player, which the prefab cannot reference itself.
            Instantiate(enemy, new Vector3(0,7,-1), Quaternion.identity).GetComponent<AIMelee>().player = player;
            timeStamp = 0;
        }

    }
}
