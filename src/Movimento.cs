using UnityEngine;

public class Movimento : MonoBehaviour
{
    private float horizontalMovement, verticalMovement;
    [SerializeField]
    private int speed;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Ciao");
        // The Inspector value is always overwritten to 2 at start.
        speed = 2;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Ogni Frame");
        //Assegno alla variabile la direzione di movimento
        horizontalMovement = Input.GetAxis("Horizontal");
        verticalMovement = Input.GetAxis("Vertical");

        //variabile per salvarsi la direzione di movimento.
        Vector3 dir = new Vector3(0,0,0);

        if(horizontalMovement != 0)
        {
            dir.z = horizontalMovement;
        }
        // Vertical input is negated onto x, so pressing up moves toward negative x.
        if(verticalMovement != 0)
        {
            dir.x = -verticalMovement;
        }

        // Axes are swapped so horizontal input drives z; scaling by deltaTime keeps movement per
        // second at speed.
        transform.Translate(dir * Time.deltaTime * speed);
    }
}
