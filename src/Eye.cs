/*
 * Latches the bird's first hit, disables its own collider, plays a sound and reports the latch
 * through hasEyeBeenHit, which Boss polls each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Eye : MonoBehaviour
{
    private bool _hasBirdHitEye;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(_hasBirdHitEye == false && collision.collider.GetComponent<Bird>() != null)
        {
            _hasBirdHitEye = true;
            GetComponent<CircleCollider2D>().enabled = false;
            SoundManager.PlaySound("sploush");
        }
    }

    public bool hasEyeBeenHit()
    {
        return _hasBirdHitEye;
    }
}
