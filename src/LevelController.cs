using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Advances to the next level once every enemy and boss in the scene is destroyed.
/// </summary>
public class LevelController : MonoBehaviour
{
    private Enemy[] _enemies;
    private Boss[] _bosses;
    private Bird[] _bird;

    /// <summary>
    /// Static so the level counter survives scene loads; it goes back to 0 whenever "Level0",
    /// loaded from Play, starts.
    /// </summary>
    static private int _nextLevelIndex;
    static private float _elapsedTime;

    void OnStart()
    {
    }

    void OnEnable()
    {
        _enemies = FindObjectsOfType<Enemy>();
        _bosses = FindObjectsOfType<Boss>();
        _bird = FindObjectsOfType<Bird>();
        if(SceneManager.GetActiveScene().name == "Level0")
        {
            _nextLevelIndex = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Enemy enemy in _enemies)
        {
            // Destroyed Unity objects compare equal to null, so any survivor blocks progression.
            if(enemy != null)
            {
                return;
            }
        }
        foreach (Boss boss in _bosses)
        {
            if(boss != null)
            {
                return;
            }
        }

        Debug.Log("You killed all enemies");
        // Waits until the bird has rested over 0.5 s.
        if(_bird[0].GetTimeSittingAround() > 0.5 && _nextLevelIndex <= 6)
        {
            _nextLevelIndex++;
            string nextLevel = "Level" + _nextLevelIndex;
            SoundManager.PlaySound("transition");
            SceneManager.LoadScene(nextLevel);
            // Runs after LoadScene, which takes effect at the end of the frame, so the laugh still
            // plays via the persistent SoundManager.
            if(nextLevel == "Level6"){
                SoundManager.PlaySound("evilLaugh");
            }
        }
        return;
    }
}
