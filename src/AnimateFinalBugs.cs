/*
 * Slides the object along x from its start toward a fixed end x, then snaps it back to the start
 * so the run repeats without end. Start picks the end point once from the object's tag, and Update
 * steps toward it each frame at speed units per second.
 */
using UnityEngine;

public class AnimateFinalBugs : MonoBehaviour
{
    public float speed;
    private Vector3 _initialPosition;
    private Vector3 destination;
    private string _movingTowards;

    void Start()
    {
        _initialPosition = transform.position;
        if (this.gameObject.tag == "Monster")
        {
            _movingTowards = "left";
        }
        else
        {
            _movingTowards = "right";
        }
            SetDestination();
        Debug.Log(this.gameObject.tag);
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
            // MoveTowards lands exactly on the target, so the equality check above turns false
            // once the end is reached and the object jumps back.
            transform.position = _initialPosition;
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
        if (_movingTowards == "left")
        {
            // Objects tagged "Monster" head to x = 0 and all others to x = 20; y and z keep the
            // start position's values.
            destination = new Vector3(0, _initialPosition[1], _initialPosition[2]);
        }
        else
        {
            destination = new Vector3(20, _initialPosition[1], _initialPosition[2]);
        }
    }
}
