/*
 * Keeps an on-screen stats panel in sync with the player data. Each frame, Update calls
 * UpdateStats, which reads GameController.Instance and writes "current/max" into each Text, with
 * the score shown as a plain number.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoGrid : MonoBehaviour 
{
    public Text Health;
    public Text Energy;
    public Text Food;
    public Text Oxygen;
    public Text Gold;
	void Start () {

	}

    /// <summary>
    /// The five Text references must be assigned and GameController.Instance must exist, or this
    /// throws.
    /// </summary>
    public void UpdateStats()
    {
       // Casting truncates the current value toward zero: 7.9 of 10 shows "7/10".
       Health.text = string.Format("{0}/{1}", (int)GameController.Instance.playerData.healthCurrent, GameController.Instance.playerData.healthMax);
        Energy.text = string.Format("{0}/{1}", (int)GameController.Instance.playerData.energyCurrent, GameController.Instance.playerData.energyMax);
        Food.text = string.Format("{0}/{1}", (int)GameController.Instance.playerData.fulnessCurrent, GameController.Instance.playerData.fulnessMax);
        Oxygen.text = string.Format("{0}/{1}", (int)GameController.Instance.playerData.radCurrent, GameController.Instance.playerData.radMax);
        Gold.text = GameController.Instance.scores.ToString();
    }

	// Update is called once per frame
	void Update () 
    {
        // Refreshes every frame, so the text follows player data changes without any notification.
        UpdateStats();

	}


}
