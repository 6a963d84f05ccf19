/*
 * Moves the player with WASD at five units per second on each axis and sets one of four
 * directional animation flags. Each frame it first clears all flags, then moves for every held
 * key. One key then wins by priority in the order up, down, right, left, and on that key's axis
 * the mouse position decides the facing, so the player faces the cursor even when walking away
 * from it. With no key held, every flag stays false.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour
{
    private bool right,left, up, down;
    public Animator animat;

    // Update is called once per frame
    void Update()
    {
        animat.SetBool("Down", false);
        animat.SetBool("Left", false);
        animat.SetBool("Right", false);
        animat.SetBool("Up", false);
        // Clearing these each frame means a key released this frame no longer counts.
        left = up = down = right = false;

        if (Input.GetKey(KeyCode.A))
        {
            left = true;
            // Opposite keys cancel, so A with D gives no net movement; two perpendicular keys add
            // up, and a diagonal covers about 7.07 units per second.
            transform.position = transform.position + new Vector3(-5f * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey(KeyCode.W))
        {
            up = true;
            transform.position = transform.position + new Vector3(0, 5f * Time.deltaTime, 0);
        }

        if (Input.GetKey(KeyCode.S))
        {
            down = true;
            transform.position = transform.position + new Vector3(0, -5f * Time.deltaTime, 0);
        }

        if (Input.GetKey(KeyCode.D))
        {
            right = true;
            transform.position = transform.position + new Vector3(5f * Time.deltaTime, 0, 0);
        }

        // Only the first held key in this order picks the animation: W with D shows Up or Down,
        // never Right.
        if (up)
        {
            // Only the x and y of the converted mouse point are compared with the player.
            Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            if (mouseWorldPosition.y > transform.position.y)
                ativa("Up");
            else
                ativa("Down");
        }
        else if (down)
        {
            Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            if (mouseWorldPosition.y < transform.position.y)
                ativa("Down");
            else
                ativa("Up");
        }
        else if (right)
        {
            Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            if (mouseWorldPosition.x > transform.position.x)
                ativa("Right");
            else
                ativa("Left");
        }
        else if (left)
        {
            Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
            if (mouseWorldPosition.x < transform.position.x)
                ativa("Left");
            else
                ativa("Right");
        }
    }

    /// <summary>
    /// All four flags are cleared before the chosen one is set, so only one direction flag is true
    /// at a time.
    /// </summary>
    private void ativa(string s)
    {
        animat.SetBool("Down", false);
        animat.SetBool("Left", false);
        animat.SetBool("Right", false);
        animat.SetBool("Up", false);
        animat.SetBool(s, true);
    }

}
