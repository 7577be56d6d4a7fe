/*
 * Tracks hits on the boss through its Eye. On the first frame the eye reports a hit, it lowers the
 * shared life count, swaps to the knocked-out animation and disables its collider. Half a second
 * later it loads the next scene in the order Level6, Level6-2, Level6-3, then Merci. It also plays
 * a sound on the bird's first contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss : MonoBehaviour
{
    [SerializeField] private Eye _eye;
    /// <summary>
    /// Static, so the count carries across scene loads; Update only ever lowers it.
    /// </summary>
    static int _bossLife = 3;
    private bool _hasBirdCollided;
    private bool _hasBossBeenHit ;
    private float _timeAfterBossHit;
    void Update()
    {
        if(_hasBossBeenHit == true)
        {
            _timeAfterBossHit += Time.deltaTime;
        }

        // The timer only runs once hit, so each stage waits 0.5 s before the next scene loads.
        if(_timeAfterBossHit > 0.5)
        {
                if(SceneManager.GetActiveScene().name == "Level6")
            {
                SceneManager.LoadScene("Level6-2");
            }

            if(SceneManager.GetActiveScene().name == "Level6-2")
            {
                SceneManager.LoadScene("Level6-3");
            }

             if(SceneManager.GetActiveScene().name == "Level6-3")
            {
                SceneManager.LoadScene("Merci");
            }
        }

        // The eye stays hit, so _hasBossBeenHit keeps this block to one run per hit.
        if(_eye.hasEyeBeenHit() == true && _hasBossBeenHit == false)
        {
            _bossLife -= 1;
            _hasBossBeenHit = true;
            GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Prefabs/Boss/KnockedOutBoss");
            GetComponent<PolygonCollider2D>().enabled=false;
        }
    }


    // Play sound if the bird collides the boss one time
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(_hasBirdCollided == false && collision.collider.GetComponent<Bird>() != null)
        {
            _hasBirdCollided = true;
            SoundManager.PlaySound("bonk");
        }
    }
}
