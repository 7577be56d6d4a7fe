using UnityEngine;

/// <summary>
/// Marker type; Bird checks for it to play the landing sound.
/// </summary>
public class Ground : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
