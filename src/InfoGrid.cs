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

    public void UpdateStats()
    {
       // Argument 0, the label, is never printed. Casting truncates the current value toward zero:
       // 7.9 of 10 shows "7/10".
       Health.text = string.Format("{1}/{2}", "Health",  ((int)GameController.Instance.playerData.healthCurrent).ToString() , GameController.Instance.playerData.healthMax);
        Energy.text = string.Format("{1}/{2}", "Energy", ((int) GameController.Instance.playerData.energyCurrent).ToString(), GameController.Instance.playerData.energyMax);
        Food.text = string.Format("{1}/{2}", "Food", ((int)GameController.Instance.playerData.fulnessCurrent).ToString(), GameController.Instance.playerData.fulnessMax);
        Oxygen.text = string.Format("{1}/{2}", "Oxygen", ((int)GameController.Instance.playerData.radCurrent).ToString(), GameController.Instance.playerData.radMax);
        Gold.text = string.Format("{0}", GameController.Instance.scores.ToString());
    }

	// Update is called once per frame
	void Update () 
    {
        // Runs every frame, so all Text fields and GameController.Instance must be set.
        UpdateStats();

	}


}
