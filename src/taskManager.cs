using UnityEngine;

public class taskManager : MonoBehaviour
{
    private GameObject[] targets;
    // Start is called before the first frame update
    void Start()
    {
        // Targets are collected once at start; any tagged "HIT" later are never reactivated by R.
        targets = GameObject.FindGameObjectsWithTag("HIT");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            foreach (GameObject g in targets)
                g.SetActive(true);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.name);
        // Hit targets are deactivated, not destroyed, so pressing R can bring them back.
        if (collision.gameObject.tag == "HIT")
            collision.gameObject.SetActive(false);
    }
}
