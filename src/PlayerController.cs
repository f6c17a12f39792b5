/*
 * Ends play: Death stops the player and marks the game as lost through GameController.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public bool isActive = true;

    public void Death() {
        isActive = false;
        GameController.Instance.playerData.gameState = GameState.Lose;
    }
}
