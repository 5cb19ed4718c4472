using System.IO;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    private StreamWriter objWriter;
    [SerializeField]
    private string filename;
    [SerializeField]
    private GameObject objReference;
    private bool start;

    // Start is called before the first frame update
    void Start()
    {
        // The file stays open until P is pressed or the object is destroyed; writing stops after P
        // because start becomes false.
        objWriter = new StreamWriter(filename);
        start = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (start)
        {
            Vector3 posObject = objReference.transform.position;
            // Writes one tab-separated x, y, z line per frame.
            string toWrite = posObject.x + "\t" + posObject.y + "\t" + posObject.z;
            objWriter.WriteLine(toWrite);

            if (Input.GetKeyDown(KeyCode.P))
            {
                start = false;
                objWriter.Close();
            }
        }
    }

    // The scene unloads, the object is destroyed or the application quits: close the file if P never did.
    void OnDestroy()
    {
        objWriter?.Close();
    }
}
