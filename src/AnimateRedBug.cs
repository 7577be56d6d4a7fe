using UnityEngine;

/// <summary>
/// Bounces the bug vertically between y = 3 and y = 6, keeping its starting x and z.
/// </summary>
public class AnimateRedBug : MonoBehaviour
{
    public float speed;
    private Vector3 _initialPosition;
    private Vector3 destination;
    private string _movingTowards = "up";

    // Start is called before the first frame update
    void Start()
    {
        _initialPosition = transform.position;
        SetDestination();
    }

    // Update is called once per frame
    void Update()
    {
        if (destination != transform.position)
        {
            IncrementPosition();
        }
        else
        {
            // Each call flips _movingTowards, so arriving at one end immediately targets the
            // other.
            SetDestination();
        }
    }

    // Increment the position of the bug towards the correct destination
    void IncrementPosition()
    {
        float step = speed * Time.deltaTime;
        Vector3 newPosition = Vector3.MoveTowards(transform.position, this.destination, step);
        transform.position = newPosition;
    }

    public void SetDestination()
    {
        // The first target is y = 3 even though the flag starts as "up"; the flag names the next
        // leg, not the current one.
        if (_movingTowards == "up")
        {
            destination = new Vector3(_initialPosition[0], 3, _initialPosition[2]);
            _movingTowards = "down";
        }
        else
        {
            destination = new Vector3(_initialPosition[0], 6, _initialPosition[2]);
            _movingTowards = "up";
        }
    }
}
