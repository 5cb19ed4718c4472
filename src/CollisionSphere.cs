using UnityEngine;

public class CollisionSphere : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only logs the name of whatever it touches; stay and exit events are ignored.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collisione con: " + collision.gameObject.name);
    }
    private void OnCollisionStay(Collision collision)
    {

    }
    
    private void OnCollisionExit(Collision collision)
    {

    }
}
