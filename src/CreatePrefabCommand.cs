using UnityEngine;

/// <summary>
/// Marks an object as a GUI command, so a tap on it counts as a GUI hit (DriverGUI).
/// </summary>
public class CreatePrefabCommand : MonoBehaviour
{
}
