using UnityEngine;

public class PlayerInstance : MonoBehaviour
{
}
