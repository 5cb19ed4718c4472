using UnityEngine;

public class Movement : MonoBehaviour
{
    [SerializeField]
    private float speed = 5.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float hor = Input.GetAxis("Horizontal");
        float ver = Input.GetAxis("Vertical");
        Vector3 dir = new Vector3(0,0,0);
        // Horizontal input moves along z and vertical along negative x, matching the camera's
        // view.
        if(hor != 0)
        {
            dir.z = hor; 
        }
        if(ver != 0)
        {
            dir.x = -ver;
        }
        // Multiplying by deltaTime makes speed units per second, e.g. 5 × 0.02 = 0.1 units per
        // frame.
        transform.Translate(dir * (speed * Time.deltaTime));
    }
}
