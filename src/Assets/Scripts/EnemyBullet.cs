/*
 * An enemy projectile moving along its direction at speed units per second. Touching the Player
 * costs one half heart through GameManager, and any trigger contact destroys it.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public Vector2 direction;
    public float speed = 5;

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position +
            new Vector3(speed * direction.x * Time.deltaTime, speed * direction.y * Time.deltaTime, 0);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            GameManager.instance.dealDMG();
        }
        Destroy(gameObject);
    }
}
