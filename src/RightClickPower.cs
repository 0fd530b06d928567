/*
 * Closes the power slider. It lowers the slider, shows the readouts again and resets the
 * WeaponText flags. Half a second later, UnlockHUD stops PowerSlider and unlocks the HUD buttons.
 * A mouse press on this object also sets TutorialEnd.SetAngle, which opens the Angle button in the
 * tutorial. MouseUp_Enemy repeats the same steps without that tutorial flag.
 */
using UnityEngine;

public class RightClickPower : MonoBehaviour {

    public GameObject slider;
    GameObject powerText;
    GameObject angleText;

    // Use this for initialization
    void Start ()
    {
        powerText = GameObject.FindGameObjectWithTag("PowerText");
        angleText = GameObject.FindGameObjectWithTag("AngleText");
    }

    /// <summary>
    /// Reacts on press, while RightClickAngle reacts on release.
    /// </summary>
    void OnMouseDown()
    {
        slider.GetComponent<Animator>().SetBool("SliderUp", false);
        Invoke("UnlockHUD", 0.5f);
        TutorialEnd.SetAngle = true;
        powerText.GetComponent<TextMesh>().renderer.enabled = true;
        angleText.GetComponent<TextMesh>().renderer.enabled = true;
        WeaponText.selectingWeapon = false;
        WeaponText.selectWeapon = true;
    }
    public void MouseUp_Enemy()
    {
        slider.GetComponent<Animator>().SetBool("SliderUp", false);
        Invoke("UnlockHUD", 0.5f);
        powerText.GetComponent<TextMesh>().renderer.enabled = true;
        angleText.GetComponent<TextMesh>().renderer.enabled = true;
        WeaponText.selectingWeapon = false;
        WeaponText.selectWeapon = true;
    }
    void UnlockHUD()
    {
        PowerSlider.executeScript = false;
        HUDControl.disableScript = false;
    }
}
