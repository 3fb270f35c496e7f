/*
 * Plays the dustbin's throw-away feedback; when the level's second target type is WASTE, it also
 * stops play and asks for the level-over check.
 */
using UnityEngine;

public class dustbinHandling : MonoBehaviour
{

    public Sprite dusbinClose;
    public void checkForDustbin()
    {
        if (GetComponent<Animation>() != null)
        {
            GetComponent<Animation>().Play("dustbin_anim");
            SoundManager.Static.DustbinSoundPlay();
        }
        transform.GetChild(0).gameObject.SetActive(true);
        // Invoke finds changeSprite by name, so renaming that method would stop the child from
        // being hidden 0.21 s later.
        Invoke("changeSprite", 0.21f);
        if (DataEntry.targetType2 == (int)EnumUI.TIMETARGET2.WASTE)
        {
            GameUIHandling.isStopEverything = true;
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().checkForLevelOver(0);
        }
    }

    void changeSprite()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
