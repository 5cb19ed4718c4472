using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    [SerializeField]
    private int score;
    private Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        score = 0;
        // Requires an object named exactly "Text" with a UI Text component.
        scoreText = GameObject.Find("Text").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame, so pointHit only needs to change the counter.
        scoreText.text = "Score = " + score;
    }

    public void pointHit()
    {
        score++;
    }
}
