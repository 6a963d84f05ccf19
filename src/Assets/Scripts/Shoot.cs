/*
 * Fires the selected bullet type on a left click, at most one shot every half second. A click aims
 * from the player to the mouse and plays the shot sound. It then sets isShooting and schedules
 * freeShoot to clear it. Finally it spawns the prefab matching BulletsController.bulletType,
 * rotated toward the cursor, and gives that bullet its unit direction. Clicks during the cooldown
 * are ignored, not queued.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public GameObject bullet, bullet2, bullet3, bullet4, bullet5, bullet6;
    public AudioSource ehtiro;
    //Player can spam but is delayed 0.5 second
    private bool isShooting;
    public BulletsController controle;

    public void Update()
    {
        if (Input.GetMouseButtonDown(0) && !isShooting)
        {
            // Casting to Vector2 drops depth, and dividing by the magnitude gives unit length, so
            // bullet speed does not depend on how far away the click is.
            Vector2 direcao = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - (Vector2)transform.position;
            Vector2 direction = direcao / direcao.magnitude;
            // Atan2 of the negated vector points back from the cursor to the player; a cursor
            // straight to the right gives an angle of 180 degrees, or its equal −180.
            Vector3 vrotation = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)) - transform.position;
            ehtiro.Play();
            isShooting = true;
            Invoke("freeShoot", .5f);
            // Cases 0 to 5 match the wraparound range in BulletsController; each prefab must carry
            // the component its case sets.
            switch (controle.bulletType)
            {
                case 0:
                    Instantiate(bullet, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet>().direction = direction;
                    break;
                case 1:
                    Instantiate(bullet2, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet2>().direction = direction;
                    break;
                case 2:
                    Instantiate(bullet3, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet3>().direction = direction;
                    break;
                case 3:
                    Instantiate(bullet4, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet4>().direction = direction;
                    break;
                case 4:
                    Instantiate(bullet5, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet5>().direction = direction;
                    break;
                case 5:
                    Instantiate(bullet6, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward)).GetComponent<Bullet6>().direction = direction;
                    break;
            }
        }
    }

    private void freeShoot()
    {
        // Firing opens again 0.5 s after the last shot.
        isShooting = false;
    }
}
