/*
 * A singleton that holds the player's health and score. Health counts half hearts, starting at 6.
 * Each dealDMG call removes one half heart, freezes the game by setting the time scale to 0 at
 * zero or below, and redraws three heart sprites. getDrop adds a point and writes the total to the
 * text. Awake also hides the system cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances destroy themselves, and nothing here
    /// keeps the object across scene loads.
    /// </summary>
    public static GameManager instance;
    private int points;
    public SpriteRenderer[] heart;
    public Sprite coreFull, coreHalf, coreEmpty;
    public Text pointsUI;

    //Player Core
    private int vida = 6; //3 hearts = 6 heart halves

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        Cursor.visible = false;
    }

    public void dealDMG(){
        // There is no lower bound, so further hits push vida below zero.
        vida--;
        if (vida <= 0)
            gameOver();

        // This runs after gameOver as well, so the hearts show empty at zero.
        updateVidaHUD();
    }

    private void gameOver()
    {
        Time.timeScale = 0;
    }

    public void getDrop()
    {
        points++;
        pointsUI.text = points.ToString();
    }

    private void updateVidaHUD()
    {
        // Each heart stands for two points: vida 3 shows full, half, empty. Values outside 0 to 6,
        // such as negatives, match no case and leave the sprites unchanged.
        switch (vida)
        {
            case 0:
                heart[0].sprite = coreEmpty;
                heart[1].sprite = coreEmpty;
                heart[2].sprite = coreEmpty;
                break;
            case 1:
                heart[0].sprite = coreHalf;
                heart[1].sprite = coreEmpty;
                heart[2].sprite = coreEmpty;
                break;
            case 2:
                heart[0].sprite = coreFull;
                heart[1].sprite = coreEmpty;
                heart[2].sprite = coreEmpty;
                break;
            case 3:
                heart[0].sprite = coreFull;
                heart[1].sprite = coreHalf;
                heart[2].sprite = coreEmpty;
                break;
            case 4:
                heart[0].sprite = coreFull;
                heart[1].sprite = coreFull;
                heart[2].sprite = coreEmpty;
                break;
            case 5:
                heart[0].sprite = coreFull;
                heart[1].sprite = coreFull;
                heart[2].sprite = coreHalf;
                break;
            case 6:
                heart[0].sprite = coreFull;
                heart[1].sprite = coreFull;
                heart[2].sprite = coreFull;
                break;

        }
    }
}
