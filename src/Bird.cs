/*
 * Lets the player drag the bird away from its rest point, then on release flings it with a force
 * that scales with the drag and turns gravity on. Each frame it also checks enemies and crates for
 * motion. It reloads the current scene when the bird leaves the play area, or when the bird has
 * rested over 0.6 s with nothing else moving. GetTimeSittingAround exposes that rest time to other
 * code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bird : MonoBehaviour
{
    [SerializeField]
    private float _launchPower = 450;
    private Vector3 _initialPosition;
    private bool _birdWasLaunched;
    private float _timeSittingAround;
    private bool _someObjectMoving;
    private bool _hasBirdFallenDown;
    private Crate[] _crates;
    private Enemy[] _enemies;

    public float GetTimeSittingAround()
    {
        return _timeSittingAround;
    }

    private void Awake()
    {
        _initialPosition = transform.position;
        _crates = FindObjectsOfType<Crate>();
    }
    // Update is called once per frame
    private void Update()
    {
        // Enemies are looked up again each frame because Enemy destroys its own object on impact,
        // while crates are found once in Awake.
        _enemies = FindObjectsOfType<Enemy>();
        _someObjectMoving=false;
        foreach (Enemy enemy in _enemies)
        {
            if(enemy.GetComponent<Rigidbody2D>().velocity.magnitude > 0)
            {
                _someObjectMoving=true;
                break;
            }
        }
        foreach (Crate crate in _crates)
        {
            if(crate.GetComponent<Rigidbody2D>().velocity.magnitude > 0)
            {
                _someObjectMoving=true;
                break;
            }
        }

        // Check if level has been lost
        if (_birdWasLaunched == true)
        {
            // Rest time only builds up after launch, on frames where the bird's speed is 0.2 or
            // below, and is never reset, so slow moments add up over the whole flight.
            if(GetComponent<Rigidbody2D>().velocity.magnitude <= 0.2){
                _timeSittingAround += Time.deltaTime;
            }
        }

        // x above 30 or y above 25 counts as out of bounds; reloading the active scene restarts
        // the level.
        if (transform.position.x > 30 || transform.position.y > 25 || (_timeSittingAround > 0.6 && _someObjectMoving == false))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        } 
    }

    private void OnMouseDown()
    {
        if (_birdWasLaunched == true)
        {
            return;
        }
        GetComponent<SpriteRenderer>().color = Color.red;
    }

    private void OnMouseUp()
    {
        if (_birdWasLaunched == true)
        {
            return;
        }
        SoundManager.PlaySound("launch");
        GetComponent<SpriteRenderer>().color = Color.white;
        // The force points from the dragged spot back to the rest point: dragging 2 units left
        // gives (2, 0), times the default power of 450, which is 900 to the right.
        Vector2 directionToLaunch = _initialPosition - transform.position;
        GetComponent<Rigidbody2D>().AddForce(directionToLaunch * _launchPower);
        GetComponent<Rigidbody2D>().gravityScale = 1;
        _birdWasLaunched = true;

        GetComponent<LineRenderer>().enabled = false;
    }

    private void OnMouseDrag()
    {
        if (_birdWasLaunched == true)
        {
            return;
        }
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Only x and y are kept, so the bird sits at z = 0 rather than at the depth
        // ScreenToWorldPoint returns.
        transform.position = new Vector3(newPosition.x, newPosition.y);
        // The line runs from the rest point to the bird to show the pull.
        GetComponent<LineRenderer>().SetPosition(1,_initialPosition);  
        GetComponent<LineRenderer>().SetPosition(0,transform.position);       
    }

    // Play sound the first time the bird hits the ground
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(_hasBirdFallenDown == false && collision.collider.GetComponent<Ground>() != null)
        {
            SoundManager.PlaySound("hitGround");
            _hasBirdFallenDown = true;
        }
    }
}
