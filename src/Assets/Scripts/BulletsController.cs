/*
 * Chooses which of six bullet types the player fires and shows the choice. The scroll wheel steps
 * the act_Bullet index up or down and wraps around the ends. Each frame, that index picks the
 * crosshair sprite and the shot sound. An icon on this object shows the newly chosen bullet until
 * activeTimer seconds pass or the next left click. Shoot reads the index through bulletType.
 */
using UnityEngine;

public class BulletsController : MonoBehaviour
{
    public Sprite[] bullets;
    public AudioClip[] sons;
    public Sprite[] crosshairs;
    public SpriteRenderer musse;
    public AudioClip toca;
    public Animator animat;
    private float scrollDelta;

    //Variables for Bullet Type Controller
    private static int act_Bullet;
    public int bulletType { get => act_Bullet; }

    //Bullet UI Icon
    private float timeStamp;
    public float activeTimer = 5f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void switchBullet()
    {
        if(scrollDelta > 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);

            // For example, index 5 plus one wraps to 0, and 0 minus one wraps to 5; bullets,
            // crosshairs and sons each need at least six entries.
            act_Bullet++;
            if (act_Bullet > 5)
            {
                act_Bullet = 0;
            }
            GetComponent<SpriteRenderer>().sprite = bullets[act_Bullet];

            GetComponent<SpriteRenderer>().color = Color.white;
            // Resetting the timer restarts how long the icon stays visible.
            timeStamp = 0;
        }

        if(scrollDelta < 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);

            act_Bullet--;
            if (act_Bullet < 0)
            {
                act_Bullet = 5;
            }
            GetComponent<SpriteRenderer>().sprite = bullets[act_Bullet];

            GetComponent<SpriteRenderer>().color = Color.white;
            timeStamp = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        musse.sprite = crosshairs[act_Bullet];
        GetComponent<AudioSource>().clip = sons[act_Bullet];
        // Each frame with scroll input schedules another delayed switch, and every switch uses the
        // latest scrollDelta, so a scroll that lasts several frames can step through several
        // types.
        if (Input.mouseScrollDelta != Vector2.zero)
        {
            scrollDelta = Input.mouseScrollDelta.y;
            Invoke("switchBullet", 0.3f);
        }

        // Hides the icon once it has been shown longer than activeTimer or on any left click.
        if (timeStamp > activeTimer || Input.GetMouseButtonDown(0))
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);

        timeStamp += Time.deltaTime;
    }
}
