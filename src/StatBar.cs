using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour {
    private int max;

    public void SetMax(int value) {
        max = value;
    }

    // The bar's Image is filled by current over max.
    public void SetCurrent(int value) {
        GetComponent<Image>().fillAmount = (float)value / max;
    }
}
