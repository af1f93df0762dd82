/*
 * Shows the perk chosen in MM_Handler and turns the perk button press into a static flag that
 * other code can read. Start clears all four flags, so no perk carries over from an earlier
 * session. On each press, PerkEffect checks the kill count in ScoreManager. If the count is high
 * enough, it sets the matching flag and spends the kills by resetting the count to 0. If not, it
 * writes a notice. God mode switches itself off after 8 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Perks_Handler_GP : MonoBehaviour
{
    public Sprite[] Perks;
    public Image Perk_Image;
    public Text notice_Text;

    public static bool isboostPressed, isEMPPressed, isDestructPressed, isGodModePressed;

    public GameObject gode_Mode_Effects;

    // Use this for initialization
    void Start()
    {
        this.notice_Text.enabled = false;
        this.gode_Mode_Effects.SetActive(false);
        isGodModePressed = false;
        isDestructPressed = false;
        isEMPPressed = false;
        isboostPressed = false;

        // Only the sprite at index MM_Handler.perkNo is applied. If perkNo is outside the array,
        // the image keeps its current sprite.
        for (int perk = 0; perk < Perks.Length; perk++)
        {
            if(perk == MM_Handler.perkNo)
            {
                Perk_Image.sprite = Perks[perk];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PerkEffect()
    {
        this.notice_Text.enabled = true;

        switch(MM_Handler.perkNo)
        {
            case 0:
                if (ScoreManager.temp_Kills >= 20)
                {
                    isboostPressed = true;
                    ScoreManager.temp_Kills = 0;
                }
                else
                {
                    this.notice_Text.text = "Please Kill 20 Zombies to use Boost Mode";
                }

                break;
            case 1:
                if (ScoreManager.temp_Kills >= 35)
                {
                    isEMPPressed = true;
                    ScoreManager.temp_Kills = 0;
                }
                else
                {
                    this.notice_Text.text = "Please Kill 35 Zombies to use EMP Mode";
                }
                break;
            case 2:
                // This check needs both 40 kills and weapon number 3 to be active. Having only one
                // of the two shows the notice.
                if (ScoreManager.temp_Kills >= 40 && Weapon_Selection_Handler.activeWeaponNo==3)
                {
                    isDestructPressed = true;
                    ScoreManager.temp_Kills = 0;
                }
                else
                {
                    this.notice_Text.text = "Select Heavy Weapons OR Kill 40 Zombies to use Destruction Mode";
                }
                break;
            case 3:
                if (ScoreManager.temp_Kills >= 40)
                {
                    isGodModePressed = true;
                    this.gode_Mode_Effects.SetActive(true);
                    // After 8 seconds, DeactiveGodMode hides the effects and clears the flag. The
                    // other perk flags stay set until other code clears them.
                    Invoke("DeactiveGodMode", 8f);
                    ScoreManager.temp_Kills = 0;
                }
                else
                {
                    this.notice_Text.text = "Please Kill 40 Zombies to use God Mode";
                }

                break;

        }

        // Runs after every press, successful or not. The notice is hidden 2 seconds after the last
        // press.
        Invoke("DisableText", 2f);
    }

    void DeactiveGodMode()
    {
        this.gode_Mode_Effects.SetActive(false);
        isGodModePressed = false;
    }

    void DisableText()
    {
        this.notice_Text.enabled = false;
    }
}
