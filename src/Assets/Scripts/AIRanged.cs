/*
 * A ranged enemy that once per second measures its direction and distance to the player and fires
 * an EnemyBullet along that direction. Each frame it backs away while the last measured distance
 * is under 7. Player bullets lower its health by their dmg, and at zero or below it is destroyed.
 */
using UnityEngine;

public class AIRanged : MonoBehaviour
{
    public GameObject player;
    public GameObject bullet;
    private Vector2 direction;
    private float magnitude;

    public int speed = 2;

    private int vida = 30;

    // Start is called before the first frame update
    void Start()
    {
        // The first call runs at once, and then one runs every second.
        InvokeRepeating("updateREnemy", 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        // This uses the values cached by the last updateREnemy, so the retreat can lag the
        // player's movement by up to a second.
        if (magnitude < 7)
            transform.position = transform.position - new Vector3(speed * direction.x * Time.deltaTime, speed * direction.y * Time.deltaTime, 0);
    }

    private void updateREnemy()
    {
        Vector2 direcao = player.transform.position - transform.position;

        direction = direcao / direcao.magnitude;
        magnitude = direcao.magnitude;

        // The rotation uses the negated direction, the same way Shoot rotates the player's
        // bullets.
        Instantiate(bullet, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-direction.y, -direction.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<EnemyBullet>().direction = direction;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Bullet")
        {
            vida -= coll.gameObject.GetComponent<Bullet>().dmg;
            if(vida <= 0)
            {
                die();
            }
        }
    }

    void die()
    {
        Destroy(gameObject);
    }
}
