using UnityEngine;

/// <summary>
/// Marker type; Bird finds these to tell whether anything is still moving.
/// </summary>
public class Crate : MonoBehaviour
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
