using UnityEngine;

public class AngleText : MonoBehaviour {
    /// <summary>
    /// Written each frame by MeterNeddle from the needle's rotation.
    /// </summary>
    public static int Angle;
    public TextMesh angleText;
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        angleText.text = Angle.ToString();
	}
}
