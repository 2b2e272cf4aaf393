using UnityEngine;

/// <summary>
/// Marks the battle log view (the "battleLogsGui" prefab) that the PDA opens and destroys.
/// </summary>
public class battleLogsGui : MonoBehaviour
{
}
