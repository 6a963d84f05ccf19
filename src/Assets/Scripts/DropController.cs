/*
 * A pickup that adds a point when the player touches it and is destroyed by any trigger contact.
 */
using UnityEngine;

public class DropController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            GameManager.instance.getDrop();
        }
        Destroy(gameObject);
    }
}
