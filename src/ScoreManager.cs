/*
 * Holds the score, seeded in Start from the "HightScore" PlayerPrefs key, and every frame writes
 * it to the text label and saves it back. Instance finds the scene's ScoreManager on first use and
 * caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{

    public int score;
    public Text scoreText;

    private static ScoreManager _instance;
    public static ScoreManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ScoreManager>();
                
            }
            return _instance;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

        score = PlayerPrefs.GetInt("HightScore");
    }
    private void Update()
    {
        // Running this each frame also persists direct writes to score, such as the purchases made
        // in WeaponSwitch.
        UpdateScore();
    }

    public void AddScore(int newScoreValue)
    {
      score += newScoreValue;
        UpdateScore();
    }

    public void MinusScore(int newvalue)
    {
        score -= newvalue;
        UpdateScore();
    }

    void UpdateScore()
    {
        scoreText.text = score.ToString();
        PlayerPrefs.SetInt("HightScore", score);
        PlayerPrefs.Save();
    }
}
