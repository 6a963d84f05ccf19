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
            Vector2 direcao = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - (Vector2)transform.position;
            Vector2 direction = direcao / direcao.magnitude;
            Vector3 vrotation = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)) - transform.position;
            ehtiro.GetComponent<AudioSource>().Play();
            isShooting = true;
            Invoke("freeShoot", .5f);
            switch (controle.bulletType)
            {
                case 0:
                    GameObject objt = (GameObject)Instantiate(bullet, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt.GetComponent<Bullet>().direction = direction;
                    break;
                case 1:
                    GameObject objt2 = (GameObject)Instantiate(bullet2, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt2.GetComponent<Bullet2>().direction = direction;
                    break;
                case 2:
                    GameObject objt3 = (GameObject)Instantiate(bullet3, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt3.GetComponent<Bullet3>().direction = direction;
                    break;
                case 3:
                    GameObject objt4 = (GameObject)Instantiate(bullet4, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt4.GetComponent<Bullet4>().direction = direction;
                    break;
                case 4:
                    GameObject objt5 = (GameObject)Instantiate(bullet5, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt5.GetComponent<Bullet5>().direction = direction;
                    break;
                case 5:
                    GameObject objt6 = (GameObject)Instantiate(bullet6, transform.position, Quaternion.AngleAxis(Mathf.Atan2(-vrotation.y, -vrotation.x) * Mathf.Rad2Deg, Vector3.forward));
                    objt6.GetComponent<Bullet6>().direction = direction;
                    break;
            }
        }
    }

    private void freeShoot()
    {
        isShooting = false;
    }
}
