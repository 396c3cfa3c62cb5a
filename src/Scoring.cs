/*
 * Loads the best time from PlayerPrefs at start, and replaces and saves it only when a submitted
 * score is strictly higher.
 */
using UnityEngine;

public class Scoring : MonoBehaviour
{
    public float highScore;

    // Start is called before the first frame update
    void Start()
    {
        highScore = PlayerPrefs.GetFloat("highScore",0f);
    }

    public bool SetScore(float score)
    {
        if(score > highScore)
        {
            PlayerPrefs.SetFloat("highScore", score);
            PlayerPrefs.Save();
            highScore = score;
            return true;
        }
        return false;
    }
}
