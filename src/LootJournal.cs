using UnityEngine;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour {
    public Text journalText;
    public Image ImageRes;

    // Shows the line (its text only when show is set) and the icon beside it, which a caller
    // may set or hide.
    public void AddText(string text, bool show) {
        journalText.text = text;
        journalText.enabled = show;
        ImageRes.enabled = true;
    }
}
