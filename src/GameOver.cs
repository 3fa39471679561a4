using UnityEngine;

/// <summary>
/// Sits on the ball's child Collider_, beside its SphereCollider, and acts on what the ball touches.
/// </summary>
public class GameOver : MonoBehaviour {

	public static bool isGameOver;
	public static bool isLevelFinish;
	public static bool ischeckpoint;
	public float tmr;

	private Transform ball;
	private Vector3 startPos;
	private Vector3 checkpointPos;

	void OnTriggerEnter(Collider other)
	{
		switch (other.tag)
		{
			case "Gold":
				other.gameObject.SetActive(false);
				ScoreCollection.score++;
				break;
			case "CheckPoint":
				ischeckpoint = true;
				checkpointPos = other.transform.position;
				break;
			case "Finish":
				// Levels are 1-based, as in ScoreCollection.
				if (ScoreCollection.score >= GameLoader.LevelFinishNeededDiamond[GameLoader.CurrentLevel - 1])
				{
					isLevelFinish = true;
					StopRound();
				}
				break;
			case "Dead":
				isGameOver = true;
				StopRound();
				GameObject.Find("CanvasGameOver").transform.GetChild(0).gameObject.SetActive(true);
				GameObject.Find("CanvasInput").transform.GetChild(0).gameObject.SetActive(false);
				break;
		}
	}

	void StopRound()
	{
		Time.timeScale = 0;
		GetComponent<SphereCollider>().enabled = false;
	}

	/// <summary>
	/// Puts the ball back at the last checkpoint, or at its start if it reached none.
	/// </summary>
	public void CP_()
	{
		ball.position = ischeckpoint ? checkpointPos : startPos;
		ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		GetComponent<SphereCollider>().enabled = true;
		isGameOver = false;
	}

	public void Reset_Tag_Var()
	{
		// GamePlayLoader.Start calls this, maybe before our own Start, so the ball's start is taken
		// here, on the first call.
		if (ball == null)
		{
			ball = transform.parent;
			startPos = ball.position;
		}
		ScoreCollection.score = 0;
		ball.position = startPos;
		ischeckpoint = false;
		GameObject.Find("CanvasGameOver").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("CanvasInput").transform.GetChild(0).gameObject.SetActive(true);
	}
}
