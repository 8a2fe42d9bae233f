/*
 * Loads each stage's saved completed-level count from PlayerPrefs into static fields. Then, for
 * every stage whose level-selection panel on the MenuManager object is active, it moves that
 * stage's scrollbar to a fixed position chosen by the count. The four stages run through the same
 * independent block, so more than one scrollbar can move if more than one panel is active.
 * Positions are applied once, in Start, so later changes to counts or panels do not move the
 * scrollbars.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrolToNextLevel : MonoBehaviour
{
    public Scrollbar Stage1;
    public Scrollbar Stage2;
    public Scrollbar Stage3;
    public Scrollbar Stage4;

    /// <summary>
    /// Static, so the counts are shared by every instance and readable from other classes without a
    /// reference; each Start overwrites them.
    /// </summary>
    public static int S1LevelCompleted;
    public static int S2LevelCompleted;
    public static int S3LevelCompleted;
    public static int S4LevelCompleted;

    void Start()
    {
        // GetInt returns 0 for a missing key, so a stage with no saved progress gets 0, which
        // matches no branch below and leaves its scrollbar unchanged.
        S1LevelCompleted = PlayerPrefs.GetInt("S1LevelCompleted");
        S2LevelCompleted = PlayerPrefs.GetInt("S2LevelCompleted");
        S3LevelCompleted = PlayerPrefs.GetInt("S3LevelCompleted");
        S4LevelCompleted = PlayerPrefs.GetInt("S4LevelCompleted");



        // Requires a scene object named MenuManager with a MenuManager component when Start runs;
        // the lookup is repeated for each stage.
        if (GameObject.Find("MenuManager").GetComponent<MenuManager>().S1LevelSelectionpanel.activeSelf)
        {
            #region scrol bar management
            // Count 1 gives 0.3281749, 2 gives 0.6668059, and 3 through 5 all give 0.9860743;
            // counts below 1 or above 5 change nothing.
            if (S1LevelCompleted == 1)
            {
                Stage1.value = 0.3281749f;
            }
            else if (S1LevelCompleted == 2)
            {
                Stage1.value = 0.6668059f;
            }
            else if (S1LevelCompleted == 3)
            {
                Stage1.value = 0.9860743f;
            }
            else if (S1LevelCompleted == 4)
            {
                Stage1.value = 0.9860743f;
            }
            else if (S1LevelCompleted == 5)
            {
                Stage1.value = 0.9860743f;
            }

            #endregion
        }
        // Same count-to-position mapping as stage 1, applied to Stage2 only while the second panel
        // is active.
        if (GameObject.Find("MenuManager").GetComponent<MenuManager>().S2LevelSelectionpanel.activeSelf)
        {
            #region scrol bar management
            if (S2LevelCompleted == 1)
            {
                Stage2.value = 0.3281749f;
            }
            else if (S2LevelCompleted == 2)
            {
                Stage2.value = 0.6668059f;
            }
            else if (S2LevelCompleted == 3)
            {
                Stage2.value = 0.9860743f;
            }
            else if (S2LevelCompleted == 4)
            {
                Stage2.value = 0.9860743f;
            }
            else if (S2LevelCompleted == 5)
            {
                Stage2.value = 0.9860743f;
            }

            #endregion
        }
        if (GameObject.Find("MenuManager").GetComponent<MenuManager>().S3LevelSelectionpanel.activeSelf)
        {
            #region scrol bar management
            if (S3LevelCompleted == 1)
            {
                Stage3.value = 0.3281749f;
            }
            else if (S3LevelCompleted == 2)
            {
                Stage3.value = 0.6668059f;
            }
            else if (S3LevelCompleted == 3)
            {
                Stage3.value = 0.9860743f;
            }
            else if (S3LevelCompleted == 4)
            {
                Stage3.value = 0.9860743f;
            }
            else if (S3LevelCompleted == 5)
            {
                Stage3.value = 0.9860743f;
            }

            #endregion
        }
        if (GameObject.Find("MenuManager").GetComponent<MenuManager>().S4LevelSelectionpanel.activeSelf)
        {
            #region scrol bar management
            if (S4LevelCompleted == 1)
            {
                Stage4.value = 0.3281749f;
            }
            else if (S4LevelCompleted == 2)
            {
                Stage4.value = 0.6668059f;
            }
            else if (S4LevelCompleted == 3)
            {
                Stage4.value = 0.9860743f;
            }
            else if (S4LevelCompleted == 4)
            {
                Stage4.value = 0.9860743f;
            }
            else if (S4LevelCompleted == 5)
            {
                Stage4.value = 0.9860743f;
            }

            #endregion
        }

    }
}
