/*
 * Times a run from Start. When a Die message arrives, which WaveBehave sends, it freezes the body
 * and submits the run length to Scoring. It then shows either the win UI or the lose UI, each with
 * a formatted time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameplayHandler : MonoBehaviour
{
    private float startTime;
    
    [SerializeField]
    private GameObject canvas;

    [SerializeField]
    private GameObject loseT;

    [SerializeField]
    private GameObject winT;

    [SerializeField] 
    private GameObject loseS;
    
    [SerializeField]
    private GameObject winS;
    
    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.realtimeSinceStartup;
    }

    void Die()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        float currentTime = Time.realtimeSinceStartup - startTime;
        // SetScore returns true, and saves the time, only when it beats the stored best, so the
        // win text shows this run's time.
        if (GetComponent<Scoring>().SetScore(currentTime))
        {
            canvas.SetActive(true);
            winS.SetActive(true);
            winT.SetActive(true);
            winS.GetComponent<Text>().text = "New Highscore!!! : "+FormatTime(currentTime);
        }
        else
        {
            canvas.SetActive(true);
            loseS.SetActive(true);
            loseT.SetActive(true);
            loseS.GetComponent<Text>().text = "Highscore: "+FormatTime(GetComponent<Scoring>().highScore);
        }
    }

    /// <summary>
    /// Formats seconds as minutes : seconds : hundredths. For example, 75.25 gives 01 : 15 : 025,
    /// with the fraction padded to three digits.
    /// </summary>
    string FormatTime(float time)
    {
        float minutes = Mathf.Floor(time/60);
        float seconds = Mathf.Floor(time % 60);
        float millies = (time*100)%100;
 
        return string.Format ("{0:00} : {1:00} : {2:000}", minutes, seconds, millies);
    }
}
