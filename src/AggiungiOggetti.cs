using UnityEngine;

public class AggiungiOggetti : MonoBehaviour
{
    [SerializeField]
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // The integer overload of Random.Range excludes the maximum, so each coordinate is a
            // whole number from -5 to 4.
            Vector3 rndPos = new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5));
            Instantiate(obj, rndPos, obj.transform.rotation);
        }
    }
}
