/*
 * Clicking shows the pressed sprite, plays the transition sound and loads Level0, which
 * LevelController treats as the start of the level count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour
{
    SpriteRenderer spriteR;
    Sprite[] sprites;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Buttons/play_hit");
        SoundManager.PlaySound("transition");

        SceneManager.LoadScene("Level0");
    }
}
