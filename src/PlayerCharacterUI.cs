using UnityEngine;

public class PlayerCharacterUI : MonoBehaviour
{
    public bool Active;
}
