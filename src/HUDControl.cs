/*
 * Drives the four HUD buttons tagged Power, Angle, Weapon and Fire with one script, and the
 * object's tag chooses what each instance does. A press swaps in animSprite[1] and a release
 * restores animSprite[0]. Releasing Power or Angle raises that button's child slider and turns on
 * PowerSlider or MeterNeddle, releasing Weapon shows the Weapon object, and releasing Fire raises
 * the static Fire flag. The static disableScript is shared by every instance, so opening one
 * slider or the weapon panel locks all the buttons until UnlockHUD in RightClickPower or
 * RightClickAngle clears it. TutorialEnd flags decide which buttons respond at all.
 */
using UnityEngine;

public class HUDControl : MonoBehaviour
{

    public Sprite[] animSprite;
    /// <summary>
    /// Static, so one true value locks every HUD button instance at once; this script's Start and
    /// the RightClick scripts' UnlockHUD clear it.
    /// </summary>
    public static bool disableScript = false;
    GameObject slider;
    public static bool Fire;
    public GameObject Weapon;
    GameObject Player;
    GameObject powerText;
    GameObject angleText;
    GameObject weaponText;

    // Use this for initialization
    void Start ()
    {
        weaponText = GameObject.Find("WeaponText");
        powerText = GameObject.FindGameObjectWithTag("PowerText");
        angleText = GameObject.FindGameObjectWithTag("AngleText");
        // In the Tutorials scene only Power starts usable; RightClickPower later sets SetAngle and
        // RightClickAngle sets SetWeapon. Every other scene opens all four gates at once.
        if (Application.loadedLevelName.Equals("Tutorials"))
        {
            TutorialEnd.SetPower = true;
            TutorialEnd.SetAngle = false;
            TutorialEnd.SetWeapon = false;
            TutorialEnd.Fire = false;
        }
        else
        {
            TutorialEnd.SetPower = true;
            TutorialEnd.SetAngle = true;
            TutorialEnd.SetWeapon = true;
            TutorialEnd.Fire = true;
        }
        Player = GameObject.FindGameObjectWithTag("Player");
        // Only the Power and Angle buttons get a child slider here, and MouseUpFunc uses slider
        // only for those two tags.
        if (gameObject.tag == "Power")
        {
            
            slider = gameObject.transform.GetChild(0).gameObject;
           
        }
        else if (gameObject.tag == "Angle")
        {
            
            slider = gameObject.transform.GetChild(0).gameObject;
           
        }
        // Static fields keep their values when a new scene loads, so they are reset for each scene
        // here.
        Fire = false;
        disableScript = false;
	}
    
    void OnMouseDown()
    {
        // Mouse input is ignored while PauseAction has the game paused.
        if (!PauseAction.pause)
        {
            MouseDownFunc();
        }
    }

    void OnMouseUp()
    {
        if (!PauseAction.pause)
        {
            MouseUpFunc();
        }
    }

    /// <summary>
    /// Simulates a press without the turn or tutorial checks. It shows the pressed sprite unless
    /// the HUD is locked, then releases itself 0.5 s later; Invoke finds the target by its name
    /// string, so renaming that method silently stops the call.
    /// </summary>
    public void MouseDown_Angle()
    {
        slider = gameObject.transform.GetChild(0).gameObject;
        
        if (!disableScript)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
        }
        Invoke("MouseUp_Angle", 0.5f);
    }

    /// <summary>
    /// Unlike MouseUpFunc, this runs even when disableScript is already set. One second later,
    /// AdjustAngle clears EnemyTankScript.AngleAdjusted.
    /// </summary>
    public void MouseUp_Angle()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
        slider.GetComponent<Animator>().SetBool("SliderUp", true);
        MeterNeddle.executeScript = true;
        disableScript = true;
        powerText.GetComponent<TextMesh>().renderer.enabled = false;
        angleText.GetComponent<TextMesh>().renderer.enabled = false;
        Invoke("AdjustAngle", 1);
        WeaponText.selectingWeapon = true;
        WeaponText.selectWeapon = false;
    }

    void AdjustAngle()
    {
        EnemyTankScript.AngleAdjusted = false;
    }
    public void MouseDown_Power()
    {
        slider = gameObject.transform.GetChild(0).gameObject;
        
        if (!disableScript)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
        }
        Invoke("MouseUp_Power", 0.5f);
    }

    public void MouseUp_Power()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
        slider.GetComponent<Animator>().SetBool("SliderUp", true);
        PowerSlider.executeScript = true;
        disableScript = true;
        powerText.GetComponent<TextMesh>().renderer.enabled = false;
        angleText.GetComponent<TextMesh>().renderer.enabled = false;
        WeaponText.selectingWeapon = true;
        WeaponText.selectWeapon = false;
        Invoke("AdjustPower", 1);
    }

    void AdjustPower()
    {
        print("PowerAdjusted");
        EnemyTankScript.PowerAdjusted = false;
    }

    /// <summary>
    /// A press only changes the sprite and sets tutorial progress flags, and the Power and Angle
    /// presses also hide both readouts. Nothing happens outside the player's turn or while
    /// BulletCollision.waitForFire holds.
    /// </summary>
    void MouseDownFunc()
    {
        if (PlayerTankScript.playerTurn && !BulletCollision.waitForFire)
        {
            if (!disableScript && TutorialEnd.SetPower && gameObject.tag == "Power")
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
                TutorialEnd.SlidePower = true;
                powerText.GetComponent<TextMesh>().renderer.enabled = false;
                angleText.GetComponent<TextMesh>().renderer.enabled = false;
            }
            if (!disableScript && TutorialEnd.SetAngle && gameObject.tag == "Angle")
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
                angleText.GetComponent<TextMesh>().renderer.enabled = false;
                powerText.GetComponent<TextMesh>().renderer.enabled = false;
                TutorialEnd.SlideAngle = true;
            }
            if (!disableScript && TutorialEnd.SetWeapon && gameObject.tag == "Weapon")
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
                TutorialEnd.SlideWeapon = true;
            }
            if (!disableScript && TutorialEnd.Fire && gameObject.tag == "Fire")
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
            }
        }
    }

    /// <summary>
    /// The release performs the button's action, and only when the HUD is unlocked and that tag's
    /// TutorialEnd gate is open.
    /// </summary>
    void MouseUpFunc()
    {
        if (!disableScript && PlayerTankScript.playerTurn && !BulletCollision.waitForFire)
        {
            if (gameObject.tag == "Power" && TutorialEnd.SetPower)
            {
                WeaponText.selectingWeapon = true;
                WeaponText.selectWeapon = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
                slider.GetComponent<Animator>().SetBool("SliderUp", true);
                PowerSlider.executeScript = true;
                // Locks every button until a RightClick script closes this slider.
                disableScript = true;
            }
            else if (gameObject.tag == "Angle" && TutorialEnd.SetAngle)
            {
                WeaponText.selectingWeapon = true;
                WeaponText.selectWeapon = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
                slider.GetComponent<Animator>().SetBool("SliderUp", true);
                MeterNeddle.executeScript = true;
                disableScript = true;
            }
            else if (gameObject.tag == "Fire" && TutorialEnd.Fire)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
                // Fire counts only while WeaponArragment.SelectWeaponFlag is true. The Weapon
                // branch below clears that flag when it opens the weapon panel.
                if (WeaponArragment.SelectWeaponFlag)
                {
                    Fire = true;
                    TutorialEnd.SlideFire = true;
                }
            }
            else if (gameObject.tag == "Weapon" && TutorialEnd.SetWeapon)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
                Weapon.SetActive(true);
                disableScript = true;
                WeaponArragment.SelectWeaponFlag = false;
                WeaponText.selectingWeapon = true;
                WeaponText.selectWeapon = false;
            }
        }
    }
}
