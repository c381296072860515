/*
 * Stores its own GameObject in Player during Awake, then turns on the attached PlayerCharacterUI
 * in Start.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerQuestManager), typeof(PlayerSave), typeof(PlayerInstance))]
[RequireComponent(typeof(PlayerCharacterUI))]
public class PlayerManager : MonoBehaviour
{
    [HideInInspector]
    public GameObject Player;

	// Use this for initialization
	void Start ()
    {
        // Enable the Player UI
        GetComponent<PlayerCharacterUI>().Active = true;
	}

    private void Awake()
    {
        // Awake runs before Start, so Player is set before the UI is enabled.
        Player = gameObject;
    }
}
