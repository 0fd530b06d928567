using UnityEngine;

public class RedirectBG : MonoBehaviour {
    bool flag;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // Once the volley count passes 1, shows this backdrop and freezes time, one time only.
	    if(PlayerTankScript.VolleyCount > 1 && !flag)
        {
            transform.localScale = new Vector3(1,1,1);
            Time.timeScale = 0;
            flag = true;
        }
	}
}
