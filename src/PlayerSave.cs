using UnityEngine;

public class PlayerSave : MonoBehaviour
{
}
