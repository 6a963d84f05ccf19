/*
 * Drives a melee enemy that walks toward the player every frame and flips its horizontal scale to
 * face them. Touching the player starts the attack animation, costs one point of health through
 * GameManager and pushes the player along a knockback that fades over the next frames. Health in
 * vida is lowered from outside by the bullet scripts. At zero or below, the enemy disables its
 * collider, plays the death animation, and after five seconds spawns the drop and destroys itself,
 * while vivo halts all further movement.
 */
using UnityEngine;

public class AIMelee : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Unit direction of the current knockback, from enemy to player, set on contact; it stays zero
    /// until the first contact.
    /// </summary>
    private Vector2 direcaoimp;
    public Animator animat;
    public GameObject drop;

    public int speed = 3;
    public float forca = 100;
    public int vida = 75;

    private bool vivo = true;

    // Update is called once per frame
    void Update()
    {
        if (!vivo)
            return;

        if (vida <= 0)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
            vivo = false;
            animat.SetBool("Death", true);
            Invoke("die", 5f);
            return;
        }

        Vector2 direcao = player.transform.position - transform.position;
        // Dividing by the magnitude gives a unit vector, so the enemy moves at speed units per
        // second at any distance.
        Vector2 vetor = direcao / direcao.magnitude;

        animat.SetBool("Mov", true);
        transform.position = transform.position + new Vector3(speed * vetor.x * Time.deltaTime, speed * vetor.y * Time.deltaTime, 0);

        if (forca > 0)
        {
            player.transform.position = player.transform.position + new Vector3(forca * direcaoimp.x * Time.deltaTime, forca * direcaoimp.y * Time.deltaTime, 0);

            // From 25, the strength falls to 19.25, 14.8 and so on, drops below 1 after 13 frames,
            // and is zeroed on the next frame.
            if (forca < 1) forca = 0;

            else forca *= .77f;
        }
        // The flag is cleared 0.2 s later, but Update sets it again on every frame while the enemy
        // lives.
        Invoke("stopMoving", .2f);
        if (player.transform.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            animat.SetBool("Mov", false);
            animat.SetBool("Attack", true);

            Vector2 direcao = player.transform.position - transform.position;
            direcaoimp = direcao / direcao.magnitude;
            // Every player contact resets the knockback to 25, even if an earlier push is still
            // fading.
            forca = 25;
            GameManager.instance.dealDMG();
        }
        // This is scheduled on every collision, not only on contact with the player.
        Invoke("stopAttack", .7f);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // A bullet hit starts death here only if health is already at zero or below; the bullet
        // scripts do the subtraction.
        if (coll.gameObject.tag == "Bullet" && vida <= 0)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
            vivo = false;
            animat.SetBool("Death", true);
            Invoke("die", 5f);
        }
    }

    void die()
    {
        Instantiate(drop, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    private void stopMoving()
    {
        animat.SetBool("Mov", false);
    }
    private void stopAttack()
    {
        animat.SetBool("Attack", false);
    }
}
