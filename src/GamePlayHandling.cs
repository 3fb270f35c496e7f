/*
 * On start, sets offline play, resets the shared static opposing score, hides the other score and
 * shows the pause and customer objects.
 */
using UnityEngine;

public class GamePlayHandling : MonoBehaviour
{
    public static bool isOfflineMode = false;
    public GameObject pause_btn;
    public GameObject other_score;
    public GameObject customer_data;
    public static int otherScore;
    // Start is called before the first frame update
    void Start()
    {
        isOfflineMode = true;
        otherScore = 0;
        Debug.Log(this.name);

        if (isOfflineMode)
        {
            other_score.SetActive(false);
            pause_btn.SetActive(true);
            customer_data.SetActive(true);
        }

        // This check runs after the offline block, so a saved tutorial flag hides pause even
        // though that block showed it.
        if(PlayerPrefsX.GetBool("isTuotialActive"))
        {
            pause_btn.SetActive(false);
        }
    }
}
