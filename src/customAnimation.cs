using UnityEngine;

public class customAnimation : MonoBehaviour
{
    [SerializeField]
    private int vel;

    private void Start()
    {
        vel = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is applied per frame, not per second, so it spins faster at higher frame rates.
        this.transform.Rotate(new Vector3(0.1f*vel, 0.1f*vel, 0.1f*vel));
    }
}
