using UnityEngine;

/// <summary>
/// Written by PowerSlider as a rounded percentage.
/// </summary>
public class PowerText : MonoBehaviour {
    public static int Power;
    public TextMesh powerText;
    
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        powerText.text = Power.ToString();
	}
}
