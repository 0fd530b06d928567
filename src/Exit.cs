/*
 * Quits the application on the second Escape press; the first press only fires the Exit_Count
 * animator trigger.
 */
using UnityEngine;

public class Exit : MonoBehaviour 
{

	int ExitCount;

	void Start()
	{
		Time.timeScale = 1;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(ExitCount == 0)
			{				
				print (ExitCount);				

				gameObject.GetComponent<Animator>().SetTrigger("Exit_Count");
				ExitCount++;
			}
			else if(ExitCount >= 1)
			{
				print (ExitCount);

				Application.Quit();
			}
		}
	}
} 
