/*
 * Holds both players' scores and shows them as text near the bottom of the screen. Start hides the
 * score object, and MenuScript shows it, resets it and calls UpdateScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardScript : MonoBehaviour
{
	public GameObject scoreObject;

	public int player1Score;
	public int player2Score;
	public Text player1ScoreText;
	public Text dash;
	public Text player2ScoreText;

	// Use this for initialization
	void Start() {
		scoreObject = GameObject.FindWithTag("Score");
		// Screen.height / 2 is integer division. A height of 600 gives y = -300 + 50 = -250, and
		// 601 gives the same.
		player1ScoreText.rectTransform.anchoredPosition = new Vector2(-80, ((-Screen.height / 2) + 50));
		dash.rectTransform.anchoredPosition = new Vector2(0, ((-Screen.height / 2) + 50));
		player2ScoreText.rectTransform.anchoredPosition = new Vector2(80, ((-Screen.height / 2) + 50));
		scoreObject.SetActive(false);
		player1Score = 0;
		player2Score = 0;
		UpdateScore();
	}
	
	// Update is called once per frame
	void Update() {
	}

	/// <summary>
	/// The texts do not follow the score fields on their own, so call this after changing either
	/// score.
	/// </summary>
	public void UpdateScore() {
		player1ScoreText.text = "" + player1Score;
		player2ScoreText.text = "" + player2Score;
	}
}
