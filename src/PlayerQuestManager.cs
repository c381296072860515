using UnityEngine;

public class PlayerQuestManager : MonoBehaviour
{
}
