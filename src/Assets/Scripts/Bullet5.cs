/*
 * A player projectile moving along its unit direction at speed units per second that takes 200
 * from an Enemy's AIMelee health and plays slideBack on hit.
 */
using UnityEngine;

public class Bullet5 : MonoBehaviour
{
    public Vector2 direction;
    public float speed = 10;
    public int dmg = 200;

    public AudioSource slideBack;

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position +
            new Vector3(speed * direction.x * Time.deltaTime, speed * direction.y * Time.deltaTime, 0);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Enemy")
        {
            // The sound plays only on enemy hits.
            slideBack.Play();
            coll.GetComponent<AIMelee>().vida -= dmg;
        }
        // The bullet is destroyed on any trigger contact.
        Destroy(gameObject);
    }
}
