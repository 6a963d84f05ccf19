/*
 * Creates the GameManager and AudioManager prefabs when their singleton instance is not yet set,
 * so a scene can start without either.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject soundManager;

    private void Awake()
    {
        if (GameManager.instance == null)
        {
            Instantiate(gameManager);
        }

        if (AudioManager.instance == null)
        {
            Instantiate(soundManager);
        }
    }
}
