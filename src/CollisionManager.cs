/*
 * Each frame, the object's speed is estimated from how far it moved, and its Rigidbody is pushed
 * at two moments: along +x when the left mouse button is released, and away from the first contact
 * point when it hits objects named Joypad, Enemy, Front, Left or Right. A hit on Front also adds a
 * point through the ScoreManager on the object named Manager.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
    [SerializeField]
    private Vector3 _prevPosition, vel;
    [SerializeField]
    private float velocity;

    // Start is called before the first frame update
    void Start()
    {
        _prevPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            this.GetComponent<Rigidbody>().AddForce(new Vector3(1, 0, 0) * 50);
        }
        // The speed comes from the change in position over the frame: moving 0.2 units in a 0.02 s
        // frame gives 10 units/s. _prevPosition must be updated after this line, or the next frame
        // would measure from an old position.
        vel = (transform.position - _prevPosition) / Time.deltaTime;
        _prevPosition = transform.position;
        velocity = vel.magnitude;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // dir points from this object's centre to the first contact, so -dir pushes the object
        // away from what it hit.
        Vector3 dir = collision.GetContact(0).point - transform.position;

        Debug.Log(dir);

        // These are exact name matches, so an instantiated copy named with "(Clone)" is not
        // matched.
        if (collision.gameObject.name.Equals("Joypad") || collision.gameObject.name.Equals("Enemy"))
        {
            Debug.Log("Collision con joypad");
            this.GetComponent<Rigidbody>().AddForce(-dir.normalized*500);
        }

        if (collision.gameObject.name.Equals("Front"))
        {
            GameObject.Find("Manager").GetComponent<ScoreManager>().pointHit();
            this.GetComponent<Rigidbody>().AddForce(-dir.normalized*500);
        }

        if (collision.gameObject.name.Equals("Left") || collision.gameObject.name.Equals("Right"))
        {
            Debug.Log("Collision con Left o Right");
            this.GetComponent<Rigidbody>().AddForce(-dir.normalized*500);
        }
    }
}
