/*
 * Each frame, ends the round when either tank's health reaches zero or
 * PlayerTankScript.VolleyCount reaches 16. It then shows GameOverBG with sprite 0 if the player
 * has less health than the enemy, and with sprite 1 otherwise, ties included. After that, Escape
 * returns to MainMenu.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
	public GameObject GameOverBG;
	public Sprite[] gameOverBG;
	public static bool gameOver = false;
	bool flag;

	void Start ()
	{		
		// Clears the static flag, which otherwise would keep its value from the previous scene.
		gameOver = false;
	}

	void Update ()
	{
		if(Health.PlayerHealth <= 0 || Health.EnemyHealth <= 0)
		{
			if(!flag)
			{
				gameOver = true;
				flag = false;
			}
		}

		if(PlayerTankScript.VolleyCount >= 16)
		{
			gameOver = true;
		}

		if (gameOver && Health.PlayerHealth < Health.EnemyHealth) 
		{
			GameOverBG.GetComponent<SpriteRenderer>().sprite = gameOverBG[0];
			GameOverBG.transform.position = new Vector3(258.4f, 154.2f, 1);
		}
		else if(gameOver && Health.PlayerHealth >= Health.EnemyHealth)
		{
			GameOverBG.GetComponent<SpriteRenderer>().sprite = gameOverBG[1];
			GameOverBG.transform.position = new Vector3(258.4f, 154.2f, 1);
		}
		if(gameOver && Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}

	}
}
