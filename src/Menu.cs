/*
 * Clicking swaps in the pressed button sprite, then loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    private void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Buttons/menu_hit");

        SceneManager.LoadScene("Menu");
    }
}
