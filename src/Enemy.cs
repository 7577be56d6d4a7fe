/*
 * Destroys the enemy with a cloud burst and a death sound when the bird hits it, or when the first
 * contact's normal has a y below -0.5.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    private GameObject _cloudParticlePrefab;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.GetComponent<Bird>() != null)
        {
            Instantiate(_cloudParticlePrefab, transform.position, Quaternion.identity);
            SoundManager.PlaySound("death");
            Destroy(gameObject);
        }
        else if(collision.contacts[0].normal.y < -0.5)
        {
            Instantiate(_cloudParticlePrefab, transform.position, Quaternion.identity);
            SoundManager.PlaySound("death");
            Destroy(gameObject);
        }
    }
}
