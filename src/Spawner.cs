using UnityEngine;

public class Spawner : MonoBehaviour
{
    [SerializeField]
    private GameObject cube;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonUp(0))
        {
            // Integer Range excludes 5, so spawn coordinates run from -5 to 4.
            Instantiate(cube, new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)), cube.transform.rotation);
        }
    }
}
